// Stand-in for the Parse cloud server (not rebuilt): each class's rows are kept as a JSON array in
// <data folder>/parse/<Class>.json, read on every query and rewritten on every save. Numbers come back as int.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Parse {
	internal static class ParseServer {

		static string FileOf (string className) {
			return Path.Combine(EngineHost.DataFolder, "parse", className + ".json");
		}

		static List<Dictionary<string, object>> Load (string className) {
			List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
			if (!File.Exists(FileOf(className))) return rows;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FileOf(className))))
				foreach (JsonElement element in doc.RootElement.EnumerateArray()) {
					Dictionary<string, object> row = new Dictionary<string, object>();
					foreach (JsonProperty p in element.EnumerateObject()) row[p.Name] = ValueOf(p.Value);
					rows.Add(row);
				}
			return rows;
		}

		static object ValueOf (JsonElement e) {
			switch (e.ValueKind) {
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: int i; return e.TryGetInt32(out i) ? (object)i : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		internal static ParseObject First (string className, List<KeyValuePair<string, object>> conditions) {
			foreach (Dictionary<string, object> row in Load(className)) {
				if (!conditions.TrueForAll(c => row.ContainsKey(c.Key) && Equals(row[c.Key], c.Value))) continue;
				ParseObject obj = new ParseObject(className);
				foreach (KeyValuePair<string, object> kv in row)
					if (kv.Key == "objectId") obj.ObjectId = (string)kv.Value; else obj.data[kv.Key] = kv.Value;
				return obj;
			}
			return null;
		}

		internal static void Save (ParseObject obj) {
			List<Dictionary<string, object>> rows = Load(obj.className);
			// A new row's objectId is the row count plus one, zero-padded to ten digits (with
			// three rows stored it becomes "0000000004"), whereas Parse assigns random
			// ten-character ids.
			if (obj.ObjectId == null) obj.ObjectId = (rows.Count + 1).ToString("D10");
			Dictionary<string, object> row = rows.Find(r => Equals(r["objectId"], obj.ObjectId));
			if (row == null) {
				row = new Dictionary<string, object> { { "objectId", obj.ObjectId } };
				rows.Add(row);
			}
			foreach (KeyValuePair<string, object> kv in obj.data) row[kv.Key] = kv.Value;
			Directory.CreateDirectory(Path.GetDirectoryName(FileOf(obj.className)));
			File.WriteAllText(FileOf(obj.className), JsonSerializer.Serialize(rows, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}
