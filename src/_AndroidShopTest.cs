/*
 * Debug overlay drawn with Unity's immediate-mode GUI. It offers one purchase button per coin pack
 * while the shop is active, and a restore button while the shop reports an error.
 */
using UnityEngine;

public class _AndroidShopTest : MonoBehaviour
{
	public _AndroidShopTest()
	{
	}
	
	/// <summary>
	/// OnGUI can run several times per frame and redraws every button on each call; GUI.Button
	/// returns true only in the call that handles the click, so each click buys once.
	/// </summary>
	void OnGUI()
	{
		if (Singleton<CoinPurchaseManager>.Instance.isShopActive()) 
	       {
	           if (GUI.Button(new Rect(100, 100, 200, 100), "Purchase Coin00"))
	           {
	               Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(PurchaseCoinPackEnum.PiyoCoin_00);
	           }
	           if (GUI.Button(new Rect(100, 230, 200, 100), "Purchase Coin01"))
	           {
	               Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(PurchaseCoinPackEnum.PiyoCoin_01);
	           }
	           if (GUI.Button(new Rect(100, 360, 200, 100), "Purchase Coin02"))
	           {
	               Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(PurchaseCoinPackEnum.PiyoCoin_02);
	           }
	           if (GUI.Button(new Rect(100, 490, 200, 100), "Purchase Coin03"))
	           {
	               Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(PurchaseCoinPackEnum.PiyoCoin_03);
	           }
	           if (GUI.Button(new Rect(100, 620, 200, 100), "Purchase Coin04"))
	           {
	               Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(PurchaseCoinPackEnum.PiyoCoin_04);
	           }
	           if (GUI.Button(new Rect(100, 750, 200, 100), "Purchase Coin05"))
	           {
	               Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(PurchaseCoinPackEnum.PiyoCoin_05);
	           }
	           if (GUI.Button(new Rect(100, 880, 200, 100), "Purchase Coin05"))
	           {
	               Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(PurchaseCoinPackEnum.PiyoCoin_06);
	           }
	       }
	       if (Singleton<CoinPurchaseManager>.Instance.isShopError())
	       {
	           // The restore button shares the first purchase button's rectangle, so the two
	           // overlap when the shop is active and in error at the same time.
	           if (GUI.Button(new Rect(100, 100, 200, 100), "Restore Shop"))
	           {
	               Singleton<CoinPurchaseManager>.Instance.shopResetOnError();
	           }
	       }
	}
}
