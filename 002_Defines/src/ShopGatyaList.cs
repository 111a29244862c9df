/*
 * Shows the prizes of one bonus gacha group in a recycled vertical list and opens a prize popup
 * when one is picked. SetItemCategoty keeps only the GatyaBonusByteManager records whose ids
 * appear in the server response, copies the response's open and new flags and the chosen shop
 * record onto them, and hands the list to EfficientAdapter. A cell click marks the cell read,
 * remembers its record in _GatyaBonus and requests its level list; ResBonusGatyaLevelList then
 * builds the popup from that remembered record, so it has to follow a click. The static _this set
 * in Awake lets adapter cells reach the instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShopGatyaList : NUIBase
{
    public Text _textShop;
    public Image _imgBtnChangeShop;
    private CellShop _cellShop;
    [HideInInspector]
    public GameObject _goList;
    public NUIListViewVertical _list;
    private EfficientAdapter _adapter;
    [HideInInspector]
    public ShopByteData.Param _stShop;
    private GatyaBonusByteData.Param _GatyaBonus;

    private BonusGatyaListRes _res;

    /// <summary>
    /// インスタンス取得
    /// </summary>
    public static ShopGatyaList _this { get; private set; }

    //=============================================
    /// <summary>
    /// 初期化
    /// </summary>
    public override void Awake()
    {
        _this = this;
    }

    public void SetItemCategoty(BonusGatyaListRes res, bool bUpdateListPos = false)
    {
        _res = res;

        // The adapter is null only on the first call, so the back-button listener and scroll view
        // are wired once; later calls only refresh the data.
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

        Dictionary<int, BonusGatyaData> dicGatyaBonus = new Dictionary<int, BonusGatyaData>();
        // Dictionary.Add throws if the response repeats a BonusGatyaId.
        for (int i = 0; i < _res.BonusGatyaList.Count; i++)
        {
            int itemId = _res.BonusGatyaList[i].BonusGatyaId;
            dicGatyaBonus.Add(itemId, _res.BonusGatyaList[i]);
        }

        List<GatyaBonusByteData.Param> listAll = GatyaBonusByteManager.GetList();
        List<GatyaBonusByteData.Param> listItem = new List<GatyaBonusByteData.Param>();

        for (int i = 0, iMax = listAll.Count; i < iMax; ++i)
        {
            GatyaBonusByteData.Param data = listAll[i];

            // Records that are missing from the response are skipped, and the kept records stay in
            // the manager's order.
            if (dicGatyaBonus.ContainsKey(data.iGatyaBonusId))
            {
                BonusGatyaData wk = dicGatyaBonus[data.iGatyaBonusId];
                data.bOpen = wk.OpenFlag;
                data.bNew = wk.NewFlag;
                // _stShop is set by ShopGatyaTab2 before it sends the request, so it is the shop
                // entry that opened this list.
                data.stShop = _stShop;
                listItem.Add(data);
            }
        }

        _adapter.SetData(listItem);

        _adapter.notifyDataSetChanged(bUpdateListPos);
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    public void OnClickBack()
    {
        // Going back clears the new marks on the group list and slides it back into view while
        // this list slides away.
        ShopGatyaTab2._this.DisableNew();
        ShopGatyaTab2._this.TweenIn();
    }

    public bool OnClickCell(RectTransform rt)
    {
        CellGatyaList cell = rt.GetComponent<CellGatyaList>();
        Loading.HideSpin();
        cell.Readed();

        _GatyaBonus = cell._stGatya;
        // The reply arrives in ResBonusGatyaLevelList, which reads the _GatyaBonus set just above.
        ProtoHandler._this.ReqBonusGatyaLevelList(cell._stGatya.iGatyaBonusId);
        return(false);
    }

    /// <summary>
    /// ガチャ景品
    /// </summary>
    public void ResBonusGatyaLevelList(BonusGatyaLevelListRes res)
    {
        PopupShopGatya.InstantiatePopup(SShop._this.gameObject, res, _GatyaBonus);
        Loading.HideSpin();
    }

    /// <summary>
    /// Feeds the scroll view with up to six reused cell objects (shuttles), each 100 units per the
    /// shuttle width, bound to data positions as the list scrolls.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        private List<GatyaBonusByteData.Param> _listData;

        public EfficientAdapter()
        {
        }

        public void SetData(List<GatyaBonusByteData.Param> listData)
        {
            _listData = listData;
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
            return 100f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                // The prefab is loaded only once and handed back through the ref parameter on
                // later calls.
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SShop/CellGatyaList")).GetComponent<RectTransform>();
            }
            return (rtProto);
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rt = GameObject.Instantiate(rtProto) as RectTransform;
            // Each view is named "c" plus its shuttle index and wired to OnClickCell through the
            // static instance, which must exist by then.
            rt.name = "c" + iShuttleIdx;
            CellGatyaList cell = rt.GetComponent<CellGatyaList>();
            cell.AddListener(ShopGatyaList._this.OnClickCell);
            return (rt);
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellGatyaList cell = rtCell.GetComponent<CellGatyaList>();
            // The cell is bound to the record at its list position; OutShuttle releases it when it
            // scrolls away.
            cell.Enter(_listData[iPosition]);
            yield return (null);
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellGatyaList cell = rtCell.GetComponent<CellGatyaList>();
            cell.Out();
            yield return (null);
        }

        public override void OnCompleteDataSetChanged()
        {
        }
    }
}
