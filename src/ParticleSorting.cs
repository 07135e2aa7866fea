/*
 * Copies the sorting layer and order onto this object's particle renderer at Start and whenever
 * inspector values change.
 */
using UnityEngine;

public class ParticleSorting : MonoBehaviour {

	public int sortOrder = 0;
	public string sortingLayerName = "Default";

	void Start () {

		init();
	}
	
	void OnValidate () {
		init();
	}

	void init () {
		particleSystem.renderer.sortingLayerName = sortingLayerName;
		particleSystem.renderer.sortingOrder = sortOrder;
	}
}
