using UnityEngine;
using Xunit;
using static HostTools;

// J12 Coin shop: CoinShopManager with CoinPurchaseManager over the billing stand-in, and the reward
// wall (RewardManager over MetapsReward).
public class J12_CoinShop : HostTest
{
	static CoinManager Coins { get { return Singleton<CoinManager>.Instance; } }

	Transform grid;

	void open()
	{
		LaterRun.ToStageSelect(false);
		ShopPath.ToShopEntrance().coinShopButtonTouched();
		CoinShopManager shop = ShopPath.Shown<CoinShopManager>("CoinShop");
		grid = Get<UIGrid>(shop, "tableRootGrid").transform;
		EngineHost.Step();
	}

	CS_ShopTable row(PurchaseCoinPackEnum pack)
	{
		return grid.FindChild(pack.ToString()).GetComponent<CS_ShopTable>();
	}

	static UILabel discount(CS_ShopTable table)
	{
		return Get<UILabel>(table, "discountLabel");
	}

	[Fact]
	public void J12_CoinShop_RowsUnpaidAndPaidPurchasesAndRewardWall()
	{
		open();
		// Connected: the reward row and a row per pack, the dearer packs with their discount.
		Assert.True(Singleton<CoinPurchaseManager>.Instance.isShopActive());
		Assert.Equal(10, grid.childCount);
		Assert.Equal("00_Reward", grid.GetChild(0).name);
		Assert.Equal("¥100", Get<UILabel>(row(PurchaseCoinPackEnum.PiyoCoin_00), "priceLabel").text);
		Assert.False(discount(row(PurchaseCoinPackEnum.PiyoCoin_00)).gameObject.activeSelf);
		Assert.Equal("9%\nOFF", discount(row(PurchaseCoinPackEnum.PiyoCoin_03)).text);
		Assert.Equal("20%\nOFF", discount(row(PurchaseCoinPackEnum.PiyoCoin_08)).text);

		// The store answers unpaid: no coins, no shop user.
		int coins = Coins.currentCoinNum();
		row(PurchaseCoinPackEnum.PiyoCoin_01).purchaseButtonTouched();
		Assert.Equal("Purchase(PiyoCoin_01)", InAppBilling.Calls[InAppBilling.Calls.Count - 1]);
		Assert.Equal(coins, Coins.currentCoinNum());
		Assert.False(Singleton<SaveManager>.Instance.loadShopUser());

		// Paid by the test: the pack's coins.
		EngineHost.PayNext("PiyoCoin_01");
		row(PurchaseCoinPackEnum.PiyoCoin_01).purchaseButtonTouched();
		Assert.Equal(coins + 310, Coins.currentCoinNum());
		Assert.True(Singleton<SaveManager>.Instance.loadShopUser());

		// The reward wall opens the offer wall, and coming back from it awards nothing by itself.
		int wallCalls = MetapsPluginAndroid.Calls.Count;
		grid.GetChild(0).GetComponent<CS_RewardTable>().rewardButtonTouched();
		Assert.StartsWith("LaunchOfferWall(", MetapsPluginAndroid.Calls[wallCalls]);
		EngineHost.RaiseApplicationPause(true);
		EngineHost.RaiseApplicationPause(false);
		EngineHost.Step(60);
		Assert.Equal(coins + 310, Coins.currentCoinNum());
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	[Fact]
	public void J12_CoinShop_PastCoinMaxIsRefusedBeforeTheStore()
	{
		open();
		Coins.addCoin(Constants.Setting.COIN_MAX - 50);
		EngineHost.PayNext("PiyoCoin_00");
		int storeCalls = InAppBilling.Calls.Count;
		row(PurchaseCoinPackEnum.PiyoCoin_00).purchaseButtonTouched();
		Assert.Equal(Constants.Setting.COIN_MAX - 50, Coins.currentCoinNum());
		Assert.Equal(storeCalls, InAppBilling.Calls.Count);
		Assert.Equal(CoinPurchaseResultEnum.Coin_Max, Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(PurchaseCoinPackEnum.PiyoCoin_00));
	}
}
