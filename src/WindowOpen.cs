/*
 * Moves this object toward FollowWindowPos at one unit per second, following the target as it
 * moves and stopping exactly on it.
 */
using UnityEngine;

public class WindowOpen : MonoBehaviour {
	public GameObject FollowWindowPos;
	public GameObject  LevelWindow;
	float Speed=1;
	void Start () {
		MoveWindow();
		Debug.LogError( "iTween.MoveTo" );
	}
	void Update()
	{
		MoveWindow();
	}
	
	//To Move Window To Different Position
	void MoveWindow()
	{
		transform.position = Vector3.MoveTowards(transform.position, FollowWindowPos.transform.position, Time.deltaTime * Speed);
	}
	
}
