/// <summary>
/// 変化結果
/// </summary>
public enum ChangeHealthResultEnum
{
    /// <summary>
    /// An unassigned field of this type reads as Add_OK, value 0.
    /// </summary>
    Add_OK = 0,
    Use_OK = 1,
    NoChange = 2,
    UseFailed_HealthLack = 3
}
