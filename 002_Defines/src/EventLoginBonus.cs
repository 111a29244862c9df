/*
 * Shows login reward sets one at a time as a list view backed by the nested EfficientAdapter.
 * PreStart takes the sets from aoParam[0] and keys them 0, 1, 2 and so on in _dicBonus. SetItems
 * builds the day cells for one set, hands them to the adapter, removes that set's key and advances
 * _iGlobalKey. OnClickConfirm shows the next set while any remain and otherwise leaves the scene.
 * Update blinks the touch-start image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using ga;

public class EventLoginBonus : NUIPopupScene
{
    public enum E_EVENT_TYPE
    {
        eDailyEventBonus,           // 출석이벤트
        eSpecailEventBonus,         // 특별 출석이벤트
    }
    public NUIListViewOrganize _listView;

    public List<EfficientAdapter.STData> _listData;
    public EfficientAdapter _adapter;


    public Image _imgBanner;
	public Image _imgTouchStart;

    private Dictionary<int, EventLoginRewardData> _dicBonus;       // 보상 수령 확인용.
    private int _iGlobalKey;                                        // 보상 수령 카운트.

    private float _fTimeBlink;
    private bool _bTouchStart;

    public override bool OnPreDestroy()
    {
        return base.OnPreDestroy();
    }

    /// <summary>
    /// Set in Awake, so it points at the most recently awakened instance.
    /// </summary>
    static public EventLoginBonus _this
    {
        get;
        protected set;
    }

    protected override void Awake()
    {
        _this = this;
        base.Awake();
        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_listView);
        _listData = new List<EfficientAdapter.STData>(); ;

        _dicBonus = new Dictionary<int, EventLoginRewardData>();
    }

    public override void PreStart(params object[] aoParam)
    {
        base.PreStart(aoParam);

        string strLanguage = App.language.GetLowerText();

        // aoParam[0] must be a List<EventLoginRewardData>. Keys run from 0 to Count-1 so that
        // _iGlobalKey can step through them.
        List<EventLoginRewardData> listReward = (List<EventLoginRewardData>)aoParam[0];
        int iCount = listReward.Count;
        int iKey = 0;

        for (int i = 0; i < iCount; ++i)
        {
            _dicBonus.Add(iKey, listReward[i]);
            ++iKey;
        }
        // With an empty list, no cells are built, but the banner still loads.
        if (iCount > 0)
        {
            SetItems(_dicBonus[0]);
        }

        // The banner path depends on the language, e.g. img/lbeventbanner1kor.png, and OnComplete
        // is passed as the callback.
        AppUI.SetImageByLocal(_imgBanner.gameObject, string.Format("img/lbeventbanner1{0}.png", strLanguage), true, OnComplete);
    }

    /// <summary>
    /// Builds one STData for each login-bonus entry of the set's category and marks claimed days
    /// from the day flag. It flags the latest claimed day as today, refreshes the adapter and
    /// consumes the current key.
    /// </summary>
    private void SetItems(EventLoginRewardData data)
    {
        _listData.Clear();

        int iCount;
        List<LoginBonusData.Param> listBanner = LoginBonusDataMgr.instance.GetLoginBonusDataByCategory(data.LoginCategory);
        iCount = listBanner.Count;

        int iCheckDayFlag = 0;
        EfficientAdapter.STData stCheckData = null;
        int index = 0;

        for (int i = 0; i < iCount; ++i)
        {
            EfficientAdapter.STData stNewData = new EfficientAdapter.STData();
            stNewData.stBonusData = listBanner[i];
            stNewData.stEventLoginRewardData = data;

            index = i + 1;
            // Entry i checks bit i+1, and bit 0 is unused. For example, flag 10 (binary 1010)
            // marks entries 0 and 2, which are days 1 and 3, as claimed.
            if ((stNewData.stEventLoginRewardData.GetDayFlag & 1 << index) != 0)
            {
                // 수령한 정보
                stNewData.IsGet = true;
                // Keeps the highest claimed bit, so stCheckData ends on the last claimed day (day
                // 3 in the example above). If nothing is claimed, no cell becomes today.
                if (iCheckDayFlag < (1 << index))
                {
                    iCheckDayFlag = 1 << index;
                    stCheckData = stNewData;
                }
            }

            // Special entries take their number from iDay, and daily entries are numbered by list
            // position starting at 1. Other categories keep iIndex at 0.
            if (listBanner[i].iLoginCategory == (int)LoginBonusData.E_CATEGORY.eSpecial)
            {
                stNewData.iIndex = listBanner[i].iDay;
            }
            else if (listBanner[i].iLoginCategory == (int)LoginBonusData.E_CATEGORY.eDaily)
            {
                stNewData.iIndex = i + 1;
            }

            _listData.Add(stNewData);
        }

        for (int i = 0; i < iCount; ++i)
        {
            // This is a reference comparison, so when stCheckData is null no entry matches.
            if(_listData[i] == stCheckData)
            {
                _listData[i].IsToday = true;
            }
        }

        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged(true);

        // Removes the set just shown. Sets must therefore be fed in key order starting at 0, as
        // PreStart and OnClickConfirm do.
        _dicBonus.Remove(_iGlobalKey);
        ++_iGlobalKey;

        AdjustItemPosition();

    }
    public override void Update()
    {
        // Once more than 0.5 s has built up, the flag flips and the alpha switches between 1 and
        // 0. Resetting to zero drops the overshoot, so each phase lasts slightly over half a
        // second.
        _fTimeBlink += Time.deltaTime;
        if (0.5f < _fTimeBlink)
        {
            _fTimeBlink = 0.0f;
            _bTouchStart = !_bTouchStart;
            if (_bTouchStart)
                AppUI.SetColorA(_imgTouchStart, 1.0f);
            else
                AppUI.SetColorA(_imgTouchStart, 0.0f);
        }
    }

	public override void ReturnStart ( string strLastScene , params object [ ] aParam )
	{
		base.ReturnStart ( strLastScene , aParam );
	}

    /// <summary>
    /// Moves the list by item count: up to 5 items sets y to -100, 6 to 10 sets y to -31, and more
    /// sets y to -15.3. NaN is passed for x and z.
    /// </summary>
    public void AdjustItemPosition()
    {
        int iCount = _listData.Count;
        
        if(iCount <= 5)
        {
            AppUI.SetLocalPosition(_listView.transform, float.NaN, -100.0f, float.NaN);
        }
        else if(iCount > 5 && iCount <= 10)
        {
            AppUI.SetLocalPosition(_listView.transform, float.NaN, -31.0f, float.NaN);
        }
        else
        {
            AppUI.SetLocalPosition(_listView.transform, float.NaN, -15.3f, float.NaN);
        }
    }

    public bool OnClickCell(RectTransform rt)
    {
        return true;
    }

    public void OnClickConfirm()
    {
        // The count is the sets not yet shown. With three sets, the first click shows key 1, the
        // second shows key 2, and the third finds none left and goes back.
        int iCount = _dicBonus.Count;
        if (iCount > 0)
        {
            SetItems(_dicBonus[_iGlobalKey]);
        }
        else
        {
            App.sceneManager.BackScene();
        }

        
    }

    private void OnComplete(GameObject go)
    {
        // Enables the banner only for the object named frame.
        switch (go.name)
        {
            case "frame":
                {
                    _imgBanner.enabled = true;

                    switch (App.language.GetLowerText())
                    {
                        case "kor":
                            break;

                        case "jpn":
                            break;

                        default:
                            break;
                    }
                }
                break;
        }
    }




    /// <summary>
    /// Supplies login-bonus cells to NUIShuttleAdapter with a shuttle count of 20, a shuttle width
    /// of 160 and a horizon width of 20.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {

        public List<STData> _listData = new List<STData>();

        public EfficientAdapter()
        {

        }

        public void SetData(List<STData> listData)
        {
            // Stores the reference without copying, so later changes to the caller's list show up
            // in getCount and EnterShuttle.
            _listData = listData;
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            return 20;
        }

        public override float getShuttleWidth()
        {
            return 160f;
        }

        public override float getHorizonWidth()
        {
            return 20f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                // Loads the prefab only while rtProto is null, and the ref parameter lets the
                // caller keep it for later calls.
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/LoginBonus/cellEventLoginBonus")).GetComponent<RectTransform>();
            }
            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform goView = GameObject.Instantiate(rtProto) as RectTransform;
            goView.name = "c" + iShuttleIdx;
            cellEventLoginBonus item = goView.GetComponent<cellEventLoginBonus>();

            return goView;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            cellEventLoginBonus cell = rtCell.GetComponent<cellEventLoginBonus>();
            // iPosition indexes _listData, so it must be below getCount.
            cell.Enter(_listData[iPosition]);
            yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            cellEventLoginBonus cell = rtCell.GetComponent<cellEventLoginBonus>();
            cell.Out();
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
        }

        /// <summary>
        /// Data for one day cell: IsGet marks a claimed day, IsToday marks the latest claimed day,
        /// and iIndex is the number SetItems assigns.
        /// </summary>
        public class STData
        {
            public int iIndex;
            public bool IsToday;
            public bool IsGet;
            public int iGetDayFlag;

            public LoginBonusData.Param stBonusData;
            public EventLoginRewardData stEventLoginRewardData;
        }
    }

}
