// The CoinShop scene: the root tagged SceneManager with CoinShopManager, the grid its rows go under,
// the connecting message, and the row prefabs: a coin pack row (coins, price, discount badge, buy
// button) and the reward wall row.
using UnityEngine;
using static HostTools;

public static partial class GameScenes
{
	public static void CoinShop()
	{
		GameObject root = Child(null, "CoinShop", "SceneManager");
		CoinShopManager manager = root.AddComponent<CoinShopManager>();
		UIScrollView scroll = Child<UIScrollView>(root, "TableScroll");
		Set(manager, "tableScroll", scroll);
		Set(manager, "tableRootGrid", Child<UIGrid>(scroll.gameObject, "TableRootGrid"));
		Set(manager, "scrollBar", Child<UIScrollBar>(root, "ScrollBar"));
		Set(manager, "connectionMessage", Child<UILabel>(root, "ConnectionMessage"));

		GameObject row = new GameObject("CS_ShopTable");
		row.SetActive(false);
		CS_ShopTable table = row.AddComponent<CS_ShopTable>();
		Set(table, "coinNumLabel", Child<UILabel>(row, "CoinNum"));
		Set(table, "priceLabel", Child<UILabel>(row, "Price"));
		Set(table, "discountLabel", Child<UILabel>(row, "Discount"));
		GameHost.Button(row, "PurchaseButton", table, "purchaseButtonTouched");
		EngineHost.RegisterPrefab("Host/CoinShop/ShopTable", row);
		Set(manager, "shopTablePrefab", table);

		GameObject rewardRow = new GameObject("CS_RewardTable");
		rewardRow.SetActive(false);
		CS_RewardTable reward = rewardRow.AddComponent<CS_RewardTable>();
		GameHost.Button(rewardRow, "RewardButton", reward, "rewardButtonTouched");
		EngineHost.RegisterPrefab("Host/CoinShop/RewardTable", rewardRow);
		Set(manager, "rewardTablePrefab", reward);
	}
}
