/*
 * Shows one coin pack row with its coin count, price and optional discount badge, and passes the
 * stored pack to the callback when its buy button is touched.
 */
using UnityEngine;
using System;

public class CS_ShopTable : MonoBehaviour
{
	private PurchaseCoinPackEnum pack;
	private Action<PurchaseCoinPackEnum> buttonTouchedcallback;

	[SerializeField] private UILabel coinNumLabel;
	[SerializeField] private UILabel priceLabel;
	[SerializeField] private UILabel discountLabel;

	public void initialze(CoinPackData packData, int discount, Action<PurchaseCoinPackEnum> callback)
	{
		pack = packData.pack;

		coinNumLabel.text = packData.num.ToString();
		priceLabel.text = packData.priceString;

		if(discount > 0)
		{
			//割引動くよ
			discountLabel.gameObject.SetActive(true);
			// For a discount of 15 the badge reads "15%" over "OFF" on two lines.
			discountLabel.text = discount + "%\nOFF";
		}
		else
		{
			discountLabel.gameObject.SetActive(false);
		}

		buttonTouchedcallback = callback;
	}

	//購入ボタンが押された
	public void purchaseButtonTouched()
	{
		buttonTouchedcallback(pack);
	}
}
