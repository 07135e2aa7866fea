/*
 * A purchase-confirmation popup for an item pack. show copies the pack's icon, count and price
 * into the UI, tints the table, stores the pack and both callbacks, then activates the window. The
 * button handlers pass control back through those stored callbacks. Awake starts it hidden.
 */
using UnityEngine;
using System;

public class IS_ConsumeWindow : MonoBehaviour {

	[SerializeField] UIWidget			itemIconRoot;
	[SerializeField] UILabel			itemNumLabel;
	[SerializeField] UILabel			priceLabel;
	[SerializeField] UISprite			itemTable;

	Action<PurchaseItemPackEnum> 		okCallBack;
	Action								cancelCallBack;

	PurchaseItemPackEnum				pack;

	public void show (ItemPackData packData,
		Action<PurchaseItemPackEnum> okCallBack,
		Action cancelCallBack,
		Color tableColor) {
			pack = packData.pack;
			this.okCallBack = okCallBack;
			this.cancelCallBack = cancelCallBack;

			// 以前のIconを破棄
			foreach (Transform trm in itemIconRoot.transform) {
					Destroy (trm.gameObject);
			}
			// 指定アイコンをセット
			var newIcon = NGUITools.AddChild (itemIconRoot.gameObject, 
				packData.itemIconPrefab.gameObject);
			// Sets the new icon's depth one above the root widget so it draws over it.
			NGUITools.AdjustDepth(newIcon, itemIconRoot.depth + 1);
		
			// もし、EXPなら
			if (pack == PurchaseItemPackEnum.GetEXP_00 || pack == PurchaseItemPackEnum.GetEXP_01 || pack == PurchaseItemPackEnum.GetEXP_02 || pack == PurchaseItemPackEnum.GetEXP_03 || pack == PurchaseItemPackEnum.GetEXP_04 || pack == PurchaseItemPackEnum.GetEXP_05) {
					// An EXP pack with num 500 shows "+EXP 500". Its icon prefab needs a child
					// named EXPLabel with a UILabel, which receives the bare number.
					itemNumLabel.text = "+EXP " + packData.num.ToString ();
					newIcon.transform.FindChild ("EXPLabel").GetComponent<UILabel> ().text = packData.num.ToString ();
			} else {
					itemNumLabel.text = " x " + packData.num.ToString ();
			}

			priceLabel.text = packData.price.ToString ();
			itemTable.color = tableColor;

			gameObject.SetActive(true);

			gameObject.SetActive(true);
	}

	public void hide () {
			gameObject.SetActive(false);
	}

	public bool isShow () {
			return gameObject.activeSelf;
	}

	public void okButtonTouched () {
			// Only works after show has set the callback and pack; it reports the pack from the
			// latest show.
			okCallBack(pack);
	}

	public void cancelButtonTouched () {
			cancelCallBack ();
	}

	void Awake () {
			gameObject.SetActive(false);
	}
}
