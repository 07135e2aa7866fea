public enum SE_TAG
{
	/// <summary>
	/// Values group by scene in hundreds: 100s equip and bonus, 400s win, 500 lose, 600s breaks, so
	/// gaps leave room.
	/// </summary>
	NONE						= 0,  // 無。
	BUTTON_PUSHDOWN				= 1,  // ボタン押した音
	BUTTON_CANCEL				= 2,  // キャンセルした音（WIN7などに実装の際は代わりに使用）
	BUTTON_PUSHUP				= 3,  // ダメな時に押した音
	WEAPON_ATTACH				= 100,// 武器つける
	WEAPON_REMOVE				= 101,// 武器はずす
	EQUIP_SLIDE					= 102,// スライド
	STATUS_UP					= 103,// ステータスメーター上昇
	STATUS_DOWN					= 104,// ステータスメーター下降
	NEST_CHANGE					= 105,// ロールチェンジ
	POINT_OVER					= 106,// オーバー表示
	BONUS_ROULETTE				= 107,// ローレット回転様
	BONUS_ITEM_GET				= 108,// アイテム入手
	BONUS_START					= 109,// ボーナスバトルスタート
	OPPONENT_EFFECT				= 200,// 敵さん出現効果音
	STAGE_READY_GO				= 300,// 始まるっ！
	WIN_FANFARE					= 400,// 勝利時ファンファーレ
	EXP_GET						= 401,// バトルポイント獲得
	LEVEL_UP					= 402,// レベルアップ
	WIN_WEAPON_GET				= 403,// 勝利武器獲得
	LOSE_FANFARE				= 500,// 負けた時ファンファーレ
	WEAPON_BREAK				= 600,// 武器が壊れた
	NEST_DAMAGE					= 601,// 巣は被弾しても壊れないがの音
	NEST_BREAK1					= 602,// 破裂担当1
	NEST_BREAK2					= 603,// 破裂担当2
	/// <summary>
	/// Weapon shot and blast sounds run from 700 to 1200, unevenly spaced.
	/// </summary>
	MACHINEGUN_SHOT				= 700,
	VULCAN_SHOT					= 750,
	MISSILE_SHOT				= 800,
	ROCKET_SHOT					= 830,
	MISSILE_ROCKET_BLAST        = 860,
	LASER_SHOT					= 900,
	BEAM_SHOT					= 930,
	FIRE_SHOT					= 960,
	SPLASH_SHOT					= 1000,
	THUNDER_SHOT				= 1100,
	BOMBER_CANNON_BLAST			= 1200,
}
