/*
 * Removes its GameObject once the last saved share is under a day old, checking at start and then
 * about once a second.
 */
using UnityEngine;

public class SS_ShareBonus : MonoBehaviour {

	private float updateTime;
	
	void Start(){
		check ();
	}
	
	void Update () {
		updateTime += Time.deltaTime;
		if(updateTime >= 1f){
			check();
			updateTime = 0;
		}
	}
	
	private void check (){
		System.DateTime lastDt = SaveManager.ShareBonus.load();
		double interval = (System.DateTime.Now-lastDt).TotalDays;
		if(interval < 1){
			Object.Destroy( this.gameObject );
		}
	}
}
