/*
 * Renders one row of the notice popup list, choosing among three cell variants by the announcement
 * type in a PopupNotice.STDrawList. CellNoticeEx is the entry point. Its Enter activates one of
 * its three child cells for the types it lists and forwards the draw data. Its Out uses the type
 * remembered from that Enter to tear down the same child. CellNotice2 shows either a title bar or
 * a dated notice row, and CellNotice3 shows a text line with an optional count and new badge. Both
 * wrap _funcCell in a button listener at Enter and remove it at Out, so Enter and Out must be
 * paired on each reuse.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ga;

/// <summary>
/// Cell for IMPORTANT and PROGRESS announcements. Which layout group it shows depends on
/// iImageGrpId, not on the announcement type: id 0 uses _goGrp1, and 1 or 2 uses _goGrp2.
/// </summary>
public class CellNotice2 : NUIObject
{
    [SerializeField] public GameObject		_goGrp1=null;	// 긴급 공지
    [SerializeField] public GameObject		_goGrp2=null;	// 일반 공지
 
    // 긴급 공지
    [SerializeField] public Button			_btnGrp =null;
    [SerializeField] public Image			_imgBar =null;  // 배경
    [SerializeField] public Text			_txtTitle =null; 

    // 일반 공지
    [SerializeField] public Image			_imgGrp= null;  // 뉴스 타입에 대한 이미지 노출용. 1-긴급, 2-일반
    [SerializeField] public Button			_btnCell =null;
    [SerializeField] public Image			_imgType =null; // 긴급, 리플레이, yu튜브
    [SerializeField] public Text			_textDate =null;
    [SerializeField] public Text			_textMain = null;
    [SerializeField] public Image			_imgImportant = null;

    /// <summary>
    /// Shared by every instance and filled only on the first Init call. Enter indexes both arrays
    /// for group 1 and 2 rows, so Init must have run before such a row is entered.
    /// </summary>
    private static Sprite[] _sprLeftIcon = null;
    private static Sprite[] _sprBackColor = null;

    // 셀의 클릭 액션 수행
    public Func<PopupNotice.STDrawList, bool> _funcCell = null;    // 탭 했을때 작동한다.

    /// <summary>
    /// The same delegate instance is kept so that Out can remove exactly the listener Enter added.
    /// </summary>
    private UnityEngine.Events.UnityAction _Action = null;

    public PopupNotice.STNotice _stNotice;

    /// <summary>
    /// The sprite tables are loaded only when _sprLeftIcon is still null. The language-specific
    /// importance badge is reloaded on every call, e.g. img/Important_kor.png when GetLowerText
    /// returns kor.
    /// </summary>
    public void Init()
    {
        if (null == _sprLeftIcon)
        {
            _sprLeftIcon = new Sprite[2];
            _sprLeftIcon[0] = AppUI.LoadSprite("img/adjutant/Megaphone");
            _sprLeftIcon[1] = AppUI.LoadSprite("img/adjutant/Controller");

			// _sprBackColor is created under the same guard as _sprLeftIcon, so the two arrays are
			// always loaded together.
			_sprBackColor = new Sprite[2];
			_sprBackColor[0] = AppUI.LoadSprite("img/base/notice/btn_important");
			_sprBackColor[1] = AppUI.LoadSprite("img/base/notice/btn_note");
        }

		string strLanguage = App.language.GetLowerText();
		AppUI.SetImageByLocal(_imgImportant.gameObject , string.Format("img/Important_{0}.png" , strLanguage) , true , null);
    }

    /// <summary>
    /// Stores the notice, builds the click listener and fills one of the two layout groups. It then
    /// sets the group background from iImageGrpId, e.g. id 2 loads img/base/notice/win_parts_2.
    /// </summary>
    public void Enter(PopupNotice.STDrawList stDraw)
    {
        _stNotice = stDraw.stNotice;

        // The closure captures stDraw so that a click passes this row's data, and _funcCell is
        // read at click time, not here.
        _Action = delegate() {
            _funcCell(stDraw);
        };
        
        switch (stDraw.iImageGrpId)
        {
            case 0:
            {
                _goGrp1.SetActive(true);
                _goGrp2.SetActive(false);

                // 텍스트 내용 표시한다.
                AppUI.SetText(_txtTitle, stDraw.stAnnounceData.GetText());

                // Only IMPORTANT makes the title bar clickable. PROGRESS disables the button and
                // adds no listener, and any other type leaves the button, bar and colour as they
                // were.
                switch (stDraw.stAnnounceData.eType)
                {
                  
                    case PopupNotice.E_ADJUTANT_ANNOUNCE.IMPORTANT:
                        _btnGrp.enabled = true;
                        _btnGrp.onClick.AddListener(_Action);
                        AppUI.SetImage(_imgBar, "img/base/notice/titleback_a");
                        AppUI.SetColor(_txtTitle, 1.0f, 0.5f, 0.5f);
                        break;

                    case PopupNotice.E_ADJUTANT_ANNOUNCE.PROGRESS:
                        _btnGrp.enabled = false;
                        AppUI.SetImage(_imgBar, "img/base/notice/titleback_b");
                        AppUI.SetColor(_txtTitle, 0.77f, 0.88f, 1.0f);
                        break;
                }

            }
            break;

            // Groups 1 and 2 share one layout and differ only in the background image set after
            // the switch.
            case 1:
            case 2:
            {
                _goGrp1.SetActive(false);
                _goGrp2.SetActive(true);

                // Shows month and day only, e.g. 03/07, with the year dropped.
                AppUI.SetText(_textDate, _stNotice.UpdateDate.ToString("MM/dd"));
                AppUI.SetText(_textMain, stDraw.stNotice.strContents);

				_imgType.enabled = true;

				// eNoticeType value 1 gives index 0 (Megaphone icon, btn_important background) and
				// value 2 gives index 1 (Controller, btn_note). Both arrays hold just two entries,
				// so the value must be 1 or 2.
				int iCategory = (int)_stNotice.eNoticeType - 1;	// 0부터 시작하므로 -1 해줌
				AppUI.SetImage(_imgType, _sprLeftIcon[iCategory]);
				AppUI.SetImage(_btnCell.image, _sprBackColor[iCategory]);
                
                // The badge shows for any nonzero importance, negative values included.
                _imgImportant.enabled = (_stNotice.iImportance == 0) ? false : true;
                _btnCell.interactable = true;

                // A listener is added on every Enter and removed by Out, so a reused cell must go
                // through Out before the next Enter or one click fires more than once.
                _btnCell.onClick.AddListener(_Action);
            }
            break;
        }

        // 배경 그림 변경
        AppUI.SetImage(_imgGrp, string.Format("img/base/notice/win_parts_{0}", stDraw.iImageGrpId));
    }

    /// <summary>
    /// Clears the date and main text, hides the type icon and badge, and disables the title button.
    /// It then detaches the current listener from both buttons, and removing it from the button
    /// that never received it has no effect.
    /// </summary>
    public void Out()
    {
        AppUI.SetText(_textDate, string.Empty);
        AppUI.SetText(_textMain, string.Empty);

        _btnGrp.enabled = false;
        _imgType.enabled = false;
        _imgImportant.enabled = false;
        
        if (null != _Action)
        {
            _btnCell.onClick.RemoveListener(_Action);
            _btnGrp.onClick.RemoveListener(_Action);
        }
    }
}



/// <summary>
/// Cell for the remaining announcement types that CellNoticeEx routes here: a text line, an
/// optional count and a new badge, all on one button.
/// </summary>
public class CellNotice3 : NUIObject
{
    [SerializeField] public Button		btnCell = null;
    [SerializeField] public Text		textMain =null;
    [SerializeField] public Text        textCnt = null;
    [SerializeField] public Image       imgNew = null;

    [HideInInspector] public PopupNotice.STNotice _stNotice;

    public Func<PopupNotice.STDrawList, bool> _funcCell =null;
    private UnityEngine.Events.UnityAction _Action = null;

    public void Enter(PopupNotice.STDrawList stDraw)
    {
        _stNotice = stDraw.stNotice;

        AppUI.SetText(textMain, stDraw.stAnnounceData.GetText());

        // The count text is written only when iCount is positive. With zero or less, textCnt is
        // left untouched and relies on Out having emptied it. For example, iCount 3 appends "3" to
        // text 20.
        if (0 < stDraw.iCount)
            AppUI.SetText(textCnt, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + stDraw.iCount.ToString());

        // The new badge needs both a positive count and bNew, so a zero count hides it even when
        // bNew is set.
        if (0 < stDraw.iCount)
            imgNew.enabled = stDraw.bNew;
        else
            imgNew.enabled = false;

        btnCell.interactable = true;

        _Action = delegate(){
            _funcCell(stDraw);
        };

        btnCell.onClick.AddListener(_Action);
    }

    /// <summary>
    /// Also nulls _Action, so a second Out removes nothing. The button stays non-interactive until
    /// the next Enter.
    /// </summary>
    public void Out()
    {
        imgNew.enabled = false;
        btnCell.interactable = false;

        AppUI.SetText(textMain, string.Empty);
        AppUI.SetText(textCnt, string.Empty);

        if (null != _Action)
        {
            btnCell.onClick.RemoveListener(_Action);
            _Action = null;
        }
    }

}

/// <summary>
/// Holds one instance of each cell variant, and Enter leaves the matching one active.
/// </summary>
public class CellNoticeEx : NUIObject
{
    public CellNotice1  _cell1;
    public CellNotice2  _cell2;
    public CellNotice3  _cell3;

    /// <summary>
    /// Out reads this instead of taking a parameter, so it must follow an Enter.
    /// </summary>
    private PopupNotice.STDrawList _stData;

    /// <summary>
    /// Only _cell2 is initialised here. This must happen before a group 1 or 2 row reaches
    /// _cell2.Enter, because that path indexes the sprites Init loads.
    /// </summary>
    public void Init()
    {
        _cell2.Init();
    }

    public void Enter(PopupNotice.STDrawList stData)
    {
        _stData = stData;
        // A type with no case here changes nothing and leaves whichever child was active before.
        switch (stData.stAnnounceData.eType)
        {
            case PopupNotice.E_ADJUTANT_ANNOUNCE.ADJUTANT_SAY:
                {
                    _cell1.gameObject.SetActive(true);
                    _cell2.gameObject.SetActive(false);
                    _cell3.gameObject.SetActive(false);

                    _cell1.Enter(stData);
                }
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.IMPORTANT:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.PROGRESS:
                {
                    _cell1.gameObject.SetActive(false);
                    _cell2.gameObject.SetActive(true);
                    _cell3.gameObject.SetActive(false);

                     _cell2.Enter(stData);
                }
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.MAIL_BOX:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.RANKING_WEB:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.BOARD_WEB:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.HELP:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.MISSION:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.FRIEND:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.QUEST:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.ARCIHEVEMENT:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.BENEFIT_INFO:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.OTHER_INFO:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.Youtube:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.CLOSE:
                {
                    _cell1.gameObject.SetActive(false);
                    _cell2.gameObject.SetActive(false);
                    _cell3.gameObject.SetActive(true);

                    _cell3.Enter(stData);
                }
                break;
        }
    }

    public void Out()
    {
        // Mirrors the routing in Enter and deactivates the child after its own Out has reset it.
        switch (_stData.stAnnounceData.eType)
        {
            case PopupNotice.E_ADJUTANT_ANNOUNCE.ADJUTANT_SAY:
                {
                    _cell1.Out();
                    _cell1.gameObject.SetActive(false);
                }
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.IMPORTANT:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.PROGRESS:
                {
                    _cell2.Out();
                    _cell2.gameObject.SetActive(false);
                }
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.MAIL_BOX:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.RANKING_WEB:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.BOARD_WEB:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.HELP:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.MISSION:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.FRIEND:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.QUEST:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.ARCIHEVEMENT:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.BENEFIT_INFO:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.OTHER_INFO:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.Youtube:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.CLOSE:
                {
                    _cell3.Out();
                    _cell3.gameObject.SetActive(false);
                }
                break;
        }
    }

}
