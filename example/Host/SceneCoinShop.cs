// The CoinShop scene: the root tagged SceneManager with CoinShopManager, the grid its rows go under,
// the connecting message, and the row prefabs: a coin pack row (coins, price, discount badge, buy
// button) and the reward wall row.
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void CoinShop()
	{
		GameObject root = Child(null, "CoinShop", "SceneManager");
		CoinShopManager manager = root.AddComponent<CoinShopManager>();
		Set(manager, "tableRootGrid", Child<UIGrid>(root, "TableRootGrid"));
		Set(manager, "scrollBar", Child<UIScrollBar>(root, "ScrollBar"));
		Set(manager, "connectionMessage", Child<UILabel>(root, "ConnectionMessage"));

		Set(manager, "shopTablePrefab", Placeholder<CS_ShopTable>("CoinShop/ShopTable", table => {
			Set(table, "coinNumLabel", Child<UILabel>(table.gameObject, "CoinNum"));
			Set(table, "priceLabel", Child<UILabel>(table.gameObject, "Price"));
			Set(table, "discountLabel", Child<UILabel>(table.gameObject, "Discount"));
			Button(table.gameObject, "PurchaseButton", table, "purchaseButtonTouched");
		}));
		Set(manager, "rewardTablePrefab", Placeholder<CS_RewardTable>("CoinShop/RewardTable",
			reward => Button(reward.gameObject, "RewardButton", reward, "rewardButtonTouched")));
	}
}
