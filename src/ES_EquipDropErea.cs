/*
 * Represents one nest equip slot, where no is the index into the nest's equipWeapons. Drops and
 * removals go through EquipStatusManager.changeEquipItem. The slot redraws from
 * PlayerDataManager's nest status whenever changeEquipItemEvent fires for any slot.
 */
using UnityEngine;

/// <summary>
/// Class name : ES_EquipDropErea
/// Summary    : Equip Status Scene : 巣の装備スロット
/// </summary>
public class ES_EquipDropErea : MonoBehaviour {

	public int no = 0;

	[SerializeField, Label("アイコン表示")]
	private UIWidget iconRoot;

	private EquipStatusManager equipStatusManager;
	private GameObject iconObj;

	private void Awake()
	{
		equipStatusManager = GameObject.FindGameObjectWithTag( "SceneManager" ).GetComponent<EquipStatusManager>();
		equipStatusManager.changeEquipItemEvent.registEvent( onChangeEquipItem );
		// 巣は画面の初期化と形・サイズの変更で作り直されるので、作られたときに表示する
		dispEquipIcon();
	}

	private void OnDestroy()
	{
		// Unregistering stops the manager's event from calling into a destroyed slot.
		equipStatusManager.changeEquipItemEvent.unregistEvent( onChangeEquipItem );
	}

	/// <summary>
	/// 装備を外す
	/// </summary>
	public void removeItem()
	{
		equipStatusManager.changeEquipItem( WeaponTypeEnum.None, no );
	}

	/// <summary>
	/// ドロップされた武器を装備する
	/// </summary>
	public void droppedItem( GameObject obj )
	{
		ES_EquipDragItem item = obj.GetComponent<ES_EquipDragItem>();
		// Only objects carrying ES_EquipDragItem are accepted; anything else dropped here is
		// ignored.
		if( item == null ) return;
		equipStatusManager.changeEquipItem( item.type, no );
	}

	private void OnClick()
	{
		equipStatusManager.equipEreaTap( this );
	}

	private void OnDrop( GameObject obj )
	{
		if( !equipStatusManager.isEnableEquipItemTap() ) return;
		droppedItem( obj );
	}

	// どのスロットの変更でも保存された装備から描き直す
	private void onChangeEquipItem( WeaponTypeEnum type, int no )
	{
		dispEquipIcon();
	}

	private void dispEquipIcon()
	{
		// The old icon is destroyed first so redraws never stack icons, and an empty slot ends up
		// with none.
		if( iconObj != null ) {
			Destroy( iconObj );
			iconObj = null;
		}

		WeaponTypeEnum type = Singleton<PlayerDataManager>.Instance.getNestStatus().equipWeapons[no];
		if( type == WeaponTypeEnum.None ) return;

		UISprite atlasObj = Singleton<WeaponDataManager>.Instance.getAtlasPrefab( type );
		iconObj = NGUITools.AddChild( iconRoot.gameObject, atlasObj.gameObject );
		// One depth above iconRoot, so the icon draws in front of it.
		NGUITools.AdjustDepth( iconObj, iconRoot.depth + 1 );
	}
}
