// Stand-in for the Unity engine's Application, PlayerPrefs, Screen, SystemInfo, Resources, Debug and Ping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static void LoadLevel (string name) { EngineHost.LoadLevel(name); }
		/// <summary>
		/// The level is loaded before this returns, or at the end of the current step when called
		/// during one, rather than in the background as in Unity.
		/// </summary>
		public static AsyncOperation LoadLevelAsync (string name) { EngineHost.LoadLevel(name); return new AsyncOperation(); }
		public static bool isLoadingLevel { get { return EngineHost.Loading; } }
		public static string persistentDataPath { get { Directory.CreateDirectory(EngineHost.DataFolder); return EngineHost.DataFolder; } }
		/// <summary>
		/// Nothing closes here: prefs are saved and EngineHost.QuitRequested is set, which stops
		/// EngineHost.Frames from stepping further.
		/// </summary>
		public static void Quit () { PlayerPrefs.Save(); EngineHost.QuitRequested = true; }
	}

	// Kept in <data folder>/PlayerPrefs.json: loaded on first use, written by Save and on quit.
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> prefs;
		static readonly object gate = new object();
		static string FilePath { get { return Path.Combine(EngineHost.DataFolder, "PlayerPrefs.json"); } }

		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				return prefs;
			}
		}
		internal static void Forget () { lock (gate) prefs = null; }

		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue)
		{
			lock (gate) return Prefs.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
		}
		public static string GetString (string key) { return GetString(key, ""); }
		public static string GetString (string key, string defaultValue)
		{
			lock (gate) return Prefs.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}
		public static void SetInt (string key, int value) { lock (gate) Prefs[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetString (string key, string value) { lock (gate) Prefs[key] = JsonSerializer.SerializeToElement(value); }
		public static bool HasKey (string key) { lock (gate) return Prefs.ContainsKey(key); }
		public static void Save ()
		{
			lock (gate)
			{
				Directory.CreateDirectory(EngineHost.DataFolder);
				File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
			}
		}
	}

	public enum ScreenOrientation { Portrait }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 800, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width = 480, height = 800;
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				using (var sha = System.Security.Cryptography.SHA1.Create())
					return Convert.ToHexString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
			}
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Unloads nothing, unlike Unity.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation(); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine(message); }
		public static void LogError (object message) { EngineHost.Errors.Add(message + ""); Console.Error.WriteLine(message); }
		public static void LogException (Exception exception) { LogError(exception); }
	}

	// A real ICMP echo, but only to an address that the GAME_PING_MAP setting maps (from=to, comma
	// separated); an unmapped address is never contacted and never answers.
	public sealed class Ping
	{
		readonly System.Threading.Tasks.Task<System.Net.NetworkInformation.PingReply> reply;
		public Ping (string address)
		{
			foreach (string pair in (EngineHost.Setting("GAME_PING_MAP") ?? "").Split(','))
			{
				string[] kv = pair.Split('=');
				if (kv.Length == 2 && kv[0].Trim() == address)
					reply = new System.Net.NetworkInformation.Ping().SendPingAsync(kv[1].Trim(), 1000);
			}
		}
		public bool isDone
		{
			get { return reply != null && reply.IsCompleted && !reply.IsFaulted && reply.Result.Status == System.Net.NetworkInformation.IPStatus.Success; }
		}
	}
}
