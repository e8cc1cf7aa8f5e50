using UnityEngine;

/// <summary>
/// The level-fail page.
/// </summary>
public class LevelFail_BikeMaster : MonoBehaviour
{
	/// <summary>
	/// Called every frame while the tank is empty, so the page is shown only when hidden. The
	/// level counts as failed and the ride controls hide, as for a crash.
	/// </summary>
	public void OpenLevelfailpage()
	{
		GameController.islevelfailed_kk = true;
		if (RBike.obj) RBike.obj.HideControls();
		if (!gameObject.activeSelf)
			gameObject.SetActive(true);
	}

	public void GoHome()
	{
		GameController.totalFails = 0;
		BS_Menu.isNextLevelClicked = false;
		loading.LoadTheLevel("loadingpage");
		NewLoading.LoadTheLevel("MainMenu");
	}

	/// <summary>
	/// Replays from the start; the star count keeps what the fails took off.
	/// </summary>
	public void Replay()
	{
		GameController.savepoint = Vector3.one;
		loading.LoadTheLevel("loadingpage");
		NewLoading.LoadTheLevel("InGameNew");
	}
}
