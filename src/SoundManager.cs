using UnityEngine;

/// <summary>
/// Plays the background music, the effects (source 1), the voice (source 3) and the bike sound.
/// ismutemusic and ismutesound are the player's choice, kept when the game unmutes after a pause.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public static bool ismutemusic, ismutesound;

	public AudioSource musicSource, source1, source3, bikeSource;
	public AudioClip[] source1Clips, source3Clips, bikeClips;
	public AudioClip buttonClick;

	void Awake()
	{
		obj = this;
	}

	public void StopBgM()
	{
		musicSource.Stop();
	}

	public void PlaySource1Clip(int clip, float delay = 0)
	{
		source1.clip = source1Clips[clip];
		source1.PlayDelayed(delay);
	}

	public void PlaySource3Clip(int clip, float delay, string note)
	{
		Debug.Log("source 3 clip " + clip + note);
		source3.clip = source3Clips[clip];
		source3.PlayDelayed(delay);
	}

	public void playBikeSound(int clip, float delay, bool loop)
	{
		bikeSource.clip = bikeClips[clip];
		bikeSource.loop = loop;
		bikeSource.PlayDelayed(delay);
	}

	public void stopBikeSound()
	{
		bikeSource.Stop();
	}

	public void Buttonclicksound()
	{
		source1.PlayOneShot(buttonClick);
	}

	public void EnableMusic()
	{
		musicSource.mute = false;
	}

	public void DisableMusic()
	{
		musicSource.mute = true;
	}

	public void EnableSounds()
	{
		source1.mute = source3.mute = bikeSource.mute = false;
	}

	public void DisableSounds()
	{
		source1.mute = source3.mute = bikeSource.mute = true;
	}
}
