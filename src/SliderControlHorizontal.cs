using UnityEngine;

/// <summary>
/// The list of downloaded levels.
/// </summary>
public class SliderControlHorizontal : MonoBehaviour
{
	public static SliderControlHorizontal mee;
	public GameObject[] downloadedItems;

	void Awake()
	{
		mee = this;
	}

	public void setDownloadedItems()
	{
		foreach (GameObject item in downloadedItems)
			item.SetActive(true);
	}
}
