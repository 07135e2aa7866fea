/*
 * Fills the equip-status scene's description panel and the cost labels on each status's up and
 * down buttons, driven by events from the scene's EquipStatusManager. Awake subscribes to that
 * manager's status-tap, shape-change and status-change events, so the object tagged SceneManager
 * must be present and active when Awake runs. A status tap shows a title, a description and the
 * cost of the tapped point. A shape change shows that shape's text with a cost of 0. A status
 * change rewrites only the two button labels of that status, and Start clears the panel and seeds
 * all five button pairs from the player's stored point data.
 */
using UnityEngine;
using System;

/// <summary>
/// Class name : ES_StatusPerformanceDisp
/// Summary    : Equip Status Scene : 能力・コスト表示クラス
/// </summary>
public class ES_StatusPerformanceDisp : MonoBehaviour {

	[SerializeField, Heading("説明表示")]
	string 
		_hoge1;
	[SerializeField] UILabel		// 項目名表示ラベル
		titleLabel;
	[SerializeField] UILabel		// 説明表示ラベル
		descriptLabel;
	[SerializeField] UILabel		// コスト表示ラベル
		costLabel;

	[SerializeField, Heading("ボタンのコスト表示")]
	string 
		_hoge2;
	// 各ステータス増減ボタンのコスト表示ラベル
	[SerializeField] UILabel
		nestSizeDownLabel,
		nestSizeUpLabel,
		nestHPDownLabel,
		nestHPUpLabel,
		weaponAtkDownLabel,
		weaponAtkUpLabel,
		weaponHPDownLabel,
		weaponHPUpLabel,
		rollSpeedDownLabel,
		rollSpeedUpLabel;


	/// <summary>
	/// Status表示テキストを切り替える.
	/// </summary>
	/// <param name="type">キーになるType種類.</param>
	private void dispStatusText( ChangeStatusType type, int cost )
	{
		// A type that matches no case leaves all three panel labels as they were.
		switch( type ) {
		case ChangeStatusType.Size:
			disp( "巣の大きさ", "巣を大きくして、装備できる数がアップします。\nいっぱい装備して攻撃だ！", cost );
			break;
		case ChangeStatusType.HP:
			disp( "巣の体力", "巣の体力を増やして、やられにくくします。\n装備もいいけど体力も大事！", cost );
			break;
		case ChangeStatusType.WeaponATK:
			disp( "装備の攻撃力", "装備の攻撃力がアップします。\nガンガン攻撃しよう！", cost );
			break;
		case ChangeStatusType.WeaponHP:
			disp( "装備の防御力", "装備の防御力がアップします。\n装備が壊されにくくなるよ！", cost );
			break;
		case ChangeStatusType.Speed:
			disp( "攻撃速度・回転速度", "攻撃の速度、巣の回転速度がアップします。\n回転は攻撃に防御に結構大事！", cost );
			break;
		}
	}

	/// <summary>
	/// Shape texts carry no cost, so 0 is always passed and the cost label reads "COST 0" while a
	/// shape is described.
	/// </summary>
	private void dispNestText( NestTypeEnum type )
	{
		switch( type ) {
		case NestTypeEnum.Circle:
			disp( "サークル", "まんまるな巣\n攻撃も防御もできる万能な形\n上手に回転させよう", 0 );
			break;
		case NestTypeEnum.Triangle:
			disp( "トライアングル", "とんがり三角形の巣\n攻撃がしやすい形、ダメージを受けやすいから気をつけて", 0 );
			break;
		case NestTypeEnum.Square:
			disp( "スクエア", "きっちり四角い巣\n三角形よりも持久戦に強い形\nちょっと隙間が多いから気をつけて", 0 );
			break;
		case NestTypeEnum.Double:
			disp( "コンビ", "２個でお得な双子の巣\n相手を挟み撃ちで攻撃だ\n1個の体力は半分だけど、1個がやられても大丈夫", 0 );
			break;
		case NestTypeEnum.Triple:
			disp( "トリオ", "３個並べて３つ子の巣\n一斉攻撃で相手をやっつけろ\n１個の体力は1/3だから気をつけて", 0 );
			break;
		}
	}
	/// <summary>
	/// Every panel update goes through here; the cost is printed after a fixed prefix, so a cost of
	/// 30 shows "COST 30".
	/// </summary>
	private void disp( string title, string descript, int cost )
	{
		titleLabel.text = title;
		descriptLabel.text = descript;
		costLabel.text = "COST " + cost;
	}

	/// <summary>
	/// ステータスタップ時の表示.
	/// </summary>
	private void onStatusTap( ChangeStatusType type, int point )
	{
		// 強化しない場合はポイント0とする
		int cost = 0;
		// 最大Pointを超えない場合はCostを求める
		if( point <= Constants.Setting.STATUS_MAX ) {
			// The manager sends the stored point plus one, so this prices the next level; when the
			// stored point is already STATUS_MAX the incoming value is STATUS_MAX + 1 and the cost
			// stays 0.
			cost = Singleton<PlayerDataManager>.Instance.calcStatusCostPoint( point );
		}
		// The text is picked by type, while the cost comes from the point check above.
		dispStatusText( type, cost );
	}

	private void onNestTypeChange( NestTypeEnum type )
	{
		dispNestText( type );
	}

	private void onStatusChanged( ChangeStatusType type, int point ) 
	{
		// upCost prices point + 1 and currentCost prices point itself. At point 1 only upCost is
		// set, so the down label shows "0"; at or above STATUS_MAX only currentCost is set, so the
		// up label shows "0"; between the two, both are computed.
		int currentCost = 0, upCost = 0;

		// ゲーム開始時 or 1の場合
		if( point == 1 ) {
			upCost = Singleton<PlayerDataManager>.Instance.calcStatusCostPoint( point + 1 );
		}else if( point >= Constants.Setting.STATUS_MAX ) {
			currentCost = Singleton<PlayerDataManager>.Instance.calcStatusCostPoint( point );
		}else {
			upCost = Singleton<PlayerDataManager>.Instance.calcStatusCostPoint( point + 1 );
			currentCost = Singleton<PlayerDataManager>.Instance.calcStatusCostPoint( point );
		}

		// A zero cost prints as plain "0" rather than "+0" or "-0", and only the label pair of the
		// given type is touched.
		switch( type ) {
		case ChangeStatusType.Size:
			nestSizeUpLabel.text = ( upCost == 0 ) ? "0" : "+" + upCost.ToString();
			nestSizeDownLabel.text = ( currentCost == 0 ) ? "0" : "-" + currentCost.ToString();
			break;
		case ChangeStatusType.HP:
			nestHPUpLabel.text = ( upCost == 0 ) ? "0" : "+" + upCost.ToString();
			nestHPDownLabel.text = ( currentCost == 0 ) ? "0" : "-" + currentCost.ToString();
			break;
		case ChangeStatusType.WeaponATK:
			weaponAtkUpLabel.text = ( upCost == 0 ) ? "0" : "+" + upCost.ToString();
			weaponAtkDownLabel.text = ( currentCost == 0 ) ? "0" : "-" + currentCost.ToString();
			break;
		case ChangeStatusType.WeaponHP:
			weaponHPUpLabel.text = ( upCost == 0 ) ? "0" : "+" + upCost.ToString();
			weaponHPDownLabel.text = ( currentCost == 0 ) ? "0" : "-" + currentCost.ToString();
			break;
		case ChangeStatusType.Speed:
			rollSpeedUpLabel.text = ( upCost == 0 ) ? "0" : "+" + upCost.ToString();
			rollSpeedDownLabel.text = ( currentCost == 0 ) ? "0" : "-" + currentCost.ToString();
			break;
		}
	}


	/// <summary>
	/// Events the regist callback.
	/// </summary>
	private void Awake()
	{
		// SceneManager取得
		EquipStatusManager manager = GameObject.FindGameObjectWithTag( "SceneManager" ).GetComponent<EquipStatusManager>();

		// イベント登録
		manager.statusTapEvent.registEvent( onStatusTap );
		manager.changeShapeEvent.registEvent( onNestTypeChange );
		manager.changeStatusEvent.registEvent( onStatusChanged );
	}

	/// <summary>
	/// Invoking Start() by the UnityEngine.
	/// </summary>
	private void Start()
	{
		// 初期化
		this.disp( string.Empty, string.Empty, 0 );

		// 各ステータスポイントラベル表示
		NestPointData nestPoint = Singleton<PlayerDataManager>.Instance.getNestPointData();
		// Called directly rather than through the manager's event, so each button pair is labelled
		// from saved data before any change is made.
		onStatusChanged( ChangeStatusType.Size, nestPoint.size );
		onStatusChanged( ChangeStatusType.HP, nestPoint.HP );
		onStatusChanged( ChangeStatusType.WeaponATK, nestPoint.weaponATK );
		onStatusChanged( ChangeStatusType.WeaponHP, nestPoint.weaponHP );
		onStatusChanged( ChangeStatusType.Speed, nestPoint.speed );
	}

}
