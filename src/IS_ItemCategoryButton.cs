/*
 * Forwards clicks on this object's UIButton, hooked by method name in Awake, to the shop manager
 * with its configured category.
 */
using UnityEngine;

public class IS_ItemCategoryButton : MonoBehaviour 
{

	[SerializeField] ItemShopManager shopManager;
	[SerializeField] ItemShopManager.ShopItemCategolyEnum itemCategoly;

	void Awake()
	{
		this.GetComponent<UIButton>().onClick.Add( new EventDelegate( this, "buttonTouched" ) );
	}




	void buttonTouched()
	{
		shopManager.itemCategolyButttonTouched( itemCategoly );
	}
}
