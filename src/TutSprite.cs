using UnityEngine;

/// <summary>
/// The tutorial's step images, step 1 first.
/// </summary>
public class TutSprite : MonoBehaviour
{
	public Sprite[] tutImages;
}
