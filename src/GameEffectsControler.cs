using UnityEngine;

/// <summary>
/// Effect prefabs for the level end.
/// </summary>
public class GameEffectsControler : MonoBehaviour
{
	public static GameEffectsControler instance;
	public GameObject[] particleSystems, EndParticleEffects;

	void Awake()
	{
		instance = this;
	}
}
