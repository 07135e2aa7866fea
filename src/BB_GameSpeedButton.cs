/*
 * Shows the battle speed toggle only if the saved BattleSpeedUp flag is set; otherwise the button
 * is disabled and both icons hidden. Each click asks battleManager to flip the speed and shows the
 * speed2 icon when that returns true.
 */
using UnityEngine;

public class BB_GameSpeedButton : MonoBehaviour {

	[SerializeField]BattleManager battleManager;
	[SerializeField]UISprite speed1Sprite;
	[SerializeField]UISprite speed2Sprite;

	void Start(){
		if(!SaveManager.BattleSpeedUp.load()){
			GetComponent<UIButton>().enabled = false;
			speed1Sprite.gameObject.SetActive(false);
			speed2Sprite.gameObject.SetActive(false);
			return;
		}

		if(OptionManager.Instance.BattleSpeedOn){
			speed1Sprite.gameObject.SetActive(false);
			speed2Sprite.gameObject.SetActive(true);
		}else{
			speed1Sprite.gameObject.SetActive(true);
			speed2Sprite.gameObject.SetActive(false);
		}
		GetComponent<UIButton>().onClick.Add(new EventDelegate(this,"onClick"));
	}

	void onClick(){
		if(battleManager.battleEnd) return;
		bool on = battleManager.gameSpeedChange();
		speed1Sprite.gameObject.SetActive(!on);
		speed2Sprite.gameObject.SetActive(on);
	}
}
