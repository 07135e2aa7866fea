/*
 * Continuous flame beam tied to its parent weapon. Each frame it traces a reflecting path from the
 * weapon's muzzle, draws every segment with one of a fixed set of LineRenderers, moves a damaging
 * child object to the path's end, and damages barriers the path bounces off. Width grows to a cap,
 * then shrinks and fades over the last fadeOutTime seconds. The object destroys itself when the
 * time runs out or the parent weapon is gone. init must run first, because Update returns early
 * while liner is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class WE_FireBullet : WE_IBullet
{
    [SerializeField]
    [Heading("ファイアー 設定")]
    string __hoge;

    [SerializeField]
    [Label("発射方向")]
    float irradiationAng;

    [SerializeField]
    [Label("ファイアーの長さ")]
    float maxLength = 5;

    [SerializeField]
    [Label("ファイアーの最大幅")]
    float maxWidth = 0.3f;

    [SerializeField]
    [Label("ファイアーの幅速度")]
    float addWidth = 0.02f;

    [SerializeField]
    [Label("照射時間")]
    float irradiationTime = 3f;

    /// <summary>
    /// Counts elapsed time up from zero and is compared against irradiationTime.
    /// </summary>
    float irradiationDeltaTime;//残り照射時間

    [SerializeField]
    [Label("フェードアウトタイム")]
    float fadeOutTime = 1f;

    [SerializeField]
    [Label("ファイアーパーツ")]
    WE_IBullet firePartsPrefab;

    [SerializeField]
    [Label("最大反射回数")]
    int maxReflectCount = 5;

    List<LineRenderer> liner;
    float width;

    WE_IWeapon parentWeapon;


    GameObject beamParts;


    /// <summary>
    /// Countdown that credits the barrier challenge at most about once per second of contact, and
    /// then resets to 1.
    /// </summary>
    float barrierHitTime = 1f;
    public override void init(WE_IWeapon parentWepaon)
    {
        // Does not call the base init, so it sets attack, tag and layer itself in the same way.
        this.atk = parentWepaon.atk;
        if (parentWepaon.tag == "PlayerWeapon")
        {
            this.gameObject.layer = 13;
            this.gameObject.tag = "PlayerBullet";
        }
        else
        {
            this.gameObject.layer = 14;
            this.gameObject.tag = "EnemyBullet";
        }

        parentWeapon = parentWepaon;
        weaponType = parentWeapon.type;


        liner = new List<LineRenderer>();


        // The first child is the beam-end hit object. It takes this beam's side and the weapon's
        // stats, and stays hidden until Update places it.
        beamParts = transform.GetChild(0).gameObject;
        beamParts.tag = this.gameObject.tag;
        beamParts.layer = this.gameObject.layer;

        WE_IBullet beam = beamParts.GetComponent<WE_IBullet>();
        beam.weaponType = parentWepaon.type;
        beam.atk = parentWepaon.atk;
        beam.GetComponent<BoxCollider2D>().enabled = true;

        beamParts.SetActive(false);

        // One renderer per allowed reflection; segments beyond this count are not drawn.
        for (int i = 0; i < maxReflectCount; i++)
        {
            GameObject obj = Instantiate(firePartsPrefab.gameObject) as GameObject;
            obj.transform.parent = this.transform;
            obj.SetActive(false);
            LineRenderer line = obj.GetComponent<LineRenderer>();
            line.SetVertexCount(2);
            liner.Add(line);
        }

        isbroken = false;
    }


    //シール照射角度を設定
    public void setIrradiationAngle(float angle)
    {
        irradiationAng = angle;
    }

    void OnValidate()
    {
        // Keeps the fade inside the total time, so the fade start, irradiationTime - fadeOutTime,
        // is never negative.
        fadeOutTime = Mathf.Clamp(fadeOutTime, 0, irradiationTime);
    }

    protected override void Update()
    {
        if (liner == null)
        {
            return;
        }

        if (parentWeapon == null || parentWeapon.gameObject.activeInHierarchy == false)
        {
            Destroy(this.gameObject);
            return;
        }


        irradiationDeltaTime += Time.deltaTime;
        if (irradiationDeltaTime > irradiationTime)
        {
            Destroy(this.gameObject);
            return;
        }
        else if (irradiationDeltaTime > irradiationTime - fadeOutTime)
        {

            //déltime/addDetTimeの割合
            float fadeRatio = 1.0f - ((irradiationDeltaTime - (irradiationTime - fadeOutTime)) / (fadeOutTime));

            //寿命がもうすぐ切れる時のフェードアウト計算をする
            Color col = Color.white;
            // Example: irradiationTime 3 and fadeOutTime 1 give a fade start at 2, so 2.5 s
            // elapsed gives an alpha of 1 - 0.5/1 = 0.5.
            col.a = fadeRatio;

            foreach (LineRenderer item in liner)
            {
                item.SetColors(col, col);
            }

            //widthをフェードアウト分減らしていく
            width = Mathf.Clamp(width - addWidth, 0, maxWidth);


        }
        else
        {
            //widthをフェードイン分増やしていく
            width = Mathf.Clamp(width + addWidth, 0, maxWidth);
        }

        // Width changes by addWidth per frame, not per second.
        foreach (LineRenderer item in liner)
        {
            item.SetWidth(width, width);
        }

        // Every segment is hidden first and only those used this frame are re-enabled, so
        // leftovers from a longer earlier path disappear.
        foreach (LineRenderer item in liner)
        {
            item.gameObject.SetActive(false);
        }
        // The beam starts at the muzzle offset along the weapon's up axis and points at that axis
        // rotated by irradiationAng.
        Vector3 startPos = parentWeapon.transform.position + parentWeapon.transform.up * parentWeapon.shotPosAdd;
        Vector3 dir = Quaternion.Euler(0, 0, irradiationAng) * parentWeapon.transform.up;
        BB_Util.ReflectResult result
        = BB_Util.compReflectLaser.compLaserFirstTargetThrough(startPos, dir, maxLength, maxReflectCount, this.tag);


        // When the path ends on a target, the end object takes the side of the last weapon that
        // reflected it; with no reflection it keeps this beam's side.
        if (result.hitEnd)
        {
            beamParts.SetActive(false);
            if (result.lastRefrectWeapon == null)
            {
                beamParts.tag = this.gameObject.tag;
                beamParts.layer = this.gameObject.layer;
            }
            else if (result.lastRefrectWeapon.tag == "PlayerWeapon")
            {
                beamParts.tag = "PlayerBullet";
                beamParts.layer = 13;
            }
            else
            {
                beamParts.tag = "EnemyBullet";
                beamParts.layer = 14;
            }
            beamParts.transform.position = result.reflectPoint[result.reflectPoint.Count - 1];
            beamParts.SetActive(true);
        }
        else
        {
            beamParts.SetActive(false);
        }


        // Each barrier on the path takes damage every frame it stays there.
        foreach (WE_IWeapon barrier in result.refrectBarriers)//反射とにバリアがあったら
        {
            barrier.damaged(atk, weaponType);
            if (barrier.tag == "PlayerWeapon")
            {
                if (barrierHitTime > 0)
                {
                    barrierHitTime = barrierHitTime - Time.deltaTime;
                }
                else
                {
                    ChallengeManager.Instance.countUp(ChallengeIDEnum.Barrier);
                    barrierHitTime = 1;
                }
            }
        }


        int lIndex = 0;
        // N points make N-1 segments. For example, 3 points draw liner[0] from point 0 to 1 and
        // liner[1] from point 1 to 2.
        for (int i = 1; i < result.reflectPoint.Count; i++)//反射場所を回す場合１から（ｍｆｆとある場合
        {
            liner[lIndex].gameObject.SetActive(true);
            liner[lIndex].SetPosition(0, result.reflectPoint[i - 1]);
            liner[lIndex].SetPosition(1, result.reflectPoint[i]);
            lIndex++;
            if (lIndex >= liner.Count)
            {
                break;
            }
        }
    }
}
