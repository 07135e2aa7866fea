// The ItemShop scene: the root tagged SceneManager with ItemShopManager, its six pack tables, the
// held-item counts, the category buttons, the description panel, the confirm window and the two
// error boards.
using System;
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void ItemShop()
	{
		// ItemShopManager sits on the root tagged SceneManager, and every Set call below assigns a
		// built child to one of its fields by name, so each string must match that field's name
		// exactly.
		GameObject root = Child(null, "ItemShop", "SceneManager");
		ItemShopManager manager = root.AddComponent<ItemShopManager>();
		UIScrollView scroll = Child<UIScrollView>(root, "TableScroll");
		UIGrid grid = Child<UIGrid>(scroll.gameObject, "TableRootGrid");
		Set(manager, "tableScroll", scroll);
		Set(manager, "tableRootGrid", grid);

		// Six tables, Table0 to Table5, are built under the grid inside the scroll view, and
		// shopTables keeps them in that order.
		IS_ShopTable[] tables = new IS_ShopTable[6];
		for (int i = 0; i < tables.Length; i++)
		{
			IS_ShopTable table = Child<IS_ShopTable>(grid.gameObject, "Table" + i);
			Set(table, "itemIconRoot", Child<UIWidget>(table.gameObject, "ItemIconRoot"));
			Set(table, "itemNumLabel", Child<UILabel>(table.gameObject, "ItemNum"));
			Set(table, "priceLabel", Child<UILabel>(table.gameObject, "Price"));
			Set(table, "discountLabel", Child<UILabel>(table.gameObject, "Discount"));
			Set(table, "itemTable", Child<UISprite>(table.gameObject, "ItemTable"));
			Set(table, "soldoutLabel", Child<UILabel>(table.gameObject, "Soldout"));
			UISprite buy = Child<UISprite>(table.gameObject, "PurchaseButton");
			// The purchase button calls purchaseButtonTouched by name on its own table, so each
			// table handles its own buy; the sprite, not the UIButton, goes into the table's
			// puchaseButton field.
			buy.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(table, "purchaseButtonTouched"));
			Set(table, "puchaseButton", buy);
			tables[i] = table;
		}
		Set(manager, "shopTables", tables);

		// One held-count label is made per BattleItems entry, in the same order, and each is given
		// its item type through itemType; the value Set returns is what goes into the array.
		IS_HaveItemLabel[] counts = new IS_HaveItemLabel[BattleItems.Length];
		for (int i = 0; i < BattleItems.Length; i++)
		{
			GameObject go = Child(root, "Have" + BattleItems[i]);
			go.AddComponent<UILabel>();
			counts[i] = Set(go.AddComponent<IS_HaveItemLabel>(), "itemType", BattleItems[i]);
		}
		Set(manager, "haveItemCount", counts);

		// A button is made for every category value, named after it plus Button. The buttons are
		// not stored on the manager; instead each one holds the manager and its own category.
		foreach (ItemShopManager.ShopItemCategolyEnum category in Enum.GetValues(typeof(ItemShopManager.ShopItemCategolyEnum)))
		{
			GameObject go = Child(root, category + "Button");
			go.AddComponent<UIButton>();
			IS_ItemCategoryButton button = go.AddComponent<IS_ItemCategoryButton>();
			Set(button, "shopManager", manager);
			Set(button, "itemCategoly", category);
		}

		Set(manager, "descriptionIconTable", Child<UISprite>(root, "DescriptionIconTable"));
		Set(manager, "descriptionIconRoot", Child<UIWidget>(root, "DescriptionIconRoot"));
		Set(manager, "descriptionLabel", Child<UILabel>(root, "DescriptionLabel"));

		IS_ConsumeWindow window = Child<IS_ConsumeWindow>(root, "ConsumeWindow");
		Set(window, "itemIconRoot", Child<UIWidget>(window.gameObject, "ItemIconRoot"));
		Set(window, "itemNumLabel", Child<UILabel>(window.gameObject, "ItemNum"));
		Set(window, "priceLabel", Child<UILabel>(window.gameObject, "Price"));
		Set(window, "itemTable", Child<UISprite>(window.gameObject, "ItemTable"));
		Button(window.gameObject, "OKButton", window, "okButtonTouched");
		Button(window.gameObject, "CancelButton", window, "cancelButtonTouched");
		Set(manager, "consumeWindow", window);

		// Both shop error boards fade over 0.3 seconds instead of ErrorBoard's default of 1
		// second.
		Set(manager, "coinLackError", ErrorBoard(root, "CoinLackError", 0.3f));
		Set(manager, "purchaseFailedError", ErrorBoard(root, "PurchaseFailedError", 0.3f));
	}
}
