using UnityEngine;

public class WaterMove : MonoBehaviour {
    public float speed;
    public Renderer tex;
	// Use this for initialization
	void Start () {
        tex = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // Offset grows with total time, e.g. speed 0.1 at 20 s gives 2.
        float offset = Time.time * speed;

        tex.material.SetTextureOffset("_MainTex", new Vector2(0, offset));

	}
}
