/*
 * Shows the defeat result: the EXP gained, the cause of defeat, a hint, and an EXP bar that
 * follows level progress. init fills the widgets and subscribes expSliderMotion to the player data
 * EXP event, unless the level before battle was already the maximum. It then shows the window,
 * plays its tweens and shows ads. touchOKButton removes that subscription, so it belongs after
 * init.
 */
using UnityEngine;

public class BattleLoseWindow : MonoBehaviour
{
    [SerializeField]
    UIButton okButton;
    
    [System.Serializable]
    public class WindowItem
    {
        public UILabel scoreLabel;
        public GameObject popObject;
    }

    [SerializeField]
    WindowItem EXPItem;
    [SerializeField]
    UISlider expSlider;
    [SerializeField]
    UILabel resonHPLabel;
    [SerializeField]
    UILabel resonNoWeaponLabel;
    [SerializeField]
    UILabel hintLabel;
    [SerializeField]
    UITweener[] tweens;
    
    /// <summary>
    /// Level last seen by expSliderMotion; it is raised on each level-up, so the pop shows once per
    /// new level.
    /// </summary>
    int preLv;
    /// <summary>
    /// Inits the window with the specified getEXP.
    /// </summary>
    /// <param name="getEXP">Get EXP.</param>
    public void init(int getEXP, bool reasonHP, int preLv, string hint)
    {
       
        this.preLv = preLv;
        
        EXPItem.scoreLabel.text = "+" + getEXP;
        EXPItem.popObject.SetActive(false);

        if (preLv == Constants.Setting.LV_MAX)
        {
            // At the level cap no EXP event is subscribed, so the bar is simply drawn full.
            expSlider.value = 1.0f;
        }
        else
        {
            Singleton<PlayerDataManager>.Instance.getEXPEvent.registEvent(expSliderMotion);
        }

        if (reasonHP)
        {
            resonHPLabel.gameObject.SetActive(true);
            resonNoWeaponLabel.gameObject.SetActive(false);
        }
        else
        {
            resonHPLabel.gameObject.SetActive(false);
            resonNoWeaponLabel.gameObject.SetActive(true);
        }

        hintLabel.text = hint;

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
        // Fill is progress inside the current level, e.g. EXP 30 of nextEXP 120 gives 0.25.
        expSlider.value = (float)EXP /(float) nextEXP;
        if (lv > preLv)
        {
            preLv = lv;
            EXPItem.popObject.SetActive(true);
        }
    }

    /// <summary>
    /// Touchs the OK button.
    /// </summary>
    public void touchOKButton()
    {
        Singleton<PlayerDataManager>.Instance.getEXPEvent.unregistEvent(expSliderMotion);
    }

}
