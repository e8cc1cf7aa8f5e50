/*
 * Publishes itself through Obj; Levelfailsound plays its object's AudioSource.
 */
using UnityEngine;

public class Audiomanger : MonoBehaviour
{
	public static Audiomanger Obj;

	void Awake()
	{
		Obj = this;
	}

	public void Levelfailsound()
	{
		GetComponent<AudioSource>().Play();
	}
}
