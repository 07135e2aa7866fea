/*
 * Switches a character between normal, hit and defeat sprites; once changeLowHP sets lowHP,
 * changeDefault and changeDamage do nothing, so the defeat look stays.
 */
using UnityEngine;

public class BB_Charactor : MonoBehaviour {

	[SerializeField][Label("通常時画像")]SpriteRenderer defaultSprite;
	[SerializeField][Label("被ダメージ時画像")]SpriteRenderer damageSprite;
	[SerializeField][Label("敗北時画像")]SpriteRenderer loseSprite;
	[SerializeField][Label("敗北時元画像OFF")]bool loseSpriteSwitch;

	bool lowHP;
	void Start(){
		defaultSprite.enabled = true;
		damageSprite.enabled = false;
		loseSprite.enabled = false;
	}

	public void changeDefault(){
		if(lowHP) return;
		damageSprite.enabled = false;
	}

	public void changeDamage(){
		if(lowHP) return;
		damageSprite.enabled = true;
	}

	public void changeLowHP(){
		lowHP = true;
		damageSprite.enabled = false;
		loseSprite.enabled = true;

		if(loseSpriteSwitch){
			defaultSprite.enabled = false;
		}
	}
}
