// The title scene: TitleManager with its tap label, version check, common resource load, title
// move tween and opening text (TitleTelop fading a TextRoll in and out).
using UnityEngine;
using static HostTools;

public static partial class GameScenes
{
	public static void Title()
	{
		TitleManager title = Child<TitleManager>(null, "TitleManager", TagName.TitleManager);
		GameObject root = title.gameObject;
		Set(title, "tapStartLabel", Child<UILabel>(root, "TapStartLabel"));
		Set(title, "updateChecker", Child<UpdateChecker>(root, "UpdateChecker"));
		LoadCommonResource load = Child<LoadCommonResource>(root, "LoadCommonResource");
		load.commonPrefabNames = CommonPrefabNames();
		Set(title, "loadResource", load);
		TweenPosition move = Child<TweenPosition>(root, "TitleLogo");
		move.to = new Vector3(0f, 100f, 0f);
		Set(title, "titleMoveTween", move);

		TitleTelop telop = Child<TitleTelop>(root, "TitleTelop");
		UILabel text = Child<UILabel>(telop.gameObject, "Text");
		Set(telop, "textRoll", text.gameObject.AddComponent<TextRoll>());
		TweenAlpha fade = GameHost.Tween<TweenAlpha>(telop.gameObject, 0.5f);
		fade.from = 0f;
		fade.to = 1f;
		Set(telop, "tweenAlpha", fade);
		Set(telop, "dispText", "Opening text");
		Set(title, "titleTelop", telop);
	}
}
