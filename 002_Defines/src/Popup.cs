/*
 * A yes/no or yes-only popup opened through the scene manager. InstantiatePopup passes the type,
 * text, size offsets and extra parameters to AddPopup, and PreStart reads them back by position
 * and calls Init. Init labels and places the buttons and grows the box. Either button goes back
 * through BackScene with the popup's name, the choice and the extra parameters.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup : NUIPopupScene
{
    public static Popup _this;
    public RectTransform _rtPopup;
    public Button _btnYes;
    public Button _btnNo;
    public Text _text;

    public static Popup InstantiatePopup( GameObject goParent, string str, int iAddX = 0, int iAddY = 0, bool bIgnoreBackbutton = false, Defines.E_POPUP ePopup = Defines.E_POPUP.YES_NO, params object[] aoParam )
    {
        return App.sceneManager.AddPopup(goParent, "Popup", null, bIgnoreBackbutton, ePopup, str, iAddX, iAddY, aoParam).GetComponent<Popup>();
    }
    ////////////////////////////////

    public override bool OnPreDestroy()
    {
        // Destroys the popup right away instead of at the end of the frame.
        DestroyImmediate(gameObject);
        return true;
    }

    public override void PreStart( object[] aoParam )
    {
        base.PreStart(aoParam);

        _this = this;

        // Expected order: [0] popup type as an int, [1] text, [2] width offset, [3] height offset,
        // [4] extra parameters kept for the button replies.
        Defines.E_POPUP ePopup = (Defines.E_POPUP)(int)aoParam[0];

        string str = (string)aoParam[1];
        int iAddX = (int)aoParam[2];
        int iAddY = (int)aoParam[3];
        
        if (0 < aoParam.Length)
            _aoParam = (object[])aoParam[4];

        Init(ePopup, str, iAddX, iAddY);
    }

    public virtual void Init( Defines.E_POPUP ePopup, string str, int iAddX = 0, int iAddY = 0 )
    {
        TextManager.Data data = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
        AppUI.SetText(_btnYes.transform.GetChild(0).GetComponent<Text>(), data);
        data = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
        AppUI.SetText(_btnNo.transform.GetChild(0).GetComponent<Text>(), data);

        // The buttons spread apart by a third of the width offset each way and drop by half the
        // height offset. With integer division, an iAddX of 100 shifts each button 33 units.
        Vector3 vPos = _btnYes.transform.localPosition;
        vPos.x += iAddX / 3;
        vPos.y += -iAddY / 2;

        _btnYes.transform.localPosition = vPos;
        
        vPos = _btnNo.transform.localPosition;
        vPos.x += -iAddX / 3;
        vPos.y += -iAddY / 2;

        _btnNo.transform.localPosition = vPos;

        Vector2 vSizeDelta = _rtPopup.sizeDelta;
        vSizeDelta.x += iAddX;
        vSizeDelta.y += iAddY;
        _rtPopup.sizeDelta = vSizeDelta;

        RectTransform rt = _text.GetComponent<RectTransform>();

        vSizeDelta = rt.sizeDelta;
        vSizeDelta.x += iAddX;
        vSizeDelta.y += iAddY - 10;
        rt.sizeDelta = vSizeDelta;

        switch (ePopup)
        {
            // A yes-only popup hides No and centres Yes horizontally.
            case Defines.E_POPUP.YES:
                _btnNo.gameObject.SetActive(false);
                
                vPos = _btnYes.transform.localPosition;
                vPos.x = 0;
                _btnYes.transform.localPosition = vPos;
                break;

        }

        SetText(str);

    }
    
    public virtual void SetText( string strText )
    {
        AppUI.SetText( _text, strText );
    }

    public virtual void OnClickYes()
    {
        App.sceneManager.BackScene(new object[] { name, true, _aoParam });
    }

    public virtual void OnClickNo()
    {
        App.sceneManager.BackScene(new object[] { name, false, _aoParam});
    }
}
