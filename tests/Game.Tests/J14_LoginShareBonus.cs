using System;
using UnityEngine;
using Xunit;
using static HostTools;

// J14 Login and share bonus: the daily roulette of SS_LoginBonus on stage select, and the share
// bonus mark (SS_ShareBonus).
public class J14_LoginShareBonus : HostTest
{
	static CoinManager Coins { get { return Singleton<CoinManager>.Instance; } }
	static ItemManager Items { get { return Singleton<ItemManager>.Instance; } }
	static readonly SpecialItemEnum[] battlePack = { SpecialItemEnum.BattleEXPUp, SpecialItemEnum.AtkUp, SpecialItemEnum.HPUp, SpecialItemEnum.AspdUp };

	// Stage select as a returning player, once the roulette's stop button has come up.
	static SS_LoginBonus ToRoulette()
	{
		LaterRun.ToStageSelect(false);
		SS_LoginBonus bonus = Singleton<SS_LoginBonus>.Instance;
		UITweener stop = Get<UITweener[]>(bonus, "stopButtonTweens")[0];
		Assert.True(EngineHost.StepUntil(() => stop.gameObject.activeInHierarchy && !stop.enabled, 300));
		return bonus;
	}

	[Fact]
	public void J14_LoginBonus_RouletteOnceADay()
	{
		SS_LoginBonus bonus = ToRoulette();
		SS_BonusItemRoll roll = Get<SS_BonusItemRoll>(bonus, "itemRoll");

		// A table per bonus item, turning.
		SS_BonusItemTable[] tables = Get<SS_BonusItemTable[]>(roll, "itemTables");
		Assert.Equal(Get<ExcelBonusItemSO>(bonus, "bonusItemData").list.Count, tables.Length);
		float at = Get<float[]>(roll, "childAngs")[0];
		EngineHost.Step();
		Assert.NotEqual(at, Get<float[]>(roll, "childAngs")[0]);

		// Stopped: the front table's item is given, and OK closes the roulette.
		int coins = Coins.currentCoinNum();
		int[] held = Array.ConvertAll(battlePack, Items.currentItemNum);
		int gotRare = Items.currentItemNum(SpecialItemEnum.GetRare);
		bonus.stopButtonTouched();
		UITweener ok = Get<UITweener[]>(bonus, "okButtonTweens")[0];
		Assert.True(EngineHost.StepUntil(() => ok.gameObject.activeSelf, 600));
		SS_BonusItemTable front = tables[0];
		foreach (SS_BonusItemTable t in tables)
			if (t.getDepth() > front.getDepth()) front = t;
		BonusItemData prize = front.getItemData();
		Assert.Equal(coins + (prize.item == BonusItemEnum.PiyoCoin ? prize.num : 0), Coins.currentCoinNum());
		Assert.Equal(gotRare + (prize.item == BonusItemEnum.GetRare ? prize.num : 0), Items.currentItemNum(SpecialItemEnum.GetRare));
		for (int i = 0; i < battlePack.Length; i++)
		{
			bool given = prize.item == BonusItemEnum.BattlePack || prize.item.ToString() == battlePack[i].ToString();
			Assert.Equal(held[i] + (given ? prize.num : 0), Items.currentItemNum(battlePack[i]));
		}
		bonus.okBUttonTouched();
		Assert.True(EngineHost.StepUntil(() => Get<UIWidget>(bonus, "frame") == null, 300));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));

		// The next start the same day: no roulette.
		Restart();
		LaterRun.ToStageSelect(false);
		coins = Coins.currentCoinNum();
		EngineHost.Step(150);
		Assert.False(Get<UIWidget>(Singleton<SS_LoginBonus>.Instance, "untouchPanel").gameObject.activeSelf);
		Assert.Equal(coins, Coins.currentCoinNum());
	}

	// A roulette that turns backwards stops too, with the front table as the prize; off its
	// parent's centre, the prize zooms where it stopped.
	[Fact]
	public void J14_LoginBonus_BackwardRouletteStops()
	{
		SS_LoginBonus bonus = ToRoulette();
		SS_BonusItemRoll roll = Get<SS_BonusItemRoll>(bonus, "itemRoll");
		Set(roll, "speed", -360f);
		Set(roll, "width", 100f);
		Set(roll, "height", 50f);
		roll.transform.localPosition = new Vector3(0, -40, 0);
		EngineHost.Step(10);
		bonus.stopButtonTouched();
		SS_BonusItemTable[] tables = Get<SS_BonusItemTable[]>(roll, "itemTables");
		SS_BonusItemTable prize = null;
		Assert.True(EngineHost.StepUntil(() => (prize = Array.Find(tables, t => t.GetComponent<TweenPosition>().enabled)) != null, 600));
		Vector3 stopped = prize.GetComponent<TweenPosition>().from;
		Assert.True(EngineHost.StepUntil(() => Get<UITweener[]>(bonus, "okButtonTweens")[0].gameObject.activeSelf, 600));
		Assert.Equal(stopped, prize.transform.localPosition);
		// The prize is the lowest on the ellipse.
		foreach (SS_BonusItemTable t in tables)
			Assert.True(t == prize || t.transform.localPosition.y > stopped.y);
	}

	// The share bonus mark stays until a share is made, then goes within a second.
	[Fact]
	public void J14_ShareBonus_MarkGoesAfterAShare()
	{
		LaterRun.ToStageSelect(false);
		GameObject mark = GameObject.Find("ShareBonusMark");
		EngineHost.Step(60);
		Assert.True(mark != null);
		EngineHost.Send(mark.transform.parent.gameObject, "OnClick");
		EngineHost.Step(35);
		Assert.Equal(Application.persistentDataPath + "/SSImage.jpg", SocialConnector.Shares[^1].textureUrl);
		Assert.True(mark == null);
	}
}
