/*
 * Drives the home base screen. On entry it waits for patching, sends the startup server requests
 * once per run, and lets each response handler store its data in SharedData or refresh a UI box. A
 * coroutine then waits for the start-game data, base id and effects, resumes any pending tutorial
 * step, and starts the login-bonus check. After that, ReturnStart chains the follow-up popups by
 * scene name: friend points, tutorial limits, then event announcements. Queued announcements are
 * shown one at a time, and Update polls premium expiry to request fresh base info.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

//------------------------------------------------------------------------------

public class SBase : NUIGameScene
{
    public BaseLeft     _baseLeft;
    public GameObject   _goAdjutant;
    public GameObject   _goRight;
    public GameObject   _goDentan;
    public GameObject   _goBG;
    public GameObject   _goHideCancel;
    public BaseTopbar   _topBar;

    /// <summary>
    /// Static, so the adjutant greeting in OnLoadingHide plays only once per app run, not on every
    /// return to this scene.
    /// </summary>
    static bool         _bSoundOnce      = false;

    /// <summary>
    /// Filled from the start-game response; when its CheckGetFame is set, returning from the login
    /// bonus opens the friend-point popup with its Fame value.
    /// </summary>
    FriendFameData      _stFriendFame    = null;

    /// <summary>
    /// Balloon visibility saved by OnClickHide and restored by OnClickHideCancel; it stays false
    /// until the first hide.
    /// </summary>
    bool _bBalloonState = false;

    public static SBase _this               { get; private set; }
    int             _iUnitSoundSlot     = 0;

    /// <summary>
    /// Static: the first PreStart sends the startup requests, and every later entry calls
    /// ResStartGame(null) instead, reusing what SharedData already holds.
    /// </summary>
    static bool             _bInit  = false;

    /// <summary>
    /// Snapshot of the premium table taken in ResGetRepeatBaseInfo; Update walks these arrays, so
    /// the count must match both array lengths.
    /// </summary>
    int                         _iPremiumListCount  = 0;
    Defines.STPremiumFlag[]     _aPremiums          = null;
    long[]                      _alPremiumTicks     = null;

	/// <summary>
	/// Announcement queue kept across scene instances; ShowAnnounce removes from the front, so
	/// entries appear in the order the server sent them.
	/// </summary>
	public static List<EventAnnounceData> _listAnnounce = new List<EventAnnounceData>();

    //------------------------------------------------------------------------------

    public override bool OnPreDestroy()
    {
        Debug.Log("SBase OnPreDestroy");
        // Schedules the method named OnDestroy to run one second later, and reports false to the
        // caller.
        Invoke("OnDestroy", 1f);
        return false;
    }

    protected override void Awake()
    {
        _this = this;

        base.Awake();

        App.ScreenSleep(-1);

        // Both panels start off-screen (left at x -1100, right at x 1200), the same places TweenIn
        // and TweenInForAdjutant reset them to before sliding in.
        AppUI.SetLocalPosition(_baseLeft.transform,                   -1100f,  float.NaN, float.NaN);
        AppUI.SetLocalPosition(_goRight.transform,  1200f,  float.NaN, float.NaN);
        _goHideCancel.gameObject.SetActive(false);

        // 전투세팅
        if(null == BattleTankManager.instance)
            SRoot._this.gameObject.AddComponent<BattleTankManager>();
    }

   
    public override void Update()
    {
        // Runs every frame once a premium table exists; remaining time is expiry ticks minus
        // server ticks, where 10,000,000 ticks make one second.
        if(null != SharedData.tablePremiumInfo)
        {
            for( int i = 0; i < _iPremiumListCount; ++ i )
            {
                _alPremiumTicks[i] = _aPremiums[i].dExpireTime.Ticks - SharedData.lServerTimeTick;

                TimeSpan timespan = new TimeSpan(_alPremiumTicks[i]);
                // An expired entry requests fresh base info on each frame it stays expired, until
                // ResGetRepeatBaseInfo rebuilds the snapshot arrays.
                if(timespan.TotalSeconds <= 0)
                {
                    ProtoHandler._this.ReqGetRepeatBaseInfo();
                }
            }
        }
    }


    /// <summary>
    /// Called with the name of the sub-scene or popup that closed. LoginBonus, PopFriendPoint and
    /// PopupLF form a chain in which each step either shows its popup or calls ReturnStart for the
    /// next step directly.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        switch (strLastScene)
        {
            case "LoginBonus":
                {
                    // The friend-point popup appears only when the start-game response carried
                    // friend fame with CheckGetFame set.
                    bool bLuckyShow = false;
                    if (null != _stFriendFame)
                    {
                        if (_stFriendFame.CheckGetFame)
                        {
                            bLuckyShow = true;
                        }
                    }

                    // 스페셜 보상이당!!
                    if (true == bLuckyShow)
                        App.sceneManager.AddSubScene(gameObject, "SBase/PopFriendPoint", true, false, _stFriendFame.Fame);
                    else
                        ReturnStart("PopFriendPoint");
                }
                break;

            case "PopFriendPoint":
                {
                    TutorialLimitFunction tlf = gameObject.GetComponent<TutorialLimitFunction>();

                    // Pending tutorial-limit popups are shown; only when none remain does the
                    // chain move on to PopupLF.
                    if(0 != tlf.GetPopupCount())
                    {
                        tlf.SetPopupActive(true);
                    }
                    else
                        ReturnStart("PopupLF");
                }
                break;

            case "PopupLF":
                {
                    TutorialLimitFunction tlf = gameObject.GetComponent<TutorialLimitFunction>();

                    // Last link of the chain: announcements are requested only with no
                    // tutorial-limit popup left and the tutorial sequence at 15 or beyond, the
                    // same threshold CoResStartGame uses for the login bonus.
                    if(0 == tlf.GetPopupCount()
                    && 15 <= SharedData.iTutorialSequence)
                    {
                        Loading.ShowSpin(false);
                        ProtoHandler._this.ReqEventAnnounce(false);
                    }
                }
                break;

            case "SMailBox":
                AppUI.SetBG(name, _goBG, null);
                Loading.HideSpin(false);

                // aParam[0] must be an int notice count; the balloon is updated only if it is
                // already showing.
                if(true == BaseAdjutant._this._goBalloon.activeSelf)
                {
                    int iCount = (int)aParam[0];
                    BaseAdjutant._this.ShowBalloon(iCount);
                }
                
                break;

            // Back from an announcement drama, the music, panels and background undo what
            // ShowAnnounce did before opening it. The next queued announcement is then shown.
            case "SDrama":
                BGMSound();
                TweenInForAdjutant();
                iTween.ColorTo(_goBG, iTween.Hash("a", 1f, "time", TWEEN_DELAY));
                iTween.MoveTo(_goAdjutant, iTween.Hash("y", 0, "easeType", iTween.EaseType.easeInQuart, "time", 0.5f, "delay", 0));

				ShowAnnounce();
                break;

            case "SPlayerinfo":
            case "PopupNotice":
                break;

            case "PopupFuelList":
                break;

            case "PopupFuel":
                // A second parameter of 1 is the not-enough-fuel case; the yes/no popup is given
                // the name GoToShop, which the case below handles.
                if(null != aParam
                && 2 <= aParam.Length)
                {
                    int iOrderID = (int)aParam[1];
                    if(1 == iOrderID)
                    {
                        PopupBoard.InstantiatePopup(gameObject, TextManager.Get((int)ga.networkText.DEFINE.INDEX.FUEL_NOT_ENOUGH, TextManager.E_TYPE.TEXT).strText, "GoToShop", false, Defines.E_POPUP.YES_NO);
                    }
                }
                Loading.HideSpin(false);
                break;

            case "GoToShop":
                // aParam[0] is the yes/no answer; with a second parameter, that parameter is cast
                // to object[] and passed on as the shop scene's arguments.
                bool bYes2 = (bool)aParam[0];
                if(true == bYes2)
                {
                    if(2 == aParam.Length)
                        App.sceneManager.ChangeScene("SShop", false, (object[])aParam[1]);
                    else
                        App.sceneManager.ChangeScene("SShop", false);
                }
                break;

            case "AdjutantList":
            case "SHelp":
                Loading.HideSpin(false);
                break;

            default:
                TweenIn(true);
                Loading.HideSpin(false);
                break;
        }
    }


    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);
        _goDentan.SetActive(false);
        StartCoroutine(CoPreStart2(aoParam));
    }


    IEnumerator CoPreStart2(params object[] aoParam)
    {
        // Nothing is requested until patching has finished.
        while (!GamePatchManager._bComplete)
            yield return null;

        if (false == _bInit)
        {
            _bInit = true;
            
            // Only the first entry sends the six startup requests; their replies arrive in the Res
            // methods below, and ResStartGame with a StartGameRes continues the startup.
            ProtoHandler._this.ReqBaseList();
            ProtoHandler._this.ReqTitleList();
            ProtoHandler._this.ReqGetFuel();
            ProtoHandler._this.ReqGetInventoryList();
            ProtoHandler._this.ReqCheckShopBuyCount();
            ProtoHandler._this.ReqStartGame();
        }
        else
        {
            // A null response marks a re-entry: CoResStartGame then fades the background in and
            // checks the login-bonus day locally.
            ResStartGame(null);
        }

        yield return null;
    }

    void BGMSound()
    {
        // Morning and noon share the day track; any other E_DAY value leaves the current music as
        // it is.
        switch(SharedData.GetDay())
        {
            case Defines.E_DAY.MORNING:
            case Defines.E_DAY.NOON:
                 SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.BASE_DAY);
                break;

            case Defines.E_DAY.EVENING:
                SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.BASE_SUNSET);
                break;

            case Defines.E_DAY.NIGHT:
                SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.BASE_NIGHT);
                break;
        }
    }


    void TweenIn(bool bFade)
    {
        float fDelay = 0f;

        // With bFade the background tweens to white over one second; without it the tween time is
        // 0.
        if (bFade)
        {
            fDelay = 1f;
        }

        iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", fDelay));

        // Positions are reset first, so each slide starts off-screen; both panels then travel to x
        // -411 and x 540 over 0.6 s after a 0.2 s delay.
        AppUI.SetLocalPosition(_baseLeft.transform,                   -1100f,  float.NaN, float.NaN);
        AppUI.SetLocalPosition(_goRight.transform,  1200f,  float.NaN, float.NaN);

        iTween.MoveTo(_baseLeft.gameObject, iTween.Hash("x", -411, "easeType", iTween.EaseType.easeInQuart, "time", 0.6f, "delay", 0.2f));
        iTween.MoveTo(_goRight,     iTween.Hash("x", 540, "easeType", iTween.EaseType.easeInQuart, "time", 0.6f, "delay", 0.2f));

        _topBar.TweenIn();
    }


    public void TweenInForAdjutant()
    {
        // Same slide as TweenIn but without the background tween and with no delay, used after
        // Hide or a drama.
        AppUI.SetLocalPosition(_baseLeft.transform,                   -1100f,  float.NaN, float.NaN);
        AppUI.SetLocalPosition(_goRight.transform,  1200f,  float.NaN, float.NaN);

        iTween.MoveTo(_baseLeft.gameObject, iTween.Hash("x", -411, "easeType", iTween.EaseType.easeInQuart, "time", 0.6f, "delay", 0f));
        iTween.MoveTo(_goRight,     iTween.Hash("x", 540, "easeType", iTween.EaseType.easeInQuart, "time", 0.6f, "delay", 0f));

        _topBar.TweenIn();
    }


    public void TweenOut()
    {
        iTween.MoveTo(_baseLeft.gameObject, iTween.Hash("x", -1111, "easeType", iTween.EaseType.easeInQuart, "time", 0.6f, "delay", 0f));
        iTween.MoveTo(_goRight,     iTween.Hash("x", 1040, "easeType", iTween.EaseType.easeInQuart, "time", 0.6f, "delay", 0f));

        _topBar.TweenOut();
    }


    public void OnClickSortie(RectTransform c)
    {
        App.sceneManager.ChangeScene("SMission");
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_sally);
    }

    
    public void OnClickHide()
    {
        TweenOut();
        _goHideCancel.gameObject.SetActive(true);
       
        GameObject balloonObj = _goAdjutant.GetComponent<BaseAdjutant>()._goBalloon;
        // Balloon visibility is saved before hiding, so OnClickHideCancel restores the same state.
        _bBalloonState = balloonObj.activeSelf;
        
        balloonObj.SetActive(false);
    }

    public void OnClickHideCancel()
    {
        TweenInForAdjutant();
        _goHideCancel.gameObject.SetActive(false);

        GameObject balloonObj = _goAdjutant.GetComponent<BaseAdjutant>()._goBalloon;
        balloonObj.SetActive( _bBalloonState );
    }


    /// <summary>
    /// 결제 완료시 결과 처리
    /// </summary>
    /// <param name="strSku"></param>
    public void OnPurchaseSucceededEvent(string strSku)
    {
        // Registered as the purchase-success delegate in CoResStartGame; the spinner is always
        // hidden, but the top bar refreshes only for a non-null SKU.
        Loading.HideSpin(false);

        if (null != strSku)
        {
            _topBar.SetProperty();
        }
    }
    




    public void ResBaseList(BaseListRes res)
    {
        // A nonzero base id here releases the wait in CoResStartGame before the base effect plays.
        SharedData.stPlayer.iBaseId = res.CurrentBaseId;
        SharedData.stBaseList.Init3(res.Bases);
    }

    public void ResTitleList(TitleListRes res)
    {
    }


    /// <summary>
    /// 연료갱신
    /// </summary>
    public void ResGetFuel(GetFuelRes res)
    {
        // Reads SharedData.stFuel rather than res, so the box shows whatever that shared state
        // holds when the reply arrives.
        BoxFuel._this.SetUIFuel(SharedData.stFuel);
    }

    public void ResGetInventoryList(GetInventoryListRes res)
    {
        // A null list counts as empty; items with no ItemManager record are dropped, each kept
        // entry is typed MATERIAL, and the result replaces the shared inventory list.
        int iCount = 0;
        if(null != res.GetInventoryList)
            iCount = res.GetInventoryList.Count;

        List<Defines.STInventory> listInven = new List<Defines.STInventory>();
        for(int i = 0; i < iCount; ++i)
        {
            InventoryData inventory = res.GetInventoryList[i];

            ItemByteData.Param byteItem = ga.util.Singleton<ItemManager>.instance.Get(inventory.ItemId);
            if(null == byteItem)
                continue;

            Defines.STInventory stInven = new Defines.STInventory(inventory, (int)(Defines.E_INVENTORY_TYPE.MATERIAL));
            listInven.Add(stInven);
        }

        SharedData.stInventoryList.Set(listInven);
    }

    /// <summary>
    /// 잔량갱신
    /// </summary>
    public void ResCheckShopBuyCount(CheckShopBuyCountRes res)
    {
        if(null != res.ShopBuyCountList)
        {
            int iCount = res.ShopBuyCountList.Count;
            for(int i = 0; i < iCount; ++i)
            {
                BuyCountData stCountData = res.ShopBuyCountList[i];
                // Shop records are keyed by the id as a string; ids unknown to ShopManager are
                // skipped.
                ShopByteData.Param stParam = ShopManager.Get(stCountData.ShopId.ToString());

                if(null == stParam)
                    continue;

                stParam.iPlayerBuyCnt = stCountData.PlayerBuyCnt;

                // An item is sold out once the player's count reaches the limit, e.g. limit 3 and
                // 3 bought; this loop only sets the flag and never clears it.
                if(stParam.iPlayerBuyCnt >= stParam.iBuyCnt)
                    stParam.IsSoldOut = true;
            }
        }
    }

    /// <summary>
    /// 게임 시작 정보 응답
    /// </summary>
    public void ResStartGame(StartGameRes res)
    {
        StartCoroutine(CoResStartGame(res));
    }

    IEnumerator CoResStartGame(StartGameRes res)
    {
        _goBG       = transform.FindChild("BG").gameObject;

        AppUI.SetBG(name, _goBG, null);

        // Only a real response (first entry) carries new data: the purchase delegate, friend fame
        // and last cleared story id.
        if (null != res)
        {
            string strUserID = SharedData.authData.strUserId;

            LocalIAPMgr._delegatePurchaseSuccedEvent = OnPurchaseSucceededEvent;

            if (null != res.FriendFame)
            {
                _stFriendFame = new FriendFameData();
                _stFriendFame.CheckGetFame = res.FriendFame.CheckGetFame;
                _stFriendFame.Fame = res.FriendFame.Fame;
            }

            SharedData.iCurrentClearEpisodeId = res.LastStoryId;
        }

        // Waits while the cleared episode id is negative, so the tutorial check below compares
        // against a loaded value.
        while (SharedData.iCurrentClearEpisodeId < 0)
            yield return null;

        bool bFade = false;
        if (null == res)
        {
            bFade = true;
        }

        TweenIn(bFade);

        BoxName._this.SetUI(SharedData.stPlayer);
        BoxFuel._this.SetUIFuel(SharedData.stFuel);
        
        if (null != BaseTopbar._this)
            BaseTopbar._this.SetProperty();

        BaseAdjutant._this.SetAdjutant(SharedData.stPlayer.lAdjutantUnitSn);
        BGMSound();

        // Blocks until ResBaseList has stored a base id; the effect name is built from it, e.g.
        // base 1000 gives Base1000.
        while (SharedData.stPlayer.iBaseId == 0)
            yield return null;

        EffectManager.instance.PlayBaseEffect("Base" + SharedData.stPlayer.iBaseId, _goBG);

        // The loop ends as soon as either the adjutant has loaded or the base effect has
        // completed, since it continues only while both are pending.
        while (!BaseAdjutant._this._bLoadComplete &&
               !EffectManager.instance._bCompleteBase)
            yield return null;

        // The tutorial-limit component is added on the first pass only, and that pass waits until
        // it reports its work done.
        TutorialLimitFunction tlf = gameObject.GetComponent<TutorialLimitFunction>();
        if (null == tlf)
        {
            tlf = gameObject.AddComponent<TutorialLimitFunction>();

            while (false == tlf._bWorkEnd)
                yield return null;
        }

        // Tutorial steps resume only when no TutorialManager exists; the cases that hand control
        // elsewhere end the coroutine, so no loading tip or login bonus follows.
        if (null == TutorialManager._this)
        {
            switch (SharedData.iTutorialSequence)
            {
                case (int)Defines.E_TUTORIAL_SEQ.S10_BASE_1_PREFAB2003:
                case (int)Defines.E_TUTORIAL_SEQ.S14_BASE_2_PREFAB2007:
                    Loading.ShowSpin(false);
                    TutorialManager.ReqTutorialSeqPlay((Defines.E_TUTORIAL_SEQ)SharedData.iTutorialSequence);
                    yield break;

                case (int)Defines.E_TUTORIAL_SEQ.S11_MISSION_1_PREFAB2004:
                case (int)Defines.E_TUTORIAL_SEQ.S12_SORTIE_1_PREFAB2005:
                    App.sceneManager.ChangeScene("SMission");
                    yield break;

                case (int)Defines.E_TUTORIAL_SEQ.S23_FREE_1:
                case (int)Defines.E_TUTORIAL_SEQ.S24_WORLDMAP_PREFAB2015:
                    {
						TutorialLimitFunctionByteData.Param stLimit = TutorialLimitFunctionManager.byteData.param1.Find(a => { return a.iId == (int)Defines.E_TutorialLimitFunctionId.SORTIE_MISSION_MENU; });

                        // Example: with the sortie menu limit at episode 104 and episode 105
                        // cleared, base 1000 plays the world-map tutorial and stops here. Any
                        // other base sets the sequence to MAX and continues.
                        if (stLimit.iEpisodeId <= SharedData.iCurrentClearEpisodeId)
                        {
                            if(SharedData.stPlayer.iBaseId == 1000)
                            {
                                Loading.HideAbsolute();
                                Loading.ShowSpin(false);
                                TutorialManager.ReqTutorialSeqPlay(Defines.E_TUTORIAL_SEQ.S24_WORLDMAP_PREFAB2015);
                                yield break;
                            }
                            else
                                TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.MAX);
                        }
                    }
                    break;
            }
        }

        // OnLoadingHide is passed as the callback for hiding the loading tip.
        Loading.HideTip(false, 2f, OnLoadingHide);

        if (false == STitle._bDebugMode)
        {
            if (15 <= SharedData.iTutorialSequence)
            {
                Loading.ShowSpin(false);

                // The login bonus is requested when the server flag has the LOGIN_BONUS bit set,
                // or on the first entry; on re-entry the stored date decides.
                if ((SharedData.eServerTemp & Defines.E_SERVER_TEMP.LOGIN_BONUS) == Defines.E_SERVER_TEMP.LOGIN_BONUS)
                {
                    ProtoHandler._this.ReqGetLoginBonus();
                }
                else if (null != res)
                {
                    ProtoHandler._this.ReqGetLoginBonus();
                }
                else
                {
                    string strLoginBonus = IniManager.Instance.GetString("loginbonus", "0");
                    long lTick = long.Parse(strLoginBonus);

                    DateTime before = new DateTime(lTick);
                    DateTime now = new DateTime(SharedData.lServerTimeTick);

                    // Both times shift back five hours, so the day turns over at 05:00; 04:30 and
                    // 05:10 on one calendar day thus count as different days. A stored 0 is not
                    // shifted, since DateTime(0) minus five hours is out of range.
                    if(0 != lTick)
                        before = before.AddHours(-5);

                    now = now.AddHours(-5);

                    if (before.Year != now.Year || before.Month != now.Month || before.Day != now.Day)
                    {
                        ProtoHandler._this.ReqGetLoginBonus();
                    }
                    else
                    {
                        // Same day: no request, so the popup chain starts directly as if the bonus
                        // had closed.
                        ReturnStart("LoginBonus", null);
                    }
                }

                ProtoHandler._this.ReqGetRepeatBaseInfo();
            }
            else
            {
                Loading.HideSpin(false);
            }
        }
    }

    public void ResGetStoryMission(GetStoryMissionsRes res)
    {
        Dictionary<sbyte, List<MissionData>> dicMissions = res.Missions;

        // Takes the story mission with episode id 104 and goes straight to the sortie scene on
        // normal difficulty.
        MissionData findStoryMission = dicMissions[(sbyte)Defines.E_MISSION_TYPE.STORY].Find(item => item.EpisodeId == 104);
        Defines.STStoryMission stStoryMissionTemp = new Defines.STStoryMission(findStoryMission);

        SharedData.iDifficultyCurrentmission = (int)Defines.E_DIFFICULTY.NORMAL;
        Defines.E_MISSION missionType = Defines.E_MISSION.STORY;

        // 튜토리얼은 작전개요단계 스킵
        App.sceneManager.ChangeScene("SSortie", false, 0, stStoryMissionTemp, missionType);
        Loading.HideSpin(false);
    }

    void OnLoadingHide()
    {
        // Runs once per app run through the static flag; a missing logintime reads as 0.
        if(false == _bSoundOnce)
        {
            _bSoundOnce = true;

            long lLoginStartTime    = long.Parse(IniManager.Instance.GetString("logintime", "0"));
            // This login's server time is stored only once the last one is read.
            IniManager.Instance.SetString("logintime", SharedData.lServerTimeTick.ToString());
            TimeSpan timespanLogin  = new TimeSpan(lLoginStartTime);

            int iSoundData = SoundData.ADJUTANT.MORNING;
            switch(SharedData.GetDay())
            {
                case Defines.E_DAY.MORNING:     iSoundData = SoundData.ADJUTANT.MORNING;    break;
                case Defines.E_DAY.NOON:        iSoundData = SoundData.ADJUTANT.NOON;       break;
                case Defines.E_DAY.EVENING:     iSoundData = SoundData.ADJUTANT.EVENING;    break;
                case Defines.E_DAY.NIGHT:       iSoundData = SoundData.ADJUTANT.NIGHT;      break;
            }

            TimeSpan timespanNow    = new TimeSpan(SharedData.lServerTimeTick);
            // Whole days are counted from tick 0, so this compares calendar days at midnight,
            // without the five-hour shift used for the login bonus.
            int iDiffDay    = (int)timespanNow.TotalDays - (int)timespanLogin.TotalDays;
           
            // 이제 막 접속을 시작한다. 타이틀도 포함!!
            if(1 <= iDiffDay)
            {
                int iDay = 0;

                // Consecutive-day streak: exactly one day later the login7 counter goes up, and on
                // reaching 7 the every-7-days voice plays and the counter restarts, e.g. 6 becomes
                // 7 then 0. A longer gap writes 0, and a same-day login leaves the counter
                // untouched.
                if(1 == iDiffDay)
                {
                    iDay = IniManager.Instance.GetInt("login7", 0);
                    iDay++;

                    if(7 == iDay)
                    {
                        iSoundData  = SoundData.ADJUTANT.EVERY_7DAYS;
                        iDay        = 0;
                    }
                }

                IniManager.Instance.SetInt("login7", iDay);
            }


            TimeSpan timespanDiff = new TimeSpan(SharedData.lServerTimeTick - lLoginStartTime);
            // More than seven full days since the stored login overrides every other voice; a
            // first run with stored 0 also lands here.
            if(7 < timespanDiff.Days)
            {
                iSoundData = SoundData.ADJUTANT.AFTER_7DAYS;
            }

            _iUnitSoundSlot = SoundOutputManager.PlayVoice(SharedData.stPlayer.lAdjutantUnitSn, iSoundData);

            if(null != PrefabBodyParts._this)
                PrefabBodyParts._this.SetSoundSlot(_iUnitSoundSlot);
        }
    }


    public void ResGetLoginBonus(GetLoginBonusRes res)
    {
        if(null != res)
        {
            // The server's bonus date is stored so that a later re-entry can do the same-day check
            // without a request.
            App.sceneManager.AddSubScene(gameObject, "LoginBonus/LoginBonus", true, false, res);

            IniManager.Instance.SetString( "loginbonus", (res.CurrentDate.Ticks).ToString() );
        }
        else
        {
            // A null reply continues the popup chain as if the bonus had been shown.
            ReturnStart("LoginBonus");
        }
    }

    public void ResFuelTankUse()
    {
        BoxFuel._this.SetUIFuel(SharedData.stFuel);
        _topBar.SetProperty();
    }

    public void ResSetLastEventAnnounce(SetLastEventAnnounceRes res)
    {
        Loading.HideSpin();
    }

    public void ResNewNoticeCount(NewNoticeCountRes res)
    {
        Debug.LogGreen("ResNewNoticeCount  " + res.NewNoticeCount);
        BaseAdjutant._this.ShowBalloon(res.NewNoticeCount);
    }

    public void ResGetRepeatBaseInfo(GetRepeatBaseInfoRes res)
    {
        // Gatya info, when present, updates the matching Gatya setting entry; ids not found are
        // ignored.
        if(null != res.GatyaInfo)
        {
            GatyaSettingByteData.Param gatyaParam = GatyaSettingByteManager.gatyaData.param.Find(res.GatyaInfo.GatyaId);
            if(null != gatyaParam)
                gatyaParam.SetSSR(res.GatyaInfo);
        }

        BaseAdjutant._this.ShowBalloon(res.NewNoticeCount);
        _baseLeft.ResGetRepeatBaseInfo(res.GatyaInfo);

        if(null != res.PremiumInfo)
        {
            List<PremiumFlag>   oData    = res.PremiumInfo;
            int                 iLength = oData.Count;
            // The server's list replaces the earlier one, so an expired premium it renewed or dropped stops the refresh.
            SharedData.tablePremiumInfo.Clear();
            for(int i = 0; i < iLength; ++i)
            {
                Defines.STPremiumFlag       stPremiumFlag = new Defines.STPremiumFlag(oData[i]);
                // Duplicate premium ids keep the first entry.
                if(!SharedData.tablePremiumInfo.GetDictionary().ContainsKey(stPremiumFlag.iPremiumId))
                    SharedData.tablePremiumInfo.Add(stPremiumFlag.iPremiumId, stPremiumFlag);
            }

            // Integer division drops the remainder, e.g. 250 becomes 2.
            SharedData.stPlayer.iAddSuccessionRate  = res.UnitSuccessionRate / 100;
            SharedData.stPlayer.iFriendSlot         = res.FriendSlot;

            if(null != SharedData.tablePremiumInfo)
            {
                // Arrays are rebuilt to the new table size, so Update's loop bound and both arrays
                // stay in step; without PremiumInfo the old snapshot stays.
                _iPremiumListCount  = SharedData.tablePremiumInfo.GetCount();
                _aPremiums = new Defines.STPremiumFlag[_iPremiumListCount];
                _alPremiumTicks = new long[_iPremiumListCount];
            }


            for( int i = 0; i < _iPremiumListCount; ++ i )
            {
                _aPremiums[i] = SharedData.tablePremiumInfo.GetList()[i];
            }
        }

    }

	
	public void ResEventAnnounce(EventAnnounceRes res)
    {
        Loading.HideSpin();
        // The spinner is hidden even when the list is null, in which case nothing is queued or
        // shown.
        if(null != res.AnnounceList)
        {
			Debug.Log("ResEventAnnounce [" + res.AnnounceList.Count +"]");
            for(int i=0;i< res.AnnounceList.Count;i++)
            {
				EventAnnounceData data = res.AnnounceList[i];
				Debug.Log(i+"  "+ data.AnnounceSn + ",  " + data.AnnounceType + ",  " + data.AnnounceInfo + ",  " + data.RedirectInfo);
				
				// Each entry is copied field by field onto the end of the shared queue, then only
				// the first queued entry is shown.
				EventAnnounceData stEventAnnounce = new EventAnnounceData();
				stEventAnnounce.AnnounceSn = data.AnnounceSn;
				stEventAnnounce.AnnounceType = data.AnnounceType;
				stEventAnnounce.AnnounceInfo = data.AnnounceInfo;
				stEventAnnounce.RedirectInfo = data.RedirectInfo;
				_listAnnounce.Add(stEventAnnounce);
            }
			
			ShowAnnounce();
        }
    }
	
	/// <summary>
	/// Returns the dequeued announcement, or null when the queue is empty or a drama id fails to
	/// parse.
	/// </summary>
	public EventAnnounceData ShowAnnounce()
	{
		Debug.Log("ShowAnnounce "+_listAnnounce.Count);
		EventAnnounceData stEventAnnounce = null;
		if(0 < _listAnnounce.Count)
		{
			stEventAnnounce = _listAnnounce[0];
			// Removed before handling, so an entry that fails or has an unknown type is dropped
			// rather than retried.
			_listAnnounce.RemoveAt(0);
			
			switch( (Defines.E_ANNOUNCE_TYPE)stEventAnnounce.AnnounceType )
			{
				case Defines.E_ANNOUNCE_TYPE.DRAMA:
				{
                    int iStoryId;

                    try
                    {
                        // For a drama, AnnounceInfo holds the story id; anything int.Parse rejects
                        // opens an error popup listing the entry's fields.
                        iStoryId = int.Parse(stEventAnnounce.AnnounceInfo);
                    }
                    catch
                    {
                        PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "wrong value : " + stEventAnnounce.AnnounceSn + ",  " + stEventAnnounce.AnnounceType + ",  " + stEventAnnounce.AnnounceInfo + ",  " + stEventAnnounce.RedirectInfo, PopupError.E_ACTION.NONE);
                        return null;
                    }

					// Music stops, the panels slide out and the background fades to alpha 0 before
					// the drama opens; ReturnStart's SDrama case reverses this.
					SoundManager.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM);
					Loading.ShowTip();
					TweenOut();
					iTween.ColorTo(_goBG, iTween.Hash("a", 0f, "time", TWEEN_DELAY));
					App.sceneManager.AddSubScene(gameObject, "SDrama", true, false, iStoryId, Defines.E_EPISODE_TYPE.BASE_ANNOUNCE, stEventAnnounce.AnnounceSn);
				}
					break;
				
				case Defines.E_ANNOUNCE_TYPE.WEB:
				{
                    // A web announcement loads AnnounceInfo as its address; unlike a drama, it
                    // does not lead on to the next queued entry here.
                    UniWebView uniWebView = SWebview._this.OpenWebView(SWebview.E_TYPE.ANNOUNCE, TextManager.Get((int)Defines.E_TEXT.WINDOW_NAME, TextManager.E_TYPE.TEXT).strText, stEventAnnounce);
					if(null != uniWebView)
					{
                        Debug.Log(stEventAnnounce.AnnounceInfo + "  " + _listAnnounce.Count);
						uniWebView.Load(stEventAnnounce.AnnounceInfo);
                        uniWebView.Show();
					}
				}
					break;
			}
		}
        return stEventAnnounce;
	}
}
