/*
 * Shows the item packs of one category at a time: up to six shop rows, a description panel with
 * the first pack's icon, text and color, and the player's item counts. The selected category
 * drives initialize, which walks the pack enum values starting from the category's first pack. A
 * category button runs initialize again, and touching a row opens the confirm window, whose OK
 * button buys the pack. After a successful purchase the window closes, a native message box
 * appears, and initialize runs again to refresh the rows and counts.
 */
using UnityEngine;

public class ItemShopManager : ISceneManager
{
	public enum ShopItemCategolyEnum
	{
		GetEXP,
		GetRare,
		EXPUp,
		ATKUp,
		DEFUp,
		ASPDUp,
		BattlePack,
		BattleSpeedUp,
	}

	[Heading("アイテムショップ設定")]
	[SerializeField] private string _hoge1;
	[SerializeField] private IS_ShopTable[] shopTables = new IS_ShopTable[6];
	[SerializeField] private IS_HaveItemLabel[] haveItemCount = new IS_HaveItemLabel[5];

	[SerializeField] UIGrid tableRootGrid;
	[SerializeField] UIScrollView tableScroll;

	[Heading("アイテム説明表示")]
	[SerializeField] private string _hoge5;
	[SerializeField] UISprite descriptionIconTable;
	[SerializeField] UIWidget descriptionIconRoot;
	[SerializeField] UILabel descriptionLabel;

	[Heading("確認ウィンドウ")]
	[SerializeField] private string _hoge2;
	[SerializeField] IS_ConsumeWindow consumeWindow;

	[Heading("エラーメッセージウィンドウ")]
	[SerializeField] private string _hoge3;
	[SerializeField] ErrorMessageBoard coinLackError;
	[SerializeField] ErrorMessageBoard purchaseFailedError;

	[Heading("テーブルカラー")]
	[SerializeField] private string _hoge4;
	[SerializeField] Color expUPTableColor = Color.white;
	[SerializeField] Color getEXPTableColor = Color.white;
	[SerializeField] Color getRareTableColor = Color.white;
	[SerializeField] Color atkUpTableColor = Color.white;
	[SerializeField] Color hpUpTableColor = Color.white;
	[SerializeField] Color aspdUpTableColor = Color.white;
	[SerializeField] Color battlepackTableColor = Color.white;
	[SerializeField] Color battleSpeedTableColor = Color.white;

	/// <summary>
	/// Starts at GetEXP, the enum's first value, so the first initialize shows the GetEXP packs.
	/// </summary>
	ShopItemCategolyEnum itemCategoly;

	public override void initialize(int arg)
	{
		PurchaseItemPackEnum firstPackEnum = PurchaseItemPackEnum.None;
		// There are four rows unless the category sets otherwise: six for GetEXP and one for
		// BattleSpeedUp.
		int tableNum = 4;

		//packの番号の開始位置を
		switch(itemCategoly)
		{
			case ShopItemCategolyEnum.GetEXP:  	firstPackEnum = PurchaseItemPackEnum.GetEXP_00;  tableNum = 6; break;
			case ShopItemCategolyEnum.GetRare: 	firstPackEnum = PurchaseItemPackEnum.GetRare_00; 			break;
			case ShopItemCategolyEnum.EXPUp:   	firstPackEnum = PurchaseItemPackEnum.BattleEXPUp_00; 		break;
			case ShopItemCategolyEnum.ATKUp:   	firstPackEnum = PurchaseItemPackEnum.AtkUp_00; 				break;
			case ShopItemCategolyEnum.DEFUp:   	firstPackEnum = PurchaseItemPackEnum.HPUp_00; 				break;
			case ShopItemCategolyEnum.ASPDUp:  	firstPackEnum = PurchaseItemPackEnum.AspdUp_00; 			break;
			case ShopItemCategolyEnum.BattlePack:firstPackEnum = PurchaseItemPackEnum.BattlePack_00; 		break;
			case ShopItemCategolyEnum.BattleSpeedUp: firstPackEnum = PurchaseItemPackEnum.BattleSpeedUp; 	tableNum = 1; break;
		}

		// The loop always visits six rows, so shopTables needs at least six entries; rows past
		// tableNum or without pack data are hidden.
		for(int i = 0; i < 6; ++i)
		{
			if(tableNum > i)
			{
				var packData
					= Singleton<ItemPurchaseManager>.Instance.getPackData(firstPackEnum + i);

				if(packData != null)
				{
					shopTables[i].gameObject.SetActive(true);
					shopTables[i].initialze(
								packData,
								purchaseButtonTouched,
								getTableColor(packData.pack)
								);
				}
				else
				{
					shopTables[i].gameObject.SetActive(false);
				}
			}
			else
			{
				//テーブルの数が少ない時は非表示
				shopTables[i].gameObject.SetActive(false);
			}
		}

		tableRootGrid.Reposition();




		// The description panel always describes the category's first pack, whichever row is
		// picked later.
		var data = Singleton<ItemPurchaseManager>.Instance.getPackData(firstPackEnum);

		//アイテム説明欄の設定
		descriptionIconTable.color = getTableColor(firstPackEnum);

		if(descriptionIconRoot.transform.childCount > 0)
		{
			//古い子供を削除
			Destroy(descriptionIconRoot.gameObject.transform.GetChild(0).gameObject);
		}

		//新しい子供と追加
		GameObject child = NGUITools.AddChild(descriptionIconRoot.gameObject, data.itemIconPrefab.gameObject);
		child.transform.localPosition = Vector3.zero;
		// The icon is placed one depth above its root so it draws in front of the panel.
		NGUITools.AdjustDepth(child, descriptionIconRoot.depth + 1);

		// The cloned icon's first child is destroyed here, so the prefab has to keep that text at
		// child index 0.
		if(firstPackEnum == PurchaseItemPackEnum.GetEXP_00)
		{
			//経験値回復だけ、経験値文字列　消すよ
			Destroy(child.transform.GetChild(0).gameObject);
		}

		descriptionLabel.text = data.description;

		tableScroll.ResetPosition();


		//所持アイテム数の初期化
		foreach(var label in haveItemCount)
		{
			label.initialize();
		}
	}

	public override void finalize()
	{
		//戻る時、確認ウィンドウが開いてたら消えてもらう
		if(consumeWindow.isShow())
		{
			consumeWindow.hide();
		}
	}

	public override void androidBackKeyPushed()
	{
		Singleton<GameController>.Instance.gotoShopEntranceScene();
	}

	private void purchaseButtonTouched(PurchaseItemPackEnum pack)
	{
		Debug.Log("Purchase Button Touched  : " + pack.ToString());

		//選ばれたパックの情報を　ウィンドウに渡してください
		ItemPackData data = Singleton<ItemPurchaseManager>.Instance.getPackData(pack);

		// The confirm window receives the pack data and its row color, and calls back with the
		// pack when OK is touched.
		consumeWindow.show(data,
							purchaseOKButttonTouched,
							purchaseCancelButttonTouched,
							getTableColor(pack)
							);
	}

	private void purchaseOKButttonTouched(PurchaseItemPackEnum pack)
	{
		//購入処理
		ItemPurchaseResultEnum result = Singleton<ItemPurchaseManager>.Instance.purchaseItemPack(pack);

		// Both failure paths show an error board and leave the confirm window open.
		if(result == ItemPurchaseResultEnum.Coin_Lack)
		{
			coinLackError.show();
		}
		else if(result != ItemPurchaseResultEnum.Purchase_OK)
		{
			purchaseFailedError.show();
		}
		else
		{
			//購入成功しました
			
			//ウィンドウ消すよ
			consumeWindow.hide();

			//メッセージ出すよ
			NativeDialogs.Instance.ShowMessageBox(
				"アイテム購入", "アイテムを購入しました。",
				new []{"OK"}, true,
				(button)=>{}
			);

			//アイテム情報再設定
			initialize(0);
		}


	}

	private void purchaseCancelButttonTouched()
	{
		//確認ウィンドウが閉じる
		consumeWindow.hide();
	}

	//カテゴリーボタンが押された
	public void itemCategolyButttonTouched(ItemShopManager.ShopItemCategolyEnum categoly)
	{
		//同じカデゴリーボタンが選ばれたら　処理を進めません
		if(itemCategoly == categoly) return;

		// The category is stored before initialize runs, because initialize reads it to choose the
		// packs.
		itemCategoly = categoly;

		initialize(0);
	}

	//カデゴリーからテーブルカラーを取得
	private Color getTableColor(PurchaseItemPackEnum pack)
	{
		// Maps each pack to its category color; DEFUp rows use the HPUp packs and hpUpTableColor.
		// Any pack not listed, such as None, falls through to white.
		switch(pack)
		{
			case PurchaseItemPackEnum.GetEXP_00:
			case PurchaseItemPackEnum.GetEXP_01:
			case PurchaseItemPackEnum.GetEXP_02:
			case PurchaseItemPackEnum.GetEXP_03:
			case PurchaseItemPackEnum.GetEXP_04:
			case PurchaseItemPackEnum.GetEXP_05: return getEXPTableColor;
			
			case PurchaseItemPackEnum.BattleEXPUp_00:
			case PurchaseItemPackEnum.BattleEXPUp_01:
			case PurchaseItemPackEnum.BattleEXPUp_02:
			case PurchaseItemPackEnum.BattleEXPUp_03: return expUPTableColor;
			
			case PurchaseItemPackEnum.GetRare_00:
			case PurchaseItemPackEnum.GetRare_01:
			case PurchaseItemPackEnum.GetRare_02:
			case PurchaseItemPackEnum.GetRare_03: return getRareTableColor;
			
			case PurchaseItemPackEnum.AtkUp_00:
			case PurchaseItemPackEnum.AtkUp_01:
			case PurchaseItemPackEnum.AtkUp_02:
			case PurchaseItemPackEnum.AtkUp_03: return atkUpTableColor;
			
			case PurchaseItemPackEnum.HPUp_00:
			case PurchaseItemPackEnum.HPUp_01:
			case PurchaseItemPackEnum.HPUp_02:
			case PurchaseItemPackEnum.HPUp_03: return hpUpTableColor;
			
			case PurchaseItemPackEnum.AspdUp_00:
			case PurchaseItemPackEnum.AspdUp_01:
			case PurchaseItemPackEnum.AspdUp_02:
			case PurchaseItemPackEnum.AspdUp_03: return aspdUpTableColor;
			
			case PurchaseItemPackEnum.BattlePack_00:
			case PurchaseItemPackEnum.BattlePack_01:
			case PurchaseItemPackEnum.BattlePack_02:
			case PurchaseItemPackEnum.BattlePack_03: return battlepackTableColor;
			
			case PurchaseItemPackEnum.BattleSpeedUp: return battleSpeedTableColor;
		}

		//エラー
		return Color.white;
	}



	void Awake()
	{
		Singleton<GameController>.Instance.dispMainFrame();
	}
}
