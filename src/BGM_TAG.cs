/// <summary>
/// Music tags with explicit values: NONE is 0, and the others are multiples of ten.
/// </summary>
public enum BGM_TAG{
	NONE			= 0,
	TITLE           = 10,
	STAGE_SELECT	= 20,
	EQUIP			= 30,

	BATTLE	        = 50,
	WIN             = 60,
}
