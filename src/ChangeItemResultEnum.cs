/// <summary>
/// アイテム獲得、使用の時の結果列挙値
/// </summary>
public enum ChangeItemResultEnum
{
    /// <summary>
    /// Explicit values, so inserting a member does not renumber the others.
    /// </summary>
    Add_OK = 0,
    Used_OK = 1,
    NoChange = 2,       //入力ないようで変化なし
    Item_Max = 3,
    Unvalid_Item = 4,   //不正なアイテム
    UseFailed_ItemLack = 5 //無いアイテムを使おうとした
}
