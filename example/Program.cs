// The example: plays level 1 as a player would, through the scripts in src/ on the engine
// stand-in. It loads the main menu, presses Play, taps Level_1, looks at the next bike and back in
// the garage, rides into the game scene, crosses the finish line and goes on with Next. The
// progress is saved, so a second run starts from it.
using System;
using UnityEngine;

public static class Program
{
	static void Say(string step) => Console.WriteLine("\n>>> " + step);

	static void TapOn(string name)
	{
		Vector3 at = GameObject.Find(name).transform.position;
		Host.Tap(at.x, at.y);
	}

	static void RunUntilScene(string scene)
	{
		for (int i = 0; i < 600 && Application.loadedLevelName != scene; i++) Host.Frame();
	}

	public static void Main()
	{
		Scenes.Register();
		Say("The main menu");
		Host.LoadScene("MainMenu");
		Host.Run(1f);

		Say("Play");
		TapOn("playBtn");
		Host.Run(1f);

		Say("Tap Level_1");
		TapOn("Level_1");
		Host.Run(1f);

		Say("Garage: Next");
		TapOn("Next_Bike");
		Host.Run(1.2f);
		Say("Next bike: " + GameObject.Find("NameText").GetComponent<UnityEngine.UI.Text>().text + ", price " + GameObject.Find("PriceText").GetComponent<UnityEngine.UI.Text>().text);

		Say("Garage: Prev");
		TapOn("Prev_Bike");
		Host.Run(1.2f);
		Say("First bike: " + GameObject.Find("PriceText").GetComponent<UnityEngine.UI.Text>().text);

		Say("The play button");
		UpgradeController_BM.obj.UpgradePlaybtn();
		RunUntilScene("InGameNew");
		Host.Run(1f);

		Say("The bike's body touches the finish line");
		GameObject.Find("FinishLine").SendMessage("OnTriggerEnter2D", GameObject.Find("BikeCollisionBody").GetComponent<Collider2D>());
		Host.Run(4.5f);

		Say("Next");
		GameObject.Find("LevelComplete").GetComponent<LevelComplte_BikeMaster>().NextLevel();
		RunUntilScene("MainMenu");
		Host.Run(1f);

		bool level2Open = !GameObject.Find("Level_2").GetComponent<LoadLevel>().isLocked;
		Console.WriteLine("\nCoins " + StoreManager.GetCoins() + ", level 1 stars " + PlayerPrefs.GetString(StoreManager.LevelStarsData[0])[0]
			+ ", unlocked level " + PlayerPrefs.GetInt(StoreManager.LevelsData[0]) + (level2Open ? " (level 2 open)" : ""));
	}
}
