/*
 * Shows a quest completion popup whose heading is text 16213, with one or two label rows built
 * from a string list. Setup works like the achievement popup: ShowPopup packs the list, PreStart
 * casts it back and calls Init, and OnClickYes closes the popup through BackScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

//-------------------------------------------------------------------------------------------------
// 퀘스트 달성 팝업
public class PopupQuest : NUIPopupScene
{
    public static PopupQuest    _this;
    
    public Button               _btnYes;

    public Text                 _text0;

    public Text                 _text11;
    public Text                 _text12;
    public Text                 _text13;

    public Text                 _text21;
    public Text                 _text22;
    public Text                 _text23;

    public static PopupQuest ShowPopup (GameObject goParent, List<string> listString, bool bIgnoreBackbutton = false)
    {
        return App.sceneManager.AddPopup(goParent, "PopupQuest", null, bIgnoreBackbutton, new object[] { listString }).GetComponent<PopupQuest>();
    }
    
    public override bool OnPreDestroy ()
    {
        DestroyImmediate(gameObject);

        return true;
    }

    public override void PreStart (object[] aoParam)
    {
        _this           = this;

        base.PreStart(aoParam);

        // The list must be the first element of the array that ShowPopup built.
        Init((List<string>)aoParam[0], 220);
    }

    public virtual void Init (List<string> listString, int iHeight = 0)
    {
        TextManager.Data    dataYes = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
        AppUI.SetText       (_btnYes.transform.GetChild(0).GetComponent<Text>(), dataYes);

        TextManager.Data    data    = TextManager.Get(20, TextManager.E_TYPE.TEXT);
        AppUI.SetText       (_text0,  TextManager.Get(16213, TextManager.E_TYPE.TEXT).strText);
        AppUI.SetText       (_text11, listString[0]);
        AppUI.SetText       (_text12, data.strText);
        AppUI.SetText       (_text13, listString[1]);

        // The second row needs more than two entries and an index 3 that is not "-1". String
        // operands compare by value, so any "-1" entry suppresses the row.
        if (2 < listString.Count && "-1" != listString[3])
        {
            AppUI.SetText   (_text21, listString[2]);
            AppUI.SetText   (_text22, data.strText);
            AppUI.SetText   (_text23, listString[3]);
        }
    }

    // 예
    public virtual void OnClickYes ()
    {
        App.sceneManager.BackScene(new object[] { name, true });
    }
}
