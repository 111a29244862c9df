/*
 * Runs the friend screen. Four tabs, keyed by E_SFRIEND_TYPE, each keep a cached list that the
 * matching Res method rebuilds from a server response. The active tab's list is copied into
 * _listData, sorted by SortFriend and handed to EfficientAdapter, which renders it through a small
 * set of recycled cells. Tab toggles and the refresh button send a request through ProtoHandler
 * and then poll until the Res method clears _IsCommunicateToServer. Row buttons record the chosen
 * friend and an accept or delete mode and open a yes/no PopupBoard. ReturnStart turns the answer
 * into the matching request, whose Res method edits the cache and redraws the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SFriend : NUIGameScene
{
    /// <summary>
    /// Also used as the tutorial bit index checked in CoStart2 and in
    /// EfficientAdapter.OnCompleteDataSetChanged.
    /// </summary>
    private const int APPLY_FRIEND_CNT = 20;
    private const int FRIEND_CNT = 30;
    /// <summary>
    /// Static handle set in Awake. The adapter's cell button listeners call back into the scene
    /// through it, so it must point at the live instance before any cell is built.
    /// </summary>
    public static SFriend _this;
    [SerializeField]
    public GameObject _goLeft;
    [SerializeField]
    public GameObject _goRight;
    [SerializeField]
    public GameObject _goRandomSearch;
    [SerializeField]
    public NUIListViewVertical _listView;
    [SerializeField]
    public Text _txtConfirmSort;
    [SerializeField]
    public GameObject _goBG;
    [SerializeField]
    public Text _textListCount;
    [SerializeField]
    public Image _imgAdjutant;
    [SerializeField]
    public BackFrameEx _backFrame;
    [SerializeField]
    public BaseTopbar _topBar;

    /// <summary>
    /// The adapter keeps a reference to _listData through SetData rather than a copy. Sorting or
    /// clearing _listData therefore changes what the adapter shows.
    /// </summary>
    private EfficientAdapter _adapter;
    /// <summary>
    /// The list currently on screen. SetList refills it from one of the four caches below, and
    /// ResFriendSearch fills it directly from a search result.
    /// </summary>
    private List<EfficientAdapter.STData> _listData;
    /// <summary>
    /// Per-tab caches, filled by ResFriendRandom, ResFriendInvitations, ResFriendRequests and
    /// ResFriendList in that order. Accept, reject and delete responses also edit them.
    /// </summary>
    private List<EfficientAdapter.STData> _listRandom;
    private List<EfficientAdapter.STData> _listInvitations;
    private List<EfficientAdapter.STData> _listRequestFriend;
    private List<EfficientAdapter.STData> _listFriendList;
    private Dictionary<long, Defines.STFriendDetail> _dicFriendDetail;
    /// <summary>
    /// The active tab. NONE (-1) means no tab is chosen yet, so the first toggle always counts as a
    /// change in coOnToggle.
    /// </summary>
    private E_SFRIEND_TYPE _eType;
    /// <summary>
    /// Set by OnClickAccept, OnClickDelete and OnClickDeleteAll. ReturnStart reads it to decide
    /// which request a "yes" answer sends.
    /// </summary>
    private E_ACCEPT_OR_DELETE _eAccept;
    private E_SORT_TYPE _eSortType;
    /// <summary>
    /// The friend whose row opened the popup. ReturnStart and the Res handlers match cached entries
    /// against its lSuId or lFriendSn.
    /// </summary>
    private Defines.STFriend _stCurrentData;


    private SortFrame _sortframe;

    private Button _btnRandomSearch;
    /// <summary>
    /// True while the refresh button is cooling down. Update counts _fSearchTime up to 5 seconds
    /// and then clears it and re-enables the button.
    /// </summary>
    private bool _IsExucuteRandomSearch;
    /// <summary>
    /// Raised before a list request and cleared by the Res method that rebuilds that list.
    /// coOnToggle, coWait and coWaitForResponce wait on it.
    /// </summary>
    private bool _IsCommunicateToServer;
    private float _fSearchTime;

    /// <summary>
    /// Each flag turns true after its tab's first response. Later visits to that tab reuse the
    /// cache instead of asking the server again.
    /// </summary>
    private bool _IsFirstExecute_Random = false;
    private bool _IsFirstExecute_FriendInvitation = false;
    private bool _IsFirstExecute_FriendRequests = false;
    private bool _IsFirstExecute_FriendList = false;


    public override bool OnPreDestroy()
    {
        return base.OnPreDestroy();
    }

    protected override void Awake()
    {
        // _this is assigned before base.Awake, so it is already set if anything in the base
        // class's start-up reaches back into this scene.
        _this = this;
        base.Awake();
        _listData = new List<EfficientAdapter.STData>();
        _listRandom = new List<EfficientAdapter.STData>();
        _listInvitations = new List<EfficientAdapter.STData>();
        _listRequestFriend = new List<EfficientAdapter.STData>();
        _listFriendList = new List<EfficientAdapter.STData>();
        _adapter = new EfficientAdapter();
        // _listView is a serialized reference, so it is already assigned when Awake binds it to
        // the adapter.
        _adapter.SetScrollView(_listView);
        _dicFriendDetail = new Dictionary<long, Defines.STFriendDetail>();
    }

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);
        // The Button is fetched here because Update and OnClickRandomSearch toggle its
        // interactable state.
        _btnRandomSearch = _goRandomSearch.GetComponent<Button>();
        StartCoroutine(CoStart2(aoParam));
    }

    private IEnumerator CoStart2(object[] aoParam)
    {
        // Set-up sequence: background and music, then the adjutant portrait, tab labels, the
        // starting tab, the sort listener, and finally the panels placed off their resting
        // positions for TweenIn.
        AppUI.SetBG(name, _goBG);

        SoundOutputManager.PlayBGM(base.name);

        _eSortType = E_SORT_TYPE.LEVEL;

        // The portrait file name is built from the unit's image id. For example, an id of 7 gives
        // "u7s.png".
        Defines.STUnitData stAdjutantUnit = SharedData.FindUnit(SharedData.stPlayer.lAdjutantUnitSn);
        AppUI.SetImageByAB(_imgAdjutant.gameObject, string.Format("u{0}s.png", stAdjutantUnit.GetImgId()), true, null);

        // FRIEND_SUMMARY is 3, so this labels Toggle0 to Toggle3 with text ids 12005 to 12008.
        for (int i = 0; i < (int)E_SFRIEND_TYPE.FRIEND_SUMMARY + 1; ++i)
        {
            Text txtToggle = _goRight.transform.FindChild(string.Format("ToggleGroup/Toggle{0}/Text", i)).GetComponent<Text>();
            AppUI.SetText(txtToggle, TextManager.Get(12005 + i));
        }

        bool bDefault = true;
        // aoParam[0] must be a string. When it is "Notice", aoParam[1] must be a boxed int tab
        // index, or the cast throws.
        if (aoParam != null && aoParam.Length > 0)
        {
            string strUrl = (string)aoParam[0];
            int iBitCheck = APPLY_FRIEND_CNT;
            // The jump to a tab named by the notice happens only when this tutorial bit is set.
            // Otherwise the default tab opens.
            bool bBitCheck = SharedData.stPlayer.abitTutorialBitCheck.Get(iBitCheck);
            if (strUrl.CompareTo("Notice") == 0 && bBitCheck)
            {
                int iToggle = (int)aoParam[1];
                var NoticeToggle = _goRight.transform.FindChild(string.Format("ToggleGroup/Toggle{0}", iToggle)).GetComponent<Toggle>();
                // _eType is reset to NONE before switching the toggle on. If the toggle's change
                // event reaches coOnToggle, the type check there then sees a change and loads the
                // tab.
                _eType = E_SFRIEND_TYPE.NONE;
                NoticeToggle.isOn = true;

                // Assigns the tab type directly as well, because the toggle index and the enum
                // values share the numbering 0 to 3.
                _eType = (E_SFRIEND_TYPE)iToggle;
                bDefault = false;
            }
        }

        if (bDefault)
        {
            _eType = E_SFRIEND_TYPE.NONE;
            var toggle = _goRight.transform.FindChild("ToggleGroup/Toggle0").GetComponent<Toggle>();
            toggle.isOn = true;
        }

        _sortframe = _goRight.transform.FindChild("SortFrame").GetComponent<SortFrame>();
        // From here on, choosing a sort toggle calls OnToggleSortText, which re-sorts whatever is
        // on screen.
        _sortframe.AddListener(OnToggleSortText, true);

        // These are the same offsets TweenOut moves to. The panels start there and TweenIn slides
        // them to x 0 once the first list arrives.
        AppUI.SetLocalPosition(_goLeft.transform, -627);
        AppUI.SetLocalPosition(_goRight.transform, 566);

        yield return null;
    }

    public override void Update()
    {
        base.Update();
        // The cooldown runs on real frame time. With a 0.016 s frame it takes about 313 frames to
        // reach 5 seconds and re-enable the button.
        if (_IsExucuteRandomSearch == true)
        {
            _fSearchTime += Time.deltaTime;
            if (_fSearchTime >= 5f)
            {
                _fSearchTime = 0;
                _IsExucuteRandomSearch = false;
                _btnRandomSearch.interactable = true;
            }
        }
    }

    /// <summary>
    /// Only the toggle that turns on starts a load. The toggle that turns off in the same group is
    /// ignored.
    /// </summary>
    public void OnToggle(RectTransform rt)
    {
        Toggle toggle = rt.GetComponent<Toggle>();

        if (toggle.isOn)
        {
            StartCoroutine(coOnToggle(rt));
        }
    }


    private IEnumerator coOnToggle(RectTransform rt)
    {
        // Each case runs only when the tab actually changes. The server is asked only on the first
        // visit, and every later visit redraws from the cache.
        switch (rt.name)
        {
            case "Toggle0":
                if (_eType != E_SFRIEND_TYPE.APPLICATION)
                {
                    _eType = E_SFRIEND_TYPE.APPLICATION;
                    if (_IsFirstExecute_Random == false)
                    {
                        Loading.ShowSpin();
                        _IsCommunicateToServer = true;
                        ProtoHandler._this.ReqFriendRandom();
                    }
                    // SetImgEnable reads _eType, so _eType has to be assigned before this call.
                    SetImgEnable(true);
                }
                break;

            case "Toggle1":
                if (_eType != E_SFRIEND_TYPE.CONFIRM_WAIT)
                {
                    _eType = E_SFRIEND_TYPE.CONFIRM_WAIT;
                    if (_IsFirstExecute_FriendInvitation == false)
                    {
                        Loading.ShowSpin();
                        _IsCommunicateToServer = true;
                        ProtoHandler._this.ReqFriendInvitations();
                    }
                    SetImgEnable(false);
                }
                break;

            case "Toggle2":
                if (_eType != E_SFRIEND_TYPE.APPLICATION_SUMMARY)
                {
                    _eType = E_SFRIEND_TYPE.APPLICATION_SUMMARY;
                    if (_IsFirstExecute_FriendRequests == false)
                    {
                        Loading.ShowSpin();
                        _IsCommunicateToServer = true;
                        ProtoHandler._this.ReqFriendRequests();
                    }
                    SetImgEnable(false);
                }
                break;

            case "Toggle3":
                if (_eType != E_SFRIEND_TYPE.FRIEND_SUMMARY)
                {
                    _eType = E_SFRIEND_TYPE.FRIEND_SUMMARY;
                    if (_IsFirstExecute_FriendList == false)
                    {
                        Loading.ShowSpin();
                        _IsCommunicateToServer = true;
                        ProtoHandler._this.ReqFriendList();
                    }
                    SetImgEnable(false);
                }
                break;
        }

        // Polls every TWEEN_DELAY until the Res handler clears the flag and the current tab's list
        // has arrived. If no response ever arrives, SetList never runs for this switch.
        while (_IsCommunicateToServer == true || IsListLoaded(_eType) == false)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }
        SetList(_eType);

        yield return null;
    }

    /// <summary>
    /// Reports whether the given tab's cache has had at least one response. NONE and any other
    /// value count as loaded, so the wait ends on the communication flag alone.
    /// </summary>
    private bool IsListLoaded(E_SFRIEND_TYPE eType)
    {
        switch (eType)
        {
            case E_SFRIEND_TYPE.APPLICATION:
                return _IsFirstExecute_Random;
            case E_SFRIEND_TYPE.CONFIRM_WAIT:
                return _IsFirstExecute_FriendInvitation;
            case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                return _IsFirstExecute_FriendRequests;
            case E_SFRIEND_TYPE.FRIEND_SUMMARY:
                return _IsFirstExecute_FriendList;
        }
        return true;
    }

    /// <summary>
    /// Rebuilds the displayed list from the tab's cache and writes the count label. It then sorts
    /// by the current sort type and notifies the adapter.
    /// </summary>
    private void SetList(E_SFRIEND_TYPE eType)
    {
        _listData.Clear();

        int iCnt = 0;
        switch (eType)
        {
            case E_SFRIEND_TYPE.APPLICATION:
                iCnt = _listRandom.Count;
                for (int i = 0; i < iCnt; i++)
                {
                    _listData.Add(_listRandom[i]);
                }
                // The count is joined to a localized suffix. With 4 entries the label reads "4"
                // followed by text 12021.
                AppUI.SetText(_textListCount, iCnt + TextManager.Get(12021).strText);
                break;

            case E_SFRIEND_TYPE.CONFIRM_WAIT:
                iCnt = _listInvitations.Count;
                for (int i = 0; i < iCnt; i++)
                {
                    _listData.Add(_listInvitations[i]);
                }
                AppUI.SetText(_textListCount, iCnt + TextManager.Get(12022).strText);
                break;

            case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                iCnt = _listRequestFriend.Count;
                for (int i = 0; i < iCnt; i++)
                {
                    _listData.Add(_listRequestFriend[i]);
                }
                AppUI.SetText(_textListCount, iCnt + TextManager.Get(12023).strText);
                break;

            case E_SFRIEND_TYPE.FRIEND_SUMMARY:
                iCnt = _listFriendList.Count;
                for (int i = 0; i < iCnt; i++)
                {
                    _listData.Add(_listFriendList[i]);
                }
                // The friend tab shows usage against capacity. For example, 12 friends with
                // iFriendSlot 30 reads "12/30".
                AppUI.SetText(_textListCount, iCnt + "/" + SharedData.stPlayer.iFriendSlot);
                break;
        }

        // SortFriend returns 0 on ties, and List.Sort is not stable, so friends of equal level or
        // login time may swap places between redraws.
        _listData.Sort(new SortFriend((int)_eSortType));
        _adapter.SetData(eType, _listData);
        _adapter.notifyDataSetChanged();
    }

    /// <summary>
    /// true shows the name and SUID search buttons and hides Delete. false hides both searches and
    /// shows Delete only on the invitation and sent-request tabs.
    /// </summary>
    private void SetImgEnable(bool b)
    {
        GameObject NameSearch = _goLeft.transform.FindChild("NameSearch").gameObject;
        GameObject Delete = _goLeft.transform.FindChild("Delete").gameObject;
        GameObject SUIDSearch = _goLeft.transform.FindChild("SUIDSearch").gameObject;
        if (b)
        {
            NameSearch.SetActive(true);
            Delete.SetActive(false);
            SUIDSearch.SetActive(true);
        }
        else
        {
            NameSearch.SetActive(false);
            SUIDSearch.SetActive(false);
            switch (_eType)
            {
                case E_SFRIEND_TYPE.APPLICATION:
                case E_SFRIEND_TYPE.FRIEND_SUMMARY:
                    Delete.SetActive(false);
                    break;

                case E_SFRIEND_TYPE.CONFIRM_WAIT:
                case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                    Delete.SetActive(true);
                    break;
            }
        }
    }

    public override void ReturnStart(string strLastScene, object[] aParam)
    {
        // Only a PopupBoard return is handled here. aParam[0] must be the boxed bool answer.
        if (strLastScene.CompareTo("PopupBoard") == 0)
        {
            bool bYes = (bool)aParam[0];

            if (bYes == true)
            {
                if (_eAccept == E_ACCEPT_OR_DELETE.ACCEPT)
                {
                    // Accept on the candidate tab sends a friend request by SUID. On the
                    // invitation tab it allows the invitation by friend serial.
                    switch (_eType)
                    {
                        case E_SFRIEND_TYPE.APPLICATION:
                            Loading.ShowSpin();
                            ProtoHandler._this.ReqFriendRequest(_stCurrentData.lSuId);
                            break;

                        case E_SFRIEND_TYPE.CONFIRM_WAIT:
                            Loading.ShowSpin();
                            ProtoHandler._this.ReqFriendAllow(_stCurrentData.lFriendSn);
                            break;

                        default:
                            Debug.LogError("Inappropriate list was called");
                            break;
                    }
                }
                else if (_eAccept == E_ACCEPT_OR_DELETE.DELETE)
                {
                    switch (_eType)
                    {
                        case E_SFRIEND_TYPE.CONFIRM_WAIT:
                            Loading.ShowSpin();
                            // The second argument is 1 on the invitation tab and 2 on the
                            // sent-request tab.
                            ProtoHandler._this.ReqFriendReject(_stCurrentData.lFriendSn, 1);
                            break;

                        case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                            Loading.ShowSpin();
                            ProtoHandler._this.ReqFriendReject(_stCurrentData.lFriendSn, 2);
                            break;

                        case E_SFRIEND_TYPE.FRIEND_SUMMARY:
                            Loading.ShowSpin();
                            ProtoHandler._this.ReqFriendDelete(_stCurrentData.lFriendSn);
                            break;

                        default:
                            Debug.LogError("Inappropriate list was called");
                            break;
                    }
                }
                else if (_eAccept == E_ACCEPT_OR_DELETE.DELETE_ALL)
                {
                    switch (_eType)
                    {
                        case E_SFRIEND_TYPE.CONFIRM_WAIT:
                        case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                            Loading.ShowSpin();
                            // The tab enum is sent as the kind. CONFIRM_WAIT is 1 and
                            // APPLICATION_SUMMARY is 2, matching the codes used for single rejects
                            // above.
                            ProtoHandler._this.ReqFriendRejectAll((sbyte)_eType);
                            break;

                        default:
                            Debug.LogError("Inappropriate list was called");
                            break;
                    }
                }
            }
            // Redraws from the cache straight away, whatever the answer. The cache changes only
            // later, when the Res handler for the request edits it.
            SetList(_eType);
        }
        TweenIn();
        Loading.HideSpin();
    }

    /// <summary>
    /// Fades the background in, slides both panels to x 0 and tweens the back frame and top bar in.
    /// Every list response calls it.
    /// </summary>
    public void TweenIn()
    {
        iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1f));
        iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1f));
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME_08));
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME_08));
        _backFrame.TweenIn();
        _topBar.TweenIn();
    }

    /// <summary>
    /// Reverses TweenIn: fades the background alpha to 0 and slides the panels back to the offsets
    /// used at start-up. ResFriendDetailData calls it before opening the detail view.
    /// </summary>
    public void TweenOut()
    {
        iTween.ColorTo(_goBG, iTween.Hash("a", 0f, "time", 1f));
        iTween.MoveTo(_goLeft, iTween.Hash("x", -627, "time", TWEEN_TIME_08));
        iTween.MoveTo(_goRight, iTween.Hash("x", 566, "time", TWEEN_TIME_08));
        _backFrame.TweenOut();
        _topBar.TweenOut();
    }

    /// <summary>
    /// Non-digit characters are stripped from the toggle name to get the sort index, so "Toggle1"
    /// gives 1 (LOGIN). A name with no digits makes int.Parse throw.
    /// </summary>
    public bool OnToggleSortText(Toggle toggle)
    {
        if (toggle.isOn == true)
        {
            int iSortIndex = int.Parse(Regex.Replace(toggle.name, "[^0-9.]", string.Empty));
            switch (iSortIndex)
            {
                case (int)E_SORT_TYPE.LEVEL:
                    _eSortType = E_SORT_TYPE.LEVEL;
                    AppUI.SetText(_txtConfirmSort, TextManager.Get(12012));
                    break;
                case (int)E_SORT_TYPE.LOGIN:
                    _eSortType = E_SORT_TYPE.LOGIN;
                    AppUI.SetText(_txtConfirmSort, TextManager.Get(12013));
                    break;
            }
            // Sorts _listData in place and passes the same list back, so the adapter redraws in
            // the new order without a reload.
            _listData.Sort(new SortFriend((int)_eSortType));
            _adapter.SetData(_eType, _listData);
            _adapter.notifyDataSetChanged();
        }

        // Returns true whether or not the toggle was on.
        return true;
    }

    /// <summary>
    /// Shows the spinner and asks for the row's detail data by SUID. ResFriendDetailData handles
    /// the reply.
    /// </summary>
    public void OnclickCell(RectTransform rtCell)
    {
        Loading.ShowSpin();
        var cell = rtCell.GetComponent<CELL_OR_FRIEND>();

        Debug.LogYellow("Confirm suid : " + cell._stData.friend.lSuId + "    friendSn : " + cell._stData.friend.lFriendSn);
        ProtoHandler._this.ReqFriendDetailData(cell._stData.friend.lSuId, (int)FriendType.SUID);
    }

    public void OnClickSUIDSearch()
    {
        Loading.ShowSpin();
        // Opens the same search popup as OnClickNameSearch. The last argument is 2 here and 1
        // there.
        App.sceneManager.AddSubScene(gameObject, "SFriend/PopUpNameSearch", true, false, 2);
    }

    public void OnClickNameSearch()
    {
        Loading.ShowSpin();
        App.sceneManager.AddSubScene(gameObject, "SFriend/PopUpNameSearch", true, false, 1);
    }

    /// <summary>
    /// The button refreshes whichever tab is active, not only the candidate tab. A second press is
    /// ignored until Update ends the 5 second cooldown.
    /// </summary>
    public void OnClickRandomSearch()
    {
        if (_IsExucuteRandomSearch == false)
        {
            Loading.ShowSpin();
            _btnRandomSearch.interactable = false;
            _IsExucuteRandomSearch = true;
            // The flag is raised before coWait sends the request, so the wait loop in coWait holds
            // until the response clears it.
            _IsCommunicateToServer = true;
            StartCoroutine(coWait());
        }
    }

    /// <summary>
    /// Sends the active tab's list request and waits for the flag to clear before redrawing. Unlike
    /// coOnToggle, it does not check the first-load flags.
    /// </summary>
    private IEnumerator coWait()
    {
        switch (_eType)
        {
            case E_SFRIEND_TYPE.APPLICATION:
                ProtoHandler._this.ReqFriendRandom();
                break;

            case E_SFRIEND_TYPE.CONFIRM_WAIT:
                ProtoHandler._this.ReqFriendInvitations();
                break;

            case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                ProtoHandler._this.ReqFriendRequests();
                break;

            case E_SFRIEND_TYPE.FRIEND_SUMMARY:
                ProtoHandler._this.ReqFriendList();
                break;
        }

        while (_IsCommunicateToServer == true)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }

        SetList(_eType);
        yield return null;
    }

    public void OnClickAccept(RectTransform rt)
    {
        // Greys the row's cell image (RGB 155) to mark it as the one the popup refers to.
        AppUI.SetColor(rt.FindChild("cell").GetComponent<Image>(), new Color32(155, 155, 155, 255));
        CELL_OR_FRIEND cell = rt.GetComponent<CELL_OR_FRIEND>();
        // The popup answer reaches ReturnStart later, and it acts on this stored friend and mode.
        _stCurrentData = cell._stData.friend;
        _eAccept = E_ACCEPT_OR_DELETE.ACCEPT;
        // The message is the friend's name followed by text 12003.
        PopupBoard.InstantiatePopup(gameObject, cell._stData.friend.strName + TextManager.Get(12003).strText,null,true,Defines.E_POPUP.YES_NO);
    }

    public void OnClickDelete(RectTransform rt)
    {
        AppUI.SetColor(rt.FindChild("cell").GetComponent<Image>(), new Color32(155, 155, 155, 255));
        CELL_OR_FRIEND cell = rt.GetComponent<CELL_OR_FRIEND>();
        _stCurrentData = cell._stData.friend;
        _eAccept = E_ACCEPT_OR_DELETE.DELETE;
        string strMessage = string.Empty;
        // The invitation and sent-request tabs prepend the name to their text. The friend tab uses
        // its text as a format string with the name as {0}. Any other tab shows no popup, but the
        // mode and friend are still stored.
        switch (_eType)
        {
            case E_SFRIEND_TYPE.CONFIRM_WAIT:
                strMessage = TextManager.Get(12028).strText;
                PopupBoard.InstantiatePopup(gameObject, cell._stData.friend.strName + strMessage, null, true, Defines.E_POPUP.YES_NO);
                break;

            case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                strMessage = TextManager.Get(12004).strText;
                PopupBoard.InstantiatePopup(gameObject, cell._stData.friend.strName + strMessage, null, true, Defines.E_POPUP.YES_NO);
                break;

            case E_SFRIEND_TYPE.FRIEND_SUMMARY:
                strMessage = TextManager.Get(12029).strText;
                PopupBoard.InstantiatePopup(gameObject, string.Format(strMessage, cell._stData.friend.strName), null, true, Defines.E_POPUP.YES_NO);
                break;
        }
    }

    /// <summary>
    /// On tabs other than the two handled below, the message stays empty. ReturnStart's DELETE_ALL
    /// branch then logs an error and sends nothing.
    /// </summary>
    public void OnClickDeleteAll(RectTransform rt)
    {
        _eAccept = E_ACCEPT_OR_DELETE.DELETE_ALL;
        string strMessage = string.Empty;
        switch (_eType)
        {
            case E_SFRIEND_TYPE.CONFIRM_WAIT:
                strMessage = TextManager.Get(12026).strText;
                break;

            case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                strMessage = TextManager.Get(12025).strText;
                break;
        }
        PopupBoard.InstantiatePopup(gameObject, strMessage, null, true, Defines.E_POPUP.YES_NO);
    }

    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        Loading.ShowSpin();
        App.sceneManager.BackScene();
    }

    /// <summary>
    /// Writes search results straight into _listData and not into any cache. The next SetList, for
    /// example on a tab switch, replaces them.
    /// </summary>
    public void ResFriendSearch(FriendSearchRes res)
    {
        _listData.Clear();

        int iCnt = 0;
        if (res.Friends != null)
        {
            iCnt = res.Friends.Count;
            for (int i = 0; i < res.Friends.Count; i++)
            {
                EfficientAdapter.STData stData = new EfficientAdapter.STData();
                stData.friend = new Defines.STFriend();
                stData.friend.iCommanderUnitId = res.Friends[i].CommanderUnitId;
                stData.friend.lSuId = res.Friends[i].Suid;
                stData.friend.strName = res.Friends[i].Name;
                stData.friend.iLevel = res.Friends[i].Level;
                stData.friend.iTitleId = res.Friends[i].TitleId;
                stData.friend.LastLoginDate = res.Friends[i].LastLoginDate;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                _listData.Add(stData);
            }
        }

        // The count label uses the same suffix text as the candidate tab.
        AppUI.SetText(_textListCount, iCnt + TextManager.Get(12021).strText);
        _listData.Sort(new SortFriend((int)_eSortType));
        _adapter.SetData(_eType, _listData);
        _adapter.notifyDataSetChanged();
        // Calls BackScene once the list is in place.
        App.sceneManager.BackScene();
    }

    /// <summary>
    /// Replaces the candidate cache with the response. A null Friends field leaves the cache empty
    /// and the count label shows 0.
    /// </summary>
    public void ResFriendRandom(FriendRandomRes res)
    {
        _listRandom.Clear();

        int iCnt = 0;
        if (res.Friends != null)
        {
            iCnt = res.Friends.Count;
            for (int i = 0; i < res.Friends.Count; i++)
            {
                EfficientAdapter.STData stData = new EfficientAdapter.STData();
                stData.friend = new Defines.STFriend();
                stData.friend.iCommanderUnitId = res.Friends[i].CommanderUnitId;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                stData.friend.iLevel = res.Friends[i].Level;
                stData.friend.strName = res.Friends[i].Name;
                stData.friend.lSuId = res.Friends[i].Suid;
                stData.friend.iTitleId = res.Friends[i].TitleId;
                stData.friend.LastLoginDate = res.Friends[i].LastLoginDate;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                _listRandom.Add(stData);
            }
        }
        AppUI.SetText(_textListCount, iCnt + TextManager.Get(12021).strText);
        // Marks the candidate tab as loaded, which ends the IsListLoaded wait in coOnToggle.
        if (_IsFirstExecute_Random == false)
        {
            _IsFirstExecute_Random = true;
        }
        // Hides the spinner here only during a refresh. On other paths it is hidden by
        // EfficientAdapter.OnCompleteDataSetChanged once the list is redrawn.
        if (_IsExucuteRandomSearch == true)
        {
            Loading.HideSpin();
        }
        // Clearing the flag releases whichever coroutine is polling for this response.
        if (_IsCommunicateToServer == true)
        {
            _IsCommunicateToServer = false;
        }
        TweenIn();
    }

    /// <summary>
    /// Replaces the invitation cache with the response. It clears the communication flag and, on
    /// the first response, marks the tab loaded and hides the spinner.
    /// </summary>
    public void ResFriendInvitations(FriendInvitationsRes res)
    {
        _listInvitations.Clear();

        if (res.Friends != null)
        {
            for (int i = 0; i < res.Friends.Count; i++)
            {
                EfficientAdapter.STData stData = new EfficientAdapter.STData();
                stData.friend = new Defines.STFriend();
                stData.friend.iCommanderUnitId = res.Friends[i].CommanderUnitId;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                stData.friend.iLevel = res.Friends[i].Level;
                stData.friend.strName = res.Friends[i].Name;
                stData.friend.lSuId = res.Friends[i].Suid;
                stData.friend.iTitleId = res.Friends[i].TitleId;
                stData.friend.LastLoginDate = res.Friends[i].LastLoginDate;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                _listInvitations.Add(stData);
            }
        }
        if (_IsCommunicateToServer == true)
        {
            _IsCommunicateToServer = false;
        }
        
        if (_IsFirstExecute_FriendInvitation == false)
        {
            _IsFirstExecute_FriendInvitation = true;
            Loading.HideSpin();
        }
        if (_IsExucuteRandomSearch == true)
        {
            Loading.HideSpin();
        }
        TweenIn();
    }

    /// <summary>
    /// Replaces the sent-request cache. ResFriendRequest also calls ReqFriendRequests, so this runs
    /// after each new request as well as on tab loads.
    /// </summary>
    public void ResFriendRequests(FriendRequestsRes res)
    {
        _listRequestFriend.Clear();
        if (res.Friends != null)
        {
            for (int i = 0; i < res.Friends.Count; i++)
            {
                EfficientAdapter.STData stData = new EfficientAdapter.STData();
                stData.friend = new Defines.STFriend();
                stData.friend.iCommanderUnitId = res.Friends[i].CommanderUnitId;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                stData.friend.iLevel = res.Friends[i].Level;
                stData.friend.strName = res.Friends[i].Name;
                stData.friend.lSuId = res.Friends[i].Suid;
                stData.friend.iTitleId = res.Friends[i].TitleId;
                stData.friend.LastLoginDate = res.Friends[i].LastLoginDate;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                _listRequestFriend.Add(stData);
            }
        }
        if (_IsCommunicateToServer == true)
        {
            _IsCommunicateToServer = false;
        }

        if (_IsFirstExecute_FriendRequests == false)
        {
            _IsFirstExecute_FriendRequests = true;
            Loading.HideSpin();
        }
        if (_IsExucuteRandomSearch == true)
        {
            Loading.HideSpin();
        }
        TweenIn();
    }

    /// <summary>
    /// Replaces the friend-list cache and writes the "count/slots" label. On the first response it
    /// marks the tab loaded and hides the spinner.
    /// </summary>
    public void ResFriendList(FriendListRes res)
    {
        _listFriendList.Clear();

        int iCnt = 0;
        if (res.Friends != null)
        {
            iCnt = res.Friends.Count;
            for (int i = 0; i < res.Friends.Count; i++)
            {
                EfficientAdapter.STData stData = new EfficientAdapter.STData();
                stData.friend = new Defines.STFriend();
                stData.friend.iCommanderUnitId = res.Friends[i].CommanderUnitId;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                stData.friend.lSuId = res.Friends[i].Suid;
                stData.friend.iLevel = res.Friends[i].Level;
                stData.friend.strName = res.Friends[i].Name;
                stData.friend.iTitleId = res.Friends[i].TitleId;
                stData.friend.LastLoginDate = res.Friends[i].LastLoginDate;
                stData.friend.lFriendSn = res.Friends[i].FriendSn;
                _listFriendList.Add(stData);
            }
        }
        AppUI.SetText(_textListCount, iCnt + "/" + SharedData.stPlayer.iFriendSlot);

        if (_IsFirstExecute_FriendList == false)
        {
            _IsFirstExecute_FriendList = true;
            Loading.HideSpin();
        }
        if (_IsExucuteRandomSearch == true)
        {
            Loading.HideSpin();
        }
        if (_IsCommunicateToServer == true)
        {
            _IsCommunicateToServer = false;
        }
        TweenIn();
    }

    /// <summary>
    /// After a request is sent, the candidate with the stored SUID leaves the candidate cache. If
    /// no entry matches, Find returns null and Remove changes nothing.
    /// </summary>
    public void ResFriendRequest(FriendRequestRes res)
    {
        EfficientAdapter.STData stData = _listRandom.Find(id => id.friend.lSuId == _stCurrentData.lSuId);
        if (_listRandom.Count > 0)
        {
            _listRandom.Remove(stData);
        }
        if (_listRequestFriend != null)
        {
            // Fetches the sent-request list again so that tab includes the new request. The flag
            // is not raised for it, so no wait is tied to this reply.
            ProtoHandler._this.ReqFriendRequests();
        }
        SetList(_eType);
    }

    public void ResFriendAllow(FriendAllowRes res)
    {
        // Removes the allowed invitation by friend serial. The new friend reaches the friend list
        // only through the ReqFriendList below.
        EfficientAdapter.STData stData = _listInvitations.Find(id => id.friend.lFriendSn == _stCurrentData.lFriendSn);
        if (_listInvitations.Count > 0)
        {
            _listInvitations.Remove(stData);
        }

        // The friend list is fetched again only if it was already loaded. Otherwise
        // the first visit to that tab fetches it.
        if (_listFriendList.Count > 0 || _IsFirstExecute_FriendList == true)
        {
            _IsCommunicateToServer = true;
            Loading.ShowSpin();
            ProtoHandler._this.ReqFriendList();
        }
        
        StartCoroutine(coWaitForResponce());
    }

    /// <summary>
    /// If a request is outstanding, it waits a single TWEEN_DELAY and does not check the flag
    /// again. It then hides the spinner and redraws the active tab.
    /// </summary>
    private IEnumerator coWaitForResponce()
    {
        if (_IsCommunicateToServer == true)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }

        Loading.HideSpin();
        SetList(_eType);

        yield return null;
    }

    /// <summary>
    /// Removes the rejected entry from the active tab's cache by friend serial and redraws. The
    /// Count checks skip the search on an empty cache.
    /// </summary>
    public void ResFriendReject(FriendRejectRes res)
    {
        switch (_eType)
        {
            case E_SFRIEND_TYPE.CONFIRM_WAIT:
                if (_listInvitations.Count > 0)
                {
                    EfficientAdapter.STData stData = _listInvitations.Find(id => id.friend.lFriendSn == _stCurrentData.lFriendSn);
                    _listInvitations.Remove(stData);
                }
                break;

            case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                if (_listRequestFriend.Count > 0)
                {
                    EfficientAdapter.STData stData = _listRequestFriend.Find(id => id.friend.lFriendSn == _stCurrentData.lFriendSn);
                    _listRequestFriend.Remove(stData);
                }
                break;

            case E_SFRIEND_TYPE.FRIEND_SUMMARY:
                if (_listFriendList.Count > 0)
                {
                    EfficientAdapter.STData stData = _listFriendList.Find(id => id.friend.lFriendSn == _stCurrentData.lFriendSn);
                    _listFriendList.Remove(stData);
                }
                break;

            default:
                Debug.LogError("Inappropriate list was called");
                break;
        }
        SetList(_eType);
    }

    /// <summary>
    /// A reject-all response empties the active tab's cache. On any other tab nothing is cleared,
    /// and the redraw shows the cache as it was.
    /// </summary>
    public void ResFriendRejectAll()
    {
        switch (_eType)
        {
            case E_SFRIEND_TYPE.CONFIRM_WAIT:
                _listInvitations.Clear();
                break;

            case E_SFRIEND_TYPE.APPLICATION_SUMMARY:
                _listRequestFriend.Clear();
                break;
        }

        SetList(_eType);
    }

    /// <summary>
    /// Removes the deleted friend by friend serial and redraws the active tab.
    /// </summary>
    public void ResFriendDelete(FriendDeleteRes res)
    {
        EfficientAdapter.STData stData = _listFriendList.Find(id => id.friend.lFriendSn == _stCurrentData.lFriendSn);
        _listFriendList.Remove(stData);
        SetList(_eType);
    }

    /// <summary>
    /// Builds the detail from the response. The detail view opens only when weapon, top and leg
    /// data are all present.
    /// </summary>
    public void ResFriendDetailData(FriendDetailDataRes res)
    {
        Defines.STFriendDetail stData = new Defines.STFriendDetail(res);
        if (stData.WeaponData == null || stData.TopData == null || stData.LegData == null)
        {
            // The error text lists the three part ids so that the missing part can be found in the
            // log.
            string strLogError =
                TextManager.Get(-1511, TextManager.E_TYPE.ERROR_PROTOCOL).strText
                + "\niWeaponPartsId " + stData.iWeaponPartsId
                + "\niTopPartsId " + stData.iTopPartsId
                + "\niLegPartsId " + stData.iLegPartsId + "\n";
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), strLogError, PopupError.E_ACTION.NONE);
            return;
        }

        // Slides this screen out before opening the detail sub-scene. The "BG_FriendBase" object
        // found by name is passed along with the detail.
        TweenOut();
        GameObject goBasePlate = GameObject.Find("BG_FriendBase");
        App.sceneManager.AddSubScene(gameObject, "SFriend/SFriendDetail", true, false, stData, goBasePlate);
    }


    /// <summary>
    /// Orders rows in descending order. LEVEL puts higher levels first, and LOGIN puts the latest
    /// LastLoginDate first.
    /// </summary>
    public class SortFriend : IComparer<EfficientAdapter.STData>
    {
        private E_SORT_TYPE _eType;
        public SortFriend(int iSort)
        {
            _eType = (E_SORT_TYPE)iSort;
        }

        public int Compare(EfficientAdapter.STData a, EfficientAdapter.STData b)
        {
            int i32Value = 0;
            switch (_eType)
            {
                case E_SORT_TYPE.LEVEL:
                    // Returns -1, 0 or +1. For example, level 30 against 12 gives -1, so the level
                    // 30 row comes first. Equal values give 0.
                    if (a.friend.iLevel > b.friend.iLevel)
                    {
                        i32Value -= 1;
                    }
                    if (a.friend.iLevel < b.friend.iLevel)
                    {
                        i32Value += 1;
                    }
                    break;

                case E_SORT_TYPE.LOGIN:
                    if (a.friend.LastLoginDate.Ticks > b.friend.LastLoginDate.Ticks)
                    {
                        i32Value -= 1;
                    }
                    if (a.friend.LastLoginDate.Ticks < b.friend.LastLoginDate.Ticks)
                    {
                        i32Value += 1;
                    }
                    break;
            }
            return i32Value;
        }
    }

    /// <summary>
    /// Feeds the recycling list view. It renders _listData through a fixed pool of cells and
    /// rebinds each cell to a data position as it scrolls into view.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        private List<STData> _listData = new List<STData>();
        private E_SFRIEND_TYPE _eType;

        public class STData
        {
            public Defines.STFriend friend;
            public STData()
            {

            }
        }

        public EfficientAdapter()
        {

        }

        public void SetData(E_SFRIEND_TYPE eType, List<STData> listData)
        {
            // Stores the caller's list by reference. Later in-place changes to that list show up
            // on the next notify.
            _listData = listData;
            _eType = eType;
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            // Seven cells are built and then reused for every row, whatever the list length.
            return 7;
        }

        public override float getShuttleWidth()
        {
            return 115f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // The prototype is loaded from Resources once, and the caller's ref field keeps it for
            // later calls.
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SFriend/CELL_OR_FRIEND")).GetComponent<RectTransform>();
            }
            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rtCell = (RectTransform)GameObject.Instantiate(rtProto);
            rtCell.name = "c" + iShuttleIdx;

            // Button wiring depends on the tab active when the cell is built. The invitation tab
            // gets accept and delete, the candidate tab's "delete" button sends an accept, and
            // every other tab's "delete" button deletes.
            if (_eType == E_SFRIEND_TYPE.CONFIRM_WAIT)
            {
                rtCell.transform.FindChild("cell/accept").GetComponent<Button>().onClick.AddListener(() => { SFriend._this.OnClickAccept(rtCell); });
                rtCell.transform.FindChild("cell/delete").GetComponent<Button>().onClick.AddListener(() => { SFriend._this.OnClickDelete(rtCell); });
            }
            else if (_eType == E_SFRIEND_TYPE.APPLICATION)
            {
                rtCell.transform.FindChild("cell/delete").GetComponent<Button>().onClick.AddListener(() => { SFriend._this.OnClickAccept(rtCell); });
            }
            else
            {
                rtCell.transform.FindChild("cell/delete").GetComponent<Button>().onClick.AddListener(() => { SFriend._this.OnClickDelete(rtCell); });
            }
            // Clicking the cell body opens the friend's detail on every tab.
            rtCell.transform.FindChild("cell").GetComponent<Button>().onClick.AddListener(() => { SFriend._this.OnclickCell(rtCell); });

            return rtCell;
        }


        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CELL_OR_FRIEND cell = rtCell.GetComponent<CELL_OR_FRIEND>();
            // Binds the recycled cell to the row at iPosition. The cell draws itself from the row
            // data and the tab type.
            cell.Enter(_eType, _listData[iPosition]);
            yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            yield return null;
        }

        /// <summary>
        /// Hides the spinner after each redraw unless the tutorial bit check returns true. In that
        /// case the spinner stays for the tutorial flow.
        /// </summary>
        public override void OnCompleteDataSetChanged()
        {
            int iBitCheck = APPLY_FRIEND_CNT;
            if (TutorialManager.ReqTutorialBitCheck(iBitCheck) == false)
            {
                Loading.HideSpin();
            }
        }
    }

    public enum E_SFRIEND_TYPE
    {
        /// <summary>
        /// Values 0 to 3 match the Toggle0 to Toggle3 indices and the order of the four caches. -1
        /// means no tab.
        /// </summary>
        NONE = -1,
        APPLICATION = 0,    //신청
        CONFIRM_WAIT,       //확인대기
        APPLICATION_SUMMARY,//신청내역
        FRIEND_SUMMARY      //친구목록
    }

    /// <summary>
    /// The row action a yes/no popup is waiting to confirm. ReturnStart reads it.
    /// </summary>
    public enum E_ACCEPT_OR_DELETE
    {
        ACCEPT = 0,
        DELETE,
        DELETE_ALL
    }

    /// <summary>
    /// Index values match the digits in the sort toggle names parsed by OnToggleSortText.
    /// </summary>
    private enum E_SORT_TYPE
    {
        LEVEL = 0,//레벨랭크
        LOGIN,      //로그인
    }
}
