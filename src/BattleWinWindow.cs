/*
 * Shows the victory result for a stage: enemy portrait and name, star count, time, remaining HP,
 * brake percentage, EXP, score and a first-clear bonus. Each item shows a high-score pop where the
 * return data flags one. init reads stage data from StageDataManager and the result from
 * ClearReturnData. It subscribes expSliderMotion to the player EXP event unless the pre-battle
 * level is the maximum, then shows the window, plays its tweens and shows ads. touchOKButton
 * removes the EXP subscription.
 */
using UnityEngine;

public class BattleWinWindow : MonoBehaviour
{
    [SerializeField]
    UIButton okButton;
    [SerializeField]
    UILabel okButtonLabel;
    
    [SerializeField]
    UILabel clearBonus;
    
    [System.Serializable]
    public class WindowItem
    {
        public UILabel scoreLabel;
        public GameObject popObject;
    }

    [SerializeField]
    WindowItem timeItem;
    [SerializeField]
    WindowItem HPItem;
    [SerializeField]
    WindowItem brakeItem;
    [SerializeField]
    WindowItem EXPItem;
    [SerializeField]
    UISlider expSlider;
    [SerializeField]
    WindowItem scoreItem;
    [SerializeField]
    UILabel enemyNameLabel;
    [SerializeField]
    UISprite star1Sprite;
    [SerializeField]
    UISprite star2Sprite;
    [SerializeField]
    UISprite star3Sprite;
    [SerializeField]
	UIWidget enemySpriteRoot;
    [SerializeField]
    UIButton videoShareButton;
    [SerializeField]
    UITweener[] tweens;

    int preLv;
    public void init(int stageNum, float time, float hpPer, float brakePer, ClearReturnData data, bool getWeapon, int preLv)
    {
        this.preLv = preLv;

        if (getWeapon)
        {
            // The button text tells the player that a weapon reward follows when getWeapon is set.
            okButtonLabel.text = "GET NEW WEAPON";
        }
        else
        {
            okButtonLabel.text = "OK";
        }
        StageDataSO sdso = Singleton<StageDataManager>.Instance.getStageData(stageNum);
        GameObject sprite = NGUITools.AddChild(enemySpriteRoot.gameObject, sdso.charactorGUI.gameObject);
        // A copy of the stage's character GUI prefab is added under the root and switched to its
        // lose pose.
        sprite.GetComponent<CharactorGUI>().changeLose();

        enemyNameLabel.text = Singleton<StageDataManager>.Instance.getStageData(stageNum).charName;

        star1Sprite.gameObject.SetActive(true);
        // Stars follow the stage number: below 20 gives one star, 20 to 38 gives two, and 39 and
        // up gives three.
        star2Sprite.gameObject.SetActive(stageNum >= 20);
        star3Sprite.gameObject.SetActive(stageNum >= 39);
        
        timeItem.scoreLabel.text = string.Format("{0:0.00}", time);
        timeItem.popObject.SetActive(data.isTimeHighScore);
        // Fractions become truncated whole percentages, e.g. 0.756 gives 75%.
        int per = (int)(hpPer * 100);
        HPItem.scoreLabel.text = per + "%";
        HPItem.popObject.SetActive(data.isLifePerHighScore);
        int brakePercent = (int)(brakePer * 100);
        brakeItem.scoreLabel.text = brakePercent + "%";
        brakeItem.popObject.SetActive(data.isBrakePerHighScore);
        EXPItem.scoreLabel.text = "+" + data.getEXP;
        EXPItem.popObject.SetActive(false);

        if (preLv == Constants.Setting.LV_MAX)
        {
            expSlider.value = 1.0f;
        }
        else
        {
            Singleton<PlayerDataManager>.Instance.getEXPEvent.registEvent(expSliderMotion);
        }

        scoreItem.scoreLabel.text = data.getScore.ToString();
        scoreItem.popObject.SetActive(data.isHighScore);

        if (data.isFirstPerfect)
        {
            int firstclearEXP = Singleton<ExpManager>.Instance.getStageEXP(stageNum).bonusEXP;
            clearBonus.gameObject.SetActive(true);
            // The bonus amount is appended to the label's existing text, which serves as its
            // prefix.
            clearBonus.text += firstclearEXP.ToString();
        }
        else
        {
            clearBonus.gameObject.SetActive(false);
        }

        // The share button appears only when battle recording is on in the options.
        videoShareButton.gameObject.SetActive(Singleton<OptionManager>.Instance.BattleRecOn);

        gameObject.SetActive(true);

        foreach (UITweener tween in tweens)
        {
            tween.PlayForward();
        }

        Singleton<ShowADsManager>.Instance.showIcons();
        Singleton<ShowADsManager>.Instance.showBanner();
    }

    void expSliderMotion(int lv, int EXP, int nextEXP)
    {
        // Fill is progress in the current level, e.g. 45 of 90 gives 0.5; a level above preLv
        // shows the EXP pop and raises preLv.
        expSlider.value = (float)EXP / (float)nextEXP;
        if (lv > preLv)
        {
            preLv = lv;
            EXPItem.popObject.SetActive(true);
        }
    }

    public void touchOKButton()
    {
        Singleton<PlayerDataManager>.Instance.getEXPEvent.unregistEvent(expSliderMotion);
    }
}
