/*
 * Fills one shop row from an ItemPackData: it replaces the item icon, sets the count, price and
 * discount labels, tints the table, and shows either the purchase button or a sold-out label.
 * initialze must run before purchaseButtonTouched, because it stores the pack and the callback
 * that the button hands the pack to.
 */
using UnityEngine;
using System;

/// <summary>
/// Class name : IS_ShopTable
/// Summary    : Item Shop Scene : ショップ表示テーブルコンポーネント
/// </summary>
public class IS_ShopTable : MonoBehaviour 
{
	private PurchaseItemPackEnum pack;
	private Action<PurchaseItemPackEnum> buttonTouchedcallback;

	[SerializeField] UIWidget itemIconRoot;
	[SerializeField] UILabel itemNumLabel;
	[SerializeField] UILabel priceLabel;
	[SerializeField] UILabel discountLabel;
	[SerializeField] UISprite itemTable;
	[SerializeField] UISprite puchaseButton;
	[SerializeField] UILabel soldoutLabel;

	public void initialze( ItemPackData packData, Action<PurchaseItemPackEnum> callback, Color tableColor )
	{
		pack = packData.pack;


		// 古いモデルオブジェクトの破棄
		if( itemIconRoot.transform.childCount > 0 ) {
			Destroy( itemIconRoot.gameObject.transform.GetChild (0).gameObject );
		}

		// アイテムアイコンの表示
		var imgObj = NGUITools.AddChild( itemIconRoot.gameObject, packData.itemIconPrefab.gameObject );
		imgObj.transform.localPosition = Vector3.zero;
		// Raises the new icon's depth above its root widget so it draws over the row.
		NGUITools.AdjustDepth( imgObj, itemIconRoot.depth + 1 );

		// アイテム個数設定
		if( pack == PurchaseItemPackEnum.GetEXP_00
		  || pack == PurchaseItemPackEnum.GetEXP_01
		  || pack == PurchaseItemPackEnum.GetEXP_02
		  || pack == PurchaseItemPackEnum.GetEXP_03
		  || pack == PurchaseItemPackEnum.GetEXP_04
		  || pack == PurchaseItemPackEnum.GetEXP_05){

			// EXP packs show their amount on the icon's child named EXPLabel and leave the row's
			// count label blank, so their icon prefabs need that child.
			itemNumLabel.text = string.Empty;
			imgObj.transform.FindChild( "EXPLabel" ).GetComponent<UILabel>().text = packData.num.ToString();

		}else if(pack == PurchaseItemPackEnum.BattleSpeedUp){

			// This pack shows a fixed multiplier instead of its count.
			itemNumLabel.text = " x 1.5";

		}else{
			itemNumLabel.text = " x " + packData.num.ToString();
		}

		// アイテム価格設定
		priceLabel.text = packData.price.ToString();


		// A discount of 20 shows "20%" above "OFF"; zero or less hides the label.
		if( packData.discount > 0 ){
			discountLabel.gameObject.SetActive( true );
			discountLabel.text = packData.discount + "%\nOFF";
		}else{
			discountLabel.gameObject.SetActive( false );
		}



		// アイテムテーブルカラーの切替
		itemTable.color = tableColor;



		// 購入済みの場合は購入ボタンを無効化し、売り切れラベルを表示する
		if( pack == PurchaseItemPackEnum.BattleSpeedUp 
		  && SaveManager.BattleSpeedUp.load() ){

			// Once the saved flag shows this one-time pack as bought, the row shows sold out in
			// place of the button.
			puchaseButton.gameObject.SetActive( false );
			soldoutLabel.gameObject.SetActive( true );

		}else{
			puchaseButton.gameObject.SetActive( true );
			soldoutLabel.gameObject.SetActive( false );
		}


		buttonTouchedcallback = callback;
   	}




    public void purchaseButtonTouched()
    {
        // Hands back the pack stored by the last initialze call.
        buttonTouchedcallback( pack );
    }
}
