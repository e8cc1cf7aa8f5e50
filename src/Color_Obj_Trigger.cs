/*
 * Hidden trigger that, when a front wheel enters, sends RotateObject to Refobj once. In roller
 * mode, any collider entering releases Refobj's Rigidbody2D from kinematic so physics moves it,
 * and turns off this object's box collider.
 */
using UnityEngine;

public class Color_Obj_Trigger : MonoBehaviour
{
	public GameObject Refobj;

	private bool isTriggered;

	public bool isRoller;

	private void Start()
	{
		if (GetComponent<Renderer>())
		{
			GetComponent<Renderer>().enabled = false;
		}
		// A roller is held kinematic from the start until the trigger releases it.
		if (isRoller && Refobj.GetComponent<Rigidbody2D>())
		{
			Refobj.GetComponent<Rigidbody2D>().isKinematic = true;
		}
	}

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.name == "coll_front_wheel" && !isTriggered && !isRoller)
        {
            if (Refobj != null)
            {
                Refobj.SendMessage("RotateObject");
                isTriggered = true;
            }
        }
        else if (isRoller && Refobj.GetComponent<Rigidbody2D>())
        {
            Refobj.GetComponent<Rigidbody2D>().isKinematic = false;
            if (transform.GetComponent<BoxCollider2D>())
            {
                transform.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }
}
