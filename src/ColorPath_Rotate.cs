/*
 * Rotates its object in local space to Toval, on the iTween property named by Posi, over time
 * seconds when RotateObject is called.
 */
using UnityEngine;

public class ColorPath_Rotate : MonoBehaviour
{
	public float Toval;

	public float time;

	public string Posi;

	private void Start()
	{
	}

	public void RotateObject()
	{
		iTween.RotateTo(
			gameObject,
			iTween.Hash(Posi, Toval, "time", time, "islocal", true)
		);
	}
}
