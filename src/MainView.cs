using UnityEngine;

/// <summary>
/// The level editor's view; nowinTestMode is set while the level is test-ridden.
/// </summary>
public class MainView : MonoBehaviour
{
	public static MainView mee;
	public static bool nowinTestMode;
	public GameObject editView;

	void Awake()
	{
		mee = this;
	}

	/// <summary>
	/// Leaves the test ride and shows the editing view again.
	/// </summary>
	public void gotoEditScene()
	{
		Debug.Log("back to editing");
		nowinTestMode = false;
		editView.SetActive(true);
	}
}
