using UnityEngine;

/// <summary>
/// The list of the player's created levels; createlvledit is set while they are being edited.
/// </summary>
public class SlidercreatelvlControlHorizontal : MonoBehaviour
{
	public static SlidercreatelvlControlHorizontal mee;
	public static bool createlvledit;
	public GameObject[] createdItems;

	void Awake()
	{
		mee = this;
	}

	public void setCreatedItems()
	{
		createlvledit = false;
		foreach (GameObject item in createdItems)
			item.SetActive(true);
	}
}
