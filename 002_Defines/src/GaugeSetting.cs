/*
 * Builds a segmented gauge inside a mask. InitGauge splits the mask's width evenly among
 * iGaugeCount coloured bars, sizes each by its current over max value, and keeps their
 * RectTransforms.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaugeSetting : MonoBehaviour
{
    private RectTransform[] artImgGauges;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }

    public void InitGauge(Mask mask, int iGaugeCount, Color[] aColor, int[] aiMax, int[] aiCurrent)
    {
        artImgGauges = new RectTransform[iGaugeCount];

        float fWPrev = 0.0f;

        for (int i = 0; i < iGaugeCount; ++i)
        {
            GameObject goSub = new GameObject(string.Format("SubGauge_{0}", i));
            RectTransform rtSub = goSub.AddComponent<RectTransform>();

            // A left pivot makes each bar's local x its left edge.
            Vector2 vPivot = rtSub.pivot;
            vPivot.x = 0.0f;
            rtSub.pivot = vPivot;

            Image img = goSub.AddComponent<Image>();
            img.color = aColor[i];

            goSub.transform.SetParent(mask.transform);

            AppUI.SetLocalPosition(goSub.transform, 0, 0, 0);

            float fWTotalGauge = mask.rectTransform.sizeDelta.x;
            // Each bar is shifted left by the unfilled width of the bars before it, so the filled
            // parts sit end to end. With a 300-wide mask, 3 bars and bar 0 at 50/100, bar 0 is 50
            // wide and bar 1 starts at 100 - 50 = 50.
            float fX = fWTotalGauge / iGaugeCount * i;
            AppUI.SetLocalPosition(goSub.transform, fX - fWPrev, float.NaN, float.NaN);

            float fW = fWTotalGauge / iGaugeCount;
            float fWResult = (fW * aiCurrent[i]) / aiMax[i];

            AppUI.SetSizeDelta(rtSub, fWResult, float.NaN);

            fWPrev += (fW - fWResult);

            artImgGauges[i] = goSub.GetComponent<RectTransform>();
        }
    }

    public void CalGauge()
    {

    }


}
