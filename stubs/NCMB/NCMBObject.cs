// Stands in for the NIFTY Cloud mBaaS (NCMB) SDK's NCMBObject. Nothing reaches a server: SaveAsync
// logs the save and keeps the object in Saved.
using System.Collections.Generic;
using UnityEngine;

namespace NCMB {
	public class NCMBObject {
		static readonly List<NCMBObject> saved = new List<NCMBObject>();
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		/// <summary>Every object saved so far, in order (read by tests).</summary>
		public static IReadOnlyList<NCMBObject> Saved { get { return saved; } }

		public string ClassName { get; private set; }

		public NCMBObject(string className){
			ClassName = className;
		}

		public object this[string key]{
			get{
				object value;
				return fields.TryGetValue(key, out value) ? value : null;
			}
			set{ fields[key] = value; }
		}

		public void SaveAsync(){
			saved.Add(this);
			Debug.Log("NCMB stand-in: saved a " + ClassName + " (" + string.Join(", ", fields.Keys) + ")");
		}
	}
}
