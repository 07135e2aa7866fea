/*
 * Gives MonoBehaviours one shared instance, found lazily with later duplicates destroyed, and
 * reorders a transform's children by name.
 */
using UnityEngine;
using System;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance;

	public static T Instance {
		get {
			if (_instance == null) {
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance == null) {
					return null;
				}
			}

			return _instance;
		}
	}

	/// <summary>
	/// The first Awake caches the instance; any other object of type T destroys its whole
	/// GameObject.
	/// </summary>
	protected virtual void Awake() {
		if (_instance == null) {
			_instance = (T)FindObjectOfType(typeof(T));
		} else {
			if (this != _instance) {
				Destroy(this.gameObject);
			}
		}
	}
}

public class SortingChildren {
	public static void nameSort(Transform trans){
		if(trans.childCount == 0){
			return;
		}

		var count = 0;
		var names = new string[trans.childCount];
		var objs = new Transform[trans.childCount];

		while (trans.childCount > 0){
			var child = trans.GetChild(0);
			names[count] = child.name;
			objs[count] = child;
			// Detaching shrinks childCount, so GetChild(0) reaches every child once; reattaching
			// appends each child at the end, which gives the sorted sibling order.
			child.parent = null;
			count++;
		}

		var comparer = System.StringComparer.OrdinalIgnoreCase;
		System.Array.Sort(names, comparer);

		foreach (var name in names) {
			for(int i = 0; i < objs.Length; i++){
				if(objs[i] == null){
					continue;
				}
				if(name == objs[i].name){
					objs[i].parent = trans;
					objs[i] = null;
				}
			}
		}
	}
}
