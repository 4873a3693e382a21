// Stand-in for the Unity engine's Time, Input and KeyCode: simulated time, input set by EngineHost.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, LeftArrow, RightArrow, Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp;
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		internal static void BeginFrame () { keysDown.Clear(); keysUp.Clear(); mouseDown = mouseUp = false; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains(key); }
		/// <summary>
		/// Only button 0 can read as pressed here; other buttons always give false.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
	}
}
