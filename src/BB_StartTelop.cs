/*
 * Plays a two-stage start caption: the first tween runs, then the label changes to "Go" and the
 * second tween plays, after which the caller's callback fires and the object deactivates itself.
 */
using UnityEngine;

public class BB_StartTelop : BB_IBattleTelop {
    private UILabel label;

    [SerializeField]
    private UITweener tween1;

    [SerializeField]
    private UITweener tween2;

    /// <summary>
    /// Set by show and called only when the second tween finishes.
    /// </summary>
    private System.Action endCallBack;

    private void Awake() {
        label = GetComponent<UILabel>();
    }

    public override void show(System.Action callback) {
        endCallBack = callback;
        tween1.onFinished.Add(new EventDelegate(tween1Finish));
        tween1.enabled = true;
        tween1.PlayForward();
    }

    private void tween1Finish() {
        label.text = "Go";
        tween2.onFinished.Add(new EventDelegate(tween2Finish));
        tween2.enabled = true;
        tween2.PlayForward();
    }

    private void tween2Finish() {
        endCallBack();
        this.gameObject.SetActive(false);
    }
}
