using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The scenes the scripts expect, built in code as the editor held them (blank art and sounds): the
// launcher with GUIManager, whose Play loads "sd2", and sd2 (see Sd2).
public static class Scenes
{
	public const string Launcher = "Launcher";
	public const string Game = "sd2";

	public static void Register ()
	{
		EngineHost.RegisterScene(Launcher, BuildLauncher);
		EngineHost.RegisterScene(Game, () => new Sd2().Build());
	}

	static void BuildLauncher ()
	{
		Cam(Obj("Main Camera", null), "MainCamera");
		Add<GUIManager>(Obj("GUIManager", null));
		Add<CalcFPS>(Obj("CalcFPS", null));
	}

	// Helpers the builders share: objects, components, widgets and inspector-style wiring.

	internal static GameObject Obj (string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		if (!active)
			go.SetActive(false);
		return go;
	}

	internal static T Add<T> (GameObject go) where T : Component { return go.AddComponent<T>(); }

	internal static Camera Cam (GameObject go, string tag)
	{
		go.tag = tag;
		return Add<Camera>(go);
	}

	internal static Texture Tex (string name)
	{
		Texture2D t = new Texture2D(1, 1, TextureFormat.RGB24, false);
		t.name = name;
		return t;
	}

	/// <summary>A tab's textures: off at 0, on at 1.</summary>
	internal static Texture[] Tabs (string name) { return new Texture[] { Tex(name + " off"), Tex(name + " on") }; }

	internal static UILabel Label (GameObject parent, string name, string text)
	{
		UILabel label = Add<UILabel>(Obj(name, parent));
		label.text = text;
		return label;
	}

	internal static UITexture Sprite (GameObject go, Texture texture)
	{
		UITexture t = Add<UITexture>(go);
		t.mainTexture = texture;
		return t;
	}

	/// <summary>An NGUI button: a sprite (its texture named as the button) and a collider to click.</summary>
	internal static GameObject Button (GameObject parent, string name, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		Sprite(go, Tex(name));
		Add<BoxCollider>(go);
		return go;
	}

	internal static T Button<T> (GameObject parent, string name) where T : Component { return Add<T>(Button(parent, name)); }

	/// <summary>A tab button showing its on or off texture.</summary>
	internal static T Tab<T> (GameObject parent, string name, Texture[] textures, bool on) where T : Component
	{
		T tab = Button<T>(parent, name);
		tab.GetComponent<UITexture>().mainTexture = textures[on ? 1 : 0];
		return tab;
	}

	/// <summary>Sets each public field of c that refs names, as dragging references in the inspector.</summary>
	internal static void Wire (Component c, Dictionary<string, object> refs)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (refs.ContainsKey(f.Name))
				f.SetValue(c, refs[f.Name]);
	}

	internal static AudioClip[] Clips (string name, int n)
	{
		AudioClip[] clips = new AudioClip[n];
		for (int i = 0; i < n; i++)
			clips[i] = Clip(name + i);
		return clips;
	}

	internal static AudioClip Clip (string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}
