/*
 * Opens a tweet-intent URL whose text parameter is the serialized text plus " #" and the hashtag,
 * URL-escaped as one string.
 */
using UnityEngine;

public class FacebookMessage : MonoBehaviour {

	[SerializeField][Multiline(5)] string text;

	string tweetURL = "https://twitter.com/intent/tweet";

	[SerializeField] string hashTag = "ぴよゴルフ";

	/// <summary>
	/// ツイート文字投げるここからツイートされる
	/// </summary>
	public void postMessage() {
		string format = "{0}?&text={1}";
		string url = string.Format(format, tweetURL, WWW.EscapeURL(text + " #" + hashTag + " "));
		Application.OpenURL(url);
	}
}
