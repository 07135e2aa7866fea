using UnityEngine;

/// <summary>
/// Level-up window on the common GUI. It opens itself when PlayerDataManager's getEXPEvent reports
/// a level above the last one it saw, and stays open until closed.
/// </summary>
public class LvUpWindow : Singleton<LvUpWindow> {

	[SerializeField, Label("ウィンドウ")] private GameObject window;
	[SerializeField, Label("レベル表示")] private UILabel lvLabel;
	[SerializeField, Label("表示Tween")] private UITweener[] tweens = new UITweener[0];

	private PlayerDataManager playerData;
	private int currentLv;

	// Common prefabs load one a frame, so the event is joined once PlayerDataManager exists.
	void Update() {
		if (playerData != null) return;
		playerData = Singleton<PlayerDataManager>.Instance;
		if (playerData == null) return;

		currentLv = playerData.getLv();
		playerData.getEXPEvent.registEvent(onGetEXP);
	}

	void OnDestroy() {
		if (playerData != null) {
			playerData.getEXPEvent.unregistEvent(onGetEXP);
		}
	}

	public bool isShowWindow() {
		return window.activeSelf;
	}

	// レベルが上がったら表示
	private void onGetEXP(int lv, int exp, int nextEXP) {
		if (lv > currentLv) {
			disp(lv);
		}
		currentLv = lv;
	}

	private void disp(int lv) {
		lvLabel.text = string.Format("LV {0}", lv);
		window.SetActive(true);
		foreach (UITweener tw in tweens) {
			tw.ResetToBeginning();
			tw.PlayForward();
		}
		Singleton<AudioManager>.Instance.playSE(SE_TAG.LEVEL_UP);
	}

	public void hide() {
		window.SetActive(false);
	}

	public void closeButtonTouched() {
		hide();
	}
}
