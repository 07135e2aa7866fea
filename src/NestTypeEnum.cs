/// <summary>
/// 巣の形列挙
/// </summary>
public enum NestTypeEnum
{
    /// <summary>
    /// Single shapes take 0 to 2, combined shapes 3 and 4.
    /// </summary>
    Circle = 0,
    Triangle = 1,
    Square = 2,
    Double = 3, // 二つ、重ねた場合の判定は、１個目と２個目を合わせて判定する
    Triple = 4,
}
