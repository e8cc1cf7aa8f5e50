// Stand-in for Unity's scene loading and time (Unity cannot run here): scenes are builders the
// host registers by name (no scene files); a load asked for during a frame happens at its end; an
// asynchronous load's progress rises over a few frames, then its scene loads, one after another.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;

		/// <summary>Only the oldest load moves: 0.3 a frame up to 0.9, then its scene loads.</summary>
		internal static void Advance()
		{
			if (Engine.sceneQueue.Count == 0) return;
			AsyncOperation op = Engine.sceneQueue[0];
			if (op.progress < 0.9f)
			{
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				return;
			}
			Engine.sceneQueue.RemoveAt(0);
			op.progress = 1f;
			op.isDone = true;
			Engine.LoadScene(op.scene);
		}
	}

	public static class Application
	{
		public static string persistentDataPath { get; internal set; } =
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "Assembly-CSharp");
		public static string loadedLevelName => Engine.sceneName;
		public static int loadedLevel => Engine.sceneOrder.IndexOf(Engine.sceneName);
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(Engine.sceneOrder[index]);
		public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
		/// <summary>No browser here: the address is logged.</summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL (no browser): " + url);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) => Engine.pendingScene = name;

		public static AsyncOperation LoadSceneAsync(string name)
		{
			var op = new AsyncOperation { scene = name };
			Engine.sceneQueue.Add(op);
			return op;
		}
	}
}
