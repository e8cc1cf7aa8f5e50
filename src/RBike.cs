using UnityEngine;

/// <summary>
/// The rider's bike and its on-screen controls.
/// </summary>
public class RBike : MonoBehaviour
{
	public static RBike obj;
	public GameObject UiControls;

	void Awake()
	{
		obj = this;
	}

	public void HideControls()
	{
		UiControls.SetActive(false);
	}

	public void showControls()
	{
		UiControls.SetActive(true);
	}

	/// <summary>
	/// Takes the bike off the level being edited.
	/// </summary>
	public void ClearBikeSet()
	{
		HideControls();
		gameObject.SetActive(false);
	}
}
