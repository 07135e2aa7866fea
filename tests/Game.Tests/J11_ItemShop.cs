using UnityEngine;
using Xunit;
using static HostTools;

// Screen moves of a later run (LaterRun) through the main frame and the shop entrance.
public static class ShopPath
{
	// The shown screen's manager once the move to sceneName is over.
	public static T Shown<T>(string sceneName) where T : ISceneManager
	{
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown(sceneName), 600), sceneName);
		return GameObject.FindGameObjectWithTag("SceneManager").GetComponent<T>();
	}

	public static ShopEntranceManager ToShopEntrance()
	{
		GameObject.FindGameObjectWithTag(TagName.MainFrameManager).GetComponent<MainFrameManager>().shopBtnClicked();
		return Shown<ShopEntranceManager>("ShopEntrance");
	}
}

// J11 Item shop: ItemShopManager -> IS_ConsumeWindow -> ItemPurchaseManager.purchaseItemPack.
public class J11_ItemShop : HostTest
{
	static CoinManager Coins { get { return Singleton<CoinManager>.Instance; } }
	static ItemManager Items { get { return Singleton<ItemManager>.Instance; } }

	ItemShopManager shop;
	IS_ShopTable[] tables;
	IS_ConsumeWindow window;

	void open()
	{
		LaterRun.ToStageSelect(false);
		ShopPath.ToShopEntrance().itemShopButtonTouched();
		shop = ShopPath.Shown<ItemShopManager>("ItemShop");
		tables = Get<IS_ShopTable[]>(shop, "shopTables");
		window = Get<IS_ConsumeWindow>(shop, "consumeWindow");
	}

	// The row's buy button opens the confirm window; its OK buys, and the window closes when bought.
	bool buy(int row)
	{
		tables[row].purchaseButtonTouched();
		Assert.True(window.isShow());
		window.okButtonTouched();
		return !window.isShow();
	}

	void category(ItemShopManager.ShopItemCategolyEnum c)
	{
		GameObject.Find(c + "Button").GetComponent<UIButton>().onClick[0].Execute();
	}

	[Fact]
	public void J11_ItemShop_CoinsBuyEXPItemsAndSpeedUp()
	{
		open();
		Coins.addCoin(2000);
		SaveManager save = Singleton<SaveManager>.Instance;
		int exp = save.loadPlayerExp();

		// The first category: EXP packs, six rows. GetEXP_00 gives 500 EXP for 100 coins.
		Assert.True(buy(0));
		Assert.Equal(1900, Coins.currentCoinNum());
		Assert.Equal(exp + 500, save.loadPlayerExp());

		// ATK up: the second row is 3 items for 270 coins; the held count follows.
		category(ItemShopManager.ShopItemCategolyEnum.ATKUp);
		int atk = Items.currentItemNum(SpecialItemEnum.AtkUp);
		Assert.True(buy(1));
		Assert.Equal(1630, Coins.currentCoinNum());
		Assert.Equal(atk + 3, Items.currentItemNum(SpecialItemEnum.AtkUp));
		Assert.Equal((atk + 3).ToString(), GameObject.Find("HaveAtkUp").GetComponent<UILabel>().text);

		// Battle speed-up: one row for 1000 coins, sold out once bought.
		category(ItemShopManager.ShopItemCategolyEnum.BattleSpeedUp);
		Assert.False(tables[1].gameObject.activeSelf);
		Assert.True(buy(0));
		Assert.Equal(630, Coins.currentCoinNum());
		Assert.True(SaveManager.BattleSpeedUp.load());
		Assert.True(Get<UILabel>(tables[0], "soldoutLabel").gameObject.activeSelf);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	[Fact]
	public void J11_ItemShop_CoinLackAndItemMaxAreRefusedAndTakeNothing()
	{
		open();
		Coins.addCoin(500);
		ErrorMessageBoard coinLack = Get<ErrorMessageBoard>(shop, "coinLackError");
		ErrorMessageBoard failed = Get<ErrorMessageBoard>(shop, "purchaseFailedError");

		// GetEXP_05 costs 4200: refused, the window stays with the coin-lack board over it.
		int exp = Singleton<SaveManager>.Instance.loadPlayerExp();
		Assert.False(buy(5));
		Assert.True(coinLack.gameObject.activeSelf);
		Assert.Equal(500, Coins.currentCoinNum());
		Assert.Equal(exp, Singleton<SaveManager>.Instance.loadPlayerExp());
		window.cancelButtonTouched();
		Assert.False(window.isShow());

		// Rare items held at the most: refused with the failure board, no coins taken.
		category(ItemShopManager.ShopItemCategolyEnum.GetRare);
		Items.addItem(SpecialItemEnum.GetRare, Constants.Setting.ITEM_MAX);
		Assert.False(buy(0));
		Assert.True(failed.gameObject.activeSelf);
		Assert.Equal(500, Coins.currentCoinNum());
		Assert.Equal(Constants.Setting.ITEM_MAX, Items.currentItemNum(SpecialItemEnum.GetRare));
	}
}
