/// アクティビティ戻り値
public enum AdroidActivityResultCodes
{
    /// <summary>
    /// RESULT_OK is -1, so a result code of 0 means canceled, not success.
    /// </summary>
    RESULT_OK           = -1,
    RESULT_CANCELED     = 0,
    RESULT_FIRST_USER   = 1,
};

/// <summary>
/// 月種別
/// </summary>
public enum AndroidMonth
{
	/// <summary>
	/// JANUARY is 0, so each value is one less than the calendar month number.
	/// </summary>
	JANUARY,		// 1月
	FEBRUARY,		// 2月
	MARCH,			// 3月
	APRIL,			// 4月
	MAY,			// 5月
	JUNE,			// 6月
	JULY,			// 7月
	AUGUST,			// 8月
	SEPTEMBER,		// 9月
	OCTOBER,		// 10月
	NOVEMBER,		// 11月
	DECEMBER,		// 12月
}
