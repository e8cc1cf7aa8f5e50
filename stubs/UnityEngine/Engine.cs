// Stand-in for Unity's player loop (Unity cannot run here): MonoBehaviour with Invoke and
// coroutines, and the engine's own bookkeeping: Awake/OnEnable/Start/Update/OnGUI/OnDisable/
// OnDestroy found by name as Unity does, scene loads with fields set before Awake, the
// serializer's field defaults, timed calls and the order of a frame. Host.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableCalled;

		/// <summary>Calls the method by name after time scaled seconds, even on an inactive object.</summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time });
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

		/// <summary>Runs the routine to its first yield at once.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal double resumeAt;
		internal int yieldFrame;
	}

	internal static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public double due; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<string> sceneOrder = new List<string>();
		internal static List<AsyncOperation> sceneQueue = new List<AsyncOperation>();
		internal static List<WWW> downloads = new List<WWW>();
		internal static bool building;
		internal static List<GameObject> built = new List<GameObject>();
		internal static string sceneName = "", pendingScene;
		internal static int frame;
		internal static double time;
		static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo FindMethod(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out var found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			return methodCache[(type, name)] = found;
		}

		/// <summary>Calls a method by name, passing the argument only to one that takes it.</summary>
		internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		static void Call(MonoBehaviour mb, string name) => CallMessage(mb, name, null);

		static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;

		/// <summary>Awake once when first active, then OnEnable while enabled.</summary>
		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.onEnableCalled = true;
				Call(mb, "OnEnable");
			}
		}

		internal static void Sleep(MonoBehaviour mb)
		{
			if (!mb.onEnableCalled) return;
			mb.onEnableCalled = false;
			Call(mb, "OnDisable");
		}

		internal static void Activate(GameObject go)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		/// <summary>OnDisable down the hierarchy; the object's coroutines stop.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Sleep(mb);
			coroutines.RemoveAll(c => c.owner.gameObject == go);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Deactivate(go);
			foreach (Transform child in go.transform) DestroyObject(child.gameObject);
			foreach (var c in go.components.ToList()) DestroyComponent(c);
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				Sleep(mb);
				if (mb.awoken) Call(mb, "OnDestroy");
				scripts.Remove(mb);
				invokes.RemoveAll(i => i.owner == mb);
				coroutines.RemoveAll(r => r.owner == mb);
			}
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}

		/// <summary>The scripts instantiate blank placeholders only: a copy of the object's name,
		/// active state and transform.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var copy = new GameObject(original.name + "(Clone)") { activeSelf = original.activeSelf };
			copy.transform.localPosition = original.transform.position;
			copy.transform.localEulerAngles = original.transform.eulerAngles;
			copy.transform.localScale = original.transform.localScale;
			return copy;
		}

		/// <summary>What Unity's serializer leaves in public fields: no null arrays or strings, and
		/// a new instance for each null field (or array element) of a [Serializable] class.</summary>
		internal static void SerializerDefaults(Component c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.IsInitOnly) continue;
				Type t = f.FieldType;
				object v = f.GetValue(c);
				if (t == typeof(string) && v == null) f.SetValue(c, "");
				else if (t.IsArray && v == null) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsArray && IsSerializableClass(t.GetElementType()))
				{
					var array = (Array)v;
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue(i) == null) array.SetValue(Activator.CreateInstance(t.GetElementType(), true), i);
				}
				else if (v == null && IsSerializableClass(t)) f.SetValue(c, Activator.CreateInstance(t, true));
			}
		}

		static bool IsSerializableClass(Type t) => t.IsClass && t.Assembly == typeof(Engine).Assembly
			&& !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);

		internal static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			c.waitFor = c.routine.Current;
			c.yieldFrame = frame;
			if (c.waitFor is WaitForSeconds w) c.resumeAt = time + w.seconds;
		}

		/// <summary>
		/// Yielding another Coroutine waits only one frame here. Unity instead resumes the caller
		/// once that coroutine has finished. A null or any other yielded value also resumes in the
		/// next frame's pass.
		/// </summary>
		static bool Ready(Coroutine c) => c.waitFor switch
		{
			WaitForEndOfFrame _ => false,
			WaitForSeconds _ => time >= c.resumeAt - 1e-6 && frame > c.yieldFrame,
			WWW www => www.isDone,
			_ => frame > c.yieldFrame,
		};

		/// <summary>A scene builder's objects get their fields first; Awake and OnEnable follow in
		/// creation order once the build is done. Survivors then hear OnLevelWasLoaded.</summary>
		internal static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out var build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyObject(go);
			var survivors = scripts.ToList();
			sceneName = name;
			building = true;
			built.Clear();
			try { build(); }
			finally { building = false; }
			foreach (var go in built.ToList())
				foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
			foreach (var mb in survivors.Where(s => !s.destroyed)) CallMessage(mb, "OnLevelWasLoaded", sceneOrder.IndexOf(name));
		}

		internal static void RunFrame(float step)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			Input.BeginFrame();
			foreach (var mb in scripts.ToList())
				if (Running(mb) && !mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (var mb in scripts.ToList())
				if (Running(mb) && mb.started) Call(mb, "Update");
			Invocation next;
			while ((next = invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				invokes.Remove(next);
				if (next.owner.destroyed) continue;
				if (!CallMessage(next.owner, next.method, null))
					Debug.LogError("Trying to Invoke method: " + next.owner.GetType().Name + "." + next.method + " couldn't be called.");
			}
			foreach (var c in coroutines.ToList())
				if (coroutines.Contains(c) && Ready(c)) Step(c);
			// Unity calls OnGUI several times a frame, once for each GUI event such as layout,
			// repaint and mouse input. This stub calls it once per frame, after coroutines, so
			// each GUI.Button check runs a single time.
			foreach (var mb in scripts.ToList())
				if (Running(mb)) Call(mb, "OnGUI");
			foreach (var www in downloads.ToList()) www.Advance();
			foreach (var c in coroutines.Where(c => c.waitFor is WaitForEndOfFrame).ToList())
				if (coroutines.Contains(c)) Step(c);
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
			AsyncOperation.Advance();
			Input.EndFrame();
		}
	}
}
