/*
 * Maps Unity log types to console filter levels and those levels to text colors, and draws an
 * on-screen log in debug builds. MyDebug.Log forwards each message to Debug.Log, splits it into
 * fixed-width lines and keeps them in a shared static list, and OnGUI joins that list into one
 * label each frame. Log keeps nothing until Start has set isDebug and OnGUI has copied _showLog
 * into showLog, so earlier calls are dropped.
 */
using UnityEngine;
using System.Collections.Generic;

internal static class LogTypeExtension
{
	internal static DebugLogConsole.LogFilter GetFilter(this LogType self)
	{
		switch(self)
		{
		case LogType.Error:	return DebugLogConsole.LogFilter.Error;
		case LogType.Assert:	return DebugLogConsole.LogFilter.Error;
		case LogType.Exception:	return DebugLogConsole.LogFilter.Error;
		case LogType.Log:	return DebugLogConsole.LogFilter.Log;
		case LogType.Warning:	return DebugLogConsole.LogFilter.Warning;
		}
		// Types not matched above fall back to All.
		return DebugLogConsole.LogFilter.All;
	}
}

internal static class LogFilterExtension
{
	internal static Color GetContentColor(this	DebugLogConsole.LogFilter self)
	{
		switch(self)
		{
		case DebugLogConsole.LogFilter.Log:				return Color.white;
		case DebugLogConsole.LogFilter.Warning:			return Color.yellow;
		case DebugLogConsole.LogFilter.Error:			return Color.red;
		}
		// All, or any other unmatched filter, is drawn in white.
		return Color.white;
	}
}


public class MyDebug : Singleton<MyDebug>{
	public static bool showLog = false;//By Background

	private static bool isDebug = false;

	public bool _showLog = true;//By Setting MenuItem

	//ログ表示領域.
	private Rect dispErea;

	private static List<string> logs = new List<string>();

	private GUIStyle style = new GUIStyle();

	//表示する行数（コンソールに表示されている行数）
	private static int maxLogLines = 40;

	//最大文字数（この文字数を超えたら改行トリガーが入る)
	private static int oneLineLength = 45;

	public void Start(){
		//Debug.isDebugBuildがfalseのとき(リリースビルド時)はゲームオブジェクトごと削除
		if (!Debug.isDebugBuild) {
			Destroy (this.gameObject);
			return;
		} else {
			isDebug = Debug.isDebugBuild;
		}

		//スタイルの設定.
		style.fontSize = 13;
		style.normal.textColor = Color.white;

		//ログ表示エリアを作る（左上座標, 幅、高さ）.
		dispErea = new Rect(5,100,style.fontSize*maxLogLines*0.6f,maxLogLines*style.fontSize*1.2f);
	}

	//ログ表示
	public void OnGUI()
	{
		// Copying the instance flag into the static one each frame lets the static Log method
		// follow the current menu setting.
		showLog = _showLog;
		if (!showLog)return;//ログ表示フラグ
		if(!isDebug)return;

		GUI.Box(dispErea,string.Empty);//背景

		string str = string.Empty;
		foreach(string s in logs){
			str += s;
		}
		GUI.Label(new Rect(dispErea.x+10,dispErea.y+10,dispErea.width,dispErea.height),str,style);
	}

	public static void Log(object obj){//Logのかわりに使用する関数
		if (!showLog)return;//ログ表示フラグ
		if (!isDebug)return;
		string str = obj.ToString();
		if (str.Length == 0)return;

		Debug.Log(str);

		/*-----OnGUI表示----*/
		while (str.Length > oneLineLength)
		{
			//最大文字数を超えていた場合、最大文字数で文章を区切り改行を加える
			string str_cut = str.Substring(0, oneLineLength);
			// Each pass cuts off the next 45 characters, so a 100-character message becomes lines
			// of 45, 45 and 10 characters.
			logs.Add(str_cut+"\n");

			//消去処理
			if (logs.Count >= maxLogLines){
				logs.RemoveAt(0);//配列の値を全部繰り上げる
			}

			str = str.Substring(oneLineLength);//残った分を次の行に回す
		}

		logs.Add(str+"\n");

		//表示したログの数が最大スクロールに収まらない場合、古いものから消していく
		if (logs.Count >= maxLogLines){
			// Trimming whenever the count reaches the limit leaves at most 39 lines after each
			// add.
			logs.RemoveAt(0);//配列の値を全部繰り上げる
		}
	}
}
