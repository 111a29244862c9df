/*
 * Shows one raid-chat message cell. Enter stores the row and shows the message plus an explanation
 * text chosen by chat index, and AddListener forwards clicks with the cell's RectTransform.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CellRaidChatting : MonoBehaviour
{
    //==========================[object]========================//
    //======instanceObject======//
    //public
    public SRaidMissionChatting.EfficientAdapter_Message.STData _stData;
    public Text _txtChatMessage;
    public Text _txtChatExplain;

    //==========================[function]========================//
    //======instanceFunc======//
    //public
    public void Enter(SRaidMissionChatting.EfficientAdapter_Message.STData stData)
    {
        _stData = stData;

        AppUI.SetText(_txtChatMessage, _stData.stRaidChat.strMessage);
        // The chat index is 1-based: iChatIdx 1 reads text 46100 and iChatIdx 3 reads 46102.
        AppUI.SetText(_txtChatExplain, TextManager.Get(46100 + _stData.stRaidChat.iChatIdx - 1, TextManager.E_TYPE.TEXT));
    }

    public void AddListener(Func<RectTransform, bool> func)
    {
        GetComponent<Button>().onClick.AddListener(() => func(GetComponent<RectTransform>()));
    }

}
