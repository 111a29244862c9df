/*
 * Shows an achievement result popup with up to two label rows and a message. ShowPopup packs the
 * list and message into an object array for the scene manager, which hands it to PreStart.
 * PreStart stores the instance in the static _this and calls Init. OnClickYes closes the popup
 * through BackScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

//-------------------------------------------------------------------------------------------------
// 업적 달성 팝업
public class PopupAchieve : NUIPopupScene
{
    public static PopupAchieve  _this;

    public Button                       _btnYes;
    
    public Text                         _text11;
    public Text                         _text12;
    public Text                         _text13;

    public Text                         _text21;
    public Text                         _text22;
    public Text                         _text23;

    public Text                         _text3;

    public static PopupAchieve ShowPopup (GameObject goParent, List<string> listString, string str, bool bIgnoreBackbutton = false)
    {
        return App.sceneManager.AddPopup(goParent, "PopupAchieve", null, bIgnoreBackbutton, new object[] { listString, str }).GetComponent<PopupAchieve>();
    }

    /// <summary>
    /// Destroys the popup object at once and returns true to the caller.
    /// </summary>
    public override bool OnPreDestroy ()
    {
        DestroyImmediate(gameObject);

        return true;
    }

    public override void PreStart (object[] aoParam)
    {
        _this           = this;

        base.PreStart(aoParam);

        Init((List<string>)aoParam[0], (string)aoParam[1], 300);
    }

    public virtual void Init (List<string> listString, string strText, int iHeight = 0)
    {
        // The button label is in-game text 2; text 20 goes between the two values of each row.
        TextManager.Data    dataYes = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
        AppUI.SetText       (_btnYes.transform.GetChild(0).GetComponent<Text>(), dataYes);

        TextManager.Data    data    = TextManager.Get(20, TextManager.E_TYPE.TEXT);
        AppUI.SetText       (_text11, listString[0]);
        AppUI.SetText       (_text12, data.strText);
        AppUI.SetText       (_text13, listString[1]);

        // A second row is drawn only when the list has more than two entries. Index 3 is then read
        // too, so such a list needs four entries.
        if (2 < listString.Count)
        {
            AppUI.SetText   (_text21, listString[2]);
            AppUI.SetText   (_text22, data.strText);
            AppUI.SetText   (_text23, listString[3]);
        }

        AppUI.SetText       (_text3, strText);
    }

    // 예
    public virtual void OnClickYes ()
    {
        // Passes the popup's own name and true back to the scene manager when closing.
        App.sceneManager.BackScene(new object[] { name, true });
    }
}
