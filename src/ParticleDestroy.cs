using UnityEngine;

public class ParticleDestroy : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Polled every frame, so the holder is destroyed once its last child is gone, including on
		// the first frame if it starts empty.
		if(this.transform.childCount == 0)
		{
			Destroy(this.gameObject);
		}
	}
}
