/// <summary>
/// ゲーム全体の定数
/// </summary>
public static class Constants {
	// アプリのバージョン（レビュー催促はバージョンごと）
	public const float CURRENT_VERSION = 1.0f;
	// ストアのアプリページ（パッケージIDが決まったら末尾に付ける）
	public const string GooglePlayURL = "https://play.google.com/store/apps/details?id=";

	/// <summary>
	/// Limits shared by the managers: EquipWeaponData reads the rank values, ItemManager reads
	/// ITEM_MAX and HealthManager reads HEALTH_MAX.
	/// </summary>
	public static class Setting {
		// 巣のステータスポイント上限（サイズ別プレハブの数）
		public const int STATUS_MAX = 5;
		// 武器ランク：通常はRANK_Bまで、好成績でRANK_A、最高でRANK_MAX
		public const int RANK_MAX = 10;
		public const int RANK_A = 8;
		/// <summary>
		/// RANK_MAX also fixes the point scale, because EquipWeaponData divides by RANK_MAX - 1,
		/// giving 9 equal steps from point 1 to 10.
		/// </summary>
		public const int RANK_B = 6;
		// プレイヤーレベル上限（LvUpEXPDatasの閾値はLV_MAX-1件）
		public const int LV_MAX = 100;
		// 累計経験値・所持コインの上限
		public const int EXP_MAX = 99999999;
		/// <summary>
		/// CoinManager does not cap coins itself; it leaves the cap to SaveManager.
		/// </summary>
		public const int COIN_MAX = 999999;
		// アイテム1種あたりの所持上限
		public const int ITEM_MAX = 99;
		// 体力の上限（満タン）
		public const int HEALTH_MAX = 10;
		// 100分の1秒まで数えるのでカンストは9999.99秒
		public const float TIME_MAX = 9999.99f;
	}
}
