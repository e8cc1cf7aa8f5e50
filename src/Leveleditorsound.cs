/*
 * Plays clips from Sounds by index on this object's AudioSource, either as a one-shot stopped
 * after 0.5 s or as a loop. A clip already playing is not restarted.
 */
using UnityEngine;

public class Leveleditorsound : MonoBehaviour {
	
	public	AudioClip[] Sounds;
	// Use this for initialization
	void Start () {
	}

	
	void  Checksound ( int Number   ){
		GetComponent<AudioSource>().clip = Sounds [Number];
		if(! GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().PlayOneShot ( Sounds [Number]);
		}
		GetComponent<AudioSource>().loop = false;
		// Stopsound is scheduled even when PlayOneShot was skipped, so a sound already on the
		// source is stopped 0.5 s later.
		Invoke ("Stopsound",0.5f);
	}
	
	void  Checksoundloop ( int Number   ){
		GetComponent<AudioSource>().clip = Sounds [Number];
		if(! GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play ();
		}
		GetComponent<AudioSource>().loop = true;
	}
	
	
	void  Stopsound (){
		GetComponent<AudioSource>().Stop ();
	}
}
