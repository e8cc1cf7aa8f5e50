/*
 * Moves the object back and forth on its local y axis with iTween, alternating between yValue1 and
 * yValue2 without end.
 */
using UnityEngine;
public class movingObjects : MonoBehaviour {
	public float yValue1;
	public float yValue2;
	public float startDelay;
	public float stopDelay;
	public float speed;
	// Use this for initialization
	void Start () {

		Invoke("moveMeFront",startDelay);

		}
		
	// Update is called once per frame
	void Update () {
	}
	void moveMeFront(){
		iTween.MoveTo (gameObject, iTween.Hash ("y", yValue1, "time", speed, "delay", startDelay,"easeType", iTween.EaseType.linear,"isLocal",true));
		// The next leg starts after the tween's delay and duration plus a pause, for example 0.5 +
		// 2 + 1 = 3.5 s.
		Invoke ("moveMeBack", stopDelay + startDelay + speed);
		}
		void moveMeBack(){
			iTween.MoveTo (gameObject, iTween.Hash ("y", yValue2, "time", speed, "delay", startDelay,"easeType", iTween.EaseType.linear,"isLocal",true));
		Invoke ("moveMeFront", stopDelay + startDelay + speed);
	}
}
