using UnityEngine;

public enum ReviewResult
{
    /// <summary>
    /// Review is 0, so an unset result reads as Review, not Cancel.
    /// </summary>
    Review, // レビュー
    NoReview, // レビューしない
    LaterReview, // 後で
    Cancel, // キャンセル
    SendMessage, // 開発者へ知らせ。。
}
