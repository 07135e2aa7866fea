// Stands in for Easy Save 2 (ES2): keeps each key in UnityEngine.PlayerPrefs as one JSON entry
// {"type": <what was saved>, "data": <value>} and reads back only what was saved there.
// Encryption settings are accepted and ignored (stored plainly). A deleted key holds "".
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class ES2 {
	internal const string RawType = "raw";
	internal const string TaggedType = "tagged";

	public static void Save<T>(T data, string key, ES2Settings s){
		Put(key, Entry(typeof(T).ToString(), Pack(data)));
	}

	public static void Save<TKey, TValue>(Dictionary<TKey, TValue> data, string key, ES2Settings s){
		Save<Dictionary<TKey, TValue>>(data, key, s);
	}

	public static void SaveRaw(string data, string key, ES2Settings s){
		Put(key, Entry(RawType, JsonValue.Create(data)));
	}

	public static T Load<T>(string key, ES2Settings s){
		return Unpack<T>(Get(key), "'" + key + "'");
	}

	public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string key, ES2Settings s){
		return Load<Dictionary<TKey, TValue>>(key, s);
	}

	public static byte[] LoadRaw(string key, ES2Settings s){
		return Encoding.UTF8.GetBytes(Unpack<string>(Get(key), "'" + key + "'", RawType));
	}

	public static bool Exists(string key, ES2Settings s){
		return UnityEngine.PlayerPrefs.HasKey(key) && !string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString(key));
	}

	public static void Delete(string key, ES2Settings s){
		if(!UnityEngine.PlayerPrefs.HasKey(key))return;
		UnityEngine.PlayerPrefs.SetString(key, string.Empty);
		UnityEngine.PlayerPrefs.Save();
	}

	internal static JsonObject Entry(string type, JsonNode data){
		return new JsonObject { ["type"] = type, ["data"] = data };
	}

	internal static JsonNode Pack<T>(T data){
		return JsonSerializer.SerializeToNode(data);
	}

	internal static void Put(string key, JsonObject entry){
		UnityEngine.PlayerPrefs.SetString(key, entry.ToJsonString());
		UnityEngine.PlayerPrefs.Save();
	}

	internal static JsonObject Get(string key){
		if(!Exists(key, null))throw new ES2InvalidDataException("No data saved under '" + key + "'");
		try{
			JsonObject entry = JsonNode.Parse(UnityEngine.PlayerPrefs.GetString(key)) as JsonObject;
			if(entry != null && entry["type"] is JsonValue)return entry;
		}catch(JsonException){
		}
		throw new ES2InvalidDataException("Data under '" + key + "' is not Easy Save data");
	}

	/// <summary>Reads entry data as T; the entry must have been saved as type (T's name by default).</summary>
	internal static T Unpack<T>(JsonObject entry, string what, string type = null){
		type = type ?? typeof(T).ToString();
		string saved = entry["type"].ToString();
		if(saved != type)throw new ES2InvalidDataException(what + " holds " + saved + ", not " + type);
		try{
			return entry["data"].Deserialize<T>();
		}catch(Exception e) when (e is JsonException || e is NotSupportedException || e is InvalidOperationException){
			throw new ES2InvalidDataException(what + " cannot be read as " + type + ": " + e.Message);
		}
	}
}
