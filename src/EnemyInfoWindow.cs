/*
 * Popup for a stage's enemy. show fills in the name, the stars, a shrunken display copy of each
 * enemy nest with the character sprite, and the best records, then activates the children and
 * plays the tweens forward. Open or closed is read from the first child's active state. hide plays
 * the tweens in reverse, and _hide deactivates the children when the first tween finishes. Start
 * calls _hide, so the window begins closed.
 */
using UnityEngine;

public class EnemyInfoWindow : MonoBehaviour {
	
	[SerializeField]UILabel enemyNameLabel;
	[SerializeField]UISprite star1Sprite;
	[SerializeField]UISprite star2Sprite;
	[SerializeField]UISprite star3Sprite;
	[SerializeField]UIWidget nest1Root;
	[SerializeField]UIWidget nest2Root;
	[SerializeField]UIWidget nest3Root;
	[SerializeField]UIWidget nest4Root;
	[SerializeField]UIWidget nest5Root;

	[SerializeField]UILabel timeLabel;
	[SerializeField]UILabel HPLabel;
	[SerializeField]UILabel brakeLabel;
	
	[SerializeField]UISprite perfectCleraStar;

	[SerializeField]UITweener[] tweens;

	public bool isShow(){
		return transform.GetChild(0).gameObject.activeSelf;
	}

	public void show(int stageNum){

		// Calling show while the window is open does nothing.
		if(isShow()){
			return;
		}

		enemyNameLabel.text = StageDataManager.Instance.getStageData(stageNum).charName;

		star1Sprite.gameObject.SetActive(true);
		// Stars 2 and 3 appear from stages 20 and 39 on; e.g. stage 25 shows two stars.
		star2Sprite.gameObject.SetActive(stageNum >= 20 );
		star3Sprite.gameObject.SetActive(stageNum >= 39 );

		foreach(Transform child in nest1Root.transform){
			GameObject.Destroy(child.gameObject);
		}
		foreach(Transform child in nest2Root.transform){
			GameObject.Destroy(child.gameObject);
		}
		foreach(Transform child in nest3Root.transform){
			GameObject.Destroy(child.gameObject);
		}
		foreach(Transform child in nest4Root.transform){
			GameObject.Destroy(child.gameObject);
		}
		foreach(Transform child in nest5Root.transform){
			GameObject.Destroy(child.gameObject);
		}

		StageDataSO stageData = StageDataManager.Instance.getStageData(stageNum);
		for(int i=0;i<stageData.enemyPrefabs.Length;i++){
			Transform root = null;
			// A two-enemy stage uses nests 3 and 4. Other counts fill nests 1 to 5, and a sixth or
			// later enemy gets a null root, which places it at scene root.
			if(stageData.enemyPrefabs.Length != 2){
				if(i == 0){
					root = nest1Root.transform;
				}else if(i == 1){
					root = nest2Root.transform;
				}else if(i == 2){
					root = nest3Root.transform;
				}else if(i == 3){
					root = nest4Root.transform;
				}else if(i == 4){
					root = nest5Root.transform;
				}
			}else{
				if(i == 0){
					root = nest3Root.transform;
				}else if(i == 1){
					root = nest4Root.transform;
				}
			}

			GameObject nestObj = GameObject.Instantiate(stageData.enemyPrefabs[i].gameObject) as GameObject;
			// The copy is made display-only: weapon components, any BB_Boss component and particle
			// objects are removed.
			var ws = nestObj.GetComponentsInChildren(typeof(WE_IWeapon));
			foreach(var w in ws){
				GameObject.Destroy(w);
			}
			var boss = nestObj.GetComponent<BB_Boss>();
			if(boss != null){
				GameObject.Destroy(boss);
			}
			var particles = nestObj.GetComponentsInChildren(typeof(ParticleSystem));
			foreach(var p in particles){
				GameObject.Destroy(p.gameObject);
			}
			var renderers = nestObj.GetComponentsInChildren(typeof(SpriteRenderer));
			foreach(var r in renderers){
				r.renderer.sortingLayerID = -1;
				// Earlier enemies sort higher, 100 steps apart: i = 0 adds 300, i = 3 adds 0 and i
				// = 4 subtracts 100.
				r.renderer.sortingOrder += (3-i)*100;
			}
			nestObj.transform.parent = root;
			nestObj.transform.localPosition = Vector3.zero;
			changeChildLayer(nestObj.transform,8);
			Vector3 ns = nestObj.transform.localScale;
			
			float d = 0.16f;
			// The nest shrinks to 0.16 of its scale while each child gets 200 over the old scale;
			// e.g. with nest scale 2, the nest becomes 0.32 and its children 100, so they end up
			// 32 times the root's scale, whatever the nest's own scale.
			nestObj.transform.localScale = new Vector3(ns.x*d,ns.y*d,0);
			float sc = 200;
			foreach(Transform child in nestObj.transform){
				child.transform.localScale = new Vector3(sc/ns.x,sc/ns.y,0);
			}

			GameObject bodyObj = GameObject.Instantiate(stageData.charactorSprite.gameObject) as GameObject;
			bodyObj.transform.parent = root;
			bodyObj.transform.localPosition = Vector3.zero;
			float bSc = 40f;
			bodyObj.transform.localScale = new Vector3(bSc,bSc,0);
			changeChildLayer(bodyObj.transform,8);

			nestObj.AddComponent<BS_NestRoll>();
		}
		
		// Records appear only after a win; ratios are shown as truncated percentages, e.g. 0.876
		// shows 87%.
		StageSaveData sData = StageDataManager.Instance.getStageClearData(stageNum);
		if(sData.winCount > 0){
			timeLabel.text = string.Format("{0:0.00}", sData.fastestTime);
			HPLabel.text = ((int)(sData.bestHPPer*100)).ToString()+"%";
			brakeLabel.text = ((int)(sData.bestBrakePer*100)).ToString()+"%";
		}else{
			timeLabel.text = "--:--";
			HPLabel.text = "--%";
			brakeLabel.text = "--%";
		}
		perfectCleraStar.gameObject.SetActive(sData.perfectCleared);

		gameObject.SetActive(true);
		foreach(Transform child in transform){
			child.gameObject.SetActive(true);
		}

		foreach(UITweener tween in tweens){
			tween.PlayForward();
		}

	}

	void changeChildLayer(Transform parent,int changeLayer){
		parent.gameObject.layer = changeLayer;
		foreach(Transform child in parent){
			changeChildLayer(child,changeLayer);
		}
	}

	public void hide(){
		// Only the first tween triggers _hide, and _hide unregisters itself so that it does not
		// fire when the window is next shown.
		tweens[0].AddOnFinished(new EventDelegate(_hide));
		foreach(UITweener tween in tweens){
			tween.PlayReverse();
		}
	}

	void _hide(){
		tweens[0].RemoveOnFinished(new EventDelegate(_hide));
		// The root stays active with only its children off, so isShow reports closed and show can
		// run again.
		gameObject.SetActive(true);
		foreach(Transform child in transform){
			child.gameObject.SetActive(false);
		}
	}

	void Start(){
		_hide();
	}

	public void closeButtonTouched(){
		hide();
	}
}
