// The ShopEntrance scene: the root tagged SceneManager with ShopEntranceManager, the
// attention notice shown on the first visit, and the buttons to the item shop and the coin shop.
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void ShopEntrance()
	{
		GameObject root = Child(null, "ShopEntrance", "SceneManager");
		ShopEntranceManager manager = root.AddComponent<ShopEntranceManager>();
		Set(manager, "attentionWindow", Window<SE_AttentionWindow>(root, "AttentionWindow"));

		Button(root, "ItemShopButton", manager, "itemShopButtonTouched");
		Button(root, "CoinShopButton", manager, "coinShopButtonTouched");
	}
}
