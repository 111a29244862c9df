/*
 * Fills one achievement list cell from an achievement record and keeps track of which cell is
 * selected. Enter picks the frame and category-box sprites by state and writes the title,
 * category, progress label and gauge. Out hides the cell's images. AddListener wires the button to
 * a caller callback, and RedrawSelected moves the single disabled (selected) button through a
 * static field shared by all cells.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

//-------------------------------------------------------------------------------------------------
// 도전과제 셀
public class CellAchieve : MonoBehaviour
{
    public static CellAchieve _selected;
    public AchievementByteData.Param _stAchieve;

    public Button _btnCell;
    public Text _textBox;

    public Text _text1;
    public Text _text1_2;
    public Text _text2;

    public Image _imgBox;
    public Image _imgGaugeBG;
    public Image _imgGauge;
    public Image _imgReward;

    Sprite[] _asprBox;
    Sprite[] _asprCell;

    static string _str16207;
    static string _str16208;
    
    public void Enter (AchievementByteData.Param stAchieve)
    {
        // The sprite arrays are per instance, so each cell loads its own sprites on its first
        // Enter; the static strings are fetched again whenever a new instance does so.
        if (null == _asprCell)
        {
            _str16207 = TextManager.Get(16207, TextManager.E_TYPE.TEXT).strText;
            _str16208 = TextManager.Get(16208, TextManager.E_TYPE.TEXT).strText;

            // Both arrays are indexed by the state cast to int, so the states used here must map
            // to 0, 1 or 2.
            _asprBox        = new Sprite[3];
            _asprBox[0]     = AppUI.LoadSprite("img/quest/icon_kategorie");
            _asprBox[1]     = AppUI.LoadSprite("img/quest/icon_kategorie_clomplete");
            _asprBox[2]     = AppUI.LoadSprite("img/quest/icon_kategorie_received");

            _asprCell       = new Sprite[3];
            _asprCell[0]    = AppUI.LoadSprite("img/quest/frame_cell");
            _asprCell[1]    = AppUI.LoadSprite("img/quest/frame_cell_complete");
            _asprCell[2]    = AppUI.LoadSprite("img/quest/frame_cell_received");
        }

        _stAchieve                  = stAchieve;

        _imgBox.enabled             = true;
        _imgGaugeBG.enabled         = true;
        _imgGauge.enabled           = true;
        _imgReward.enabled          = true;

        // FAIL and CHALLENGE show the record's reward icon and COMPLETE hides it. Any other state
        // leaves the image enabled with the sprite it last had.
        switch (stAchieve.eAchievementState)
        {
            case AchievementState.FAIL:
            case AchievementState.CHALLENGE:
                _imgReward.enabled  = true;
                AppUI.SetImageByLocal(_imgReward.gameObject, string.Format("img/{0}.png", stAchieve.strIconId));
                break;
            case AchievementState.COMPLETE:
                _imgReward.enabled  = false;
                break;
        }
        
        AppUI.SetImage(_btnCell.image,  _asprCell[(int)stAchieve.eAchievementState]);
        AppUI.SetImage(_imgBox,         _asprBox[(int)stAchieve.eAchievementState]);
        
        TextManager.Data    data    = TextManager.Get(stAchieve.iAchievementId, TextManager.E_TYPE.ACHIEVE);
        AppUI.SetText       (_text1,    data.strText);
        AppUI.SetText       (_text1_2,  data.strText2);

        data                        = TextManager.Get((int)stAchieve.eAchievementCategory, TextManager.E_TYPE.ACHIEVE);
        AppUI.SetText       (_textBox,  data.strText);

        string      str;
        // With iRequireCount 3 and iAchieveCount 5 the label is the 16207 text followed by 3/5;
        // the text caps the first number, so 7 against 5 shows 5/5.
        if (stAchieve.iRequireCount == stAchieve.iAchieveCount)
        {
            str                     = _str16208;
        }
        else
        {
            str                     = string.Format("{0} {1}/{2}", _str16207, Mathf.Min(stAchieve.iRequireCount, stAchieve.iAchieveCount), stAchieve.iAchieveCount);
        }
        AppUI.SetText       (_text2, str);

        // Uses the same ratio with no cap: 3 of 5 gives 0.6.
        _imgGauge.fillAmount        = (float)stAchieve.iRequireCount / (float)stAchieve.iAchieveCount;
    }

    /// <summary>
    /// Hides only the images; the texts and the button frame keep their last content.
    /// </summary>
    public void Out ()
    {
        _imgBox.enabled             = false;
        _imgGaugeBG.enabled         = false;
        _imgGauge.enabled           = false;

        _imgReward.enabled          = false;
    }

    /// <summary>
    /// Each call adds one more listener. The callback's bool result is ignored, and it receives
    /// this cell's RectTransform at click time.
    /// </summary>
    public void AddListener (Func<RectTransform,bool> func)
    {
        _btnCell.onClick.AddListener(()=>
        {
            func(GetComponent<RectTransform>());
        });
    }

    /// <summary>
    /// Re-enables the previous cell's button and disables this one, so one cell at a time looks
    /// selected. Called on the cell that is already selected, it leaves that cell disabled.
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
