/*
 * Lets the mouse drag this object across the x-y plane while keeping its z.
 */
using UnityEngine;

public class myDrag : MonoBehaviour
{ 
	public myDrag[] drgObj;
	
    Vector3 mPos;
    bool isBeingDrag;

    void Start()
    {
        mPos = transform.position;
    }
  
    private void OnMouseDown()
    {
		Debug.Log("adda");
        isBeingDrag = true;
        // The press maps the cursor at zero depth; while dragging, Update uses the object's z
        // distance from the camera instead.
        mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(mPos.x, mPos.y, transform.position.z);
    }

    void OnMouseUp()
    {
        isBeingDrag = false;
    }

    void Update()
    {  
        if (isBeingDrag)
        {
            // This z difference equals the camera's view depth only when the camera faces along
            // +z.
            float distance_to_screen = transform.position.z - Camera.main.transform.position.z;
            Vector3 positionToScreen = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance_to_screen);
            Vector3 mousepos = Camera.main.ScreenToWorldPoint(positionToScreen);
            gameObject.transform.position = new Vector3(mousepos.x, mousepos.y, transform.position.z);
        }
    }
}
