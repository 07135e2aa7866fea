/*
 * Shows five option toggles as sliders whose tweens play forward for off and in reverse for on,
 * and flips the matching OptionManager flag when a toggle is touched. initialize plays forward
 * only the tweens of options that are off, so options that are on keep the slider's start pose.
 * The battle speed menu is enabled only when the saved speed-up flag is set.
 */
using UnityEngine;

public class OptionViewManager : ISceneManager
{
	//スライダー
	[Heading("スライダー")]
	[SerializeField] private string __hoge1;
	[SerializeField] UITweener bgmSliderTween;
	[SerializeField] UITweener seSliderTween;
	[SerializeField] UITweener pushSliderTween;
	[SerializeField] UITweener battleSpeedTween;
	[SerializeField] UITweener recTween;

	//ボタン
	[Heading("ボタン")]
	[SerializeField] private string __hoge2;
	[SerializeField] UIButton battleSpeedMenu;
	[SerializeField] UIButton battleRecMenu;

	public override void initialize(int arg)
	{
		//オプション状態更新
		if(Singleton<OptionManager>.Instance.BGMOn == false)
			bgmSliderTween.PlayForward();

		if(Singleton<OptionManager>.Instance.SEOn == false)
			seSliderTween.PlayForward();

		if(Singleton<OptionManager>.Instance.PushNotifiOn == false)
			pushSliderTween.PlayForward();

		if(Singleton<OptionManager>.Instance.BattleSpeedOn == false)
			battleSpeedTween.PlayForward();

		if(Singleton<OptionManager>.Instance.BattleRecOn == false)
			recTween.PlayForward();


		//バトルスピードアップフラグ
		if(SaveManager.BattleSpeedUp.load())
		{
			battleSpeedMenu.isEnabled = true;
		}
		else
		{
			battleSpeedMenu.isEnabled = false;
		}

	}

	public override void finalize()
	{
		
	}

	public override void androidBackKeyPushed()
	{
		// The back key leads to the stage select scene, not to the shop entrance used by the shop
		// screens.
		Singleton<GameController>.Instance.gotoStageSelectScene();
	}



	//ボタン関数

	public void bgmButtonTouched()
	{
		// The tween direction is chosen from the old value before it is flipped: on plays forward
		// to the off pose, and off plays in reverse back to on. The other four toggles follow the
		// same order.
		var on = Singleton<OptionManager>.Instance.BGMOn;

		if(on)
			bgmSliderTween.PlayForward();
		else
			bgmSliderTween.PlayReverse();

		Singleton<OptionManager>.Instance.BGMOn = !on;
	}
	public void seButtonTouched()
	{
		var on = Singleton<OptionManager>.Instance.SEOn;
		
		if(on)
			seSliderTween.PlayForward();
		else
			seSliderTween.PlayReverse();
		
		Singleton<OptionManager>.Instance.SEOn = !on;	
	}
	public void pushButtonTouched()
	{
		var on = Singleton<OptionManager>.Instance.PushNotifiOn;
		
		if(on)
			pushSliderTween.PlayForward();
		else
			pushSliderTween.PlayReverse();
		
		Singleton<OptionManager>.Instance.PushNotifiOn = !on;	
	}

	//バトルスピードアップ
	public void battleSpeedButtonTouched()
	{
		var on = Singleton<OptionManager>.Instance.BattleSpeedOn;
		
		if(on)
			battleSpeedTween.PlayForward();
		else
			battleSpeedTween.PlayReverse();
		
		Singleton<OptionManager>.Instance.BattleSpeedOn = !on;	
	}
	
	//バトル録画
	public void battleRecButtonTouched()
	{
		var on = Singleton<OptionManager>.Instance.BattleRecOn;
		
		if(on)
			recTween.PlayForward();
		else
			recTween.PlayReverse();
		
		Singleton<OptionManager>.Instance.BattleRecOn = !on;		
	}


	void Awake()
	{
		Singleton<GameController>.Instance.dispMainFrame();
	}
}
