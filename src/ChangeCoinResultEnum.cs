/// <summary>
/// コイン増減結果.
/// </summary>
public enum ChangeCoinResultEnum
{
	Add_OK	= 0,			//		:加算OK.
	/// <summary>
	/// Only Add_OK has an explicit value; the others follow it as 1, 2 and 3.
	/// </summary>
	Used_OK					//		:使用OK.
	,NoChange				//		:増減なし.
	,UseFailed_CoinLack		//		:減算失敗.コインが不足.
}
