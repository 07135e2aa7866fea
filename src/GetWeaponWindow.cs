/*
 * Shows a newly obtained weapon: its icon, rank, three stat bars and, for aura weapons, the aura
 * bonus. init gets the icon prefab and the display values from WeaponDataManager and rebuilds the
 * icon under iconRoot. It then fills each bar and writes the aura text. Finally it shows the
 * window, plays its tweens and shows ads. Calling init again replaces the previous icon rather
 * than stacking a second one.
 */
using UnityEngine;

public class GetWeaponWindow : MonoBehaviour
{
    [Label("ウィンドウ表示Tween"), SerializeField]
    UITweener[] tweens;

    [Label("アイコン表示"), SerializeField]
    UIWidget iconRoot;

    [Label("ランク"), SerializeField]
    UILabel rankLabel;
    [SerializeField, Label("ATK slideBar")]
    UISlider atkSlider;
    [SerializeField, Label("HP slideBar")]
    UISlider hpSilder;
    [Label("ASPD slideBar"), SerializeField]
    UISlider aspdSlider;

    [SerializeField, Label("オーラ効果表示")]
    UILabel auraLabel;
    [SerializeField, Label("アイコンスケール")]
    float iconScale = 0.5f;

    public void init(EquipWeaponData data)
    {
        
        WeaponDataManager manager = Singleton<WeaponDataManager>.Instance;
        UISprite atlasObj = manager.getAtlasPrefab(data.type);
        // Replaces the icon of an earlier call with a new copy, drawn one depth above the root.
        foreach (Transform child in iconRoot.transform)
        {
            Destroy(child.gameObject);
        }
        GameObject iconObj = NGUITools.AddChild(iconRoot.gameObject, atlasObj.gameObject);
        NGUITools.AdjustDepth(iconObj, iconRoot.depth + 1);
        // The icon prefab is shrunk by iconScale, which is half size by default.
        iconObj.transform.localScale = new Vector3(iconScale, iconScale, 0.0f);
        rankLabel.text = "RANK " + data.rankName;
        float atkv = manager.getWeaponAtkDispValue(data);
        if (atkv > 0.0f)
        {
            // A display value of zero or less hides the bar's foreground instead of drawing a
            // fill; the same rule holds for the HP and ASPD bars below.
            atkSlider.foregroundWidget.gameObject.SetActive(true);
            atkSlider.value = manager.getWeaponAtkDispValue( data);
        }
        else
        {
            atkSlider.foregroundWidget.gameObject.SetActive(false);
        }
        float hpv = manager.getWeaponHpDispValue(data);
        if (hpv > 0.0f)
        {
            hpSilder.foregroundWidget.gameObject.SetActive(true);
            hpSilder.value = manager.getWeaponHpDispValue( data);
        }
        else
        {
            hpSilder.foregroundWidget.gameObject.SetActive(false);
        }
        float aspdv = manager.getWeaponAspdDispValue(data);
        if (aspdv > 0.0f)
        {
            aspdSlider.foregroundWidget.gameObject.SetActive(true);
            aspdSlider.value = manager.getWeaponAspdDispValue( data);
        }
        else
        {
            aspdSlider.foregroundWidget.gameObject.SetActive(false);
        }

        // Only the three aura types get the bonus text. Their effect sizes come from the
        // WE_AuraWeapon component on the weapon's sprite prefab.
        if(data.type == WeaponTypeEnum.Aura_A || data.type == WeaponTypeEnum.Aura_B || data.type == WeaponTypeEnum.Aura_C)
        {
            auraLabel.gameObject.SetActive(true);
            WE_AuraWeapon wa = Singleton<WeaponDataManager>.Instance.getSpritePrefab(data.type).GetComponent<WE_AuraWeapon>();
            float eff = 0.0f;
            string auraName = string.Empty;
            if(data.type == WeaponTypeEnum.Aura_A)
            {
                auraName = "DEF";
                // The effect scales linearly with the point in the matching stat: a maximum of 0.5
                // with 3 points and a RANK_MAX of 5 gives 0.3.
                eff = wa.maxEffectiveHP * data.hp_point / Constants.Setting.RANK_MAX;
            }
            else if (data.type == WeaponTypeEnum.Aura_B)
            {
                auraName = "ATK";
                eff = wa.maxEffectiveATK * data.atk_point / Constants.Setting.RANK_MAX;
            }
            else if(data.type == WeaponTypeEnum.Aura_C)
            {
                auraName = "ATKSpeed";
                eff = wa.maxEffectiveASPD * data.aspd_point / Constants.Setting.RANK_MAX;
            }
            // The effect fraction becomes a truncated percent, so 0.3 prints as a second line
            // reading 30% UP below the stat name.
            auraLabel.text = string.Format("{0}\n{1}% UP", auraName, (int)(eff * 100.0f));
        }
        else
        {
            auraLabel.gameObject.SetActive(false);
        }
        gameObject.SetActive(true);

        foreach (UITweener tween in tweens)
        {
            tween.PlayForward();
        }

        Singleton<ShowADsManager>.Instance.showIcons();
        Singleton<ShowADsManager>.Instance.showBanner();
    }


}
