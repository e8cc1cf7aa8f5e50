// The host's own calls, which stand in for what Unity's player does around the scripts and are
// not part of Unity's API: register and load scenes, run frames, press and release the mouse,
// press the Android back button, and set the screen size and the prefs folder.
using System;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>A scene is a builder that creates its objects and sets their fields.</summary>
		public static void RegisterScene(string name, Action build)
		{
			Engine.scenes[name] = build;
			if (!Engine.sceneOrder.Contains(name)) Engine.sceneOrder.Add(name);
		}

		public static void LoadScene(string name) => Engine.LoadScene(name);

		public static void Frame(float step = 1f / 60f) => Engine.RunFrame(step);

		/// <summary>Runs frames of the given step for that many unscaled seconds.</summary>
		public static void Run(float seconds, float step = 1f / 60f)
		{
			for (int i = (int)Math.Ceiling(seconds / step - 1e-4); i > 0; i--) Engine.RunFrame(step);
		}

		/// <summary>Queues a press at a screen point (origin bottom left); it lands in the next frame.</summary>
		public static void Press(float x, float y) => Input.events.Enqueue((true, new Vector3(x, y)));

		/// <summary>Moves the mouse (held or not) at once.</summary>
		public static void Move(float x, float y) => Input.mousePosition = new Vector3(x, y);

		public static void Release() => Input.events.Enqueue((false, Input.mousePosition));

		/// <summary>Press, a frame, release, a frame.</summary>
		public static void Tap(float x, float y)
		{
			Press(x, y);
			Frame();
			Release();
			Frame();
		}

		/// <summary>The Android back button (Escape) in the next frame.</summary>
		public static void PressBack() => Input.backPending = true;

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>Where PlayerPrefs.Save() writes; the values are read from there at the next access.</summary>
		public static void SetPrefsFolder(string folder)
		{
			Application.persistentDataPath = folder;
			PlayerPrefs.Forget();
		}
	}
}
