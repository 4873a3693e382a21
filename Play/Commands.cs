using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

// Typed input, one command a line. Each input command steps the frames its input takes:
//   frames N      run N frames (a frame is 1/30 s)
//   tap X Y       touch the screen at X,Y (pixels from the bottom left): down one frame, up the next;
//                 GUI buttons and the gun take it
//   click NAME    NGUI's click: OnClick, during the next frame, to the on-screen active object of that
//                 name (or path end, e.g. Colt/EquipBtn) whose collider is enabled
//   key NAME      press and release a KeyCode (two frames)
//   tilt X Y Z    set the accelerometer (it stays set), one frame
//   swipe DX      drag from the screen centre DX pixels sideways (two frames)
//   show          print the screen: the GUI buttons (where to tap them), each on-screen UI object with
//                 its label text, texture and slider, where zombies, barrels, obstacles, coins and
//                 power-ups are seen (tap there to shoot), each sound playing, and while a run is on the
//                 cart's lane, distance, speed, health and the lanes (L M R) of its cell and the next three
//   quit          end
public class Commands
{
	public bool Run (string line, TextWriter output)
	{
		string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return true;
		try
		{
			switch (a[0])
			{
				case "frames": EngineHost.Frames(int.Parse(a[1], CultureInfo.InvariantCulture)); break;
				case "tap": EngineHost.Tap(F(a[1]), F(a[2])); Steps(2); break;
				case "click": Click(line.Trim().Substring(5).Trim(), output); break;
				case "key": EngineHost.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Steps(2); break;
				case "tilt": EngineHost.Tilt(new Vector3(F(a[1]), F(a[2]), F(a[3]))); Steps(1); break;
				case "swipe": EngineHost.Swipe(F(a[1])); Steps(2); break;
				case "show": output.Write(Screen()); break;
				case "quit": return false;
				default: output.WriteLine("unknown command: " + a[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			output.WriteLine("bad command: " + line.Trim());
		}
		return !EngineHost.QuitRequested;
	}

	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Steps (int n)
	{
		for (int i = 0; i < n && !EngineHost.QuitRequested; i++)
			EngineHost.Step();
	}

	static ClickDispatcher dispatcher;

	static void Click (string name, TextWriter output)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			output.WriteLine("nothing to click: " + name);
			return;
		}
		if (!dispatcher)
		{
			GameObject host = new GameObject("ClickDispatcher");
			Object.DontDestroyOnLoad(host);
			dispatcher = host.AddComponent<ClickDispatcher>();
		}
		dispatcher.target = go;
		Steps(1);
	}

	/// <summary>The on-screen active object named so (or whose path ends so) with an enabled collider.</summary>
	public static GameObject Find (string name)
	{
		foreach (GameObject go in EngineHost.Objects)
		{
			string path = Path(go);
			Collider collider = go.GetComponent<Collider>();
			if ((path == name || path.EndsWith("/" + name)) && go.activeInHierarchy && !OffScreen(go) && collider != null && collider.enabled)
				return go;
		}
		return null;
	}

	public static string Path (GameObject go)
	{
		Transform t = go.transform.parent;
		return t == null ? go.name : Path(t.gameObject) + "/" + go.name;
	}

	// The UI is laid out around its root on a 480x800 screen: panels slid or sprung beyond it are not seen.
	static bool OffScreen (GameObject go)
	{
		Vector3 p = go.transform.position - go.transform.root.position;
		return Math.Abs(p.x) >= 500f || Math.Abs(p.y) >= 400f;
	}

	public static string Screen ()
	{
		List<string> lines = new List<string>();
		CharacterScript2 cart = null;
		Camera cam = Camera.main;
		foreach (GameObject go in EngineHost.Objects)
		{
			if (!go.activeInHierarchy)
				continue;
			if (go.GetComponent<CharacterScript2>() != null)
				cart = go.GetComponent<CharacterScript2>();
			BoxCollider box = go.GetComponent<BoxCollider>();
			bool shown = go.layer == 9 || go.GetComponent<ObstacleScript>() != null		// what the gun hits, what kills,
				|| go.GetComponent<RotatingCoin>() != null || go.GetComponent<PowerUpActions>() != null;	// what is picked up
			if (shown && cam != null && box != null && box.enabled && !(go.GetComponent<Health>() is Health h && h.dead))
				lines.Add(OnScreen(cam, go.transform.position + go.transform.rotation * box.center, go.name));
			if (go.transform.parent == null)
				foreach (AudioSource a in go.GetComponentsInChildren<AudioSource>())
					if (a.isPlaying)
						lines.Add("sound " + a.clip.name);
			if (OffScreen(go))
				continue;
			string s = "";
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled)
				s += " label \"" + label.text + "\"";
			UITexture tex = go.GetComponent<UITexture>();
			if (tex != null && tex.enabled)
				s += " texture " + (tex.mainTexture ? tex.mainTexture.name : "none") + (tex.alpha < 1f ? " alpha " + N(tex.alpha) : "");
			UISlider slider = go.GetComponent<UISlider>();
			if (slider != null)
				s += " slider " + N(slider.sliderValue);
			if (s != "")
				lines.Add(Path(go) + s);
		}
		foreach (var b in GUI.Drawn)
			if (b.frame == EngineHost.FrameCount)
				lines.Add("button \"" + b.text + "\" at " + Math.Round(b.position.x + b.position.width / 2f) + " "
					+ Math.Round(UnityEngine.Screen.height - b.position.y - b.position.height / 2f));
		lines.RemoveAll(l => l == null);
		lines.Sort(System.StringComparer.Ordinal);
		StringWriter o = new StringWriter();
		o.WriteLine("time " + N(Time.time) + (Time.timeScale == 0f ? " paused" : ""));
		foreach (string line in lines)
			o.WriteLine(line);
		if (cart != null && cart.motor != null && cart.HUD != null && cart.HUD.activeInHierarchy)
		{
			CharacterHealth health = cart.bed.GetComponent<CharacterHealth>();
			string lanes = "";
			int at = Math.Max(cart.aCells.IndexOf(cart.motor.curPlatform), 0);
			for (int i = at; i < at + 4 && i < cart.aCells.Count; i++)
				lanes += " " + (cart.aCells[i].fixedWaypointsL != null ? "L" : ".") + (cart.aCells[i].fixedWaypoints != null ? "M" : ".")
					+ (cart.aCells[i].fixedWaypointsR != null ? "R" : ".");
			o.WriteLine("cart lane " + cart.motor.nDirIdx + " distance " + N(cart.motor.fCDistance) + " speed " + N(cart.motor.SpeedFwd)
				+ " health " + health.health + (health.dead ? " dead" : "") + " lanes" + lanes);
		}
		return o.ToString();
	}

	// Where the camera shows a point, as tap coordinates (the inverse of Camera.ScreenPointToRay), or null.
	static string OnScreen (Camera cam, Vector3 point, string name)
	{
		Vector3 d = Quaternion.Inverse(cam.transform.rotation) * (point - cam.transform.position);
		float tan = (float)Math.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2f);
		float x = (d.x / d.z / (tan * cam.aspect) + 1f) * UnityEngine.Screen.width / 2f, y = (d.y / d.z / tan + 1f) * UnityEngine.Screen.height / 2f;
		if (d.z <= 0f || x < 0f || y < 0f || x > UnityEngine.Screen.width || y > UnityEngine.Screen.height)
			return null;
		return "seen " + name + " at " + Math.Round(x) + " " + Math.Round(y);
	}

	static string N (float f) { return f.ToString("0.00", CultureInfo.InvariantCulture); }
}
