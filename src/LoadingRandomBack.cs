/*
 * Awake shows one randomly chosen sprite and hides the rest. An empty array changes nothing.
 */
using UnityEngine;

public class LoadingRandomBack : MonoBehaviour {

	[SerializeField] private UISprite[] randomSprites;

	void Awake(){
		if (randomSprites.Length == 0) {
			return;
		}

		int rand = Random.Range (0, randomSprites.Length);
		for(int i=0; i < randomSprites.Length; i++){
			randomSprites [i].gameObject.SetActive (i == rand);
		}
	}
}
