/*
 * Item toggle button. initialize shows the held count of item and, when none are held, greys the
 * button and shows a plus icon. A click then either toggles selection and reports it through
 * itemUseCallback, or, with no items held, calls itemAddCallBack.
 */
using UnityEngine;
using System;

public class BS_UseItemButton : MonoBehaviour {

	[SerializeField]SpecialItemEnum item;
	[SerializeField]UILabel itemNumLabel;
	[SerializeField]UISprite checkMarkSprite;
	[SerializeField]UISprite itemPlusSprite;
	
	bool setupDefColor;
	[SerializeField]Color defaultColor;
	[SerializeField]Color unuseableColor = Color.gray;
	BattleStartManager battleStartManager;
	bool isSelect;

	bool haveItem;
	
	System.Action<SpecialItemEnum,bool> itemUseCallback;
	System.Action itemAddCallBack;
	public void initialize(System.Action<SpecialItemEnum,bool> itemUseCallback,System.Action itemAddCallBack){
		this.itemUseCallback = itemUseCallback;
		this.itemAddCallBack = itemAddCallBack;
		
		isSelect = false;
		int num = ItemManager.Instance.currentItemNum(item);
		itemNumLabel.text = num.ToString();
		// The original button colour is captured only on the first initialize, because later calls
		// may already have set it to unuseableColor.
		if(!setupDefColor){
			setupDefColor = true;
			defaultColor = GetComponent<UIButton>().defaultColor;
		}
		
		if(num <=0){
			haveItem = false;
			itemPlusSprite.gameObject.SetActive(true);
			GetComponent<UIButton>().defaultColor = unuseableColor;
		}else{
			haveItem = true;
			itemPlusSprite.gameObject.SetActive(false);
			GetComponent<UIButton>().defaultColor = defaultColor;
		}
		checkMarkSprite.gameObject.SetActive(false);
	}

	void onClick(){
		if(haveItem){
			isSelect = !isSelect;
			checkMarkSprite.gameObject.SetActive(isSelect);
			itemUseCallback(item,isSelect);
		}else{
			itemAddCallBack();
		}
	}
	
}
