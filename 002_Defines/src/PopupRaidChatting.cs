/*
 * Lets the player rewrite one raid chat message. The chat scene opens it through InstantiatePopup
 * and passes the selected message row and the raid mission as extra parameters. PreStart unpacks
 * them, places the frame, and calls Init, which slides the frame up, focuses the input field and
 * fills the labels. OnClickSend checks the text and sends a request. ResSetRaidChat handles the
 * reply: it writes the accepted message into the mission's announce array and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

//--------------------------------------------------------------------------
public class PopupRaidChatting : NUIPopupScene
{
	//--------------------------------------------------------------------------
	public Button			_btnSend;
	public InputField		_InputField;

	/// <summary>
	/// Message row chosen in the chat scene. Its stRaidChat.iChatIdx is 1-based, so index 1 maps to
	/// announce slot 0 and to explain text 46100.
	/// </summary>
	SRaidMissionChatting.EfficientAdapter_Message.STData _stData;
	/// <summary>
	/// Mission passed in by the scene. Its astrAnnounce array holds one message per chat slot, and
	/// ResSetRaidChat overwrites one of them.
	/// </summary>
	Defines.STRaidMission	_stRaidMission;

	/// <summary>
	/// Request payload that stays alive after sending, because ResSetRaidChat reads ChatIndex and
	/// Message back from it to update the local slot.
	/// </summary>
	RaidChat				_raidChat = new RaidChat();

	#region 커스텀
	public Text				_txtSend;
	public Text				_txtExplain;

	public GameObject		_goMoveFrame;
	#endregion

	//--------------------------------------------------------------------------
	public static PopupRaidChatting _this
	{
		get; protected set;
	}

	//-------------------------------------------------------------------------
	public static PopupRaidChatting InstantiatePopup(GameObject	goParent, string strText, string strGoName = null, bool bIgnoreBackbutton = false, Defines.E_POPUP ePopup = Defines.E_POPUP.YES_NO, params object[] aoParam)
	{
		// Packs popup type, text and the caller's extra parameters as a three-element array, which
		// PreStart reads back in that order.
		return App.sceneManager.AddPopup(goParent, "PopupRaidChatting", strGoName, bIgnoreBackbutton, new object[] { ePopup, strText, aoParam }).GetComponent<PopupRaidChatting>();
	}

	//-------------------------------------------------------------------------
	public override bool OnPreDestroy()
	{
		DestroyImmediate(gameObject);
		return true;
	}
		
	//-------------------------------------------------------------------------
	public override void PreStart(params object[] aoParam)
	{
		// Exposes the open popup through the static handle so code outside the scene graph can
		// reach it.
		_this = this;
		Defines.E_POPUP ePopup = (Defines.E_POPUP)aoParam[0];
		string strText = (string)aoParam[1];
		if (0 < aoParam.Length)
		{
			// The third element is the caller's params array: element 0 must be the message row
			// and element 1 the mission, as read below.
			_aoParam = (object[])aoParam[2];
		}

		// Starting position of the frame; Init then tweens it to y 201.
		AppUI.SetLocalPosition (_goMoveFrame.transform, 55f);

		_stData = (SRaidMissionChatting.EfficientAdapter_Message.STData)_aoParam [0];
		_stRaidMission = (Defines.STRaidMission)_aoParam [1];

		Init(ePopup, strText);
	}

	//-------------------------------------------------------------------------
	public virtual void Init(Defines.E_POPUP ePopup, string str)
	{
		switch (ePopup)
		{
		case Defines.E_POPUP.YES:
			break;
		case Defines.E_POPUP.YES_NO:
			break;
		}
		// Slides the frame up to y 201 over TWEEN_TIME, from where PreStart placed it.
		iTween.MoveTo (_goMoveFrame, iTween.Hash ("y", (float)201, "time", TWEEN_TIME));

		_InputField.ActivateInputField ();
		_InputField.Select ();

		SetText (str);
	}

	//-------------------------------------------------------------------------
	public virtual void SetText(string strText)
	{
		AppUI.SetText(_txtSend, TextManager.Get(4, TextManager.E_TYPE.TEXT));
		// Explain text id is 46100 plus the zero-based slot; for example, iChatIdx 3 gives id
		// 46102.
		AppUI.SetText(_txtExplain, TextManager.Get(46100 + _stData.stRaidChat.iChatIdx - 1, TextManager.E_TYPE.TEXT));

		Text txt = _InputField.placeholder.GetComponent<Text>();
		// The placeholder shows the slot's current message, so an empty field still displays what
		// will be replaced.
		AppUI.SetText(txt, _stRaidMission.astrAnnounce[_stData.stRaidChat.iChatIdx - 1], -1);
	}
		
	//-------------------------------------------------------------------------
	public void OnClickSend()
	{
		// Chat index is narrowed to a byte for the request.
		_raidChat.ChatIndex = (byte)_stData.stRaidChat.iChatIdx;
		_raidChat.Message = _InputField.text;

		string sendString = _raidChat.Message;
		// If the word check fails, the method returns with no toast and no request.
		if (! SharedData.CheckWord(sendString))
		{
			return;
		}

		// Whitespace-only input such as "   " trims to length 0, so it gets the error toast
		// instead of a request.
		if (string.IsNullOrEmpty(sendString) || (_InputField.text.Trim().Length == 0))
		{
			AppUI.Toast(TextManager.Get(-3901, TextManager.E_TYPE.ERROR_PROTOCOL).strText, 3, E_TOAST_TYPE.DARK);
		}

		else
		{
			ProtoHandler._this.ReqSetRaidChat(_raidChat, _stData.lRaidChatUnitSn, _stData.iRaidChatUnitId);
		}
	}

	//-------------------------------------------------------------------------
	public void ResSetRaidChat(SetRaidChatRes res)
	{
		// The local slot changes only after the server replies; ChatIndex 1 writes
		// astrAnnounce[0].
		_stRaidMission.astrAnnounce[_raidChat.ChatIndex - 1] = _raidChat.Message;
        App.sceneManager.BackScene();
    }

    //-------------------------------------------------------------------------
    public virtual void OnClickYes()
	{
        App.sceneManager.BackScene(true, _aoParam);
    }

	//-------------------------------------------------------------------------
	public virtual void OnClickNo()
	{
        App.sceneManager.BackScene(false, _aoParam);
    } 
} // public class PopupRaidChatting : NUIPopupScene
