// Stands in for Easy Save 2's ES2Writer: collects tagged values and stores them under one key on
// Save (replacing what the key held). Nothing is stored without Save.
using System;
using System.Text.Json.Nodes;

public class ES2Writer : IDisposable {
	readonly string key;
	readonly JsonObject tags = new JsonObject();

	ES2Writer(string key){
		this.key = key;
	}

	public static ES2Writer Create(string key, ES2Settings s){
		return new ES2Writer(key);
	}

	public void Write<T>(T data, string tag){
		tags[tag] = ES2.Entry(typeof(T).ToString(), ES2.Pack(data));
	}

	public void Save(){
		ES2.Put(key, ES2.Entry(ES2.TaggedType, tags.DeepClone()));
	}

	public void Dispose(){}
}
