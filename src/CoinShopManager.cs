/*
 * Builds the coin shop screen once the purchase service reports it is active. It adds a special
 * reward row that opens the reward wall, then one row per coin pack that has data; each row shows
 * a discount comparing its coins per price against the PiyoCoin_00 pack. Rows are looked up by
 * name before creation, so running the setup again adds only missing rows. Purchases go through
 * purchaseButtonTouched, and a shop error seen in Update or after a purchase restarts the setup
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using System;

public class CoinShopManager : ISceneManager
{
	[Heading("ショップ 設定")]
	[SerializeField] private string _hoge1;
	[SerializeField] private CS_ShopTable shopTablePrefab;
	[SerializeField] private CS_RewardTable rewardTablePrefab;
	[SerializeField] private UIGrid tableRootGrid;
	[SerializeField] private UIScrollView tableScroll;
	[SerializeField] private UIScrollBar scrollBar;
	[SerializeField] private UIWidget connectionMessage;

	//シーン関数
	public override void initialize(int arg)
	{
		StartCoroutine(_initialize());
	}
	private IEnumerator _initialize()
	{
		connectionMessage.gameObject.SetActive(true);
		scrollBar.gameObject.SetActive(false);

		//ショップが動いてるかどうかのチェック
		while(Singleton<CoinPurchaseManager>.Instance.isShopActive() == false)
		{
			// Polls every two seconds; the connection message stays up until the shop becomes
			// active.
			yield return new WaitForSeconds(2.0f);
		}


		//特別報酬の設置
		if(tableRootGrid.transform.FindChild("00_Reward") == null)
		{
			GameObject rewardObj = NGUITools.AddChild(tableRootGrid.gameObject, rewardTablePrefab.gameObject);
			rewardObj.name = "00_Reward";

			var reward = rewardObj.GetComponent<CS_RewardTable>();

			reward.initialze(rewardButtonTouched);
		}


		//テーブルの作成
		//購入金額が最も安い物を探す
		//(比較用に利用してます)
		var minPack = Singleton<CoinPurchaseManager>.Instance.getPackData(PurchaseCoinPackEnum.PiyoCoin_00);
		foreach(var pack in (PurchaseCoinPackEnum[])(Enum.GetValues(typeof(PurchaseCoinPackEnum))))
		{
			var data = Singleton<CoinPurchaseManager>.Instance.getPackData(pack);

			if(data != null)
			{
				if(tableRootGrid.transform.FindChild(pack.ToString()) == null)
				{
					GameObject obj = NGUITools.AddChild(tableRootGrid.gameObject, shopTablePrefab.gameObject);
					obj.name = pack.ToString();

					var table = obj.GetComponent<CS_ShopTable>();

					//比較用のピヨコイン基準のコインの単価
					var basePrice = minPack.num / minPack.price;
					var dataPrice = data.num / data.price;

					// A pack whose coins per price match the base pack gives 1 - 1 = 0, so
					// PiyoCoin_00 itself shows no discount label.
					int discount = (int)Math.Round((1.0 - (basePrice / dataPrice)) * 100.0);
					table.initialze(data, discount, purchaseButtonTouched);

					//名前をNGUIが整列するために　番号に変更
					obj.name = pack.ToString();
				}
			}
		}

		//初期配置の際に　NGUIが整頓する
		tableRootGrid.sorted = true;
		// With name sorting, the "00_Reward" row comes before the rows named after packs, since C#
		// enum names cannot start with a digit.
		tableRootGrid.Reposition();

		yield return 0;

		connectionMessage.gameObject.SetActive(false);
		scrollBar.gameObject.SetActive(true);
	}

	public override void finalize()
	{
	}

	public override void androidBackKeyPushed()
	{
		Singleton<GameController>.Instance.gotoShopEntranceScene();
	}


	//購入ボタンが押された
	private void purchaseButtonTouched(PurchaseCoinPackEnum pack)
	{
		if(Singleton<CoinPurchaseManager>.Instance.isShopActive() == false)
		{
			//ダメ
			Debug.Log("Shop not Active");
			return;
		}

		if(Singleton<CoinPurchaseManager>.Instance.isShopError())
		{
			Debug.Log("Shop is Error");

			// initialize starts a new _initialize coroutine, which waits for the shop to be active
			// again and adds only the rows that are missing.
			initialize(0);
			return;
		}

		//購入処理
		CoinPurchaseResultEnum result = Singleton<CoinPurchaseManager>.Instance.purchaseCoinPack(pack);

		if(result == CoinPurchaseResultEnum.Purchase_OK)
		{
			//通常
			Debug.Log("Purchase OK");
		}
		else if(result == CoinPurchaseResultEnum.Coin_Max)
		{
			//もはやビョコインを必要としないらしい。
			Debug.Log("Coin is Max");
		}
		else if(result == CoinPurchaseResultEnum.Shop_NoActive)
		{
			//ダメ
			Debug.Log("Shop not Active2");
		}
		else
		{
			//各種エラーの可能性がある　
			Debug.Log("Shop is Error2");

			initialize(0);
		}
	
	}

	private void rewardButtonTouched()
	{
		Debug.Log("show Reward List");

		Singleton<RewardManager>.Instance.showRewardWall();
	}


	void Awake()
	{
		Singleton<GameController>.Instance.dispMainFrame();
	}

	void Update()
	{
		// This check runs every frame, so initialize starts another coroutine on each frame the
		// error flag stays set.
		if(Singleton<CoinPurchaseManager>.Instance.isShopError())
		{
			initialize(0);
		}

		//購入画面の表示が動いてない時に　表示を出す
		if(connectionMessage.gameObject.activeSelf == false)
		{
			if(Singleton<CoinPurchaseManager>.Instance.isShopActive() == false)
			{
				connectionMessage.gameObject.SetActive(true);
			}
		}
		else
		{
			// The message is hidden only once rows exist, so it stays up during the first setup
			// even if the shop is already active.
			if(Singleton<CoinPurchaseManager>.Instance.isShopActive() && tableRootGrid.transform.childCount > 0)
			{
				connectionMessage.gameObject.SetActive(false);
			}
		}
	}

}
