/*
 * Shows the adjutant's notice popup, a scrolling list of announcement rows built from static
 * announce data, with per-type counts and notice entries refreshed from the server. Awake fills
 * the shared static _listPre/_listPreDic once, Start loads the images and tweens the popup in, and
 * the finished tween sends a notice-list request carrying the last seen hash. ResNoticeList
 * updates counts and notice tables in the shared entries, then RedrawList flattens them into
 * _listDraw, which EfficientAdapter feeds to recycled cells. Taps on cells come back through
 * OnClickCell, which opens scenes or web views first by announcement type and then by notice type.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class PopupNotice : NUIPopupScene
{
    /// <summary>
    /// Set in Awake to the latest instance; EfficientAdapter wires each new cell's click handler
    /// through it, so a cell calls OnClickCell on whichever popup was current when the cell was
    /// built.
    /// </summary>
    public static PopupNotice _this;

    public NUIListViewVertical _lvNotice;

    /// <summary>
    /// Created in Awake and bound to _lvNotice there; RedrawList hands it _listDraw by reference.
    /// </summary>
    public EfficientAdapter _adapter;

    public RawImage _imgAdjutant;
    public RawImage _imgWorldmap;

    /// <summary>
    /// Fetched from this GameObject the first time a PROGRESS row is tapped.
    /// </summary>
    public AdjutantNoticeMoveScene _moveScene;

    /// <summary>
    /// Latches after the first PROGRESS tap so only one scene move happens per popup instance;
    /// nothing in this class resets it.
    /// </summary>
    bool _bOnce;

    /// <summary>
    /// Proxy for the MAIL_BOX entry's iCount in the shared dictionary: it reads 0 and ignores
    /// writes when the announce data has no MAIL_BOX row, so callers need no existence check.
    /// </summary>
    [HideInInspector]
    public int _iMailBoxCount
    {
        get
        {
            if (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.MAIL_BOX))
                return (_listPreDic[(int)E_ADJUTANT_ANNOUNCE.MAIL_BOX].iCount);
            return (0);
        }

        set
        {
            if (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.MAIL_BOX))
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.MAIL_BOX].iCount = value;
        }
    }

    /// <summary>
    /// Members are cast to int as keys of _listPreDic, so reordering them changes which stored
    /// entry each key finds; announce data rows carry one of these as eType.
    /// </summary>
    public enum E_ADJUTANT_ANNOUNCE
    {
        ADJUTANT_SAY,
        IMPORTANT,
        MAIL_BOX,
        RANKING_WEB,
        BOARD_WEB,
        HELP,
        MISSION,
        FRIEND,
        QUEST,
        ARCIHEVEMENT,
        BENEFIT_INFO,
        OTHER_INFO,
        PROGRESS,
        Youtube,

        CLOSE
    }

    /// <summary>
    /// Per-type state kept in the static lists across popup instances: the flag and count come from
    /// ResNoticeList, and tableNotice is filled only for IMPORTANT and PROGRESS.
    /// </summary>
    public class STPreList
    {
        public bool bNew;
        public E_ADJUTANT_ANNOUNCE eType;
        public int iCount;
        public AdjutantAnnounceByteData.Param stAnnounceData;
        public Table<int, STNotice> tableNotice;
    }

    /// <summary>
    /// One row of the drawn list: either a type header (stNotice null, iImageGrpId 0) or a notice
    /// under IMPORTANT/PROGRESS (iImageGrpId 1, or 2 for the last notice of its group).
    /// </summary>
    public class STDrawList
    {
        public bool bNew;
        public E_ADJUTANT_ANNOUNCE eType;
        public int iCount;
        public int iImageGrpId;
        public AdjutantAnnounceByteData.Param stAnnounceData;
        public STNotice stNotice;
    }

    /// <summary>
    /// Display copy of one server notice; ResNoticeList fills IMPORTANT notices with Set_Type1 and
    /// PROGRESS notices with Set_Type2.
    /// </summary>
    [System.Serializable]
    public class STNotice
    {
        public int iNoticeSn;
        public bool bNew;
        public string strContents;
        public int iImportance;
        public NoticeType eNoticeType;
        public System.DateTime UpdateDate;
        public string strUrl;

        public int iMessageId;
        public int iParam2;
        public int iParam3;
        public string ViewType;

        public void Set_Type1(NoticeData notice)
        {
            try
            {
                // Contents may be a JSON object keyed by the lowercase language text; the entry
                // for the current language becomes the shown text. Any parse failure lands in the
                // catch and the raw string is shown instead.
                SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(notice.Contents);
                strContents = jsonNode[App.language.GetLowerText()];
            }
            catch
            {
                strContents = notice.Contents;
            }
            iImportance = notice.Importance;
            iNoticeSn = notice.NoticeSn;
            eNoticeType = (NoticeType)notice.NoticeType;
            UpdateDate = notice.UpdateDate;
            strUrl = notice.URLstr;
            bNew = notice.NewParam;
            iMessageId = notice.messageId;
            iParam2 = notice.param2;
            iParam3 = notice.param3;
            ViewType = notice.ViewType;
        }

        public void Set_Type2(NoticeData notice)
        {
            // PROGRESS notices are decoded by AdjutantMessageExtended rather than by language
            // lookup; the other fields are copied exactly as in Set_Type1.
            strContents = AdjutantMessageExtended.processDecodeJson(notice.Contents);
            iImportance = notice.Importance;
            iNoticeSn = notice.NoticeSn;
            eNoticeType = (NoticeType)notice.NoticeType;
            UpdateDate = notice.UpdateDate;
            strUrl = notice.URLstr;
            bNew = notice.NewParam;
            iMessageId = notice.messageId;
            iParam2 = notice.param2;
            iParam3 = notice.param3;
            ViewType = notice.ViewType;
        }
    }



    /// <summary>
    /// Static so the entries and their counts survive closing and reopening the popup; the list and
    /// the dictionary hold the same STPreList objects, so an update made through the dictionary
    /// shows up in list order.
    /// </summary>
    public static List<PopupNotice.STPreList> _listPre;
    public static Dictionary<int, PopupNotice.STPreList> _listPreDic;
    public static string _strUnitText = string.Empty;

    List<STDrawList> _listDraw;

    /// <summary>
    /// Hash of the last applied notice list; static so a reopened popup sends it again and an
    /// unchanged server list skips the rebuild in ResNoticeList.
    /// </summary>
    static long _lHash;
    /// <summary>
    /// True while the tween-in runs; OnClickBG ignores taps until OnTweenInComplete clears it.
    /// </summary>
    bool _bTweenRun;

    /// <summary>
    /// Orders higher iImportance first, then newer UpdateDate first; the importance step of 1000
    /// outweighs the date step of 100. Example: a with importance 3 but older than b with
    /// importance 1 gives -1000 + 100 = -900, so a sorts first. Equal importance and equal date
    /// give 0.
    /// </summary>
    public class SortMessage : IComparer<STNotice>
    {
        public int Compare(STNotice a, STNotice b)
        {
            int i32Result = 0;

            if (a.iImportance > b.iImportance)
            {
                i32Result += -1000;
            }
            else if (a.iImportance < b.iImportance)
            {
                i32Result += 1000;
            }

            if (a.UpdateDate > b.UpdateDate)
            {
                i32Result += -100;
            }
            else if (a.UpdateDate < b.UpdateDate)
            {
                i32Result += 100;
            }

            return (i32Result);
        }
    }

    /// <summary>
    /// Shrinks the popup instead of destroying it at once; the destroy happens in
    /// OnTweenOutComplete when the tween ends, and the adjutant view is tweened back in alongside.
    /// </summary>
    public override bool OnPreDestroy()
    {
        Debug.Log("OnPreDestroy");

        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME,
            "oncompletetarget", this.gameObject, "oncomplete", "OnTweenOutComplete"));

        BaseAdjutant._this.TweenIn();
        return false;
    }

    #region Awake / Start / TweenIn / TweenOut
    protected override void Awake()
    {
        _this = this;

        base.Awake();

        // The static lists are created only on the first Awake and reused by later instances,
        // while each instance gets a fresh _listDraw.
        if (null == _listPre)
        {
            _listPre = new List<STPreList>();
            _listPreDic = new Dictionary<int, STPreList>();
        }
        _listDraw = new List<STDrawList>();

        // The entries are built only once, from the announce table in its given order, which
        // becomes the display order in RedrawList. BOARD_WEB, BENEFIT_INFO and OTHER_INFO rows are
        // skipped, so they get no entry and no dictionary key.
        if (0 == _listPre.Count)
        {
            int iCount = AdjutantAnnounceManager.stData.param.Count;
            for (int i = 0; i < iCount; ++i)
            {
                AdjutantAnnounceByteData.Param stAnnounceData = AdjutantAnnounceManager.stData.param[i];
                if (E_ADJUTANT_ANNOUNCE.BOARD_WEB == stAnnounceData.eType ||
                    E_ADJUTANT_ANNOUNCE.BENEFIT_INFO == stAnnounceData.eType ||
                    E_ADJUTANT_ANNOUNCE.OTHER_INFO == stAnnounceData.eType)
                {
                }
                else
                {
                    STPreList stPre = new STPreList();
                    stPre.stAnnounceData = stAnnounceData;
                    stPre.eType = stAnnounceData.eType;
                    _listPre.Add(stPre);


                    // Dictionary.Add throws on a repeated key, so the announce table may hold at
                    // most one kept row per eType.
                    _listPreDic.Add((int)stPre.eType, stPre);

                }
            }
        }

        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_lvNotice);
    }

    public override void Start()
    {
        base.Start();

        Debug.Log("PopupAdjutant start");

        // Both images are fetched per language from a folder named after the lowercase language
        // text.
        string strLanguage = App.language.GetLowerText();
        string strImagePath = string.Format("res/popup_adjutant/{0}/", strLanguage);

        AppUI.SetImageByWWW(_imgAdjutant.gameObject, strImagePath, string.Format("adjutant_ch_adjutant_{0}.png", strLanguage));
        AppUI.SetImageByWWW(_imgWorldmap.gameObject, strImagePath, string.Format("adjutant_worldmap_{0}.png", strLanguage));

        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_window_on);

        TweenIn();
    }

    /// <summary>
    /// Sends the cached hash so ResNoticeList can tell whether the server list changed; it runs
    /// only once the tween-in has finished.
    /// </summary>
    void Init()
    {
        ProtoHandler._this.ReqNoticeList(_lHash);
    }



    /// <summary>
    /// With no arguments the popup first snaps to 0.01 scale so it grows from nearly nothing; with
    /// arguments it grows from its current scale.
    /// </summary>
    public void TweenIn(params object[] param)
    {
        if (0 == param.Length)
            AppUI.SetLocalScale(transform, 0.01f, 0.01f); 

        _bTweenRun = true;

        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME,
            "oncompletetarget", this.gameObject, "oncomplete", "OnTweenInComplete"));
    }

    public void OnTweenInComplete(params object[] param)
    {
        _bTweenRun = false;

        Init();
    }

    /// <summary>
    /// Completes the close started in OnPreDestroy.
    /// </summary>
    void OnTweenOutComplete()
    {
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// End of the shrink started by OnClickAdjutant: re-enables the adjutant button disabled there
    /// and hides the popup rather than destroying it.
    /// </summary>
    void OnTweenScale()
    {
        _imgAdjutant.GetComponent<Button>().interactable = true;
        this.gameObject.SetActive(false);
    }
    #endregion

    #region  OnClick
    /// <summary>
    /// Shows a spinner, leaves the scene and asks for the new-notice count. The rt argument is not
    /// read, which is why the CLOSE row can pass null.
    /// </summary>
    public void OnClickBG(RectTransform rt)
    {
        if (true == _bTweenRun)
            return;

        Debug.Log("OnClickBG ");
        Loading.ShowSpin();
        App.sceneManager.BackScene();
        ProtoHandler._this.ReqNewNoticeCount();
    }

    public void OnClickAdjutant()
    {
        Debug.LogCyan( "OnClickAdjutant" );

        // Acts only when the FARION_TALK tutorial check returns false; otherwise the tap does
        // nothing.
        if (TutorialManager.ReqTutorialBitCheck(TutorialManager.E_TUTORIAL_GIUD_TYPE.FARION_TALK) == false)
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "easeType", iTween.EaseType.easeInQuart, "time", 0.5f,
                "oncompletetarget", this.gameObject, "oncomplete", "OnTweenScale"));

            SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_pentouch);

            _imgAdjutant.GetComponent<Button>().interactable = false;

            Loading.ShowSpin();

            App.sceneManager.AddSubScene(SBase._this.gameObject, "SBase/AdjutantList", true);
        }
    }

    public void OnClickWorldMap()
    {
        Loading.ShowTip();

        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_pentouch);

        App.sceneManager.ChangeScene("SWorldMap", true);
    }

    /// <summary>
    /// Handles a row tap in two stages: the first switch acts on the row's announcement type, the
    /// second on its notice type when the row carries a notice. A notice row under IMPORTANT
    /// therefore does nothing in the first switch and opens its web view in the second. Returns
    /// false in every case.
    /// </summary>
    public bool OnClickCell(STDrawList stDraw)
    {
        switch (stDraw.stAnnounceData.eType)
        {
            case PopupNotice.E_ADJUTANT_ANNOUNCE.IMPORTANT:
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.PROGRESS:

                if (_bOnce == false)
                {
                    Debug.LogYellow("Adjutant Notice  " + stDraw.stNotice.iMessageId + " " + stDraw.stNotice.iParam3 + " " + stDraw.stNotice.iParam2);

                    _moveScene = this.GetComponent<AdjutantNoticeMoveScene>();
                    _moveScene.Move(stDraw.stNotice.iMessageId, stDraw.stNotice.iParam3, stDraw.stNotice.iParam2);

                    _bOnce = true;
                }
                
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.RANKING_WEB:
                {
                    // The URL is base + language node + suid query, for example
                    // base/JpnIndex?suid=123 for Japanese; languages other than KOR, JPN and ENG
                    // fall back to /KorIndex.
                    string strRankingUrl = App.gameConfig.GetString("urlrankingserver");
                    string strParam = string.Format("suid={0}", SharedData.stPlayer.lSuid);

                    UniWebView uniWebView = SWebview._this.OpenWebView(SWebview.E_TYPE.Ranking, TextManager.Get(904, TextManager.E_TYPE.TEXT).strText, null);
                    if (null != uniWebView)
                    {
                        string strNodeName = "/KorIndex";
                        if (App.language.Get() == Language.E_LANGUAGE.KOR)
                        {
                            strNodeName = "/KorIndex";
                        }
                        else if (App.language.Get() == Language.E_LANGUAGE.JPN)
                        {
                            strNodeName = "/JpnIndex";
                        }
                        else if (App.language.Get() == Language.E_LANGUAGE.ENG)
                        {
                            strNodeName = "/EngIndex";
                        }

                        uniWebView.Load(string.Format("{0}{1}?{2}", strRankingUrl, strNodeName, strParam));
                        uniWebView.Show();
                    }
                }
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.BOARD_WEB:
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.BENEFIT_INFO:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.OTHER_INFO:
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.MAIL_BOX:
                if(TutorialManager.ReqTutorialBitCheck(TutorialManager.E_TUTORIAL_GIUD_TYPE.FARION_MAIL) == false)
                {
                    string strSceneUrl;
                    int iParam;

                    // Parsing splits the row's scene URL into a scene path and an int parameter.
                    // Only the parameter is used here, because the mail box path is fixed, and -1
                    // means none, so the mail box then opens without the Notice argument.
                    App.sceneManager.Parsing(stDraw.stAnnounceData.strSceneUrl, out strSceneUrl, out iParam);

                    if (iParam == -1)
                    {
                        App.sceneManager.AddSubScene(SBase._this.gameObject, "SBase/SMailBox", true, false);
                    }
                    else
                    {
                        App.sceneManager.AddSubScene(SBase._this.gameObject, "SBase/SMailBox", true , false, "Notice", iParam);
                    }
                }

                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.HELP:
                // Opens help only when the FARION_QUEST tutorial check returns false.
                if(TutorialManager.ReqTutorialBitCheck(TutorialManager.E_TUTORIAL_GIUD_TYPE.FARION_QUEST) == false)
                    App.sceneManager.AddSubScene(SBase._this.gameObject, "SHelp/SHelp", true, false);

                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.MISSION:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.FRIEND:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.QUEST:
            case PopupNotice.E_ADJUTANT_ANNOUNCE.ARCIHEVEMENT:
                {
                    string strSceneUrl;
                    int iParam;

                    // Here the parsed scene path is the target, and the parameter is passed as
                    // Notice only when it is not -1.
                    App.sceneManager.Parsing(stDraw.stAnnounceData.strSceneUrl, out strSceneUrl, out iParam);

                    if(iParam == -1)
                    {
                        App.sceneManager.ChangeScene(strSceneUrl, false);
                    }
                    else
                    {
                        App.sceneManager.ChangeScene(strSceneUrl, false, "Notice", iParam);
                    }
                }
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.Youtube:

                {
                    // Same language fallback as the ranking case: unknown languages use /kor.
                    string strYoutubeUrl = App.gameConfig.GetString("url_youtubelist");

                    UniWebView uniWebView = SWebview._this.OpenWebView(SWebview.E_TYPE.DEFAULT, TextManager.GetNewAddText(1000007).strText, null);
                    if (null != uniWebView)
                    {
                        string str = "/kor";
                        if (App.language.Get() == Language.E_LANGUAGE.KOR)
                        {
                            str = "/kor";
                        }
                        else if (App.language.Get() == Language.E_LANGUAGE.JPN)
                        {
                            str = "/jpn";
                        }
                        else if (App.language.Get() == Language.E_LANGUAGE.ENG)
                        {
                            str = "/eng";
                        }

                        uniWebView.Load(string.Format("{0}{1}", strYoutubeUrl, str));
                        uniWebView.Show();
                    }
                }
                break;

            case PopupNotice.E_ADJUTANT_ANNOUNCE.CLOSE:
                // Reuses the background tap, so it is blocked during the tween-in like any
                // background tap.
                OnClickBG(null);
                break;
				default:
						break;
        }

        if (null != stDraw.stNotice)
        {
            switch (stDraw.stNotice.eNoticeType)
            {
                case NoticeType.GlobalNotice:
                    {
                        UniWebView uniWebView = SWebview._this.OpenWebView(SWebview.E_TYPE.Notice, TextManager.Get(902, TextManager.E_TYPE.TEXT).strText, null);
                        if (null != uniWebView)
                        {
                            // ViewType is compared case-insensitively. The value web loads the
                            // notice page by serial number, for example url_notice/42 for NoticeSn
                            // 42, while any other value treats strUrl as HTML markup and loads it
                            // directly.
                            string strNoticeType = stDraw.stNotice.ViewType.ToLower();
                            if (0 == strNoticeType.CompareTo("web"))
                            {
                                string strNoticeUrl = App.gameConfig.GetString("url_notice");
                                string strUrl = string.Format("{0}/{1}", strNoticeUrl, stDraw.stNotice.iNoticeSn);
                                uniWebView.Load(strUrl);
                            }
                            else
                            {
                                uniWebView.LoadHTMLString(stDraw.stNotice.strUrl, string.Empty);
                            }
                            uniWebView.Show();
                        }
                    }
                    
                    break;
            }
        }

        return (false);
    }
    #endregion

    public void ResNoticeList(NoticeListRes res)
    {
        // 공지사항 목록갱신
        if (null != res && _lHash != res.Hash)
        {
            _lHash = res.Hash;

            // A count is applied only when it is positive and the type has an entry; a zero count
            // leaves the previous flag and count in the static entry unchanged.
            if ((0 < res.MailBoxCount) && (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.MAIL_BOX)))
            {
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.MAIL_BOX].bNew = true;
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.MAIL_BOX].iCount = res.MailBoxCount;
            }

            if ((0 < res.NotRewardRaidCount) && (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.MISSION)))
            {
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.MISSION].bNew = true;
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.MISSION].iCount = res.NotRewardRaidCount;
            }

            if ((0 < res.FriendReqCount) && (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.FRIEND)))
            {
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.FRIEND].bNew = true;
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.FRIEND].iCount = res.FriendReqCount;
            }

            if ((0 < res.QuestCount) && (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.QUEST)))
            {
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.QUEST].bNew = true;
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.QUEST].iCount = res.QuestCount;
            }

            if ((0 < res.AchievementCount) && (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.ARCIHEVEMENT)))
            {
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.ARCIHEVEMENT].bNew = true;
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.ARCIHEVEMENT].iCount = res.AchievementCount;
            }

            // Each list received replaces the type's whole notice table, so notices missing from
            // the response disappear; a null list keeps the old table.
            if ((null != res.NoticeList) && (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.IMPORTANT)))
            {
                int iCountR = res.NoticeList.Count;
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.IMPORTANT].tableNotice = new Table<int, STNotice>();

                for (int k = 0; k < iCountR; ++k)
                {
                    NoticeData notice = res.NoticeList[k];

                    STNotice sTNotice = new STNotice();
                    sTNotice.Set_Type1(notice);
                    _listPreDic[(int)E_ADJUTANT_ANNOUNCE.IMPORTANT].tableNotice.Add(notice.NoticeSn, sTNotice);
                }
            }

            if ((null != res.PlayNoticeList) && (true == _listPreDic.ContainsKey((int)E_ADJUTANT_ANNOUNCE.PROGRESS)))
            {
                int iCountR = res.PlayNoticeList.Count;
                _listPreDic[(int)E_ADJUTANT_ANNOUNCE.PROGRESS].tableNotice = new Table<int, STNotice>();
                for (int k = 0; k < iCountR; ++k)
                {
                    NoticeData notice = res.PlayNoticeList[k];
                    
                    STNotice sTNotice = new STNotice();
                    sTNotice.Set_Type2(notice);
                    _listPreDic[(int)E_ADJUTANT_ANNOUNCE.PROGRESS].tableNotice.Add(notice.NoticeSn, sTNotice);
                }
            }
        }

        // Redrawn even when res is null or the hash matches, so in those cases the list shows the
        // cached entries.
        RedrawList();
    }

    public void ResAdjutantNotice(AdjutantNoticeRes res)
    {
    }

    public void ResRankWeekly(RankWeeklyRes res)
    {
    }
    
    /// <summary>
    /// Flattens _listPre into _listDraw: each entry gives a header row, then IMPORTANT and PROGRESS
    /// add one row per stored notice. Example: an IMPORTANT entry with three notices adds a header
    /// with image group 0, then notice rows with 1, 1 and 2.
    /// </summary>
    public void RedrawList()
    {
        _listDraw.Clear();

        int iCount = _listPre.Count;
        for (int i = 0; i < iCount; ++i )
        {
            STPreList stPre = _listPre[i];

            STDrawList stDraw = new STDrawList();
            stDraw.stAnnounceData = stPre.stAnnounceData;
            stDraw.bNew = stPre.bNew;
            stDraw.eType = stPre.eType;
            stDraw.iCount = stPre.iCount;

            //최초 NOTICE
            stDraw.iImageGrpId = 0;

            // With bVisibleCheck set, the header appears only while its count is positive; without
            // it the header is always added. The notice rows below are added either way.
            if (stDraw.stAnnounceData.bVisibleCheck)
            {
                if (0 < stDraw.iCount)
                {
                    _listDraw.Add(stDraw);
                }
                    
            }
            else
            {
                _listDraw.Add(stDraw);
            }

            switch (stDraw.stAnnounceData.eType)
            {
                case E_ADJUTANT_ANNOUNCE.IMPORTANT:
                case E_ADJUTANT_ANNOUNCE.PROGRESS:
                    if (null != stPre.tableNotice)
                    {
                        // Row order follows whatever order tableNotice.GetList returns.
                        List<STNotice> list = stPre.tableNotice.GetList();
                        int iCountN = list.Count;
                        for (int k = 0; k < iCountN; ++k )
                        {
                            stDraw = new STDrawList();
                            stDraw.stAnnounceData = stPre.stAnnounceData;
                            stDraw.stNotice = list[k];

                            // The last notice of the group gets image group 2 and the others 1.
                            if ((k + 1) == iCountN)
                            {
                                stDraw.iImageGrpId = 2;
                            }
                            else
                            {
                                stDraw.iImageGrpId = 1;
                            }
                            _listDraw.Add(stDraw);
                        }
                    }
                    break;
            }
        }

        // The adapter keeps this same list object, so later edits to _listDraw reach it;
        // notifyDataSetChanged then rebinds the visible cells.
        _adapter.SetData(_listDraw);
        _adapter.notifyDataSetChanged(true);
    }

    /// <summary>
    /// Feeds _listDraw to the scroll view by recycling a fixed set of cell views (shuttles): views
    /// are built once from a cached prefab and rebound to data positions as they scroll in and out.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        List<STDrawList> _listData;

        /// <summary>
        /// Clears the shared list, which is the popup's own _listDraw.
        /// </summary>
        public void OnDestroy()
        {
            _listData.Clear();
        }

        public void SetData(List<STDrawList> listData)
        {
            _listData = listData;
        }

        public override int getCount()
        {
            return (_listData.Count);
        }

        public override int getShuttleCount()
        {
            // Seven cell views are created and reused for any number of rows.
            return (7);
        }

        public override float getShuttleWidth()
        {
            return (88f);
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // The prefab is loaded once and kept in the caller's rtProto through the ref
            // parameter; later calls return it directly.
            if (null == rtProto)
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SBase/CellNoticeEx")).GetComponent<RectTransform>();
            
            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rt = (RectTransform)GameObject.Instantiate(rtProto);
            rt.name = "c" + iShuttleIdx;

            CellNoticeEx cell = rt.GetComponent<CellNoticeEx>();
            cell.Init();

            // Both click targets of each cell route to the popup held in _this when the view is
            // built.
            cell._cell2._funcCell = PopupNotice._this.OnClickCell;
            cell._cell3._funcCell = PopupNotice._this.OnClickCell;
            
            return rt;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            // Binds row iPosition of the current data list; the yield lets the caller run this as
            // a coroutine step.
            STDrawList stDraw = _listData[iPosition];

            CellNoticeEx cell = rtCell.GetComponent<CellNoticeEx>();
            cell.Enter(stDraw);

            yield return (null);
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellNoticeEx cell = rtCell.GetComponent<CellNoticeEx>();
            cell.Out();

            yield return (null);
        }

        public override void OnCompleteDataSetChanged()
        {
            // Hides the spinner once the list has been rebound.
            Loading.HideSpin();
        }
    }
}
