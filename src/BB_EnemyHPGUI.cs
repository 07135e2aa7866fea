/*
 * Shows one HP bar per enemy nest. Awake finds the BattleManager by tag, registers init on its
 * initialize event, and resets every slider to full and hidden. When that event fires, init reads
 * the nest controls once, shows and sizes a bar for each nest that exists and has children, and
 * then unregisters itself. From then on, Update writes each nest's HP ratio into its slider,
 * starts the fill's colour tween below 30%, shortens its period below 15%, and hides the fill at
 * zero.
 */
using UnityEngine;

public class BB_EnemyHPGUI : MonoBehaviour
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
    private float flashingSpeed2 = 0.5f;

    [Heading("HPバー長さ")]
    [SerializeField]
    private string _hoge3;

    [SerializeField]
    private float minLength = 300f;
    [SerializeField]
    private float maxHPFunc = 0.25f;
    /// <summary>
    /// Index i here matches index i of hpSlider, so hpSlider needs at least as many entries as the
    /// battle has enemy nests.
    /// </summary>
    private BB_EnemyNestControl[] controls;
    private bool initialized = false;


    void Awake()
    {
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
        battleManager.initializeEvent.registEvent(init);
        
        foreach (UISlider slider in hpSlider)
        {
            slider.value = 1f;
            slider.gameObject.SetActive(false);
        }
    }

    private void init()
    {
        controls = battleManager.getEnemyNestControl();

        hpColor = new TweenColor[controls.Length];
        flashing1 = new bool[controls.Length];
        flashing2 = new bool[controls.Length];

        for (int i = 0; i < controls.Length; i++)
        {
            // A nest whose object has no children gets no bar, colour tween or flash flags, and
            // Update reads it as 0 HP.
            if (controls[i] != null &&
                controls[i].gameObject.transform.childCount > 0)
            {
                hpSlider[i].gameObject.SetActive(true);

                UIWidget widget = hpSlider[i].backgroundWidget;
                // The bar grows with max HP: for minLength 300, maxHP 400 and maxHPFunc 0.25, the
                // right anchor offset is 300 + 100 = 400.
                widget.rightAnchor.absolute = (int)(minLength + (controls[i].maxHP) * maxHPFunc);
                widget.UpdateAnchors();
                widget.ResetAnchors();

                hpColor[i] = hpSlider[i].foregroundWidget.GetComponent<TweenColor>();
                hpColor[i].enabled = false;
                flashing1[i] = false;
                flashing2[i] = false;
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
            if (controls[i] != null &&
                controls[i].gameObject.transform.childCount > 0)
            {
                hpValue = controls[i].HP / controls[i].maxHP;

                // Because of the else, a nest that drops straight below 15% first gets the 30%
                // speed, then the 15% speed on the next frame.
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
            // Missing nests keep hpValue 0, so their slider is set to empty every frame.
            hpSlider[i].value = hpValue;

            if (hpValue <= 0f)
            {
                hpSlider[i].foregroundWidget.gameObject.SetActive(false);
            }
        }
    }
}
