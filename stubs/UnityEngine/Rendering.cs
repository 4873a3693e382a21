// Stand-in for the Unity engine's camera, renderers, materials, textures, GUI, animation and audio.
// There is no renderer: these hold the state the scripts set, and the screen is blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		float? fixedAspect;
		public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.Objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
		public Ray ScreenPointToRay (Vector3 p)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float nx = 2f * p.x / Screen.width - 1f, ny = 2f * p.y / Screen.height - 1f;
			return new Ray(transform.position, transform.rotation * new Vector3(nx * tan * aspect, ny * tan, 1f));
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; } }
		internal override void Cloned () { if (mat != null) mat = (Material)mat.ShallowCopy(); }
	}
	public class MeshRenderer : Renderer { }

	public class Texture : Object
	{
		public int width, height;
	}
	public enum TextureFormat { RGB24 }
	public class Texture2D : Texture
	{
		byte[] pixels;
		/// <summary>
		/// The format and mipmap arguments are ignored here: pixels are always 3 bytes each and no
		/// mip levels exist.
		/// </summary>
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; pixels = new byte[width * height * 3]; }
		// The screen is blank, so what is read is black.
		public void ReadPixels (Rect source, int destX, int destY) { Array.Clear(pixels, 0, pixels.Length); }
		public void Apply () { }
		public byte[] EncodeToPNG ()
		{
			var raw = new MemoryStream();
			for (int y = 0; y < height; y++) { raw.WriteByte(0); raw.Write(pixels, (height - 1 - y) * width * 3, width * 3); }
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			Put(ihdr, 0, (uint)width); Put(ihdr, 4, (uint)height); ihdr[8] = 8; ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Put (byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk (Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			Put(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8); s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Concat(head, 4, data)) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			var tail = new byte[4]; Put(tail, 0, ~crc); s.Write(tail, 0, 4);
		}
		static IEnumerable<byte> Concat (byte[] head, int from, byte[] data) { for (int i = from; i < head.Length; i++) yield return head[i]; foreach (byte b in data) yield return b; }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIStyle { }
	public class GUIContent
	{
		public string text;
		public GUIContent (string text) { this.text = text; }
	}

	public static class GUI
	{
		// The buttons drawn by the last frame's OnGUI, with that frame, so that the host can show the screen.
		public static readonly List<(int frame, Rect position, string text)> Drawn = new List<(int, Rect, string)>();

		// True when the tap of this frame lands in the rect (GUI space: y down from the top).
		public static bool Button (Rect position, GUIContent content)
		{
			Drawn.RemoveAll(d => d.frame != EngineHost.FrameCount);
			Drawn.Add((EngineHost.FrameCount, position, content.text));
			Vector3 m = Input.mousePosition;
			return Input.mouseDown && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
		public static bool Button (Rect position, string text) { return Button(position, new GUIContent(text)); }
	}

	public class Animation : Behaviour
	{
		public readonly List<string> played = new List<string>();
		public string clip = "default";
		public void Play () { played.Add(clip); }
		public void Play (string animation) { played.Add(animation); }
		internal override void Cloned () { typeof(Animation).GetField("played").SetValue(this, new List<string>()); }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// The length is a fixed 1 second unless set, not the duration of any sound.
		/// </summary>
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1f, pitch = 1f;
		float startedAt = float.NaN;
		/// <summary>
		/// Pitch is ignored here, so a non-looping clip counts as playing for exactly its length at
		/// any pitch, while Unity plays it faster or slower.
		/// </summary>
		public bool isPlaying { get { return !float.IsNaN(startedAt) && clip != null && (loop || Time.time - startedAt < clip.length); } }
		public void Play () { startedAt = Time.time; }
		public void Stop () { startedAt = float.NaN; }
	}
}
