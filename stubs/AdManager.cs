// Stand-in for the game's ads and in-app billing manager (AdManager): a plain replacement written
// from its callers in src/. No ad network or store exists here, so it logs what it would show and
// answers every purchase unpaid; nothing grants coins or unlocks through it.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum PageType { Menu, InGame, LF, LC, Upgrade }

	public static AdManager instance;

	private void Awake()
	{
		instance = this;
	}

	public void RunActions(PageType page, int level, int score)
	{
		Debug.Log("AdManager: would show the ads for page " + page + " (level " + level + ", score " + score + ")");
	}

	// The callback, if any, hears false: not bought. The flag callers pass (true) changes nothing here.
	public void BuyItem(int item, bool flag, Action<bool> done)
	{
		Debug.Log("AdManager: would open the store for item " + item + "; no store here, so not bought");
		done?.Invoke(false);
	}

	public void ShowMoreGames()
	{
		Debug.Log("AdManager: would show the more games page");
	}
}
