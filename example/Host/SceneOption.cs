// The Option scene: the root tagged SceneManager with OptionViewManager and a switch per setting (BGM,
// SE, push, battle speed, battle recording), each a button with a knob whose tween slides it from on (x 0)
// to off (x 40).
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void Option()
	{
		GameObject root = Child(null, "Option", "SceneManager");
		OptionViewManager manager = root.AddComponent<OptionViewManager>();
		Set(manager, "bgmSliderTween", OptionSwitch(root, "BGM", manager, "bgmButtonTouched"));
		Set(manager, "seSliderTween", OptionSwitch(root, "SE", manager, "seButtonTouched"));
		Set(manager, "pushSliderTween", OptionSwitch(root, "Push", manager, "pushButtonTouched"));
		Set(manager, "battleSpeedTween", OptionSwitch(root, "BattleSpeed", manager, "battleSpeedButtonTouched"));
		Set(manager, "recTween", OptionSwitch(root, "BattleRec", manager, "battleRecButtonTouched"));
		Set(manager, "battleSpeedMenu", root.transform.FindChild("BattleSpeedButton").GetComponent<UIButton>());
	}

	// <name>Button with its <name>Knob; the knob's tween.
	static UITweener OptionSwitch(GameObject root, string name, OptionViewManager manager, string method)
	{
		GameObject button = Button(root, name + "Button", manager, method);
		TweenPosition knob = Tween<TweenPosition>(Child<UISprite>(button, name + "Knob").gameObject, 0.2f);
		knob.to = new Vector3(40f, 0f, 0f);
		return knob;
	}
}
