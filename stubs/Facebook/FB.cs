// Stand-in for the Facebook Unity SDK's FB: sign-in is not rebuilt. Login signs in the user named by the
// setting GAME_FB_USER ("id,FirstName"); with it unset, login is cancelled. API answers "/me" with the
// signed-in user's id and, when asked for, first_name. Callbacks are called at once.
using System.Collections.Generic;
using System.Text.Json;
using Facebook;
using UnityEngine;

public static class FB {

	static string firstName;

	public static string UserId { get; private set; }
	public static string AccessToken { get; private set; }
	public static bool IsLoggedIn { get { return UserId != null; } }

	// No session is kept between starts, so each Init begins signed out.
	public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null) {
		UserId = AccessToken = firstName = null;
		if (onInitComplete != null) onInitComplete();
	}

	public static void Login (string scope, FacebookDelegate callback) {
		string user = EngineHost.Setting("GAME_FB_USER");
		if (!string.IsNullOrEmpty(user)) {
			string[] parts = user.Split(',');
			UserId = parts[0];
			firstName = parts.Length > 1 ? parts[1] : "";
			AccessToken = "token-" + UserId;
		}
		if (callback != null) callback(AuthResponse());
	}

	public static void GetAuthResponse (FacebookDelegate callback) {
		if (callback != null) callback(AuthResponse());
	}

	public static void API (string query, HttpMethod method, FacebookDelegate callback) {
		FBResult result;
		if (!IsLoggedIn) result = new FBResult(null, "not logged in");
		else if (!query.StartsWith("/me")) result = new FBResult(null, "unsupported query: " + query);
		else {
			Dictionary<string, string> me = new Dictionary<string, string> { { "id", UserId } };
			if (query.Contains("first_name")) me["first_name"] = firstName;
			result = new FBResult(JsonSerializer.Serialize(me));
		}
		if (callback != null) callback(result);
	}

	static FBResult AuthResponse () {
		if (!IsLoggedIn) return new FBResult("{\"is_logged_in\":false,\"cancelled\":true}");
		return new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> {
			{ "is_logged_in", true }, { "user_id", UserId }, { "access_token", AccessToken } }));
	}
}
