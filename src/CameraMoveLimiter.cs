/*
 * Clamps the main camera's local X and Y to the rectangle between min and max, leaving Z
 * untouched.
 */
using UnityEngine;

// カメラ移動リミッター
public class CameraMoveLimiter : MonoBehaviour {

	private Transform			cam;											// カメラ
	public Vector2				min = new Vector2(0,0);							// 最小移動位置
	public Vector2				max = new Vector2(1,1);							// 最大移動位置

	private void Start(){
		this.cam = Camera.main.transform;
	}

	private void Update(){
	}

	/// <summary>
	/// Runs in LateUpdate so the clamp applies after other scripts have moved the camera this
	/// frame.
	/// </summary>
	private void LateUpdate(){
		cam.localPosition = new Vector3(
			Mathf.Clamp(cam.localPosition.x, this.min.x, this.max.x),
			Mathf.Clamp(cam.localPosition.y, this.min.y, this.max.y),
			cam.localPosition.z
		);
	}
}
