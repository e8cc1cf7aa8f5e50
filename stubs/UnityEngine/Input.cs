// Stand-in for Unity's input, screen, camera and physics queries (no device, no physics
// simulation here): the host presses and releases the mouse; a press reaches OnMouseDown on the
// object whose BoxCollider box holds the point, and a camera maps a screen point to the same x, y.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static Queue<(bool press, Vector3 at)> events = new Queue<(bool, Vector3)>();
		internal static bool down, up, back, backPending;
		internal static GameObject pressed;

		/// <summary>Origin at the bottom left of the screen.</summary>
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && back;

		/// <summary>One queued press or release a frame, then OnMouseDown/OnMouseUp as Unity sends them.</summary>
		internal static void BeginFrame()
		{
			back = backPending;
			backPending = false;
			if (events.Count == 0) return;
			var (press, at) = events.Dequeue();
			mousePosition = at;
			if (press)
			{
				down = true;
				pressed = Physics.HitBox(at)?.gameObject;
				pressed?.SendMessageIfHeard("OnMouseDown");
			}
			else
			{
				up = true;
				if (pressed) pressed.SendMessageIfHeard("OnMouseUp");
				pressed = null;
			}
		}

		internal static void EndFrame() => down = up = back = false;

		internal static void SendMessageIfHeard(this GameObject go, string method)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Engine.CallMessage(mb, method, null);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera.</summary>
		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x, position.y, transform.position.z + position.z);
	}

	public static class Physics
	{
		/// <summary>The active, enabled box whose extent (centred on its object) holds the point's x, y.</summary>
		internal static BoxCollider HitBox(Vector3 point) => Engine.objects.Where(o => o.activeInHierarchy)
			.Select(o => o.GetComponent<BoxCollider>())
			.FirstOrDefault(b => b != null && b.enabled
				&& System.Math.Abs(point.x - b.transform.position.x) <= b.size.x / 2
				&& System.Math.Abs(point.y - b.transform.position.y) <= b.size.y / 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { collider = HitBox(ray.origin) };
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>Plain data: the host reports a trigger contact with SendMessage("OnTriggerEnter2D", collider).</summary>
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}
}
