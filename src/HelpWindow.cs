using UnityEngine;
using System;

/// <summary>
/// Help pages on the common GUI. helps holds one object per HelpEnum, in enum order, whose
/// children are its pages. Next shows the following page; close, on the last page, ends the help.
/// </summary>
public class HelpWindow : Singleton<HelpWindow> {

	[SerializeField, Label("ウィンドウ")] private GameObject window;
	[SerializeField, Label("ヘルプ (HelpEnum順)")] private GameObject[] helps = new GameObject[0];
	[SerializeField, Label("次へボタン")] private GameObject nextButton;
	[SerializeField, Label("閉じるボタン")] private GameObject closeButton;

	private GameObject currentHelp;
	private int page;
	private Action finishCallback;

	public bool isShowHelp() {
		return window.activeSelf;
	}

	/// <summary>
	/// A help already open is replaced, and its callback runs as if it had been closed.
	/// </summary>
	public void disp(HelpEnum help, Action finishCallback) {
		Action preCallback = this.finishCallback;
		this.finishCallback = finishCallback;

		foreach (GameObject obj in helps) {
			obj.SetActive(false);
		}
		currentHelp = helps[(int)help];
		currentHelp.SetActive(true);
		window.SetActive(true);
		dispPage(0);

		if (preCallback != null) preCallback();
	}

	private void dispPage(int page) {
		this.page = page;
		int pageNum = currentHelp.transform.childCount;
		for (int i = 0; i < pageNum; i++) {
			currentHelp.transform.GetChild(i).gameObject.SetActive(i == page);
		}
		bool lastPage = page >= pageNum - 1;
		nextButton.SetActive(!lastPage);
		closeButton.SetActive(lastPage);
	}

	public void nextButtonTouched() {
		if (!isShowHelp()) return;
		if (page + 1 >= currentHelp.transform.childCount) return;
		dispPage(page + 1);
	}

	public void closeButtonTouched() {
		hide();
	}

	// 閉じてコールバック (閉じた後に呼ぶので、コールバックから次のヘルプを開ける)
	public void hide() {
		if (!isShowHelp()) return;
		window.SetActive(false);

		Action callback = finishCallback;
		finishCallback = null;
		if (callback != null) callback();
	}
}
