/*
 * Represents one weapon icon on the equip screen, shown only while the player owns that weapon and
 * refreshed each time EquipStatusManager raises initializeEvent. Taps and drags both pass through
 * the manager's isEnableEquipItemTap gate. A drag only moves the icon and then snaps it back; the
 * slot under it receives NGUI's OnDrop and does the equipping.
 */
using UnityEngine;

/// <summary>
/// Class name : ES_EquipDragItem
/// Summary    : Equip Status Scene : 装備できる武器アイコン（タップで選択、ドラッグでスロットへ）
/// </summary>
public class ES_EquipDragItem : MonoBehaviour {

	public WeaponTypeEnum type = WeaponTypeEnum.None;

	private EquipStatusManager equipStatusManager;
	private bool dragging;
	private Vector3 dragStartPos;

	public void setUp( WeaponTypeEnum type )
	{
		this.type = type;
	}

	private void Awake()
	{
		equipStatusManager = GameObject.FindGameObjectWithTag( "SceneManager" ).GetComponent<EquipStatusManager>();
		equipStatusManager.initializeEvent.registEvent( dispHave );
	}

	private void OnDestroy()
	{
		equipStatusManager.initializeEvent.unregistEvent( dispHave );
	}

	// 持っている武器だけ出す
	private void dispHave()
	{
		gameObject.SetActive( Singleton<WeaponDataManager>.Instance.getEquipWeaponData( type ).haveWeapon );
	}

	private void OnClick()
	{
		if( !equipStatusManager.isEnableEquipItemTap() ) return;
		equipStatusManager.equipItemTap( this );
	}

	private void OnDragStart()
	{
		if( !equipStatusManager.isEnableEquipItemTap() ) return;
		dragging = true;
		dragStartPos = transform.localPosition;
	}

	private void OnDrag( Vector2 delta )
	{
		if( !dragging ) return;
		// NGUI passes this frame's drag delta, which is added straight to the local position.
		transform.localPosition = transform.localPosition + (Vector3)delta;
	}

	private void OnDragEnd()
	{
		if( !dragging ) return;
		dragging = false;
		transform.localPosition = dragStartPos;
	}
}
