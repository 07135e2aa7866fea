/*
 * ReviewData holds a reviewed version, a flag and a counter as plain public fields. LineMessage
 * and TwitterMessage each join serialized text with a hashtag, escape the result, place it in a
 * tweet intent URL and pass that URL to Application.OpenURL.
 */
using UnityEngine;

// 保存するデータのひな形
public class ReviewData {
	public float reviewedVersion;	// レビューしたバージョン
	public bool notDispMessage;		// 表示しない場合はtrue（バージョンの確認のみ）
	public int count;				// 押した回数（10回目やアプリが開低主世数を10回数えたら表示など）
}

public class LineMessage : MonoBehaviour {

	// メッセージ
	[SerializeField, Multiline(5)]
	private string text;
	// ツイートするためのURL
	private string tweetURL = "https://twitter.com/intent/tweet";
	// ハッシュタグ（半角スペースを忘れずに）
	[SerializeField]
    private string hashTag = "ぴよゴルフ"; 

	public void postMessage(){
		// フォーマットのURLにテキストとハッシュタグを含む文字列を作成
		var url = "{0}?&text={1}";
		// Text, hashtag and separators are escaped as one string, so '#' and spaces land inside
		// the query value instead of breaking the URL.
		var tweetText = string.Format(url, tweetURL, WWW.EscapeURL(text + " #" + hashTag + " "));

		// 処理している UnityWebPlayer にブラウザを開くよう指示をだす
		Application.OpenURL(tweetText);
	}
}

/// <summary>
/// Follows the same steps as LineMessage, using its own serialized text and hashtag.
/// </summary>
public class TwitterMessage : MonoBehaviour {

	[SerializeField, Multiline(5)]
	private string text;
	// ツイートするためのURL
	private string tweetURL = "https://twitter.com/intent/tweet";
	// ハッシュタグ（半角スペースを忘れずに）
	[SerializeField]
    private string hashTag = "ぴよゴルフ"; 

	// メッセージ
	public void postMessage(){
		// フォーマットのURLにテキストとハッシュタグを含む文字列を作成
		var url = "{0}?&text={1}";
		var tweetText = string.Format(url, tweetURL, WWW.EscapeURL(text + " #" + hashTag + " "));

		// 処理している UnityWebPlayer にブラウザを開くよう指示をだす
		Application.OpenURL(tweetText);
	}
}
