/*
 * Keeps the main frame's status display in step with shared singletons: it reads level,
 * experience, health and coins, shows them in NGUI labels and sliders, and sends button taps to
 * GameController scene changes. initialize subscribes once to each manager's change event, so
 * later updates arrive through onChangeHealth, onGetEXP and onChangeCoin. It also starts a
 * once-per-second health timer coroutine, which finalize stops. The heal path runs healBtnClicked,
 * which opens the window, and then healWindowBtnOK, which buys a health pack through
 * ItemPurchaseManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using NCMB;

public class MainFrameManager : ISceneManager {

	//-------------------------------------
	// ↓定期実行など
	//-------------------------------------

	private PlayerDataManager playerData;
	private HealthManager health;
	private CoinManager coin;

    [SerializeField]
    private UIRect headerRect;
    [SerializeField]
    private UIRect footerRect;
	private bool initHeader = false;
	private bool initFooter = false;

	//-------------------------------------
	// ↓ステータス部
	//-------------------------------------
	[Heading("ステータス表示")]
	[SerializeField]
	private string _hoge1;
	[SerializeField]
	private UILabel healthLabel;
	[SerializeField]
	private UISlider healthSlider;
	[SerializeField]
	private UILabel healthTimerLabel;
	[SerializeField]
	private UILabel expLabel;
	[SerializeField]
	private UISlider expSlider;
	[SerializeField]
	private MF_DispCoinLabel coinLabel;
	[SerializeField]
	private UILabel lvLabel;

	//-------------------------------------
	// ↓ヒール部
	//-------------------------------------
	[Heading("ヒールウィンドウ")]
	[SerializeField]
	private string _hoge2;
	[SerializeField]
	private MF_HealWindow healWindow;
	[SerializeField]
	private ErrorMessageBoard healErrorMessage;
	[SerializeField]
	private ErrorMessageBoard healCoinLackErrorMessage;


	public override void initialize(int arg = 0){
		// Each manager is fetched and subscribed only while its field is null, so calling
		// initialize again on re-entry does not register the same handler twice.
		if (playerData == null) {
			playerData = Singleton<PlayerDataManager>.Instance;
			playerData.getEXPEvent.registEvent (onGetEXP);
		}

		if (health == null) {
			health = Singleton<HealthManager>.Instance;
			health.changeHealthEvent.registEvent (onChangeHealth);
		}

		if (coin == null) {
			coin = Singleton<CoinManager>.Instance;
			coin.changeCoinEvent.registEvent (onChangeCoin);
		}

		// ヘッダ
		if(!initHeader){
			initHeader = true;
		}

		// フッタ
		if(!initFooter){
			// The footer tween's end point becomes the current local position raised by the banner
			// height, so a footer at y = -500 with a 100-pixel banner tweens to y = -400; the flag
			// keeps this from stacking on repeated initialize calls.
			int footerHeight = Singleton<ShowADsManager>.Instance.getBannerHeight ();
			TweenPosition tw = footerRect.GetComponent<TweenPosition> ();
			Vector3 p = footerRect.transform.localPosition;
			p.y += footerHeight;
			tw.to = p;

			initFooter =  true;
		}

		int nowLv = playerData.getLv ();
		int nowEXP = playerData.getCurrentLvEXP ();
		int nextLvEXP = playerData.getNextEXP ();
		showHealth ();
		showLvEXP (nowLv, nowEXP, nextLvEXP);
		showCoin ();
		// The coroutine is started by its name string so that finalize can stop it with
		// StopCoroutine using the same string.
		StartCoroutine ("checkHealthTimer");
	}

	public override void finalize(){
		StopCoroutine ("checkHealthTimer");
	}

	public override void androidBackKeyPushed(){
	}

	public bool isShowHealWindow(){
		return healWindow.isShowWindow ();
	}

	//-------------------------------------
	// ↓ヘルス表示系
	//-------------------------------------
	private void showHealth(){
		int max = Singleton<HealthManager>.Instance.getMaxHealth ();
		int current = Singleton<HealthManager>.Instance.getCurrentHealth ();

		// Pads both numbers to width three, so 7 of 120 shows as "  7 / 120".
		healthLabel.text = string.Format ("{0,3} / {1,3}", current, max);

		// At zero health the foreground widget is hidden rather than set to zero; otherwise the
		// fill is current over max, so 30 of 120 gives 0.25.
		if (current > 0) {
			healthSlider.foregroundWidget.enabled = true;
			healthSlider.value = (float)current / (float)max;
			healthSlider.ForceUpdate ();
		} else {
			healthSlider.foregroundWidget.enabled = false;
		}
	}

	private void showLvEXP(int lv, int EXP, int nextEXP){
		lvLabel.text = string.Format ("LV {0,3}", lv);
		// At the top level the count text is cleared and the bar is shown full, so nextEXP is
		// never used as a divisor there.
		if (lv < Constants.Setting.LV_MAX) {
			expLabel.text = String.Format ("{0,6} / {1,6}", EXP, nextEXP);
			if (EXP > 0) {
				expSlider.foregroundWidget.enabled = true;
				expSlider.value = (float)EXP / (float)nextEXP;
				expSlider.ForceUpdate ();
			} else {
				expSlider.foregroundWidget.enabled = false;
			}
		} else {
			expLabel.text = string.Empty;
			expSlider.foregroundWidget.enabled = true;
			expSlider.value = 1;
		}
	}

	private void showCoin(){
		int current = coin.currentCoinNum ();
		coinLabel.changeDispNum (current);
	}

	private void onChangeHealth(ChangeHealthResultEnum result){
		showHealth ();
	}

	private void onGetEXP(int lv, int exp, int nextexp){
		showLvEXP (lv, exp, nextexp);
		showHealth ();
	}

	private void onChangeCoin (ChangeCoinResultEnum result){
		showCoin ();
	}



	//-------------------------------------
	// ↓各ボタン系
	//-------------------------------------
	public void stageSelectBtnClicked(){
		// Each navigation button acts only while the inherited isShow flag is true; taps while the
		// frame is not shown do nothing.
		if (isShow) {
			Singleton<GameController>.Instance.gotoStageSelectScene ();
		}
	}

	public void equipBtnClicked(){
		if (isShow) {
			Singleton<GameController>.Instance.gotoEquipScene ();
		}
	}

	public void shopBtnClicked(){
		if (isShow) {
			Singleton<GameController>.Instance.gotoShopEntranceScene ();
		}
	}

	public void otherLinkBtnClicked(){
		if (isShow) {
			Singleton<GameController>.Instance.gotoOtherLinkScene ();
		}
	}

	public void optionBtnClicked(){
		if (isShow) {
			Singleton<GameController>.Instance.gotoOptionScene ();
		}
	}

	public void rankingBtnClicked(){
		if (isShow) {
			Singleton<GameController>.Instance.gotoRankingScene ();
		}
	}


	//-------------------------------------
	// ↓ヒールウィンドウ表示系
	//-------------------------------------
	public void healBtnClicked(){
		int currentHealth = Singleton<HealthManager>.Instance.getCurrentHealth ();
		int maxHealth = Singleton<HealthManager>.Instance.getMaxHealth ();

		// A full health bar shows the error board and skips both the window and the analytics
		// event.
		if (currentHealth >= maxHealth) {
			healErrorMessage.show ();
			return;
		}

		showHealWindow ();
		Singleton<AnalyticsManager>.Instance.sendPushedHealthAddButton ();
	}

	public void healWindowBtnOK(){
		int currentHealth = Singleton<HealthManager>.Instance.getCurrentHealth ();
		int maxHealth = Singleton<HealthManager>.Instance.getMaxHealth ();

		//回復のために必要なコインがあるかを判定する

		if (currentHealth >= maxHealth) {
			healErrorMessage.show ();
			return;
		}

		// Only a Coin_Lack result keeps the window open with its error board; any other purchase
		// result closes the window.
		ItemPurchaseResultEnum result = Singleton<ItemPurchaseManager>.Instance.purchaseItemPack (PurchaseItemPackEnum.HealthRecover);
		if(result == ItemPurchaseResultEnum.Coin_Lack){
			healCoinLackErrorMessage.show ();
			return;
		}

		healWindow.hide ();
	}

	public void healWindowBtnCancel(){
		healWindow.hide ();
	}

	public void showHealWindow(){
		if (isShow) {
			healWindow.show (this);
		}
	}

	private IEnumerator checkHealthTimer(){


		while (true) {
			TimeSpan time = health.getRemainingTime ();
			// Hours come from TotalHours, so spans over a day keep counting up: 1 day 2 h 5 min 9
			// s shows "+26:05:09". Under an hour the hour field is dropped, as in "+05:09", and a
			// span with no positive part clears the label.
			int totalHour = (int)Math.Floor (time.TotalHours);
			int minute = time.Minutes;
			int second = time.Seconds;

			if (totalHour > 0 || minute > 0 || second > 0) {
				if (totalHour > 0) {
					healthTimerLabel.text = string.Format ("+{0:00}:{1:00}:{2:00}", totalHour, minute, second);
				} else {
					healthTimerLabel.text = string.Format ("+{0:00}:{1:00}", minute, second);
				}
			} else {
				healthTimerLabel.text = string.Empty;
			}
			// The loop never ends by itself and relies on finalize to stop it.
			yield return new WaitForSeconds (1f);
		}
	}




}
