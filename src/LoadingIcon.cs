using UnityEngine;

/// <summary>
/// Turns the icon in fixed steps instead of spinning it smoothly.
/// </summary>
public class LoadingIcon : MonoBehaviour {

	public float rollTime 	= 0.5f;
	/// <summary>
	/// division is kept at 1 or more in the inspector, so the step angle 360/division is never a
	/// division by zero.
	/// </summary>
	[Range(1,100)]
	public int division		= 14;

	private float deltaTime	= 0f;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		deltaTime += Time.deltaTime;
		// Example: with rollTime 0.5 and division 14, the icon turns about 25.7 degrees every half
		// second and makes a full turn in 7 seconds.
		if (deltaTime >= rollTime) {
			// Resetting to 0 drops any leftover time, so a long frame still moves the icon by only
			// one step.
			deltaTime = 0;
			Vector3 eulerAngles	= transform.localEulerAngles;
			transform.localEulerAngles	= eulerAngles + new Vector3 (0, 0, 360f / division);
		}		
	}
}
