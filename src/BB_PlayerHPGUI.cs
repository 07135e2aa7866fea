/*
 * Shows one HP bar per player nest. Awake resets each slider to full and hidden, caches the
 * TweenColor on each slider's fill, and registers init on the BattleManager's initialize event.
 * init shows and sizes bars only for nests that exist and are active, then unregisters itself.
 * Update writes HP ratios, starts flashing below 30%, changes the flash period below 15%, and
 * hides the fill at zero.
 */
using UnityEngine;

public class BB_PlayerHPGUI : MonoBehaviour
{
    private BattleManager battleManager;

    [SerializeField]
    [Heading("HPバー")]
    private string _hoge1;

    [SerializeField]
    private UISlider[] hpSlider;

    [SerializeField]
    [Heading("HP点滅")]
    private string _hoge2;

    private TweenColor[] hpColor;
    private bool[] flashing1;
    private bool[] flashing2;
    
    [SerializeField]
    [Label("HP30%点滅速度")]
    private float flashingSpeed1 = 1f;
    [SerializeField]
    [Label("HP15%点滅速度")]
    private float flashingSpeed2 = 1f;

    [Heading("HPバー長さ")]
    [SerializeField]
    private string _hoge3;

    [SerializeField]
    private float minLength = 300f;
    [SerializeField]
    private float maxHPFunc = 0.25f;
    private BB_PlayerNestControl[] controls;
    private bool initialized = false;

    void Awake()
    {
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
        battleManager.initializeEvent.registEvent(init);
        
        int i = 0;

        // The flash arrays are sized by slider count, so the nest count returned later must not
        // exceed hpSlider.Length.
        hpColor = new TweenColor[hpSlider.Length];
        flashing1 = new bool[hpSlider.Length];
        flashing2 = new bool[hpSlider.Length];

        foreach (UISlider slider in hpSlider)
        {
            slider.value = 1f;
            slider.gameObject.SetActive(false);
            // Every slider's foreground widget needs a TweenColor, because it is disabled right
            // here.
            hpColor[i] = slider.foregroundWidget.GetComponent<TweenColor>();
            hpColor[i].enabled = false;
            flashing1[i] = false;
            flashing2[i] = false;
            i++;
        }
    }

    private void init()
    {
        controls = battleManager.getPlayerNestControl();

        for (int i = 0; i < controls.Length; i++)
        {
            // Inactive nests stay hidden, and in Update they read as 0 HP.
            if (controls[i] != null &&
                controls[i].gameObject.activeSelf)
            {
                hpSlider[i].gameObject.SetActive(true);

                UIWidget widget = hpSlider[i].backgroundWidget;
                // Bar length grows with max HP: for minLength 300, maxHP 200 and maxHPFunc 0.25,
                // the offset is 350.
                widget.rightAnchor.absolute = (int)(minLength + (controls[i].maxHP) * maxHPFunc);
                widget.UpdateAnchors();
                widget.ResetAnchors();
            }
        }

        battleManager.initializeEvent.unregistEvent(init);

        initialized = true;
    }

    void Update()
    {
        if (!initialized)
        {
            return;
        }

        for (int i = 0; i < controls.Length; i++)
        {
            float hpValue = 0f;
            if (controls[i] != null && controls[i].gameObject.activeSelf)
            {
                hpValue = controls[i].HP / controls[i].maxHP;

                if (!flashing1[i] && hpValue < 0.3f)
                {
                    flashing1[i] = true;
                    hpColor[i].enabled = true;
                    hpColor[i].duration = flashingSpeed1;
                }
                else if(!flashing2[i] && hpValue < 0.15f)
                {
                    flashing2[i] = true;
                    hpColor[i].enabled = true;
                    hpColor[i].duration = flashingSpeed2;
                }
            }
            hpSlider[i].value = hpValue;
            
            if (hpValue <= 0f)
            {
                hpSlider[i].foregroundWidget.gameObject.SetActive(false);
            }
        }
    }
}
