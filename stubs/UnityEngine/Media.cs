// Stand-in for Unity's rendering, GUI, audio, network and platform classes as plain data (no
// renderer, sound device, network or Android device here): renderers keep their materials, a
// texture keeps its size (PNG bytes of that size in and out), an audio source remembers whether it
// plays, WWW reads only files, and Android calls and opened addresses are logged.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		Material[] own;
		public bool enabled = true;
		/// <summary>Each renderer has its own material instance.</summary>
		public Material[] materials => own ??= new[] { new Material() };
		public Material material => materials[0];
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public enum TextureFormat { RGB24 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		/// <summary>The screen is blank: nothing to copy.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		/// <summary>A blank RGB image of the texture's size.</summary>
		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new MemoryStream();
			WriteBigEndian(header, (uint)width);
			WriteBigEndian(header, (uint)height);
			header.Write(new byte[] { 8, 2, 0, 0, 0 });
			WriteChunk(png, "IHDR", header.ToArray());
			var pixels = new MemoryStream();
			using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
				for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 3]);
			WriteChunk(png, "IDAT", pixels.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>Takes the size from the PNG header.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}

		static void WriteBigEndian(Stream s, uint v) => s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			WriteBigEndian(s, (uint)data.Length);
			byte[] typed = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(typed, 0);
			data.CopyTo(typed, 4);
			s.Write(typed);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteBigEndian(s, ~crc);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		/// <summary>The pixel inset placed at the object's position in viewport units.</summary>
		public Rect GetScreenRect() =>
			new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>True in the frame of a press inside the rect; GUI y runs down from the top.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) =>
			Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}

	public class AudioClip : Object { }

	/// <summary>No sound device: the source only remembers what it was told to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void PlayDelayed(float delay) => isPlaying = true;
		public void PlayOneShot(AudioClip oneShot) => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>No network: a file: address or a path is read from disk over a few frames; any
	/// other address ends with an error.</summary>
	public class WWW : YieldInstruction
	{
		readonly string url;
		public float progress { get; private set; }
		public bool isDone { get; private set; }
		public string error { get; private set; }
		byte[] bytes;

		public WWW(string url)
		{
			this.url = url;
			Engine.downloads.Add(this);
		}

		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}

		internal void Advance()
		{
			progress = Math.Min(1f, progress + 0.25f);
			if (progress < 1f) return;
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (url.Contains("://") && !url.StartsWith("file://")) error = "no network here: " + url;
			else if (!File.Exists(path)) error = "file not found: " + path;
			else bytes = File.ReadAllBytes(path);
			isDone = true;
			Engine.downloads.Remove(this);
		}
	}

	/// <summary>No Android device: the call is logged.</summary>
	public class AndroidJavaClass
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args) =>
			Debug.Log("Android call " + className + "." + methodName + "(" + string.Join(", ", args) + ") (no device)");
	}
}
