// Stands in for Easy Save 2's ES2Reader: reads the tagged values an ES2Writer stored under a key.
using System;
using System.Text.Json.Nodes;

public class ES2Reader : IDisposable {
	readonly string key;
	readonly JsonObject tags;

	ES2Reader(string key, JsonObject tags){
		this.key = key;
		this.tags = tags;
	}

	public static ES2Reader Create(string key, ES2Settings s){
		JsonObject entry = ES2.Get(key);
		if(entry["type"].ToString() != ES2.TaggedType || !(entry["data"] is JsonObject)){
			throw new ES2InvalidDataException("'" + key + "' holds no tagged data");
		}
		return new ES2Reader(key, (JsonObject)entry["data"]);
	}

	public T Read<T>(string tag){
		JsonObject entry = tags[tag] as JsonObject;
		if(entry == null || !(entry["type"] is JsonValue)){
			throw new ES2InvalidDataException("'" + key + "' has no tag '" + tag + "'");
		}
		return ES2.Unpack<T>(entry, "'" + key + "?tag=" + tag + "'");
	}

	/// <summary>
	/// Does nothing in this stub, unlike Easy Save, whose reader releases its underlying stream
	/// here.
	/// </summary>
	public void Dispose(){}
}
