using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new run of the player: every static of the game, the engine
/// stand-in and the replacements back to its first value, and the prefs in a new empty folder.</summary>
public abstract class GameTest : IDisposable
{
	readonly string prefsFolder = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());

	static readonly List<(FieldInfo field, object value)> firstValues = new List<(FieldInfo, object)>();

	/// <summary>Read before any test runs: the first value of every static field.</summary>
	static GameTest()
	{
		foreach (Type t in typeof(BS_Menu).Assembly.GetTypes())
			if (!t.ContainsGenericParameters)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) firstValues.Add((f, f.GetValue(null)));
	}

	/// <summary>Arrays are copied and collections (all empty at first) made anew, as the scripts change them.</summary>
	protected GameTest()
	{
		foreach (var (field, value) in firstValues)
			field.SetValue(null, value is Array a ? a.Clone() : value is ICollection ? Activator.CreateInstance(value.GetType()) : value);
		Host.SetPrefsFolder(prefsFolder);
		Scenes.Register();
	}

	public void Dispose()
	{
		if (Directory.Exists(prefsFolder)) Directory.Delete(prefsFolder, true);
	}

	/// <summary>The prefs as a new run reads them from the saved file.</summary>
	protected void Relaunch() => Host.SetPrefsFolder(prefsFolder);

	protected static GameObject Obj(string name) => GameObject.Find(name);
	protected static string TextOf(string name) => Obj(name).GetComponent<Text>().text;

	protected static void TapOn(string name)
	{
		Vector3 at = Obj(name).transform.position;
		Host.Tap(at.x, at.y);
	}

	/// <summary>What the game logs while it acts (the stand-ins log what they would show).</summary>
	protected static string Logged(Action act)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { act(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	/// <summary>Runs until the scene has loaded and had its first frame.</summary>
	protected static void RunUntilScene(string scene)
	{
		for (int i = 0; i < 600 && Application.loadedLevelName != scene; i++) Host.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
		Host.Frame();
	}

	/// <summary>Loads a scene of the test's own objects: their fields are set before Awake, as in Unity.</summary>
	protected static void Build(Action build)
	{
		Host.RegisterScene("TestScene", build);
		Host.LoadScene("TestScene");
	}

	/// <summary>The main menu after its first frame.</summary>
	protected static void OpenMainMenu()
	{
		Host.LoadScene("MainMenu");
		Host.Frame();
	}

	/// <summary>The game scene for a level, as the garage's play button starts it.</summary>
	protected static void StartLevel(int level)
	{
		LevelSelection_BikeMaster.SelectedLevel = level;
		LevelsManager.levelToLoad = level - 1;
		Host.LoadScene("InGameNew");
		Host.Frame();
	}

	protected static void CrossFinish() =>
		Obj("FinishLine").SendMessage("OnTriggerEnter2D", Obj("BikeCollisionBody").GetComponent<Collider2D>());
}
