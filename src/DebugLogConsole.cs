using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On-screen log console for debug builds: keeps the lines that reach Unity's log callback and
/// draws those that pass the chosen filter. A release build destroys it, as MyDebug does.
/// </summary>
public class DebugLogConsole : MonoBehaviour {

	public enum LogFilter
	{
		All,
		Log,
		Warning,
		Error,
	}

	private class LogLine
	{
		public string text;
		public LogFilter filter;
	}

	public bool isShow { get; private set; }

	[SerializeField] private int maxLogLines = 100;	// 保持する行数
	[SerializeField] private int dispLines = 30;	// 表示する行数
	[SerializeField] private int fontSize = 13;

	private List<LogLine> logs = new List<LogLine>();
	private LogFilter filter = LogFilter.All;
	private GUIStyle style = new GUIStyle();

	void Start(){
		if (!Debug.isDebugBuild) {
			Destroy (this.gameObject);
			return;
		}
		DontDestroyOnLoad (this.gameObject);

		style.fontSize = fontSize;
		Application.RegisterLogCallback (handleLog);
	}

	void OnDestroy(){
		Application.RegisterLogCallback (null);
	}

	public void Show(){
		isShow = true;
	}

	public void Hide(){
		isShow = false;
	}

	private void handleLog(string condition, string stackTrace, LogType type){
		logs.Add (new LogLine{ text = condition, filter = type.GetFilter() });
		// 古いものから消す
		if (logs.Count > maxLogLines) {
			logs.RemoveAt (0);
		}
	}

	void OnGUI(){
		if (!isShow) return;

		float lineHeight = fontSize * 1.2f;
		Rect area = new Rect (5, 100, Screen.width - 10, lineHeight * (dispLines + 2));
		GUI.Box (area, string.Empty);

		// フィルタ切り替えボタン
		float buttonWidth = (area.width - 10) / 4;
		foreach (LogFilter f in System.Enum.GetValues (typeof(LogFilter))) {
			if (GUI.Button (new Rect (area.x + 5 + buttonWidth * (int)f, area.y + 5, buttonWidth, lineHeight), f.ToString ())) {
				filter = f;
			}
		}

		// The newest lines that pass the filter, oldest at the top.
		List<LogLine> lines = logs.FindAll (l => filter == LogFilter.All || l.filter == filter);
		int start = Mathf.Clamp (lines.Count - dispLines, 0, lines.Count);
		for (int i = start; i < lines.Count; i++) {
			style.normal.textColor = lines[i].filter.GetContentColor ();
			GUI.Label (new Rect (area.x + 5, area.y + lineHeight * (i - start + 2), area.width - 10, lineHeight), lines[i].text, style);
		}
	}
}
