using UnityEngine;

/// <summary>
/// コインパック課金の立ち回り担当. Each pack is sold on the store under its enum name.
/// </summary>
public class CoinPurchaseManager : Singleton<CoinPurchaseManager> {

	[Heading( "コインパック" )]
	[SerializeField]
	private CoinPackData[] packDatas = new CoinPackData[]{
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_00, num = 100,   price = 100f,   priceString = "¥100" },
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_01, num = 310,   price = 300f,   priceString = "¥300" },
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_02, num = 530,   price = 500f,   priceString = "¥500" },
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_03, num = 1100,  price = 1000f,  priceString = "¥1,000" },
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_04, num = 2250,  price = 2000f,  priceString = "¥2,000" },
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_05, num = 3450,  price = 3000f,  priceString = "¥3,000" },
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_06, num = 5900,  price = 5000f,  priceString = "¥5,000" },
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_07, num = 12000, price = 10000f, priceString = "¥10,000" },
		new CoinPackData{ pack = PurchaseCoinPackEnum.PiyoCoin_08, num = 25000, price = 20000f, priceString = "¥20,000" },
	};

	bool shopActive = false;
	bool shopError = false;


	//-----------------------------------------------------//
	// ショップ状態

	public bool isShopActive()
	{
		return shopActive;
	}

	public bool isShopError()
	{
		return shopError;
	}

	// ストアに接続. Does nothing while connected.
	public void coinshopStart()
	{
		if( shopActive )
		{
			return;
		}

		var productIDs = new string[packDatas.Length];
		for( int i = 0; i < packDatas.Length; i++ )
		{
			productIDs[i] = packDatas[i].pack.ToString();
		}

		shopActive = InAppBilling.Connect( productIDs );
		shopError = !shopActive;
		Debug.Log( "CoinShop start " + ( shopActive ? "OK" : "Error" ) );
	}

	// エラーから接続し直す
	public void shopResetOnError()
	{
		shopActive = false;
		shopError = false;
		coinshopStart();
	}


	//-----------------------------------------------------//
	// データ参照関係

	// None or a pack without data gives null.
	public CoinPackData getPackData( PurchaseCoinPackEnum pack )
	{
		foreach( var data in packDatas )
		{
			if( data.pack == pack )
			{
				return data;
			}
		}
		return null;
	}


	//-----------------------------------------------------//
	// 購入処理

	/// <summary>
	/// Coins are added only when the store answers paid. A pack that would pass COIN_MAX is refused
	/// before the store is asked, so nothing is paid for coins that cannot be kept.
	/// </summary>
	public CoinPurchaseResultEnum purchaseCoinPack( PurchaseCoinPackEnum pack )
	{
		if( !shopActive )
		{
			return CoinPurchaseResultEnum.Shop_NoActive;
		}
		if( shopError )
		{
			return CoinPurchaseResultEnum.Shop_Error;
		}

		CoinPackData data = getPackData( pack );
		if( data == null )
		{
			return CoinPurchaseResultEnum.Data_Unvalid;
		}

		if( CoinManager.Instance.currentCoinNum() + data.num > Constants.Setting.COIN_MAX )
		{
			return CoinPurchaseResultEnum.Coin_Max;
		}

		switch( InAppBilling.Purchase( pack.ToString() ) )
		{
		case InAppBilling.Answer.Paid:
			CoinManager.Instance.addCoin( data.num );
			// 課金済みユーザー
			SaveManager.Instance.saveShopUser( true );
			AnalyticsManager.Instance.sendCoinPurchase( pack , data.price , data.num );
			return CoinPurchaseResultEnum.Purchase_OK;

		case InAppBilling.Answer.UnknownProduct:
			return CoinPurchaseResultEnum.Data_Unvalid;

		case InAppBilling.Answer.NotConnected:
			// 接続が切れたので　やり直してもらう
			shopError = true;
			return CoinPurchaseResultEnum.Shop_Error;
		}

		// 未払い
		return CoinPurchaseResultEnum.Purchase_Failed;
	}


	void Start()
	{
		DontDestroyOnLoad( gameObject );
	}
}
