/*
 * Lists gacha bonus groups for sale and switches to the prize list of the group picked.
 * SetItemCategoty keeps shop records that are on sale, belong to the GATYA_BONUS tab and appear in
 * the server's group list, copies each group's open and new flags onto them, sorts them and shows
 * them through EfficientAdapter. A cell click creates ShopGatyaList once under SShop's right pane,
 * gives it the chosen shop record and requests that group's prizes; ResBonusGatyaList fills the
 * list, then TweenOut slides this panel down while the list slides up, and TweenIn reverses that.
 * ResShopItemBuy handles a purchase result by updating the bought count and event buffs and then
 * redrawing from the last group response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShopGatyaTab2 : NUIBase
{
    public Text _textShop;
    public Image _imgBtnChangeShop;
    private CellShop _cellShop;
    [HideInInspector]
    public GameObject _goList;
    public NUIListViewVertical _list;
    private EfficientAdapter _adapter;
    [HideInInspector]
    public ShopGatyaList _shopGatyaList;

    private BonusGatyaGroupListRes _res;

    /// <summary>
    /// インスタンス取得
    /// </summary>
    public static ShopGatyaTab2 _this { get; private set; }

    //=============================================
    /// <summary>
    /// 初期化
    /// </summary>
    public override void Awake()
    {
        _this = this;
    }

    public void SetItemCategoty(BonusGatyaGroupListRes res, bool bUpdateListPos = false)
    {
        _res = res;

        // The adapter is null only on the first call, so the back button and scroll view are set
        // up once.
        if (null == _adapter)
        {
            _imgBtnChangeShop.GetComponent<Button>().onClick.AddListener(() =>
            {
                _this.OnClickBack();
            });

            _adapter = new EfficientAdapter();
            _adapter.SetScrollView(_list);
        }
        AppUI.SetText(_textShop, TextManager.Get(8117));

        string lang = App.language.GetLowerText();
        AppUI.SetImageByLocal(_imgBtnChangeShop.gameObject, string.Format("img/btn_backlist_{0}.png", lang));

        Dictionary<int, BonusGatyaGroupData> dicGatyaBonusGroup = new Dictionary<int, BonusGatyaGroupData>();
        for (int i = 0; i < _res.GroupList.Count; i++)
        {
            int itemId = _res.GroupList[i].GroupID;
            // Dictionary.Add throws on a repeated GroupID.
            dicGatyaBonusGroup.Add(itemId, _res.GroupList[i]);
        }

        List<ShopByteData.Param> listShop = ShopManager.GetList();
        List<ShopByteData.Param> listItem = new List<ShopByteData.Param>();

        for (int i = 0, iMax = listShop.Count; i < iMax; ++i)
        {
            ShopByteData.Param data = listShop[i];

            if (!data.bOnSale){ continue;}
            if (data.eTabType != Defines.E_SHOP_TAB.GATYA_BONUS){ continue;}

            // A shop record is matched to a group by its iObjectId.
            if (dicGatyaBonusGroup.ContainsKey(data.iObjectId))
            {
                BonusGatyaGroupData wk = dicGatyaBonusGroup[data.iObjectId];
                data.bOpen = wk.OpenFlag;
                data.bNew = wk.NewFlag;
                listItem.Add(data);
            }
        }

        SortData comp = new SortData();
        listItem.Sort(comp);

        _adapter.SetData(listItem);

        _adapter.notifyDataSetChanged(bUpdateListPos);

        // The shop screen re-runs its move tween after the list is rebuilt.
        SShop._this.refreshTweenMove();
    }

    /// <summary>
    /// Called from ShopGatyaList's back button: every listed record loses its new flag before the
    /// list is redrawn.
    /// </summary>
    public void DisableNew()
    {
        _adapter.DisableNew();
        _adapter.notifyDataSetChanged(true);
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    public void OnClickBack()
    {
        SShop._this.OnClickBackTop();
    }

    public bool OnClickCell(RectTransform rt)
    {
        // The spinner stays up until ResBonusGatyaList hides it after the prizes arrive.
        Loading.ShowSpin();
       
        CellGatyaTab2 cell = rt.GetComponent<CellGatyaTab2>();
        // The prize list is created only on the first click, parented to SShop's right pane, and
        // reused afterwards.
        if (null == _shopGatyaList)
        {
			GameObject prefab = (GameObject)Resources.Load("Prefab/Scene/SShop/ShopGatyaList");
			GameObject obj    = GameObject.Instantiate(prefab) as GameObject;
			obj.transform.SetParent(SShop._this._goRight.transform);
            obj.name = "GatyaList";
			_shopGatyaList  = obj.GetComponent<ShopGatyaList>();
        }
        // Set before the request so the list's SetItemCategoty can attach this record to each
        // prize it shows.
        _shopGatyaList._stShop = cell._stShop;

        ProtoHandler._this.ReqBonusGatyaList(cell._stShop.iObjectId);
        return(false);
    }

    public void ResShopItemBuy(ShopItemBuyRes res)
    {
        Loading.HideSpin();
        PopupShop.ClosePopup();

        // 残数チェック
        ShopByteData.Param param = ShopManager.Get(_cellShop._stShopData.iId.ToString());
        // The player's bought count is the allowed total minus what the server says remains, e.g.
        // iBuyCnt 5 and RemainBuyCount 2 give 3.
        param.iPlayerBuyCnt = param.iBuyCnt - res.RemainBuyCount;

        PopupBoard.InstantiatePopup(this.gameObject, TextManager.Get(8024).strText);

        Debug.LogCyan(SharedData.stProperty.iFp + "  " + SharedData.stProperty.iTamahaganeFree + "  " + SharedData.stProperty.iTamahaganePaid + "  " + SharedData.stProperty.iTamahagane);
        if (null != res.EventBuff)
        {
            for (int i = 0, iMax = res.EventBuff.Count; i < iMax; ++i)
            {
                if (null != res.EventBuff)
                {
                    // A buff already in the shared table only gets the new end date; an unknown
                    // one is built from the response and added.
                    Defines.STEventBuffData stEventBuffData = SharedData.tableEventBuff.Find(res.EventBuff[i].EventBuffId);
                    if (null == stEventBuffData)
                    {
                        stEventBuffData = new Defines.STEventBuffData(res.EventBuff[i]);
                        SharedData.tableEventBuff.Add(stEventBuffData.iEventBuffId, stEventBuffData);
                    }
                    else
                    {
                        stEventBuffData.dtEndDate = res.EventBuff[i].EndDate;
                    }

                    _cellShop._stShopData.stEventBuff = stEventBuffData;

                    // The on-screen buff list, if there is one, is found by object name and
                    // refreshed.
                    GameObject obj = GameObject.Find("EventBuffList");
                    if (null != obj)
                    {
                        EventBuffList eventBuffList = obj.GetComponent<EventBuffList>();

                        eventBuffList.Refresh();
                    }
                }
            }
        }

        // プロパティに反映
        SetItemCategoty(_res);

        // After the list is redrawn from the stored group response, the top bar rereads the
        // player's currencies.
        SShop._this._topbar.SetProperty();
    }

    /// <summary>
    /// 景品確定時の処理
    /// </summary>
    public void ResBonusGatyaList(BonusGatyaListRes res)
    {
        // Fills the prize list first so it already has its content while the two panels swap
        // places.
        _shopGatyaList.SetItemCategoty(res);

        TweenOut();
        Loading.HideSpin();
    }

    public void TweenIn()
    {
        // This panel moves to y 20 and the prize list to y -700; TweenOut uses the same two
        // targets swapped.
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 20, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME));
        iTween.MoveTo(_shopGatyaList.gameObject, iTween.Hash("y", -700, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME));
    }

    //=============================================
    public class SortData : System.Collections.Generic.IComparer<ShopByteData.Param>
    {
        //小さい順
        public int Compare(ShopByteData.Param a, ShopByteData.Param b)
        {
            // The open state weighs 10 and the id 1, so open records always sort first: open a
            // with a larger id against closed b gives -10+1=-9, so a comes first; when both share
            // the open state, ids sort ascending.
            int ret = 0;
            if (true == a.bOpen && false == b.bOpen)
            {
                ret -= 10;
            }
            else if (true == b.bOpen && false == a.bOpen)
            {
                ret += 10;
            }

            if (a.iObjectId > b.iObjectId)
            {
                ret += 1;
            }
            else if (a.iObjectId < b.iObjectId)
            {
                ret -= 1;
            }
            return ret;
        }
    }


    public void TweenOut()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("y", -700, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME));
        iTween.MoveTo(_shopGatyaList.gameObject, iTween.Hash("y", 20, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME));
    }

    /// <summary>
    /// Same shuttle scheme as the prize list, with six views of width 130 and a helper that clears
    /// every record's new flag.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        private List<ShopByteData.Param> _listData;

        public EfficientAdapter()
        {
        }

        public void SetData(List<ShopByteData.Param> listData)
        {
            _listData = listData;
        }

        public void DisableNew()
        {
            foreach (ShopByteData.Param stShop in _listData)
            {
                stShop.bNew = false;
            }
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            return 6;
        }

        public override float getShuttleWidth()
        {
            return 130f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                // The prefab is loaded only once and returned through the ref parameter
                // afterwards.
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SShop/CellGatyaTab2")).GetComponent<RectTransform>();
            }
            return (rtProto);
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rt = GameObject.Instantiate(rtProto) as RectTransform;
            rt.name = "c" + iShuttleIdx;
            CellGatyaTab2 cell = rt.GetComponent<CellGatyaTab2>();
            // Clicks reach OnClickCell through the static instance, which Awake must have set.
            cell.AddListener(ShopGatyaTab2._this.OnClickCell);
            return (rt);
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellGatyaTab2 cell = rtCell.GetComponent<CellGatyaTab2>();
            cell.Enter(_listData[iPosition]);
            yield return (null);
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellGatyaTab2 cell = rtCell.GetComponent<CellGatyaTab2>();
            cell.Out();
            yield return (null);
        }

        public override void OnCompleteDataSetChanged()
        {
        }
    }
}
