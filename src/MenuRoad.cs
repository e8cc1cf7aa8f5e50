using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MenuRoad : MonoBehaviour {
  
    public GameObject road;
    public float speed;


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
		road.transform.Translate(Vector3.right * speed * Time.deltaTime);

		// Once local x reaches -96, the road jumps back to a fixed start point, so it loops.
		if(road.transform.localPosition.x <= -96){
			road.transform.localPosition = new Vector3(-76.6f,2.6f,-19.1f);
		}
	}
}
