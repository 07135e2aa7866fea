/*
 * Shows a coin count on a UILabel that steps toward each new value by a fixed amount per frame.
 */
using UnityEngine;

public class MF_DispCoinLabel : MonoBehaviour {
    UILabel label;
    int currentNum = -1;
    int nextNum = -1;
    [SerializeField]
    int motionSpeed = 10;

    public void changeDispNum ( int num ) {
        if (num < 0) {
            return;
        }
        // The first valid value is shown at once, so only later changes animate.
        if (this.currentNum == -1) {
            this.currentNum = num;
            this.label.text = currentNum.ToString();
        }
        nextNum = num;
    }

    void Awake () {
        label = this.GetComponent<UILabel>();
    }

    void Update () {
        if (nextNum > currentNum) {
            // Clamp stops at the target: from 95 toward 100 with step 10 gives 100, not 105.
            this.currentNum = Mathf.Clamp(currentNum + motionSpeed, this.currentNum, this.nextNum);
            label.text = currentNum.ToString();
        } else {
            this.currentNum = Mathf.Clamp(currentNum - motionSpeed, this.nextNum, this.currentNum);
            label.text = currentNum.ToString();       
        }
    }
}
