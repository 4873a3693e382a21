// Stand-in for the Facebook Unity SDK's FBUtil: parses a Graph API JSON object into a string dictionary.
using System.Collections.Generic;
using System.Text.Json;

public static class FBUtil {

	public static Dictionary<string, string> DeserializeJSONProfile (string response) {
		Dictionary<string, string> profile = new Dictionary<string, string>();
		using (JsonDocument doc = JsonDocument.Parse(response))
			foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				profile[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
		return profile;
	}
}
