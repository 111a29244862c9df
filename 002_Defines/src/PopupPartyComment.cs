/*
 * Edits a party's comment. The popup slides its frame in, fills the input with the current comment
 * of the party picked in SPartyCompositionSetting, and on send checks the words and sends an
 * update request. ResUpdatePartyName runs on the reply, writes the sent text into the local party
 * data and closes the popup, so the local copy changes only after the server answers. The party
 * index is read from SPartyCompositionSetting._this each time, so that screen must exist while
 * this popup is open.
 */
using UnityEngine;
using System.Linq;
using Defines;

public class PopupPartyComment : NUIPopupScene
{
    public UnityEngine.UI.Button _btnSend;
    public UnityEngine.UI.InputField _InputField;
    public UnityEngine.UI.Text _txtSend;
    public UnityEngine.UI.Text _txtExplain;
    public GameObject _goMoveFrame;

    public static new PopupPartyComment _this { get; protected set; }

    public static PopupPartyComment InstantiatePopup(GameObject goParent, string strText, string strGoName = null,
            bool bIgnoreBackbutton = false, Defines.E_POPUP ePopup = Defines.E_POPUP.YES_NO, params object[] aoParam)
    {
        return App.sceneManager.AddPopup(goParent, "PopupPartyComment", strGoName, bIgnoreBackbutton, ePopup, strText, aoParam).GetComponent<PopupPartyComment>();
    }
    #region 기본정보 전체 구조
    public override bool OnPreDestroy()
    {
        DestroyImmediate(this.gameObject);

        return true;
    }

    /// <summary>
    /// 팝업이 활성화되는 함수
    /// </summary>
    public override void PreStart(object[] aoParam)
    {
        _this = this;
		
        // aoParam holds the popup type as an int at index 0, the text at 1, and extra parameters
        // at 2, which are later handed back through BackScene.
        Defines.E_POPUP ePopup = (E_POPUP)(int)aoParam[0];
        string str = (string)aoParam[1];
        
        if (0 < aoParam.Length)
            _aoParam = (object[])aoParam[2];

		AppUI.SetLocalPosition(_goMoveFrame.transform, 55f);
        Init(ePopup, str);
    }

    public virtual void Init(Defines.E_POPUP ePopup, string str)
    {
        switch (ePopup)
        {
            case Defines.E_POPUP.YES:
                break;

            case Defines.E_POPUP.YES_NO:
                break;
        }

        iTween.MoveTo(this._goMoveFrame, iTween.Hash(
            "y", 201f,
            "time", TWEEN_TIME
            ));

        // ActivateInputField and Select give the field focus at once.
        this._InputField.ActivateInputField();
        this._InputField.Select();

        SetText(str);
		Loading.HideSpin(false);
	}

    public virtual void SetText(string strText)
    {
		AppUI.SetText(this._txtSend, TextManager.Get(4));
		AppUI.SetText(this._txtExplain, TextManager.Get(2668));
        UnityEngine.UI.Text text = this._InputField.placeholder.GetComponent<UnityEngine.UI.Text>();
        Defines.STPartyData stParty = SharedData.listMyParty[SPartyCompositionSetting._this._iPartyIdx];
		// The current comment is shown both as the placeholder and as the editable text.
		AppUI.SetText(text, stParty.strPartyComment);
        this._InputField.text = stParty.strPartyComment;
    }

    string _strMessage;

    public void OnClickSend()
    {
        // Kept in a field because the response handler needs the sent text. A failed word check
        // stops here, with no request sent and no spinner shown.
        _strMessage = _InputField.text;
        if (!SharedData.CheckWord(_strMessage))
            return;

        Loading.ShowSpin(false);
        
        Defines.STPartyData stParty = SharedData.listMyParty[SPartyCompositionSetting._this._iPartyIdx];
        ProtoHandler._this.ReqUpdatePartyName(stParty.lPartySn, _strMessage);
    }
    
    public virtual void OnClickYes()
    {
        App.sceneManager.BackScene(true, _aoParam);
    }

    public virtual void OnClickNo()
    {
        App.sceneManager.BackScene(false, _aoParam);
    }

    public void ResUpdatePartyName(UpdatePartyNameRes res)
    {
        Defines.STPartyData stParty = SharedData.listMyParty[SPartyCompositionSetting._this._iPartyIdx];
        stParty.strPartyComment = _strMessage;
        // Closes with false, as OnClickNo does, then hides the spinner shown in OnClickSend.
        App.sceneManager.BackScene(false, _aoParam);
        Loading.HideSpin(false);
    }
    #endregion
}
