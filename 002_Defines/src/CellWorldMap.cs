/*
 * Fills one clickable world-map cell from a base id. It looks up the base record, places the cell
 * at the record's position, and loads the town image and localized name. Inactive cells are greyed
 * out, and each click passes the cell's RectTransform to the caller's callback.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class CellWorldMap : MonoBehaviour
{
    public int      _iIdx       = 0;
    public bool     _bActive    = false;

    public Image    _imgTown;
    public Text     _textName;

    public void Set(int iBaseId, bool bActive, Func<RectTransform, bool> func)
    {
        _iIdx = iBaseId;
       
        BaseByteData.Param param = BasementManager.Get(iBaseId);

        RectTransform rt = GetComponent<RectTransform>();
        rt.anchoredPosition = param.v2Pos;

        TextManager.Data textData = TextManager.Get(param.iId, TextManager.E_TYPE.BASEMENT);

        AppUI.SetImageByLocal(_imgTown.gameObject, string.Format("img/base{0}.png", param.iImgId));

        AppUI.SetText(_textName, textData.strText);

        _bActive    = bActive;
        if (_bActive)
        {
            AppUI.SetMaterial(_imgTown);
            AppUI.SetColor(_imgTown, Color.white);
        }
        else
        {
            AppUI.SetMaterial(_imgTown, "Shader/UI/GrayScale");
            // Inactive towns get a grayscale shader plus a half-brightness tint: 0.5 on each color
            // channel, with full alpha.
            AppUI.SetColor(_imgTown, new Color(0.5f, 0.5f, 0.5f, 1));
        }

        GetComponent<Button>().onClick.AddListener(() => { func(rt); });
    }
}
