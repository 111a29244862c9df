/*
 * Spawns damage number objects for a hit on the canvas named CanvasHP, either as one number or
 * split over several timed rounds, using five prefabs loaded in Start.
 */
using UnityEngine;

public class DamageUIManager : MonoBehaviour
{
    private GameObject[] _agoAni;
    private GameObject _goCanvasHP;

    private void Start()
    {
        _goCanvasHP = GameObject.Find("CanvasHP");

        _agoAni = new GameObject[5];

        // Loads Prefab/Anim/DmgNum1 through DmgNum5; DamageNum picks one of them at random for
        // each number.
        for (int i = 0; i < 5; i++)
            _agoAni[i] = (GameObject)Resources.Load("Prefab/Anim/DmgNum" + (i + 1), typeof(GameObject));
    }

    /// <summary>
    /// 데미지 UI 출력
    /// </summary>
    /// <param name="iDamage">총 데미지</param>
    /// <param name="iRounds">나뉘어져 일어나는 데미지 횟수</param>
    /// <param name="bIsCritical">치명타 여부</param>
    /// <param name="fPlayTime">나뉘어진 데미지가 나타나며 보이는 총 시간</param>
    public void SetDamage(GameObject goObject, int iDamage, int iRounds, bool bIsCritical, float fPlayTime, bool bIsHeal, bool bIsFieldObject, bool bTimeDelay, bool bIsFront, Tank tankAttacker, bool _bOnlyUIFont = false)
    {
        DamageNum.DamageNumType type = DamageNum.DamageNumType.Normal_Damage;

        // Heal wins over critical when both flags are set.
        if (bIsHeal == true)
            type = DamageNum.DamageNumType.Heal;
        else if (bIsCritical == true)
            type = DamageNum.DamageNumType.Critical_Damage;

        if (iRounds == 1)
        {
            DamageNum.InstatiatePrefab(_agoAni, _goCanvasHP, goObject, iDamage, 0.0f, type, bIsFieldObject, bTimeDelay, bIsFront, tankAttacker, _bOnlyUIFont);
        }
        else
        {
            // Each round gets 80% of the damage split evenly plus a share of the other 20%,
            // jittered by up to half; the last round takes the remainder, so the rounds sum to
            // iDamage. Example: 100 over 4 rounds with fPlayTime 1 gives base 20 and small 5, so
            // the first three rounds get 22 to 27 each, at delays 0, 0.25, 0.5 and 0.75.
            int iSmallOut = 0;
            int[] aiSamll = new int[iRounds];

            float fNextDelay = fPlayTime / iRounds; // 다음 데미지 딜레이
            int iBaseVal = (int)(iDamage * 0.8f / iRounds);
            int iSmallVal = (int)(iDamage * 0.2f / iRounds);

            for (int i = 0; i < iRounds; i++)
            {
                int iSamll = (int)(iSmallVal + Random.Range(-iSmallVal * 0.5f, iSmallVal * 0.5f));

                if (iRounds != i + 1)
                {
                    aiSamll[i] = iBaseVal + iSamll;
                    iSmallOut += aiSamll[i];
                }
                else
                {
                    aiSamll[i] = iDamage - iSmallOut;
                }

                DamageNum.InstatiatePrefab(_agoAni, _goCanvasHP, goObject, aiSamll[i], fNextDelay * i, type, bIsFieldObject, bTimeDelay, bIsFront, tankAttacker, _bOnlyUIFont);
            }
        }
    }
}
