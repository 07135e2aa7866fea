// The MainFrame scene: the header and footer that slide in and out, the health, level, EXP and coin
// displays, the screen buttons, and the heal window with its error boards.
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void MainFrame()
	{
		// The frame component lives on its own root tagged MainFrameManager, and the displays hang
		// off the header and footer so the slide tweens carry them along.
		MainFrameManager frame = Child<MainFrameManager>(null, "MainFrame", TagName.MainFrameManager);
		GameObject root = frame.gameObject;

		UIWidget header = Child<UIWidget>(root, "Header");
		UIWidget footer = Child<UIWidget>(root, "Footer");
		// Resting positions are set before the tweens are made, so each tween's to value copies
		// them: the header slides from y 400 down to 280 in 0.4 seconds, and the footer from -400
		// up to -280.
		header.transform.localPosition = new Vector3(0f, 280f, 0f);
		footer.transform.localPosition = new Vector3(0f, -280f, 0f);
		TweenPosition headerIn = Tween<TweenPosition>(header.gameObject, 0.4f);
		headerIn.from = new Vector3(0f, 400f, 0f);
		headerIn.to = header.transform.localPosition;
		TweenPosition footerIn = Tween<TweenPosition>(footer.gameObject, 0.4f);
		footerIn.from = new Vector3(0f, -400f, 0f);
		footerIn.to = footer.transform.localPosition;
		// The frame gets the footer widget itself, plus both slide tweens together in
		// switchTweens.
		Set(frame, "footerRect", footer);
		Set(frame, "switchTweens", new UITweener[] { headerIn, footerIn });

		Set(frame, "healthLabel", Child<UILabel>(header.gameObject, "HealthLabel"));
		Set(frame, "healthSlider", Slider(header.gameObject, "HealthBar"));
		Set(frame, "healthTimerLabel", Child<UILabel>(header.gameObject, "HealthTimerLabel"));
		Set(frame, "expLabel", Child<UILabel>(header.gameObject, "EXPLabel"));
		Set(frame, "expSlider", Slider(header.gameObject, "EXPBar"));
		Set(frame, "lvLabel", Child<UILabel>(header.gameObject, "LvLabel"));
		// A plain UILabel is added first, then MF_DispCoinLabel on the same object; the frame
		// keeps the MF_DispCoinLabel, not the label.
		GameObject coin = Child(header.gameObject, "CoinLabel");
		coin.AddComponent<UILabel>();
		Set(frame, "coinLabel", coin.AddComponent<MF_DispCoinLabel>());

		Button(header.gameObject, "HealButton", frame, "healBtnClicked");
		Button(footer.gameObject, "StageSelectButton", frame, "stageSelectBtnClicked");
		Button(footer.gameObject, "EquipButton", frame, "equipBtnClicked");
		Button(footer.gameObject, "ShopButton", frame, "shopBtnClicked");
		Button(footer.gameObject, "OtherLinkButton", frame, "otherLinkBtnClicked");
		Button(footer.gameObject, "OptionButton", frame, "optionBtnClicked");
		Button(footer.gameObject, "RankingButton", frame, "rankingBtnClicked");

		// The heal window opens over the frame; its buttons show once it has opened.
		MF_HealWindow heal = Child<MF_HealWindow>(root, "HealWindow");
		// The window starts hidden and scales up from zero over 0.3 seconds, while the OK and
		// close buttons each fade over 0.2 seconds through buttonTweens.
		heal.gameObject.SetActive(false);
		TweenScale open = Tween<TweenScale>(heal.gameObject, 0.3f);
		open.from = Vector3.zero;
		Set(heal, "tweens", new UITweener[] { open });
		Set(heal, "buttonTweens", new UITweener[] {
			Tween<TweenAlpha>(Button(heal.gameObject, "OKButton", heal, "OKButtonTouched"), 0.2f),
			Tween<TweenAlpha>(Button(heal.gameObject, "CloseButton", heal, "closeButtonTouched"), 0.2f) });
		Set(frame, "healWindow", heal);
		// These two boards use ErrorBoard's default one-second fade.
		Set(frame, "healErrorMessage", ErrorBoard(root, "HealFullMessage"));
		Set(frame, "healCoinLackErrorMessage", ErrorBoard(root, "HealCoinLackMessage"));
	}

	/// <summary>
	/// The slider's foregroundWidget is a Foreground sprite beneath it, the part NGUI's UISlider
	/// resizes to show the value.
	/// </summary>
	static UISlider Slider(GameObject parent, string name)
	{
		UISlider slider = Child<UISlider>(parent, name);
		slider.foregroundWidget = Child<UISprite>(slider.gameObject, "Foreground");
		return slider;
	}

	// A message that shows for its tween's time, then hides itself.
	static ErrorMessageBoard ErrorBoard(GameObject parent, string name, float time = 1f)
	{
		// The UILabel goes on the same object as the board, and a TweenAlpha lasting the given
		// time is stored in its tween field.
		ErrorMessageBoard board = Child<ErrorMessageBoard>(parent, name);
		board.gameObject.AddComponent<UILabel>();
		Set(board, "tween", Tween<TweenAlpha>(board.gameObject, time));
		return board;
	}
}
