/*
 * Counts the special items the player holds and records which ones are set for the next battle.
 * useItem deducts a count and raises a flag in useItemData. getUsedItemData stamps the inspector
 * multipliers onto that same object and returns it, and resetUseItemData replaces it after a
 * battle. Counts live in memory after Start and are written to SaveManager on pause, on quit or on
 * an explicit dataSave.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// スペシャルアイテムの所持数と、次のバトルで使うアイテム。所持数はdataSaveで保存する。
/// </summary>
public class ItemManager : Singleton<ItemManager> {

	public MyEventDelegate<SpecialItemEnum, ChangeItemResultEnum> changeItemEvent = new MyEventDelegate<SpecialItemEnum, ChangeItemResultEnum>();

	/// <summary>
	/// These multipliers are copied into ItemStatusUPData each time getUsedItemData is called.
	/// </summary>
	[SerializeField]
	[Label("獲得経験値倍率")]
	private float expRate = 2.0f;
	[SerializeField]
	[Label("武器攻撃力倍率")]
	private float weaponATKRate = 1.2f;
	[SerializeField]
	[Label("武器HP倍率")]
	private float weaponHPRate = 1.2f;
	[SerializeField]
	[Label("発射間隔倍率")]
	private float aspdRate = 0.8f;
	[SerializeField]
	[Label("初撃時間倍率")]
	private float firstAtkRate = 0.8f;

	private Dictionary<SpecialItemEnum, int> itemCounts;
	/// <summary>
	/// Handed out by reference: getUsedItemData returns this object, and resetUseItemData swaps in
	/// a new one rather than clearing it, so an object already returned keeps its flags.
	/// </summary>
	private ItemStatusUPData useItemData = new ItemStatusUPData();
	private bool started;

	public int currentItemNum(SpecialItemEnum item){
		// After Start only None has no entry, so None reads as 0.
		if(!itemCounts.ContainsKey(item)){
			return 0;
		}
		return itemCounts[item];
	}

	/// <summary>
	/// Refused for None and when the count is already ITEM_MAX; otherwise the count is capped at
	/// ITEM_MAX.
	/// </summary>
	public ChangeItemResultEnum addItem(SpecialItemEnum item, int num){
		if(item == SpecialItemEnum.None){
			return ChangeItemResultEnum.Unvalid_Item;
		}
		if(num <= 0){
			return ChangeItemResultEnum.NoChange;
		}
		if(itemCounts[item] >= Constants.Setting.ITEM_MAX){
			return ChangeItemResultEnum.Item_Max;
		}
		// Example: 95 plus 10 is clamped to 99; at 99 the call has already returned Item_Max
		// above.
		itemCounts[item] = Mathf.Clamp(itemCounts[item] + num, 0, Constants.Setting.ITEM_MAX);
		changeItemEvent.execute(item, ChangeItemResultEnum.Add_OK);
		return ChangeItemResultEnum.Add_OK;
	}

	/// <summary>
	/// 次のバトルで使う。足りなければ何もしない。
	/// </summary>
	public ChangeItemResultEnum useItem(SpecialItemEnum item, int num){
		if(item == SpecialItemEnum.None){
			return ChangeItemResultEnum.Unvalid_Item;
		}
		if(num <= 0){
			return ChangeItemResultEnum.NoChange;
		}
		if(itemCounts[item] < num){
			return ChangeItemResultEnum.UseFailed_ItemLack;
		}
		// Using the same item again takes another count, but its flag was already true and simply
		// stays true.
		itemCounts[item] -= num;
		switch(item){
		case SpecialItemEnum.BattleEXPUp:	useItemData.usedEXPUP = true;	break;
		case SpecialItemEnum.GetRare:		useItemData.usedGetRare = true;	break;
		case SpecialItemEnum.AtkUp:			useItemData.usedATKUP = true;	break;
		case SpecialItemEnum.HPUp:			useItemData.usedHPUP = true;	break;
		case SpecialItemEnum.AspdUp:		useItemData.usedASPDUP = true;	break;
		}
		changeItemEvent.execute(item, ChangeItemResultEnum.Used_OK);
		return ChangeItemResultEnum.Used_OK;
	}

	public ItemStatusUPData getUsedItemData(){
		useItemData.Exp_rate = expRate;
		useItemData.WeaponATK_rate = weaponATKRate;
		useItemData.WeaponHP_rate = weaponHPRate;
		useItemData.ASPD_rate = aspdRate;
		useItemData.FirstAtk_rate = firstAtkRate;
		return useItemData;
	}

	// バトルが終わったら使用状態を消す
	public void resetUseItemData(){
		useItemData = new ItemStatusUPData();
	}

	public void dataSave(){
		// Start前は保存しない
		if(!started){
			return;
		}
		// Every item is written on each save, changed or not.
		foreach(KeyValuePair<SpecialItemEnum, int> kv in itemCounts){
			Singleton<SaveManager>.Instance.saveItemCount(kv.Key, kv.Value);
		}
	}

	/// <summary>
	/// 全アイテムの保存データを消して0に戻す
	/// </summary>
	public void DebugReset(){
		resetUseItemData();
		foreach(SpecialItemEnum item in System.Enum.GetValues(typeof(SpecialItemEnum))){
			if(item == SpecialItemEnum.None) continue;
			Singleton<SaveManager>.Instance.resetItemCount(item);
			itemCounts[item] = Singleton<SaveManager>.Instance.loadItemCount(item);
			// Used_OK is raised for each item so listeners redraw the reloaded counts.
			changeItemEvent.execute(item, ChangeItemResultEnum.Used_OK);
		}
	}

	public void DebugItemMax(){
		foreach(SpecialItemEnum item in System.Enum.GetValues(typeof(SpecialItemEnum))){
			if(item == SpecialItemEnum.None) continue;
			// Counts are set in memory only and reach storage at the next dataSave.
			itemCounts[item] = Constants.Setting.ITEM_MAX;
			changeItemEvent.execute(item, ChangeItemResultEnum.Add_OK);
		}
	}

	private void Start(){
		DontDestroyOnLoad(gameObject);
		started = true;
		// Every enum value except None gets an entry, and the indexer lookups in addItem and
		// useItem depend on that.
		itemCounts = new Dictionary<SpecialItemEnum, int>();
		foreach(SpecialItemEnum item in System.Enum.GetValues(typeof(SpecialItemEnum))){
			if(item == SpecialItemEnum.None) continue;
			itemCounts[item] = Singleton<SaveManager>.Instance.loadItemCount(item);
		}
	}

	void OnApplicationPause(bool pause){
		if(pause){
			dataSave();
		}
	}

	void OnApplicationQuit(){
		dataSave();
	}
}
