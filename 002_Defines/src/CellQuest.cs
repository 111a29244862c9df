/*
 * Fills one quest list cell from a quest record and tracks the selected cell, with the same Enter,
 * Out, AddListener and RedrawSelected pattern as the achievement cell. Enter also picks a daily or
 * weekly badge from the quest id range and reward state. It builds a remaining-time label from the
 * shared server clock and adds a parts suffix to the reward icon name when the first reward is a
 * part. A static field shared by every CellQuest holds the selected cell.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

//-------------------------------------------------------------------------------------------------
// 퀘스트 셀
public class CellQuest : MonoBehaviour
{
    public static CellQuest _selected;
    public QuestByteData.Param _stQuest;

    public Button _btnCell;
    public Text _textBox;

    public Text _text1;
    public Text _text1_2;
    public Text _text2;

    public Image _imgBox;
    public Image _imgBoxDays;
    public Image _imgGaugeBG;
    public Image _imgGauge;
    public Image _imgReward;

    Sprite[] _asprBox;
    Sprite[] _asprCell;
    Sprite[] _asprDays;

    static string _str16207;
    static string _str16208;
    static string _str16209;
    static string _str16210;
    static string _str16211;

    public void Enter (QuestByteData.Param stQuest)
    {
        // These are loaded per instance on the first Enter. The four badge sprites form two
        // id-range rows of two reward states each, matching the index built below.
        if (null == _asprCell)
        {
            _str16207 = TextManager.Get(16207, TextManager.E_TYPE.TEXT).strText;
            _str16208 = TextManager.Get(16208, TextManager.E_TYPE.TEXT).strText;
            _str16209 = TextManager.Get(16209, TextManager.E_TYPE.TEXT).strText;
            _str16210 = TextManager.Get(16210, TextManager.E_TYPE.TEXT).strText;
            _str16211 = TextManager.Get(16211, TextManager.E_TYPE.TEXT).strText;

            _asprBox        = new Sprite[3];
            _asprBox[0]     = AppUI.LoadSprite("img/quest/icon_kategorie");
            _asprBox[1]     = AppUI.LoadSprite("img/quest/icon_kategorie_clomplete");
            _asprBox[2]     = AppUI.LoadSprite("img/quest/icon_kategorie_received");

            _asprCell       = new Sprite[3];
            _asprCell[0]    = AppUI.LoadSprite("img/quest/frame_cell");
            _asprCell[1]    = AppUI.LoadSprite("img/quest/frame_cell_complete");
            _asprCell[2]    = AppUI.LoadSprite("img/quest/frame_cell_received");

            _asprDays       = new Sprite[4];
            _asprDays[0]    = AppUI.LoadSprite("img/quest/letter_day");
            _asprDays[1]    = AppUI.LoadSprite("img/quest/letter_day_clear");
            _asprDays[2]    = AppUI.LoadSprite("img/quest/letter_week");
            _asprDays[3]    = AppUI.LoadSprite("img/quest/letter_week_clear");
        }

        _stQuest                = stQuest;
        
        _imgBox.enabled         = true;
        _imgBoxDays.enabled     = true;
        _imgGaugeBG.enabled     = true;
        _imgGauge.enabled       = true;

        // The frame and box arrays hold three sprites, so eQuestState must cast to 0, 1 or 2.
        AppUI.SetImage(_btnCell.image,  _asprCell[(int)stQuest.eQuestState]);
        AppUI.SetImage(_imgBox,         _asprBox[(int)stQuest.eQuestState]);

        int iRewardState        = 0;
        string parts = string.Empty;
        // Requires listReward to hold at least one entry. A PARTS reward with ObjectParam 2 makes
        // the icon path the icon id followed by _2.
        if(stQuest.listReward[0].ObjectKind == (int)Defines.E_OBJECT_KIND.PARTS)
        {
            Debug.LogCyan("ObjectKind : 파츠!");
            parts = string.Format("_{0}", stQuest.listReward[0].ObjectParam);
        }
        // COMPLETE and DAY_RESET show the reward icon with badge state 0 and 1. RECEIVED hides the
        // icon and makes it transparent. Any other state leaves the icon untouched and
        // iRewardState at 0.
        switch (stQuest.eQuestState)
        {
            case QuestState.COMPLETE:
                iRewardState    = 0;
                _imgReward.enabled = true;
                AppUI.SetImageByLocal(_imgReward.gameObject, string.Format("img/{0}.png", stQuest.strIconId + parts));
                break;
            case QuestState.DAY_RESET:
                iRewardState    = 1;
                _imgReward.enabled = true;
                AppUI.SetImageByLocal(_imgReward.gameObject, string.Format("img/{0}.png", stQuest.strIconId + parts));
                break;
            case QuestState.RECEIVED:
                iRewardState    = 1;
                _imgReward.enabled = false;
                AppUI.SetTransparence(_imgReward);
                break;
        }
        
        int iRewardPosition     = 0;
        // Ids 1000 to 1999 use badge row 0 and ids 2000 to 2999 use row 1; any other id falls back
        // to row 0.
        if (1000 <= stQuest.iQuestId && 2000 > stQuest.iQuestId)
        {
            iRewardPosition     = 0;
        }
        else if (2000 <= stQuest.iQuestId && 3000 > stQuest.iQuestId)
        {
            iRewardPosition     = 1;
        }
        // The index is row times two plus reward state: quest 2005 in RECEIVED gives 1*2+1 = 3,
        // the fourth badge sprite.
        AppUI.SetImage(_imgBoxDays,  _asprDays[iRewardPosition * 2 + iRewardState], true);
        
        // Remaining time is the end date's ticks minus the shared server tick, so both values must
        // be on the same clock.
        TimeSpan        span    = new TimeSpan(stQuest.dtEndDate.Ticks - SharedData.lServerTimeTick);
        string          str     = string.Empty;
        // Uses the largest whole unit. A span of 1 day 5 hours formats 16209 with 1, and 3 hours
        // 20 minutes formats 16210 with 3; anything shorter shows minutes.
        if (1 <= span.Days)
        {
            str                 = string.Format(_str16209, span.Days );
        }
        else if (1 <= span.Hours)
        {
            str                 = string.Format(_str16210, span.Hours);
        }
        else
        {
            int iMinutes        = span.Minutes;
            // An expired quest gives a negative span, so its minutes are clamped and the label
            // shows 0.
            if (0 > iMinutes)
            {
                iMinutes        = 0;
            }

            str                 = string.Format(_str16211, iMinutes);
        }
        // In this cell the box text shows the time left, not a category name.
        AppUI.SetText(_textBox, str);

        TextManager.Data        data = TextManager.Get(stQuest.iQuestId, TextManager.E_TYPE.QUEST);
        AppUI.SetText(_text1,   data.strText);
        AppUI.SetText(_text1_2, data.strText2);

        string      strGauge;
        // The count label and gauge follow the achievement cell's rule, with iQuestCount as the
        // total.
        if (stQuest.iRequireCount == stQuest.iQuestCount)
        {
            strGauge            = _str16208;
        }
        else
        {
            strGauge            = string.Format("{0} {1}/{2}", _str16207, Mathf.Min(stQuest.iRequireCount, stQuest.iQuestCount), stQuest.iQuestCount);
        }
        AppUI.SetText(_text2, strGauge);

        _imgGauge.fillAmount    = (float)stQuest.iRequireCount / (float)stQuest.iQuestCount;
    }

    /// <summary>
    /// Unlike a hidden reward in Enter, this also makes the reward image transparent.
    /// </summary>
    public void Out ()
    {
        _imgBox.enabled         = false;
        _imgBoxDays.enabled     = false;
        _imgGaugeBG.enabled     = false;
        _imgGauge.enabled       = false;

        _imgReward.enabled      = false;
        AppUI.SetTransparence(_imgReward);
    }

    public void AddListener (Func<RectTransform,bool> func)
    {
        _btnCell.onClick.AddListener(()=>
        {
            func(GetComponent<RectTransform>());
        });
    }

    /// <summary>
    /// Uses a static selection of its own, separate from the achievement cells' selection.
    /// </summary>
    public void RedrawSelected ()
    {
        if (null != _selected)
        {
            _selected._btnCell.interactable = true;
        }
        _btnCell.interactable   = false;

        _selected               = this;
    }
}
