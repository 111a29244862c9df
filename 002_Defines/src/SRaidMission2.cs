/*
 * Shows one raid mission's detail panel. PreStart reads the mission from aoParam[0], fills labels,
 * the per-boss HP gauge, the difficulty icon and the fuel cost, then slides panels in and requests
 * mission info. Update shows the time left until EndDate, measured against server time. Clicking
 * the cell checks fuel: with enough, the panels slide out and SSortie opens; otherwise a fuel-item
 * list or a shop prompt opens. Server responses fill the point and MVP labels and the attendee
 * popup, and ReturnStart handles returns from sortie, fuel and shop prompts before sliding back
 * in.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Defines;
using System.Collections.Generic;

public class SRaidMission2 : NUIGameScene
{
    /// <summary>
    /// Set in Awake.
    /// </summary>
    public static SRaidMission2 _this { get; protected set; }

    public GameObject _goLeft;
    public GameObject _goRight;
    public GameObject _goPanel;
    public Text _txtTitleTTPoint;
    public Text _txtTitleAttend;
    public Text _txtTitleMVPName;
    public Text _txtTitlePoint;
    public Text _txtTTPoint;
    public Text _txtAttend;
    public Text _txtMVPName;
    public Text _txtPoint;
    public Image _imgGauge;
    public Image _imgHeroFace;
    public Text _txtMissionSituation;
    public Text _txtMissionAttend;
    public Text _txtFirstAttend;
    public Text _txtMissionName;
    public Text _txtGauge;
    public Mask _mask;

    /// <summary>
    /// Set from aoParam[0] in PreStart or replaced by Refresh.
    /// </summary>
    public STRaidMission _stRaidMission;
    /// <summary>
    /// Text 43000; TweenPanel uses its character count to size the panel.
    /// </summary>
    string _strMissionAttend;
    /// <summary>
    /// Four difficulty icons, loaded once and shared by all instances. They are indexed by
    /// iDifficulty, so valid values are 0 to 3.
    /// </summary>
    static Sprite[] _asprDiff;

    /// <summary>
    /// Looked up in PreStart; Update does nothing until this is set.
    /// </summary>
    Text _txtToEnd;

    [HideInInspector]
    public List<STRaidFriendListData> _listAttendFriends;
    /// <summary>
    /// Set when the countdown reaches zero, which stops further label updates.
    /// </summary>
    bool _IsTimeEnd = false;

    /// <summary>
    /// Slides the panels out before the scene is destroyed.
    /// </summary>
    public override bool OnPreDestroy()
    {
        TweenOut();
        return base.OnPreDestroy();
    }

    /// <summary>
    /// Loads difficulty0 to difficulty3 from img/mission/ only while the static cache is empty.
    /// </summary>
    protected override void Awake()
    {
        _this = this;
        base.Awake();

        _listAttendFriends = new List<STRaidFriendListData>();

        if (_asprDiff == null)
        {
            string folder = "img/mission/";

            _asprDiff = new Sprite[4];
            for (int i = 0; i < 4; i++)
            {
                _asprDiff[i] = AppUI.LoadSprite(string.Format(folder + "difficulty{0}", i));
            }
        }
    }

    /// <summary>
    /// Every case ends with TweenIn, as do unlisted names. PopupFuel expects at least two params,
    /// the second an option value; ONE_SELECT opens a shop prompt named "GoToShop". GoToShop's bool
    /// in aParam[0] chooses whether to switch to SShop.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        switch (strLastScene)
        {
            case "SSortie":
                SMission._this.MoveSortFrame(false);
                Loading.HideSpin();
                break;
            case "PopupFuel":
                if (aParam != null && 2 <= aParam.Length)
                {
                    int iOption = (int)aParam[1];
                    if (iOption == (int)Defines.E_POPUP_OPTION.ONE_SELECT)
                    {
                        PopupBoard.InstantiatePopup(this.gameObject, TextManager.Get((int)ga.networkText.DEFINE.INDEX.FUEL_NOT_ENOUGH).strText, "GoToShop", false, Defines.E_POPUP.YES_NO);
                    }
                }

                Loading.HideSpin();
                break;
            case "GoToShop":
                bool bResult = (bool)aParam[0];
                if (bResult)
                {
                    App.sceneManager.ChangeScene("SShop", false);
                }
                break;
        }

        TweenIn();
    }

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        // Expects an STRaidMission in the first slot.
        _stRaidMission = (STRaidMission)aoParam[0];
        _strMissionAttend = TextManager.Get(43000).strText;

        #region 텍스트 입력
        //미션, Raid 구별

        AppUI.SetText(_txtMissionName, TextManager.Get(_stRaidMission.iEpisodeId, TextManager.E_TYPE.EPISODE));
        AppUI.SetText(_txtMissionSituation, TextManager.Get(43000));
        AppUI.SetText(_txtMissionAttend, TextManager.Get(43002));

        AppUI.SetText(_txtTitleTTPoint, TextManager.Get(43028));
        AppUI.SetText(_txtTitleAttend, TextManager.Get(43004));
        AppUI.SetText(_txtTitleMVPName, TextManager.Get(43005));
        AppUI.SetText(_txtTitlePoint, "[ " + TextManager.Get(43003).strText + " ]");
        #endregion

        AppUI.SetImageByLocal(_imgHeroFace.gameObject, "img/con101.png", false);

        // Builds one colour, max HP and current HP per boss; aColor needs at least as many entries
        // as damageEnemyIDList.
        GaugeSetting comp = _goRight.transform.FindChild("frame/gaugeblank").GetComponent<GaugeSetting>();
        int iBossCount = _stRaidMission.damageEnemyIDList.Count;

        //리스트의 데이터를 가져와서, 갯수만큼 할당(그라데이션으로 바뀔거라서 컬러는 여러개)
        Color[] aColor = new Color[iBossCount];
        int[] aMaxHp = new int[iBossCount];
        int[] aCurHp = new int[iBossCount];

        for (int i = 0; i < iBossCount; ++i)
        {
            aColor[i] = _stRaidMission.aColor[i];
            aMaxHp[i] = _stRaidMission.damageEnemyIDList[i].MaxHp;
            aCurHp[i] = _stRaidMission.damageEnemyIDList[i].Hp;
        }

        comp.InitGauge(_mask, iBossCount, aColor, aMaxHp, aCurHp);

        AppUI.SetText(_txtGauge, _stRaidMission.iHpCur.ToString() + "/" + _stRaidMission.iHpMax);

        // For 300 of 1200 HP the gauge fills to 0.25.
        float fFillAmt = (float)_stRaidMission.iHpCur / (float)_stRaidMission.iHpMax;
        _imgGauge.fillAmount = fFillAmt;

        Text txtAttends = _goLeft.transform.FindChild("blackboard/txtAttends").GetComponent<Text>();
        AppUI.SetText(txtAttends, _stRaidMission.iJointCount.ToString());

        Transform tf = _goRight.transform.FindChild("frame/cell");

        Image imgDiff = tf.FindChild("imgDiff").GetComponent<Image>();
        Text txtDiff = tf.FindChild("diff").GetComponent<Text>();
        Text txtLevel = tf.FindChild("Level").GetComponent<Text>();
        Text txtFuel = tf.FindChild("fuel/Text").GetComponent<Text>();
        _txtToEnd = _goRight.transform.FindChild("frame/strToEnd").GetComponent<Text>();

        //출격 버튼 Text
        Text txtButton = _goLeft.transform.FindChild("blackboard/imgFrame/button/Text").GetComponent<Text>();

        AppUI.SetImage(imgDiff, _asprDiff[_stRaidMission.iDifficulty]);
        // Difficulty text ids follow 47108, so difficulty 2 gives 47110.
        AppUI.SetText(txtDiff, TextManager.Get(47108 + _stRaidMission.iDifficulty));
        AppUI.SetText(txtLevel, TextManager.Get(11).strText + "." + _stRaidMission.iLevel);
        AppUI.SetText(txtButton, TextManager.Get(43008));
        // Update overwrites this fixed time text on every frame while time remains.
        AppUI.SetText(_txtToEnd, "[ " + TextManager.Get(43009).strText + " <size=30><color=\"#ffff00ff\">" + "2:15:30" +"</color></size> ]");

        if (null != _stRaidMission.listConsumeFuel)
        {
            // The cost list is indexed by difficulty, matching the icon.
            AppUI.SetText(txtFuel, _stRaidMission.listConsumeFuel[_stRaidMission.iDifficulty].ToString());
        }

        TweenIn();

        // The answer fills the point and MVP labels in ResGetRaidMissionInfo.
        ProtoHandler._this.ReqGetRaidMissionInfo(_stRaidMission.lRaidMissionSn);

        // Hides the spinner after half a second.
        StartCoroutine(coWaitLoading());
    }

    IEnumerator coWaitLoading()
    {
        yield return new WaitForSeconds(0.5f);
        Loading.HideSpin();
        yield return null;
    }

    /// <summary>
    /// Remaining time is EndDate ticks minus server ticks. TotalHours keeps spans over a day in
    /// hours, so 1 day 2:03:09 shows as 26:03:09. When no day, hour, minute or second part is
    /// positive, it shows 00:00:00 once and stops.
    /// </summary>
    public override void Update()
    {
        if(null != _txtToEnd)
        {
            if(!_IsTimeEnd)
            {
                long lDeltaTime = _stRaidMission.EndDate.Ticks - SharedData.lServerTimeTick;
                System.TimeSpan timespan = new System.TimeSpan(lDeltaTime);

                // Udpate to next remained duration
                if (timespan.Days > 0 || timespan.Hours > 0 || timespan.Minutes > 0 || timespan.Seconds > 0)
                {
                    AppUI.SetText(_txtToEnd, "[ " + TextManager.Get(43009).strText + string.Format(@"<size=30><color=""#ffff00ff""> {0:d2}:{1:d2}:{2:d2}</color></size> ]",
                        (int)timespan.TotalHours,
                        timespan.Minutes,
                        timespan.Seconds), -1);
                }
                else
                {
                    AppUI.SetText(_txtToEnd, "[ " + TextManager.Get(43009).strText + string.Format(@"<size=30><color=""#ffff00ff""> {0:d2}:{1:d2}:{2:d2}</color></size> ]",
                        0,
                        0,
                        0), -1);

                    _IsTimeEnd = true;
                }
            }
        }
    }

    /// <summary>
    /// Redoes the server request, gauge, HP text and attendance count from PreStart; the
    /// difficulty, fuel and end-time labels are not refreshed.
    /// </summary>
    public void Refresh(STRaidMission stRaidMission)
    {
        _stRaidMission = stRaidMission;
        ProtoHandler._this.ReqGetRaidMissionInfo(_stRaidMission.lRaidMissionSn);

        GaugeSetting comp = _goRight.transform.FindChild("frame/gaugeblank").GetComponent<GaugeSetting>();
        int iBossCount = _stRaidMission.damageEnemyIDList.Count;

        //리스트의 데이터를 가져와서, 갯수만큼 할당(그라데이션으로 바뀔거라서 컬러는 여러개)
        Color[] aColor = new Color[iBossCount];
        int[] aMaxHp = new int[iBossCount];
        int[] aCurHp = new int[iBossCount];

        for (int i = 0; i < iBossCount; ++i)
        {
            aColor[i] = _stRaidMission.aColor[i];
            aMaxHp[i] = _stRaidMission.damageEnemyIDList[i].MaxHp;
            aCurHp[i] = _stRaidMission.damageEnemyIDList[i].Hp;
        }

        comp.InitGauge(_mask, iBossCount, aColor, aMaxHp, aCurHp);

        AppUI.SetText(_txtGauge, _stRaidMission.iHpCur.ToString() + "/" + _stRaidMission.iHpMax);

        float fFillAmt = (float)_stRaidMission.iHpCur / (float)_stRaidMission.iHpMax;
        _imgGauge.fillAmount = fFillAmt;

        Text txtAttends = _goLeft.transform.FindChild("blackboard/txtAttends").GetComponent<Text>();
        AppUI.SetText(txtAttends, _stRaidMission.iJointCount.ToString());
    }

    /// <summary>
    /// When the fuel check fails it returns here, leaving the spinner and popup to
    /// CheckTamaAndFuel. Otherwise the panels slide out, SharedData records the difficulty and
    /// SSortie opens; its return reaches ReturnStart.
    /// </summary>
    public void OnClickCell()
    {
        Loading.ShowSpin();

        if (!CheckTamaAndFuel(_stRaidMission, _stRaidMission.iDifficulty))
        {
            return;
        }

        BackFrameEx comp = GameObject.Find("BackFrameEx").GetComponent<BackFrameEx>();
        comp.TweenOut();

        TweenOut();
        SharedData.iDifficultyCurrentmission = _stRaidMission.iDifficulty;
        App.sceneManager.AddSubScene(this.gameObject, "SSortie", true, false, new object[] { 0, _stRaidMission, SMission._eMission });
    }

    /// <summary>
    /// An empty cost list logs and returns true, letting the sortie go ahead. Enough fuel also
    /// returns true. Otherwise, inventory items with VALUE or PERCENT effect are counted: none
    /// opens a shop prompt, some opens the fuel list. Both return false; cost 10, fuel 6 and two
    /// such items opens the list.
    /// </summary>
    bool CheckTamaAndFuel(STBaseMission stMission, int iDifficulty)
    {
        if (stMission.listConsumeFuel.Count > 0)
        {
            if (SharedData.stFuel.iRestFuel >= stMission.listConsumeFuel[iDifficulty])
            {
            }
            else
            {
                int iCount = 0;
                var tableInven = SharedData.stInventoryList.tableInven;

                List<STInventory> list = tableInven.GetList();

                int n = list.Count;
                for (int i = 0; i < n; ++i)
                {
                    STInventory info = list[i];
                    var item = ItemManager.instance.Get(info.iItemId);

                    switch (item.eEffectType)
                    {
                        case Defines.E_ITEM_EFFECT_TYPE.VALUE:
                        case Defines.E_ITEM_EFFECT_TYPE.PERCENT:
                            ++iCount;
                            break;
                    }
                }

                if (0 == iCount)
                {
                    PopupBoard.InstantiatePopup(this.gameObject, TextManager.Get(1226).strText, "GoToShop", false, Defines.E_POPUP.YES_NO);
                    Loading.HideSpin();
                }
                else
                {
                    Loading.ShowSpin();
                    App.sceneManager.AddSubScene(this.gameObject, "SMission/PopupFuelList", true, false, new object[] { Defines.E_POPUP_FUEL.NEEDCOUNT, (int)stMission.listConsumeFuel[iDifficulty] });
                }

                return false;
            }
        }
        else
        {
            Debug.LogError("Popupfuel list is null");
        }

        return true;
    }

    /// <summary>
    /// Skips the request while an object named RaidAttendList exists, so repeated clicks don't
    /// stack popups.
    /// </summary>
    public void OnClickRaidAttendList()
    {
        if (null == GameObject.Find("RaidAttendList"))
        {
            Loading.ShowSpin();
            ProtoHandler._this.ReqRaidJoinList(_stRaidMission.lRaidMissionSn);

        }
    }

    /// <summary>
    /// Slides both panels and the parent SMission parts in, then widens the label panel 0.5 s later
    /// by name-based Invoke.
    /// </summary>
    public void TweenIn()
    {
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME));
        iTween.MoveTo(_goRight, iTween.Hash("x", 18, "time", TWEEN_TIME));
        BackFrameEx comp = GameObject.Find("BackFrameEx").GetComponent<BackFrameEx>();
        comp.TweenIn();
        SMission._this._goLeft.SetActive(true);

        iTween.MoveTo(SMission._this._goLeft, iTween.Hash("y", -210.8f, "time", TWEEN_TIME));
        SMission._this._goTopBar.GetComponent<BaseTopbar>().TweenIn();

        Invoke("TweenPanel", 0.5f);
    }

    void TweenPanel()
    {
        Text txtComp = _goPanel.transform.FindChild("Text").GetComponent<Text>();
        // With 10 characters at font size 24, the panel tweens to 240 and the text box gets 140.
        int iWidth = _strMissionAttend.Length * txtComp.fontSize;

        AppUI.SetSizeDelta(txtComp.rectTransform, iWidth - 100);
        AppUI.SetText(txtComp, _strMissionAttend);

        iTween.ImageDeltaSize(_goPanel, iTween.Hash("x", iWidth, "time", TWEEN_TIME));
    }

    /// <summary>
    /// The parent SMission parts move out only when SMission2._this is null.
    /// </summary>
    public void TweenOut()
    {
        iTween.MoveTo(_goLeft, iTween.Hash("x", -693.0f, "time", TWEEN_TIME));
        iTween.MoveTo(_goRight, iTween.Hash("x", 650, "time", TWEEN_TIME));

        if (null == SMission2._this)
        {
            iTween.MoveTo(SMission._this._goLeft, iTween.Hash("y", -348.0f, "time", TWEEN_TIME));
            SMission._this._goTopBar.GetComponent<BaseTopbar>().TweenOut();

            SMission._this.MoveSortFrame(true);
        }
    }

    /// <summary>
    /// Wraps the response and writes total points, MVP name and MVP points.
    /// </summary>
    public void ResGetRaidMissionInfo(GetRaidMissionInfoRes res)
    {
        Debug.LogCyan("ResRaidMissionInfo!");
        STRaidMissionInfoData stRaidData = new STRaidMissionInfoData(res.RaidMission);

        AppUI.SetText(_txtTTPoint, stRaidData.iTotalPoint.ToString());
        AppUI.SetText(_txtMVPName, stRaidData.strMvpUserName);
        AppUI.SetText(_txtPoint, stRaidData.iMvpPoint.ToString());
    }

    /// <summary>
    /// Rebuilds the attendee list from the response, then instantiates the attendee popup even if
    /// the list is null.
    /// </summary>
    public void ResRaidJoinList(RaidJoinListRes res)
    {
        if (null != res)
        {
            if(null != res.RaidJoinList)
            {
                _listAttendFriends.Clear();

                int iCount = res.RaidJoinList.Count;
                for (int i = 0; i < iCount; ++i)
                {
                    STRaidFriendListData stData = new STRaidFriendListData(res.RaidJoinList[i]);
                    _listAttendFriends.Add(stData);
                }
                // Replaces the countdown with EndDate's default string; Update overwrites it on
                // the next frame unless _IsTimeEnd is set.
                AppUI.SetText(_txtToEnd, "[ " + TextManager.Get(43009).strText + string.Format(@"<size=30><color=""#ffff00ff"">{0}</color></size> ]", _stRaidMission.EndDate));
            }

            //받은 레이드 참여자 목록을 데이터로 넣어준다
            GameObject objRaidFriend = (GameObject)Resources.Load("Prefab/Scene/SRaidMission/RaidAttendList");
            RaidAttendList.InstantiatePrefab(this.gameObject, objRaidFriend);
        }
    }
}
