// The BattleStartting scene as its scene file would hold it: the root tagged SceneManager with the
// BattleStartManager, the enemy roots, an item use button per battle item, the enemy info window, the
// recording toggle and the start, return and enemy info buttons. Blank widgets stand for art.
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	// The items a battle can use, as the shop and the battle start list them.
	static readonly SpecialItemEnum[] BattleItems = { SpecialItemEnum.BattleEXPUp, SpecialItemEnum.GetRare, SpecialItemEnum.AtkUp, SpecialItemEnum.HPUp, SpecialItemEnum.AspdUp };

	public static void BattleStartting()
	{
		GameObject root = Child(null, "BattleStartting", "SceneManager");
		BattleStartManager manager = root.AddComponent<BattleStartManager>();
		Set(manager, "tweens", new UITweener[] { Tween<TweenPosition>(Child<UIWidget>(root, "Panel").gameObject, 0.3f) });
		for (int i = 1; i <= 3; i++)
			Set(manager, "enemyRoot" + i, Child<UIWidget>(root, "EnemyRoot" + i));
		BS_UseItemButton[] buttons = new BS_UseItemButton[BattleItems.Length];
		for (int i = 0; i < BattleItems.Length; i++)
		{
			buttons[i] = Child<BS_UseItemButton>(root, "UseItem" + BattleItems[i]);
			buttons[i].gameObject.AddComponent<UISprite>();
			buttons[i].gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(buttons[i], "onClick"));
			Set(buttons[i], "item", BattleItems[i]);
			Set(buttons[i], "itemNumLabel", Child<UILabel>(buttons[i].gameObject, "Num"));
			Set(buttons[i], "checkMarkSprite", Child<UISprite>(buttons[i].gameObject, "Check"));
			Set(buttons[i], "itemPlusSprite", Child<UISprite>(buttons[i].gameObject, "Plus"));
		}
		Set(manager, "itemUseButtons", buttons);
		Set(manager, "enemyInfo", enemyInfoWindow(root));
		Set(manager, "recButton", Child<UIToggle>(root, "RecButton"));
		GameButton(Child(root, "StartButton"), manager, "startButtonTouched");
		GameButton(Child(root, "ReturnButton"), manager, "returnButtonTouched");
		GameButton(Child(root, "EnemyInfoButton"), manager, "enemyInfoButtonTouched");
	}

	// The enemy info window: its frame (the first child) holds the name, stars, nest roots and records.
	static EnemyInfoWindow enemyInfoWindow(GameObject root)
	{
		EnemyInfoWindow window = Child<EnemyInfoWindow>(root, "EnemyInfoWindow");
		GameObject frame = Child<UIWidget>(window.gameObject, "Frame").gameObject;
		Set(window, "tweens", new UITweener[] { Tween<TweenScale>(frame, 0.3f) });
		foreach (string label in new[] { "enemyNameLabel", "timeLabel", "HPLabel", "brakeLabel" })
			Set(window, label, Child<UILabel>(frame, label));
		foreach (string sprite in new[] { "star1Sprite", "star2Sprite", "star3Sprite", "perfectCleraStar" })
			Set(window, sprite, Child<UISprite>(frame, sprite));
		for (int i = 1; i <= 5; i++)
			Set(window, "nest" + i + "Root", Child<UIWidget>(frame, "Nest" + i));
		return window;
	}
}
