/*
 * Shows one banner image and forwards its button clicks to a callback; the image path is img/ plus
 * strImageUrl formatted with the lowercase language code.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CellRaidMissionBanner : MonoBehaviour {

    public Button                       _btnBanner;
    public BaseBannerByteData.Param     _stBanner;
    public Image                        _imgNew;

    public void Enter(BaseBannerByteData.Param stBanner)
    {
        _stBanner = stBanner;

        AppUI.SetImageByLocal(_btnBanner.gameObject, "img/" + string.Format(stBanner.strImageUrl, App.language.GetLowerText()), false);
    }

    public void AddListner(Func<RectTransform, bool> func)
    {
        // Each call adds another listener; the callback gets this cell's RectTransform and its
        // bool result is ignored.
        _btnBanner.onClick.AddListener(delegate ()
        {
            func(GetComponent<RectTransform>());
        });
    }
}
