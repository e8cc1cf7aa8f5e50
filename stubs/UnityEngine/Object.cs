// Stand-in for UnityEngine's object model (Unity cannot run here): Object, GameObject, Component,
// Behaviour and Transform, with Unity's null rules for destroyed objects, the serializer's field
// defaults and the life-cycle calls that Engine.cs makes. Only what the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>Copies a blank placeholder GameObject, named "(Clone)".</summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);

		/// <summary>
		/// Unity waits until after the current Update loop to destroy the object. This stub
		/// destroys it at once, as DestroyImmediate would, so OnDisable and OnDestroy run inside
		/// this call. Any Object that is neither a GameObject nor a Component is ignored here,
		/// unlike Unity, which also destroys other objects.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) Engine.DestroyObject(go);
			else if (obj is Component c) Engine.DestroyComponent(c);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// Unity applies DontDestroyOnLoad only to root GameObjects and logs a warning for a
			// child. This stub instead walks up the parents and keeps the whole root.
			Transform t = target is GameObject go ? go.transform : ((Component)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			if (Engine.building) Engine.built.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (Engine.building) return;
			if (!was && activeInHierarchy) Engine.Activate(this);
			else if (was && !activeInHierarchy) Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.SerializerDefaults(c);
			if (c is MonoBehaviour mb)
			{
				Engine.scripts.Add(mb);
				if (!Engine.building) Engine.Wake(mb);
			}
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			if (activeInHierarchy)
			{
				found.AddRange(components.OfType<T>());
				foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>Calls the method on every script of the object; the argument goes only to a
		/// method that takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.CallMessage(mb, methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>Turning a script off or on calls its OnDisable or OnEnable, as Unity does.</summary>
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && !Engine.building)
				{
					if (value) Engine.Wake(mb);
					else Engine.Sleep(mb);
				}
			}
		}
	}

	/// <summary>Position and Euler angles add up along the parents; nothing turns or scales them.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => parentTransform; set => SetParent(value, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position, angles = eulerAngles;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = world;
				eulerAngles = angles;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 eulerAngles
		{
			get => parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
			set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
		}

		public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
		public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void Translate(Vector3 translation) => localPosition += translation;
		public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);
	}
}
