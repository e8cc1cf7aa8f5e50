/*
 * Moves a platform with iTween once, when a bike wheel collider enters its trigger. It moves in
 * local space to EndVal, on the property named by Posi, with linear easing after delay seconds.
 * When ReffObj is set, the wheel starts the Color_Lift on that object instead.
 */
using UnityEngine;

public class Color_Lift : MonoBehaviour
{ 
	public float EndVal;

	public float time;

	public float delay;

	public string Posi;

	private bool isTriggered;

	public GameObject ReffObj;

	private void Start()
	{
	}

	public void MoveObject()
	{
		// isTriggered makes the move happen only once.
		if (!isTriggered)
		{
			isTriggered = true;
			iTween.MoveTo(
				gameObject,
				iTween.Hash(
					Posi,
					EndVal,
					"time",
					time,
					"delay",
					delay,
					"islocal",
					true,
					"easetype",
					iTween.EaseType.linear
				)
			);
		}
	}

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // A wheel moves this lift only when ReffObj is unset and it has not moved yet; otherwise
        // it goes to MoveReffObject, which does nothing unless ReffObj has a Color_Lift.
        if ((coll.name == "coll_front_wheel" && !isTriggered && ReffObj == null) || (coll.name == "coll_rear_wheel" && !isTriggered && ReffObj == null))
        {
            MoveObject();
        }
        else if (coll.name == "coll_front_wheel" || coll.name == "coll_rear_wheel")
        {
            MoveReffObject();
        }
    }

	private void MoveReffObject()
	{
		if (ReffObj != null && ReffObj.GetComponent<Color_Lift>())
		{
			ReffObj.GetComponent<Color_Lift>().MoveObject();
		}
	}
}
