using UnityEngine;

public class RotateWheelScript : MonoBehaviour {
    public Vector3 rot;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The rotation is in degrees per frame, so spin speed follows frame rate.
        transform.Rotate(rot.x, rot.y, rot.z);
	}
}
