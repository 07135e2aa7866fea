// The ShopEntrance scene: the root tagged SceneManager with ShopEntranceManager, its labels, the
// attention notice shown on the first visit, and the buttons to the item shop and the coin shop.
using UnityEngine;
using static HostTools;

public static partial class GameScenes
{
	public static void ShopEntrance()
	{
		GameObject root = Child(null, "ShopEntrance", "SceneManager");
		ShopEntranceManager manager = root.AddComponent<ShopEntranceManager>();
		foreach (string label in new[] { "EXPUpLabel", "getRareLabel", "ATKUpLabel", "HPUpLabel", "ASPDUpLabel" })
			Set(manager, label, Child<UILabel>(root, label));

		SE_AttentionWindow attention = Child<SE_AttentionWindow>(root, "AttentionWindow");
		Set(attention, "frame", Child<UISprite>(attention.gameObject, "Frame"));
		Set(attention, "untouchPanel", Child<UIWidget>(attention.gameObject, "UntouchPanel"));
		Set(manager, "attentionWindow", attention);

		GameHost.Button(root, "ItemShopButton", manager, "itemShopButtonTouched");
		GameHost.Button(root, "CoinShopButton", manager, "coinShopButtonTouched");
	}
}
