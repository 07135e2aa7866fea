/*
 * Switches a character's displayed pose by turning three sprite objects on and off. changeDefault
 * shows only the default sprite. changeDamage layers the damage sprite on top of it. changeLose
 * shows the lose sprite.
 */
using UnityEngine;

public class CharactorGUI : MonoBehaviour 
{
	/// <summary>
	/// 通常時の画像
	/// </summary>
	[SerializeField]
	[Label("通常時画像")]
	private UISprite defaultSprite;
	
	/// <summary>
	/// ダメージを受けた時の画像
	/// </summary>
	[SerializeField]
	[Label("被ダメージ時画像")]
	private UISprite damageSprite;
	
	/// <summary>
	/// 負けた時の画像
	/// </summary>
	[SerializeField]
	[Label("敗北時画像")]
	private UISprite loseSprite;
	
	/// <summary>
	/// When true, the lose pose hides the default sprite. When false, the lose sprite is drawn over
	/// it.
	/// </summary>
	[SerializeField]
	[Label("敗北時元画像OFF")]
	private bool loseSpriteSwitch;
	
	/// <summary>
	/// 通常時の画像に差し替える
	/// </summary>
	public void changeDefault(){
		defaultSprite.gameObject.SetActive( true );
		damageSprite.gameObject.SetActive( false );
		loseSprite.gameObject.SetActive( false );
	}
	
	/// <summary>
	/// ダメージを受けた時の画像に差し替える
	/// </summary>
	public void changeDamage(){
		// The default sprite stays active, so the damage sprite overlays it rather than replacing
		// it.
		defaultSprite.gameObject.SetActive( true );
		damageSprite.gameObject.SetActive( true );
		loseSprite.gameObject.SetActive( false );
	}
	
	/// <summary>
	/// 負けた時の画像に差し替える
	/// </summary>
	public void changeLose(){
		defaultSprite.gameObject.SetActive( !loseSpriteSwitch );
		damageSprite.gameObject.SetActive( false );
		loseSprite.gameObject.SetActive( true );
	}
}
