/*
 * Runs a once-a-day login bonus. show checks the last claim time and, if a full day has passed,
 * starts a sequence: block input, play a start telop, open the frame, then reveal the stop
 * buttons. Stopping the roll grants the reward, saves the claim time and later reveals OK. OK
 * reverses the tweens, and the finish handler restores music volume and destroys the frame, panel
 * and telop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SS_LoginBonus : Singleton<SS_LoginBonus> {

	[HideInInspector]public string excelFilePath;
	[SerializeField]private ExcelBonusItemSO bonusItemData;
	[SerializeField]private UITweener[] tweens;
	[SerializeField]private UITweener[] stopButtonTweens;
	[SerializeField]private UITweener[] okButtonTweens;
	[SerializeField]private SS_BonusItemRoll itemRoll;
	[SerializeField]private UIWidget frame;
	[SerializeField]private SS_BonusTelop startTelop;
	[SerializeField]private UIWidget untouchPanel;

	void Start(){
		frame.gameObject.SetActive(false);
		startTelop.gameObject.SetActive(false);
		untouchPanel.gameObject.SetActive(false);
	}

	public void show(){
		// Unity reports destroyed objects as equal to null, so once _hideEnd has run, this returns
		// at once.
		if(frame == null){return;}
		System.DateTime lastDt = SaveManager.LoginBonus.load ();
		// This is elapsed time, not calendar days: a claim 20 hours ago gives 0.83 and skips,
		// while 25 hours gives 1.04 and shows.
		double interval = (System.DateTime.Now-lastDt).TotalDays;
		if(interval < 1){return;}
		itemRoll.initialize ( bonusItemData.list );
		StartCoroutine( _show () );
		
	}
	
	/// <summary>
	/// Each yield return 0 waits one frame, so the two while loops poll the flags set by the telop
	/// callback and by the first tween's finish.
	/// </summary>
	private IEnumerator _show(){
		untouchPanel.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		Singleton<AudioManager>.Instance.setBGMVolume(0.3f);
		Singleton<AudioManager>.Instance.playSE(SE_TAG.BONUS_START);
		bool showEnd =false;
		startTelop.gameObject.SetActive(true);
		startTelop.show ( () => { showEnd = true;} );
		while( showEnd == false ){ yield return 0; }
		startTelop.gameObject.SetActive(false);
		frame.gameObject.SetActive(true);
		showEnd =false;
		// Only tweens[0] is watched, so the stop buttons appear when it finishes, whatever the
		// other tweens are doing.
		tweens[0].onFinished.Add ( new EventDelegate(()=>{ showEnd = true;}) );
		foreach( UITweener tw in tweens ){
			tw.enabled = true;
			tw.ResetToBeginning();
		}
		// The stop and OK buttons stay hidden during the intro, so the roll cannot be stopped
		// before the frame has opened.
		foreach( UITweener tw in stopButtonTweens ){
			tw.gameObject.SetActive(false);
		}
		foreach( UITweener tw in okButtonTweens ){
			tw.gameObject.SetActive(false);
		}
		while( showEnd == false ){ yield return 0; }
		foreach( UITweener tw in stopButtonTweens ){
			tw.gameObject.SetActive(true);
			tw.enabled = true;
			tw.PlayForward();
		}
	}
	
	/// <summary>
	/// Plays the same tweens in reverse, so the frame closes as it opened; _hideEnd is reached
	/// through the legacy string-based finish callback on tweens[0].
	/// </summary>
	private void hide(){
		if(frame == null){return;}
		tweens[0].callWhenFinished = "_hideEnd";
		tweens[0].eventReceiver = this.gameObject;
		foreach( UITweener tw in tweens ){
			tw.enabled = true;
			tw.PlayReverse();
		}
	}
	
	private void _hideEnd(){
		untouchPanel.gameObject.SetActive(false);
		frame.gameObject.SetActive(false);
		startTelop.gameObject.SetActive(false);
		Singleton<AudioManager>.Instance.resetBGMVolume();
		Destroy( frame .gameObject);
		Destroy( untouchPanel .gameObject);
		Destroy( startTelop .gameObject);
	}
	
	public void stopButtonTouched(){
		itemRoll.stopRoll ( itemRollStop );
		foreach( UITweener tw in stopButtonTweens ){
			tw.PlayReverse();
		}
	}
	
	private void itemRollStop( BonusItemData data ){
		switch( data.item ){
		case BonusItemEnum.PiyoCoin:
			Singleton<CoinManager>.Instance.addCoin( data.num );
			break;

		// BattlePack grants data.num of each of the four battle items; with num 2, each gets two.
		case BonusItemEnum.BattlePack:
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.BattleEXPUp, data.num );
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.AtkUp, data.num );
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.HPUp, data.num );
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.AspdUp, data.num );
			break;

		case BonusItemEnum.BattleEXPUp:
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.BattleEXPUp, data.num );
			break;
			
		case BonusItemEnum.GetRare:
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.GetRare, data.num );
			break;
			
		case BonusItemEnum.AtkUp:
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.AtkUp, data.num );
			break;
			
		case BonusItemEnum.HPUp:
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.HPUp, data.num );
			break;
			
		case BonusItemEnum.AspdUp:
			Singleton<ItemManager>.Instance.addItem( SpecialItemEnum.AspdUp, data.num );
			break;
		}
		// The claim time is saved when the roll stops, after the reward is granted, so the one-day
		// wait counts from the claim rather than from when the window opened.
		SaveManager.LoginBonus.save( System.DateTime.Now );
		StartCoroutine( _itemRollStop () );
	}
	
	private IEnumerator _itemRollStop(){
		yield return new WaitForSeconds(0.6f);
		Singleton<AudioManager>.Instance.playSE(SE_TAG.BONUS_ITEM_GET);
		yield return new WaitForSeconds(1f);
		foreach( UITweener tw in okButtonTweens ){
			tw.gameObject.SetActive(true);
			tw.enabled = true;
			tw.PlayForward();
		}
	}
	
	public void okBUttonTouched(){
		foreach( UITweener tw in okButtonTweens ){
			tw.PlayReverse();
		}
		hide();
	}
}
