/*
 * Runs an item-slot screen. On start it requests the inventory from ProtoHandler and waits until
 * ResGetInventoryList has filled _listData and set _bResponseComplete. It then draws five slots
 * from the category list held by SSortie or SPartyCompositionSetting, whichever instance exists.
 * EfficientAdapter shares the same _listData list with the scroll view and hands each visible cell
 * its STData. Per slot, _DicItemData holds the placed inventory entry and _listItemCaterogy the
 * item id, where -1 leaves a slot without an icon and -2 shows its sale image. Leaving goes
 * through coOut; OnClickDetermine first copies the slot list back to the owning scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using UnityEngine.EventSystems;
using ga.util;

public class SItem : NUIGameScene
{
    #region Define
    /// <summary>
    /// Set in Awake to the most recently awakened instance.
    /// </summary>
    public static SItem _this = null;

    public enum E_STATE_TRIGGER
    {
        MOUSE_ENTER,
        REMAIN_MOVE,
        NONE,
    }

    /// <summary>
    /// Set by OnDragScroll, which picks MOVING for mostly vertical drags and STOP for horizontal
    /// ones; CoStart starts it at STOP.
    /// </summary>
    public enum E_SCROLLSTATE
    {
        MOVING,
        STOP,
    }
    #endregion
    #region Param
    public NUIListViewItem _listView;
    public GameObject _goLeft;
    public GameObject _goRight;
    public GameObject _goGrayBg;

    [HideInInspector]
    public EfficientAdapter _adapter;
    /// <summary>
    /// Filled only by ResGetInventoryList and never cleared here; Awake hands this same list object
    /// to the adapter, so later additions show up once notifyDataSetChanged is called.
    /// </summary>
    private List<EfficientAdapter.STData> _listData;
    [HideInInspector]
    public Dictionary<int, EfficientAdapter.STData> _DicItemData;
    [HideInInspector]
    public List<long> _listItemSlotSns;

    [HideInInspector]
    public bool _bDragOnFrame;

    /// <summary>
    /// Per-slot item ids, five entries indexed like the droparea children; OnClickDetermine assigns
    /// this list back to SSortie or SPartyCompositionSetting.
    /// </summary>
    [HideInInspector]
    public List<int> _listItemCaterogy;
    [HideInInspector]
    public List<int> _listPrevItemCategory;

    public Text _txtExplanation;
    public Text _textCheck;

    public E_SCROLLSTATE _eScrollState;

    /// <summary>
    /// Polled by CoStart every TWEEN_DELAY seconds; only ResGetInventoryList sets it, and CoStart
    /// keeps waiting until it does.
    /// </summary>
    bool _bResponseComplete = false;
    bool _bSave;
    #endregion

    /// <summary>
    /// Starts the exit tween and reports that destruction may proceed.
    /// </summary>
    public override bool OnPreDestroy()
    {
        TweenOut();
        return true;
    }

    protected override void Awake()
    {
        _this = this;
        base.Awake();

        // The collections are created before SetData so the adapter is bound to the same _listData
        // instance the scene fills later.
        _listData = new List<EfficientAdapter.STData>();
        _adapter = new EfficientAdapter();
        _DicItemData = new Dictionary<int, EfficientAdapter.STData>();
        _listItemCaterogy = new List<int>();
        _listPrevItemCategory = new List<int>();
        _listItemSlotSns = new List<long>();

        _adapter.SetScrollView(_listView);
        _adapter.SetData(_listData);
        // Start positions: right panel at local x 605 and left at -164; TweenIn moves both to x 0,
        // and coOut sends them back to 604 and -164.
        var compoItemPos = _goRight.transform.localPosition;
        compoItemPos.x = 605;
        _goRight.transform.localPosition = compoItemPos;
        AppUI.SetLocalPosition(_goLeft.transform, -164f);
    }

    /// <summary>
    /// On return from PopupSale, aParam[0] is a bool that must be true, and aParam[1] is an
    /// object[] whose first element is the slot number sent to ReqItemSlotUnlock as a byte. For
    /// example, {true, new object[]{3}} requests slot 3, which ResItemSlotUnlock later treats as
    /// 1-based index 2.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);
        switch (strLastScene)
        {
            case "PopupSale":
                Debug.LogYellow("PopupSale");
                var param = new object[] { };
                if (aParam.Length > 0)
                {
                    bool bMoveScene = (bool)aParam[0];
                    if (bMoveScene)
                    {
                        if (aParam.Length > 1)
                        {
                            param = (object[])aParam[1];
                            if (param.Length > 0)
                            {
                                var slotOpend = (int)param[0];
                                ProtoHandler._this.ReqItemSlotUnlock((byte)slotOpend);
                            }
                        }
                    }
                }
                break;
        }
    }

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);
        StartCoroutine(CoStart(aoParam));
    }

    /// <summary>
    /// Waits for the inventory response, then decorates the slots, refreshes the list and tweens
    /// in; the slot list must be loaded before any slot lookup below.
    /// </summary>
    IEnumerator CoStart(object[] aoParam)
    {
        ProtoHandler._this.ReqGetInventoryList();

        Loading.ShowSpin();
        while (!_bResponseComplete)
            yield return new WaitForSeconds(TWEEN_DELAY);
        Loading.HideSpin();

        // SSortie wins when both owning scenes exist.
        List<int> listItemCategory = null;
        if (null != SSortie._this)
            listItemCategory = SSortie._this._listItemCategory;
        else if (null != SPartyCompositionSetting._this)
            listItemCategory = SPartyCompositionSetting._this._listItemCategory;

        if (0 != listItemCategory.Count)
        {
            // Slot i maps to the child path droparea{i}/slot{i} under the right panel's slotframe.
            for (int i = 0; i < listItemCategory.Count; i++)
            {
                // A -2 slot only shows its sale image; it gets no icon and no _DicItemData entry.
                if (-2 == listItemCategory[i])
                {
                    var imgSale = _goRight.transform.FindChild(string.Format("Items/slotframe/droparea{0}/slot{0}/sale", i)).GetComponent<Image>();
                    imgSale.gameObject.SetActive(true);
                }
                else
                {
                    var imgItemIcon = _goRight.transform.FindChild(string.Format("Items/slotframe/droparea{0}/slot{0}", i)).GetComponent<Image>();
                    if (-1 != listItemCategory[i])
                    {
                        // Loads it{id}.png from the img folder under persistentDataPath with WWW,
                        // yielding one frame at a time until done; the sprite uses a zero pivot
                        // and 100 pixels per unit.
                        var strFile = string.Format("it{0}.png", listItemCategory[i]);
                        string strLocalFile = "file:///" + Application.persistentDataPath + "/img/" + strFile;
                        WWW www = new WWW(strLocalFile);
                        while (!www.isDone)
                            yield return null;
                        var tex = www.texture;
                        var spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero, 100.0f);
                        spr.name = strFile;
                        imgItemIcon.overrideSprite = spr;
                    }
                    else if (1 == i || 2 == i)
                    {
                        var imgItemLock = _goRight.transform.FindChild(string.Format("Items/slotframe/droparea{0}/slot{0}/open", i)).GetComponent<Image>();
                        var txtText = imgItemLock.transform.FindChild("Text").GetComponent<Text>();
                        AppUI.SetText(txtText, TextManager.Get(4022, TextManager.E_TYPE.TEXT));

                        switch (TutorialLimitFunction._eTeamOpen)
                        {
                            case Defines.E_TEAM_OPEN.T_1:
                            case Defines.E_TEAM_OPEN.T_1_4:
                            case Defines.E_TEAM_OPEN.T_1_4_5:
                                imgItemLock.gameObject.SetActive(true);
                                break;
                            case Defines.E_TEAM_OPEN.T_1_4_5_2:
                                if (1 == i)
                                    imgItemLock.gameObject.SetActive(false);
                                else if(2 == i)
                                    imgItemLock.gameObject.SetActive(true);
                                break;
                            case Defines.E_TEAM_OPEN.T_1_4_5_2_3:
                                if (1 == i || 2 == i)
                                    imgItemLock.gameObject.SetActive(false);
                                break;
                        }
                    }
                    
                    
                    // Links the slot to inventory entries with the same item id; this also runs
                    // for -1 slots, where it only matters if an entry has id -1.
                    for (int j = 0; j < _listData.Count; j++)
                    {
                        if (listItemCategory[i] == _listData[j].stItem.iItemId)
                        {
                            if (!_DicItemData.ContainsKey(i))
                                _DicItemData.Add(i, _listData[j]);

                            _listItemSlotSns.Add(_listData[j].stItem.lInventorySn);
                        }
                    }
                    imgItemIcon.gameObject.SetActive(true);
                }
            }
        }

        for (int i = 0; i < _listData.Count; i++)
        {
            var stData = new EfficientAdapter.STData();
            stData.stItem = _listData[i].stItem;
            int iItemSlotCnt = 5;
            for (int j = 0; j < iItemSlotCnt; j++)
            {
                if (0 < stData.stItem.iItemCount &&
                    _DicItemData.ContainsKey(j) &&
                    _listData[i].stItem.iItemId == _DicItemData[j].stItem.iItemId)
                {
                    stData.stItem.iItemCount -= (stData.stItem.iItemId == _DicItemData[j].stItem.iItemId) ? 1 : 0;
                }
            }
        }

        // Rebinding and notifying makes the scroll view redraw the cells from the current
        // _listData.
        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged();

        _listItemCaterogy = listItemCategory.DeepCopy();

        _eScrollState = E_SCROLLSTATE.STOP;

        AppUI.SetText(_txtExplanation, TextManager.Get(6012, TextManager.E_TYPE.TEXT));
        AppUI.SetText(_textCheck, TextManager.Get(6016, TextManager.E_TYPE.TEXT));

        BackFrameEx backFrame = null;
        if (null != SSortie._this)
            backFrame = SSortie._this._backFrame;
        else if (null != SPartyCompositionSetting._this)
            backFrame = SPartyCompositionSetting._this._backFrame;

        // The shared back frame's back button is routed to this scene's OnClickBack.
        backFrame.SetBackAddListener(() =>
        {
            OnClickBack();
        });

        TweenIn();

        yield return null;
    }
    
    #region Function
    /// <summary>
    /// SlotNumber is 1-based: SlotNumber 3 hides droparea2/slot2/sale and sets index 2 to -1 in
    /// both this scene's list and SPartyCompositionSetting's. It also stores the new currency
    /// values, increments _iOpendBagSlot, redraws the bag, and refreshes the top bar when SMission
    /// exists.
    /// </summary>
    public void ResItemSlotUnlock(ItemSlotUnlockRes res)
    {
        Loading.HideSpin();

        SharedData.stProperty.iTamahaganeFree   = res.CurrentFreeTamahagane;
        SharedData.stProperty.iTamahaganePaid   = res.CurrentPaidTamahagane;

        var slotSale = _goRight.transform.FindChild(string.Format("Items/slotframe/droparea{0}/slot{0}/sale", res.SlotNumber - 1));
            slotSale.gameObject.SetActive(false);

        if (null != SPartyCompositionSetting._this)
        {
            SPartyCompositionSetting._this._stStart._iOpendBagSlot++;
            SPartyCompositionSetting._this._listItemCategory[res.SlotNumber-1] = -1;

            SPartyCompositionSetting._this.DrawBag();
            if (null != SMission._this)
            {
                var topBar = SMission._this._goTopBar.GetComponent<BaseTopbar>();
                topBar.SetProperty();
            }
        }

        _listItemCaterogy[res.SlotNumber-1] = -1;
    }

    /// <summary>
    /// Keeps only items whose category is EFFECTION or PROTECT, storing both as PROTECT. iIdx
    /// counts kept items only, so inventory categories [PROTECT, other, EFFECTION] give iIdx 0 and
    /// 1. iIdx equals the position in _listData only when the list was empty before this call.
    /// Unknown item ids raise an error popup and are skipped.
    /// </summary>
    public void ResGetInventoryList(GetInventoryListRes res)
    {
        if (null != res.GetInventoryList)
        {
            var iCnt = res.GetInventoryList.Count;
            Debug.LogGreen("Item Count : " + iCnt);

            var iInvenIdx = 0;

            for (int i = 0; i < iCnt; i++)
            {
                var stData = new EfficientAdapter.STData();
                var _param = Singleton<ItemManager>.instance.Get(res.GetInventoryList[i].ItemId);

                if (_param != null)
                {
                    int itemCategory = (int)_param.itemCategory;
                    if (itemCategory == (int)Defines.E_ITEM_KIND.EFFECTION || itemCategory == (int)Defines.E_ITEM_KIND.PROTECT)
                    {
                        stData.stItem = new Defines.STInventory(res.GetInventoryList[i], (int)Defines.E_ITEM_KIND.PROTECT);
                        stData.iIdx = iInvenIdx;

                        _listData.Add(stData);
                        iInvenIdx++;
                    }
                }
                else
                {
                    PopupError.InstantiatePopup(gameObject, "Item " + res.GetInventoryList[i].ItemId.ToString() + " is NULL!");
                    continue;
                }
            }
        }

        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged();

        // Releases CoStart's wait loop, so it must come after _listData is filled.
        _bResponseComplete = true;

        Loading.HideSpin();
    }
    #endregion

    #region Animation
    public void TweenIn()
    {
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME));
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME));
    }

    /// <summary>
    /// Slides only the left panel out, then invokes OnDestroy by name after 0.2 seconds.
    /// </summary>
    void TweenOut()
    {
        iTween.MoveTo(_goLeft, iTween.Hash("x", -164, "time", TWEEN_TIME));
        Invoke("OnDestroy", 0.2f);
    }
    #endregion

    #region Event Handler
    /// <summary>
    /// Flags the DropMe component on all five slots so drops know a drag from the list is under
    /// way; OnEndDrag clears the same five flags.
    /// </summary>
    public void OnBeginDrag()
    {
        for (int i = 0; i< 5; i++)
        {
            var dragable = _goRight.transform.FindChild(string.Format("Items/slotframe/droparea{0}/slot{0}", i)).GetComponent<DropMe>();
            dragable._bDragOnFrame = true;
        }
    }

    public void OnEndDrag()
    {
        for (int i = 0; i < 5; i++)
        {
            var dragable = _goRight.transform.FindChild(string.Format("Items/slotframe/droparea{0}/slot{0}", i)).GetComponent<DropMe>();
            dragable._bDragOnFrame = false;
        }
    }

    public void OnClickCell(RectTransform rt)
    {
    }

    /// <summary>
    /// Writes the edited slot list back to the owning scene before leaving with _bSave true, which
    /// makes coOut go back with scene name "SItem".
    /// </summary>
    public void OnClickDetermine()
    {
        if (null != SSortie._this)
            SSortie._this._listItemCategory = _listItemCaterogy;
        else if (null != SPartyCompositionSetting._this)
            SPartyCompositionSetting._this._listItemCategory = _listItemCaterogy;

        Loading.ShowSpin();
        _bSave = true;
        StartCoroutine(coOut(_bSave));
    }

    /// <summary>
    /// Leaves without writing the slot list back and hides the gray background first.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        Loading.ShowSpin();

        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_back);

        _bSave = false;
        _goGrayBg.SetActive(false);
        StartCoroutine(coOut(_bSave));
    }

    /// <summary>
    /// The scene name is "SItem" when saving, "SItemBack" when not saving and no
    /// SPartyCompositionSetting exists, and otherwise empty. The wait lets both tweens finish
    /// before BackScene runs and this object is destroyed.
    /// </summary>
    IEnumerator coOut(bool bSave)
    {
        string strScene = string.Empty;
        if (bSave)
        {
            strScene = "SItem";
        }
        else if (null == SPartyCompositionSetting._this)
        {
            strScene = "SItemBack";
        }

        iTween.MoveTo(_goRight, iTween.Hash("x", 604, "time", TWEEN_TIME));
        iTween.MoveTo(_goLeft, iTween.Hash("x", -164, "time", TWEEN_TIME));
        // A leftover "frameicon" object, if present, is destroyed before the scene goes back.
        var goFrameIcon = GameObject.Find("frameicon");
        if (null != goFrameIcon)
            Destroy(goFrameIcon);

        yield return new WaitForSeconds(TWEEN_TIME);
        App.sceneManager.BackScene(strScene, bSave);
        Destroy(gameObject);

        yield return null;
    }

    /// <summary>
    /// Needs at least 5 iTamahagane, or shows toast 6017 for 3 seconds. The slot index comes from
    /// the name with everything except digits and dots removed, then gets 1 added: a name "sale2"
    /// yields 3 for the popup.
    /// </summary>
    public void OnClickSale(RectTransform rt)
    {
        Debug.Log("OnClickSale " + rt.name);

        if (5 > SharedData.stProperty.iTamahagane)
        {
            AppUI.Toast(TextManager.Get(6017, TextManager.E_TYPE.TEXT).strText, 3f);
            return;
        }

        var iIndex = int.Parse(System.Text.RegularExpressions.Regex.Replace(rt.name, "[^0-9.]", string.Empty));
        iIndex += 1;
        var popupSale = PopupTraining.ShowPopup(gameObject, false, iIndex);
        popupSale.name = "PopupSale";
    }

    /// <summary>
    /// Empties a slot and gives its item back to the list. The slot index is the last character of
    /// the name, so only 0 to 9 parse. For each cell, the slot's sprite is cleared and its category
    /// set to -1. If a cell holds the same STData, its count goes up by one, its name text is
    /// redrawn as name, text 20 and count, and the method returns. Otherwise, at the last cell,
    /// bChecked is cleared, and after the loop the entry is found again through iIdx and its count
    /// raised. With zero cells, only the iIdx path runs.
    /// </summary>
    public void OnClickItemArea(RectTransform rt)
    {
        var iIndex = int.Parse(rt.name.Substring(rt.name.Length - 1));
        var imgArea = _goRight.transform.FindChild(string.Format("Items/slotframe/droparea{0}/slot{0}", iIndex));
        if (null == imgArea)
            return;

        var dropSlot = imgArea.GetComponent<Image>();
        var imgCircle = dropSlot.GetComponent<Image>();

        int iKey = int.Parse(rt.name.Substring(rt.name.Length - 1)); // 0 ~ 4
        EfficientAdapter.STData stOutData = null;
        _DicItemData.TryGetValue(iKey, out stOutData);

        if (null != stOutData)
        {
            int iCellCount = _listView._rtContent.childCount;
            for (int i = 0; i < iCellCount; i++)
            {
                var childTrans = _listView._rtContent.childCount > i ? _listView._rtContent.transform.GetChild(i) : null;
                var cell = childTrans.GetComponent<CellSortieItem>();
                _DicItemData.Remove(iIndex);
                if (null != imgCircle.overrideSprite)
                {
                    _listItemCaterogy[iKey] = -1;
                    imgCircle.overrideSprite = null;
                }

                if (stOutData == cell._stData)
                {
                    cell._stData.stItem.iItemCount +=1;

                    var txtCnt = cell.transform.FindChild("name").GetComponent<Text>();
                    var _param = Singleton<ItemManager>.instance.Get(cell._stData.stItem.iItemId);
                    AppUI.SetText(txtCnt, _param.GetName() + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + cell._stData.stItem.iItemCount);
                    return;
                }
                else if(i == _listView._rtContent.childCount-1)
                {
                    stOutData.bChecked = false;
                }
            }

            _listData[stOutData.iIdx].stItem.iItemCount += 1;
        }
    }

    /// <summary>
    /// Compares absolute pointer deltas; a tie such as dx = dy = 3 counts as vertical and sets
    /// MOVING.
    /// </summary>
    public void OnDragScroll(BaseEventData eventData)
    {
        var pointer = (PointerEventData)eventData;
        float dx = Mathf.Abs(pointer.delta.x);
        float dy = Mathf.Abs(pointer.delta.y);
        
        if (dx > dy)
        {
            _eScrollState = E_SCROLLSTATE.STOP;
            Debug.LogBlue("Horizon!");
        }
        else
        {
            _eScrollState = E_SCROLLSTATE.MOVING;
            Debug.LogBlue("Vertical!");
        }
    }

    public void OnDragCell(BaseEventData eventData)
    {
        
    }

    /// <summary>
    /// Toggles interaction and raycast blocking on the "cell" child of every instantiated cell in
    /// the list content.
    /// </summary>
    public void SetCanvasOptions(bool b)
    {
        Transform p = _listView._rtContent;
        for (int i = 0; i < p.childCount; ++i)
        {
            CanvasGroup cg = p.GetChild(i).transform.FindChild("cell").GetComponent<CanvasGroup>();

            cg.interactable = b;
            cg.blocksRaycasts = b;
        }
    }
    #endregion

    /// <summary>
    /// Feeds the list view: six reusable shuttle views, each 115 wide, are built from one prefab,
    /// and EnterShuttle binds a view to the STData at its position.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        List<STData> _listData = new List<STData>();

        public EfficientAdapter()
            : base()
        {
        }

        /// <summary>
        /// One list row: iIdx is the row's position as counted by ResGetInventoryList, bChecked is
        /// cleared when the row's item leaves a slot, and stItem holds the inventory entry whose
        /// count is adjusted on removal.
        /// </summary>
        public class STData
        {
            public int iIdx;
            public bool bChecked;
            public bool bSetting;
            public Defines.STInventory stItem;
        }
        
        public void SetData(List<STData> listData)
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
            return 115.0f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // The prefab is loaded once and kept through the ref parameter, so later calls reuse
            // it.
            if (null == rtProto)
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SItem/CellSortieItem")).GetComponent<RectTransform>();

            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            // Each shuttle is a fresh copy of the prototype.
            var v = Instantiate(rtProto);
            return v;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            var cell = rtCell.GetComponent<CellSortieItem>();
            // iPosition indexes _listData directly, so it must be below getCount.
            cell.Set(_listData[iPosition]);

            yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
        }
    }
}
