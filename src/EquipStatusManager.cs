/*
 * Runs the equip-status scene. It tracks which of two views, equipment or status, is active, turns
 * taps and button presses into changes through PlayerDataManager, and reports outcomes through
 * public events that display components subscribe to. initialize rebuilds the nest and fires the
 * initialize and empty-selection events, so components that subscribe later miss those first
 * calls. The weapon type held in tapItem links equipItemTap and equipEreaTap: tapping an item
 * selects it, and tapping a slot then equips the selection or, with nothing selected, empties the
 * slot. Update keeps currentViewType in step with the centred scroll page every frame, and
 * finalize counts a challenge when any equipment change succeeded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Class name : EquipStatusManager
/// Summary    : Equip Status Scene : Unityイベント通知バージョン
/// </summary>
public class EquipStatusManager : ISceneManager {

	/// <summary>
	/// While StatusView is current, slot taps are ignored and isEnableEquipItemTap reports false.
	/// </summary>
	private enum ViewTypeEnum {
		EquipView,
		StatusView
	};

	/// <summary>
	/// Serialized, but Update overwrites it from the scroll's centred page, and
	/// switchViewButtonPushed also sets it.
	/// </summary>
	[SerializeField] ViewTypeEnum currentViewType;

	[SerializeField, Heading("設定")]
	string 
		_hoge;


	[SerializeField]
	UICenterOnChild switchScroll;		// 装備・能力切り替えスクロール

	[SerializeField]
	UICenterOnClick 
		equipViewContainer,				// 装備ビューコンテナ
		statusViewContainer;			// 能力ビューコンテナ

	[SerializeField]
	ErrorMessageBoard costErrorMessage; // ポイント不足時のエラーメッセージ表示board

	[SerializeField]
	GameObject nestRoot;				// 巣（装備スロット付き）の表示位置
	/// <summary>
	/// The nest instance currently shown under nestRoot; dispNest destroys and replaces it.
	/// </summary>
	GameObject nestObj;

	[SerializeField,Heading("SE 設定")]
	string 
		_hoge2;
	[SerializeField,Label("ビュー切替SE")]
	SE_TAG switchViewSE;
	[SerializeField,Label("装備SE")]
	SE_TAG equipSE;
	[SerializeField,Label("装備解除SE")]
	SE_TAG unequipSE;
	[SerializeField,Label("ポイントUP SE")]
	SE_TAG pointUpSE;
	[SerializeField,Label("ポイントDown SE")]
	SE_TAG pointDownSE;
	[SerializeField,Label("巣の形変更 SE")]
	SE_TAG nestChangeSE;
	[SerializeField, Label("ポイント不足 SE")]
	SE_TAG pointLackSE;


	/// <summary>
	/// Weapon type picked by the last item tap; None means the next slot tap removes the slot's
	/// item instead of equipping one.
	/// </summary>
	WeaponTypeEnum tapItem = WeaponTypeEnum.None;

	#region イベント

	public MyEventDelegate initializeEvent = new MyEventDelegate();
	public MyEventDelegate<ES_EquipDragItem> equipItemTapEvent = new MyEventDelegate<ES_EquipDragItem>();
	/// <summary>
	/// Carries the tapped status and its stored point plus one, sent from statusEreaTap.
	/// </summary>
	public MyEventDelegate<ChangeStatusType,int> statusTapEvent = new MyEventDelegate<ChangeStatusType,int>();

	public MyEventDelegate<WeaponTypeEnum,int> changeEquipItemEvent = new MyEventDelegate<WeaponTypeEnum,int>();
	/// <summary>
	/// Carries the status and its new stored point, sent only after a successful change.
	/// </summary>
	public MyEventDelegate<ChangeStatusType,int> changeStatusEvent = new MyEventDelegate<ChangeStatusType,int>();
	public MyEventDelegate<NestTypeEnum> changeShapeEvent = new MyEventDelegate<NestTypeEnum>();
	public MyEventDelegate<ES_EquipDropErea> equipEreaTapEvent = new MyEventDelegate<ES_EquipDropErea>();

	#endregion


	/// <summary>
	/// シーンマネージャー初期化処理.
	/// </summary>
	public override void initialize( int arg )
	{
		// 初期化
		dispNest();
		initializeEvent.execute();

		tapItem = WeaponTypeEnum.None;
		// Passing null tells listeners that no item is selected, matching the reset of tapItem
		// just above.
		equipItemTapEvent.execute( null );


		// The tutorial shows only while the flag is unset; firstDispEquipView sets the flag after
		// opening its second window.
		if( !Singleton<GameFlagState>.Instance.getFlag(GameFlagEnum.FirstEquipView )) {
			StartCoroutine( firstDispEquipView() );
		}

		// Reset on each initialize, so finalize counts the challenge only for equipment changes
		// made since then.
		onceChangeEquip = false;
	}


	/// <summary>
	/// シーンマネージャー終了処理.
	/// </summary>
	public override void finalize()
	{
		if( onceChangeEquip ) {
			Singleton<ChallengeManager>.Instance.countUp( ChallengeIDEnum.ChangeEquip );
		}
	}


	/// <summary>
	/// Android端末の戻るキー通知
	/// </summary>
	public override void androidBackKeyPushed()
	{
		returnButtonPushed();
	}

	bool onceChangeEquip;

	/// <summary>
	/// 装備画面チュートリアル表示
	/// </summary>
	/// <returns>The disp first equip view.</returns>
	IEnumerator firstDispEquipView()
	{
		yield return new WaitForSeconds( 0.5f );

		// 最初の表示
		bool dispWindow = true;
		// The loop below polls every frame until this window's close callback clears dispWindow,
		// so the second window opens only after the first one closes.
		Singleton<HelpWindow>.Instance.disp( HelpEnum.EquipHelp1, () => {
			dispWindow = false;
		});
		while( dispWindow ) yield return 0;

		Singleton<HelpWindow>.Instance.disp( HelpEnum.EquipHelp2, () => {
		});

		// Set right after the second window opens, without waiting for it to close.
		Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum. FirstEquipView, true );
	}

	/// <summary>
	/// ステータス画面チュートリアル表示
	/// </summary>
	/// <returns>The disp first status view.</returns>
	IEnumerator firstDispStatusView()
	{
		bool dispWindow = true;
		// Same wait-then-show pattern as the equipment tutorial, using the status help windows.
		Singleton<HelpWindow>.Instance.disp( HelpEnum.EquipHelp3, () => {
			dispWindow = false;
		});
		while( dispWindow ) yield return 0;

		Singleton<HelpWindow>.Instance.disp( HelpEnum.EquipHelp5, () => {
		});

		Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum. FirstStatusView, true );
	}



	/// <summary>
	/// 装備アイテムタップ判定可能かどうか.
	/// </summary>
	/// <returns><c>true</c> 可能 <c>false</c> 不可能.</returns>
	public bool isEnableEquipItemTap()
	{
		if( currentViewType == ViewTypeEnum.StatusView ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// 装備アイテムタップ処理.
	/// </summary>
	/// <param name="equipItem">タップアイテム.</param>
	public void equipItemTap( ES_EquipDragItem equipItem )
	{
		// A null item means deselect; the delete button takes this path.
		if( equipItem == null ) {
			Debug.Log( "EquipItemTap : delete" );
			tapItem = WeaponTypeEnum.None;
		}else {
			Debug.Log( "EquipItemTap : " + equipItem.name );
			tapItem = equipItem.type;
		}
		equipItemTapEvent.execute( equipItem );
	}

	/// <summary>
	/// 装備エリアタップ処理
	/// </summary>
	/// <param name="equipErea"></param>
	public void equipEreaTap( ES_EquipDropErea equipErea )
	{
		if( currentViewType == ViewTypeEnum.StatusView ) {
			return;
		}
		Debug.Log( "TapEquipErea No." + equipErea.no + " ( CurrentTapItem " + tapItem.ToString() + ")" );
		// With no selection the slot is emptied. Otherwise a throwaway drag item of the selected
		// type is built beside the slot, so the tap reuses the slot's drop handling, and it is
		// destroyed once droppedItem returns.
		if( tapItem == WeaponTypeEnum.None ) {
			equipErea.removeItem();
		}else {
			// ドロップ用のGameObjectを生成
			GameObject dropObj = NGUITools.AddChild<UIWidget>( equipErea.transform.parent.gameObject ).gameObject;
			NGUITools.AddWidgetCollider( dropObj );
			ES_EquipDragItem eqItem = dropObj.AddComponent<ES_EquipDragItem>();
			eqItem.setUp( tapItem );
			// 装備エリアにドロップ
			equipErea.droppedItem( dropObj );
			// 削除
			GameObject.Destroy( dropObj );
		}
	}

	/// <summary>
	/// 装備アイテム切り替え.
	/// </summary>
	/// <param name="weaponType">アイテム番号</param>
	/// <param name="no">添字</param>
	public bool changeEquipItem( WeaponTypeEnum weaponType, int no )
	{
		// OK equips and fires the event, PointLack shows the shortage message, and any other
		// result returns false with no feedback.
		PlayerDataManager.ChangeStatusResultEnum result = Singleton<PlayerDataManager>.Instance.changeWeapon( no, weaponType );

		// OKの場合
		if( PlayerDataManager.ChangeStatusResultEnum.OK == result ) {

			Debug.Log( "ChangeWeapon : " + no + ", " + weaponType );
			// 切り替えイベント実行
			changeEquipItemEvent.execute( weaponType, no );

			// None means the slot was emptied, so the unequip sound plays instead.
			if( weaponType != WeaponTypeEnum.None ) {
				Singleton<AudioManager>.Instance.playSE( equipSE );
			}else {
				Singleton<AudioManager>.Instance.playSE( unequipSE );
			}

			onceChangeEquip = true;
			return true;
		}
		// ポイント不足の場合
		else if( PlayerDataManager.ChangeStatusResultEnum.PointLack == result ) {
			// ポイントが足りない旨のエラーメッセージ表示
			this.costErrorMessage.show();
			Singleton<AudioManager>.Instance.playSE( pointLackSE );
		}
		return false;
	}


	/// <summary>
	/// 装備削除ボタン押下処理
	/// </summary>
	public void deleteButtonPushed()
	{
		equipItemTap( null );
	}

	/// <summary>
	/// 表示切り替えボタン押下処理
	/// </summary>
	public void switchViewButtonPushed()
	{
		// currentViewType is set before centring, so when Update finds the matching page centred
		// it does not play the switch sound a second time.
		if( currentViewType == ViewTypeEnum.StatusView ) {

			currentViewType = ViewTypeEnum.EquipView;
			equipViewContainer.OnClick();
			Singleton<AudioManager>.Instance.playSE( switchViewSE );

		}else {
			currentViewType = ViewTypeEnum.StatusView;
			statusViewContainer.OnClick();
			Singleton<AudioManager>.Instance.playSE( switchViewSE );

			if( !Singleton<GameFlagState>.Instance.getFlag(GameFlagEnum. FirstStatusView)) {
				StartCoroutine( firstDispStatusView() );
			}
		}
	}


	/// <summary>
	/// この装備でステージ選択シーンに遷移するボタン押下処理
	/// </summary>
	public void returnButtonPushed()
	{
		// 装備情報送信
		Singleton<AnalyticsManager>.Instance.sendEquipInfo( Singleton<PlayerDataManager>.Instance.getNestStatus().equipWeapons );
		// ポイント情報送信
		Singleton<AnalyticsManager>.Instance.sendStatusInfo( Singleton<PlayerDataManager>.Instance.getNestPointData() );
		// Equipment and point data are sent to analytics before the scene changes.
		Singleton<GameController>.Instance.gotoStageSelectScene();
	}

	/// <summary>
	/// ステータス変更ボタン押下処理.
	/// </summary>
	/// <param name="type">変更ステータスタイプ</param>
	/// <param name="isUp">trueかfalse </param>
	public void changeStatusButtonPushed( ChangeStatusType type, bool isUp )
	{
		Debug.Log( "ChangeStatus : " + type + (isUp ? " Up" : " Down") );

		// Starts at OK, so a type that matches no case still plays the up or down sound.
		var result = PlayerDataManager.ChangeStatusResultEnum.OK;

		switch( type ) {
		case ChangeStatusType.Size:
			result = Singleton<PlayerDataManager>.Instance.changeSize( isUp );
			if( PlayerDataManager.ChangeStatusResultEnum.OK == result ) {
				NestPointData nestPoint = Singleton<PlayerDataManager>.Instance.getNestPointData();
				changeStatusEvent.execute( type, nestPoint.size );
				// Only a size change rebuilds the nest, because dispNest picks the prefab from the
				// shape and the size.
				dispNest();
			}
			break;
		case ChangeStatusType.HP:
			result = Singleton<PlayerDataManager>.Instance.changeHP( isUp );
			if( PlayerDataManager.ChangeStatusResultEnum.OK == result ) {
				NestPointData nestPoint = Singleton<PlayerDataManager>.Instance.getNestPointData();
				changeStatusEvent.execute( type, nestPoint.HP );
			}
			break;
		case ChangeStatusType.WeaponATK:
			result = Singleton<PlayerDataManager>.Instance.changeWeaponATK( isUp );
			if( PlayerDataManager.ChangeStatusResultEnum.OK == result ) {
				NestPointData nestPoint = Singleton<PlayerDataManager>.Instance.getNestPointData();
				changeStatusEvent.execute( type, nestPoint.weaponATK );
			}
			break;
		case ChangeStatusType.WeaponHP:
			result = Singleton<PlayerDataManager>.Instance.changeWeaponHP( isUp );
			if( PlayerDataManager.ChangeStatusResultEnum.OK == result ) {
				NestPointData nestPoint = Singleton<PlayerDataManager>.Instance.getNestPointData();
				changeStatusEvent.execute( type, nestPoint.weaponHP );
			}
			break;
		case ChangeStatusType.Speed:
			result = Singleton<PlayerDataManager>.Instance.changeSpeed( isUp );
			if( PlayerDataManager.ChangeStatusResultEnum.OK == result ) {
				NestPointData nestPoint = Singleton<PlayerDataManager>.Instance.getNestPointData();
				changeStatusEvent.execute( type, nestPoint.speed );
			}
			break;
		}

		// ポイント不足と最大ポイント到達はイベント処理を行わない
		if( PlayerDataManager.ChangeStatusResultEnum.PointLack == result ) {
			// ポイントが足りない旨のエラーメッセージ表示
			this.costErrorMessage.show();
			// Any result other than OK or PointLack gets neither a message nor a sound.
			Singleton<AudioManager>.Instance.playSE( pointLackSE );
		}else if( PlayerDataManager.ChangeStatusResultEnum.OK == result ) {
			if( isUp ) {
				Singleton<AudioManager>.Instance.playSE( pointUpSE );
			}else {
				Singleton<AudioManager>.Instance.playSE( pointDownSE );
			}
		}



		// Runs whatever the result, so the description panel shows the next-point cost for this
		// status even after a failed change.
		statusEreaTap( type );
	}

	/// <summary>
	/// 巣の形切り替えボタン押下処理.
	/// </summary>
	/// <param name="shapeType">Shape type.</param>
	public void changeShapeButtonPushed( NestTypeEnum shapeType )
	{

		Debug.Log( "ChangeShape : " + shapeType );
		// When changeShape returns false, no event is fired, no sound plays and the nest is not
		// rebuilt.
		if( Singleton<PlayerDataManager>.Instance.changeShape( shapeType ) ) {
			changeShapeEvent.execute( shapeType );
			Singleton<AudioManager>.Instance.playSE( nestChangeSE );
			dispNest();
		}
	}

	/// <summary>
	/// 今の形とサイズの巣（2 + サイズの装備スロット付き）を出し直す.
	/// </summary>
	void dispNest()
	{
		if( nestObj != null ) {
			// Removed at once rather than at the end of the frame, so the old and new nest never
			// exist under nestRoot together.
			DestroyImmediate( nestObj );
		}
		NestPointData nestPoint = Singleton<PlayerDataManager>.Instance.getNestPointData();
		nestObj = NGUITools.AddChild( nestRoot, Singleton<NestDataManager>.Instance.getEquipSceneNestPrefab( nestPoint.type, nestPoint.size ) );
	}


	/// <summary>
	/// ステータスエリアタップ処理.
	/// </summary>
	/// <param name="type">ステータスタイプ</param>
	public void statusEreaTap( ChangeStatusType type )
	{
		// Stays 0 for a type that matches no case, so the event then carries 1.
		int point = 0;
		NestPointData nPoint = Singleton<PlayerDataManager>.Instance.getNestPointData();
		switch( type ) {
		case ChangeStatusType.Size:
			point = nPoint.size;
			break;
		case ChangeStatusType.HP:
			point = nPoint.HP;
			break;
		case ChangeStatusType.WeaponATK:
			point = nPoint.weaponATK;
			break;
		case ChangeStatusType.WeaponHP:
			point = nPoint.weaponHP;
			break;
		case ChangeStatusType.Speed:
			point = nPoint.speed;
			break;
		}

		// 現在のPointを＋１表示
		++point;
		// Sends the stored point plus one; for example, a speed of 3 sends 4, which the display
		// uses to price the next level.
		statusTapEvent.execute( type, point );
	}

	#region Update メソッド

	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	private void Update()
	{
		// Checked every frame. With nothing centred the equipment page is forced back to the
		// centre, and a changed view plays the switch sound once.
		GameObject go = switchScroll.centeredObject;
		if( go == null ) {
			currentViewType = ViewTypeEnum.EquipView;
			equipViewContainer.OnClick();
		}else if( go == equipViewContainer.gameObject ) {
			if( currentViewType != ViewTypeEnum.EquipView ) {
				currentViewType = ViewTypeEnum.EquipView;
				Singleton<AudioManager>.Instance.playSE( switchViewSE );
			}
		}else if( go == statusViewContainer.gameObject ) {
			if( currentViewType != ViewTypeEnum.StatusView ) {
				currentViewType = ViewTypeEnum.StatusView;
				Singleton<AudioManager>.Instance.playSE( switchViewSE );

				// The status tutorial can start from a swipe here or from the switch button, and
				// both paths check the same flag.
				if( !Singleton<GameFlagState>.Instance.getFlag(GameFlagEnum. FirstStatusView)) {
					StartCoroutine( firstDispStatusView() );
				}
			}

		}
	}
	#endregion
}
