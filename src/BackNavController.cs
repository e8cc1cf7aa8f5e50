using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Android back button. Pages register when they open; back closes the newest one still active
/// (its backClose), or with none open shows the exit popup if the scene has one.
/// </summary>
public class BackNavController : MonoBehaviour
{
	public static BackNavController Instance;
	public static string pageNavigationStr = "";
	public static event System.Action backfunctionEvent;
	List<GameObject> pages = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		// The trail and the handlers are this scene's only, so pages of a new scene can register
		// again and no handler of a destroyed page is left.
		pageNavigationStr = "";
		backfunctionEvent = null;
	}

	public void Checklist(GameObject page)
	{
		pages.Add(page);
	}

	/// <summary>
	/// Drops the pages no longer active from the list and the trail.
	/// </summary>
	public static void BackNavigationCheck()
	{
		Instance.pages.RemoveAll(p => !p.activeInHierarchy);
		pageNavigationStr = "";
		foreach (GameObject p in Instance.pages)
			pageNavigationStr += "_" + p.name;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (backfunctionEvent != null)
				backfunctionEvent();
			BackNavigationCheck();
			Debug.Log("-- back " + pageNavigationStr);
			if (pages.Count > 0)
				pages[pages.Count - 1].SendMessage("backClose");
			else if (Ingameexit.obj)
				Ingameexit.obj.gameObject.SetActive(true);
		}
	}
}
