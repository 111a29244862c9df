/*
 * Lets the user pick a perk for one slot of a unit, or reorder the unit's perk list. PreStart
 * copies the unit's perk ids into _dicPerk as slot-to-id pairs and requests the perk list.
 * ResUnitPerkList builds _listData in position order and marks perks already in a slot, then shows
 * active mode. In active mode, a cell tap rewrites _dicPerk and sends ReqUnitPerkUpdate;
 * ResUnitPerkUpdate writes the ids back to the unit and leaves the scene. In sort mode, taps swap
 * pairs inside a deep copy, _listSortData, and confirm sends only the moved perks; the reply,
 * ResUnitPerkPosUpdate, rebuilds _listData. _eOperationType decides what the back button, the left
 * button and cell taps do.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SUnitPerkSetting : NUIGameScene
{
    public UnityEngine.GameObject _goSortButton;
    
    public UnityEngine.GameObject _goConfirmSort;

    public UnityEngine.GameObject _goFrameBG;

    public BackFrameEx _backFrameEx;

    public Text _txtTitleText;

    public Text _txtSort;

    public Text _txtConfirm;

    public NUIListViewVertical _listView;

    /// <summary>
    /// Created in Awake and bound to _listView. It is fed either _listData or _listSortData,
    /// depending on the mode.
    /// </summary>
    private EfficientPerkAdapter _adapter;

    /// <summary>
    /// Feeds STData items to the list view, with one shuttle per item. Each created cell view is
    /// appended to _listCellPerks, and its click is routed through the static
    /// SUnitPerkSetting._this.
    /// </summary>
    public class EfficientPerkAdapter : NUIShuttleAdapter
    {
        [System.Serializable]
        public class STData
        {
            public bool bGray;
            public bool bNowChanged;
            public bool bCheck;
            public bool bUsed;
            /// <summary>
            /// iPerkId is the perk shown. iPosIdx is the position the server reported, starting at
            /// 1. Cells are looked up in _listCellPerks with iPosIdx - 1.
            /// </summary>
            public int iPerkId;
            public int iPosIdx;
            /// <summary>
            /// Index of the unit slot (the _dicPerk key) that holds this perk, or -1 when the perk
            /// is in no slot.
            /// </summary>
            public int iPerkArrayIdx;
            public Defines.STUnitData stunit;            
        }

        /// <summary>
        /// Holds a reference to the list the scene passes in, so edits made by the scene to
        /// _listData or _listSortData show up here without another SetData.
        /// </summary>
        private List<STData> _listPerkData;

        public List<CellUnitPerkSetting> _listCellPerks;

        public EfficientPerkAdapter()
        {
            _listPerkData = new List<STData>();
            _listCellPerks = new List<CellUnitPerkSetting>();
        }

        /// <summary>
        /// Also empties _listCellPerks, which is refilled only as getShuttleView creates new views.
        /// </summary>
        public void SetData(List<STData> listData)
        {
            _listPerkData = listData;
            _listCellPerks.Clear();
        }

        public override int getCount()
        {
            return _listPerkData.Count;
        }   

        public override int getShuttleCount()
        {
            return _listPerkData.Count;
        }

        public override float getShuttleWidth()
        {
            //그리드 셀 가로 크기 + 셀간 여백
            return 120f + 0f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // The ref parameter caches the loaded prefab, so Resources.Load runs only while the
            // caller's prototype is still null.
            if (null == rtProto)
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/UnitDetail/CellUnitPerkSetting")).GetComponent<RectTransform>();

            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform cellView = Instantiate(rtProto);

            CellUnitPerkSetting cellScript = cellView.GetComponent<CellUnitPerkSetting>();

            cellView.name = "c" + iShuttleIdx;

            // The lambda captures this cellView, so each button reports its own cell. The call
            // goes through the static _this, which Awake sets.
            cellView.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => SUnitPerkSetting._this.OnClickPerks(cellView));

            _listCellPerks.Add(cellScript);

            return cellView;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellUnitPerkSetting cell = rtCell.GetComponent<CellUnitPerkSetting>();

            // iPosition indexes the current data list directly, so it must stay below getCount().
            cell.Enter(_listPerkData[iPosition]);
                
          yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
          CellUnitPerkSetting cell = rtCell.GetComponent<CellUnitPerkSetting>();

          cell.Leave();

          yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {            
        }
    }

    /// <summary>
    /// Active-mode items, ordered by position index (1, 2, 3 …). Rebuilt by both response handlers.
    /// </summary>
    private List<EfficientPerkAdapter.STData> _listData;

    /// <summary>
    /// The item whose perk is in the slot being edited (_iUnitPerkIdx), found while the list is
    /// rebuilt. It stays null when that slot holds none of the listed perks.
    /// </summary>
    private EfficientPerkAdapter.STData _stLastData;

    /// <summary>
    /// Deep copies of _listData that sort mode edits, so _listData keeps the order the server last
    /// confirmed.
    /// </summary>
    private List<EfficientPerkAdapter.STData> _listSortData;

    private Defines.STUnitData _stUnit;

    /// <summary>
    /// Zero-based slot being edited. Cells are given this value plus one.
    /// </summary>
    private int _iUnitPerkIdx;

    /// <summary>
    /// Slot index to perk id. Keys start as 0..n-1 from aiPerkId, and every later Remove is
    /// followed by an Add of the same key, so the key set never changes. A slot emptied by a move
    /// holds -1.
    /// </summary>
    private Dictionary<int, int> _dicPerk;

    /// <summary>
    /// Filled by CompareList with the perk id and new position of each moved perk.
    /// </summary>
    private List<UnitPerkData> _listChangePerkData = new List<UnitPerkData>();

    /// <summary>
    /// Used as a set of _listSortData indexes already matched in CompareList; the values are always
    /// null.
    /// </summary>
    private Dictionary<int, UnitPerkData> _dicDuplicate = new Dictionary<int, UnitPerkData>();

    /// <summary>
    /// Position index to item, used to put response items in position order. Add throws if the
    /// response repeats a PosIndex.
    /// </summary>
    private Dictionary<int, EfficientPerkAdapter.STData> _dicResLists = new Dictionary<int,EfficientPerkAdapter.STData>();

    private enum E_BUTTON_OPERATION_TYPE
    {
        eActivePerk,
        eSortPerk
    }

    private E_BUTTON_OPERATION_TYPE _eOperationType;

    /// <summary>
    /// Set in Awake so that adapter cell clicks can reach the live scene.
    /// </summary>
    public static SUnitPerkSetting _this
    {
        get;
        protected set;
    }

    public override bool OnPreDestroy()
    {
        return base.OnPreDestroy();
    }

    /// <summary>
    /// _this is assigned before base.Awake so it is set during the base class setup. The three
    /// objects are then placed at the same x values TweenOut moves them to (921, -667, -661).
    /// </summary>
    protected override void Awake()
    {
        _this = this;

        Loading.ShowSpin(false);

        base.Awake();

        _adapter = new EfficientPerkAdapter();

        _adapter.SetScrollView(_listView);

        _listData = new List<EfficientPerkAdapter.STData>();

        _listSortData = new List<EfficientPerkAdapter.STData>();

        _dicPerk = new Dictionary<int, int>();

        AppUI.SetLocalPosition(_goFrameBG.transform, 921f, float.NaN, float.NaN);
            
        AppUI.SetLocalPosition(_goConfirmSort.transform, -667f, float.NaN, float.NaN);

        AppUI.SetLocalPosition(_goSortButton.transform, -661f, float.NaN, float.NaN);
    }

    /// <summary>
    /// OnClickBack opens a YES_NO popup when sort mode has unsaved changes. A true answer drops
    /// _listSortData by returning to active mode with the unchanged _listData; false or no answer
    /// stays in sort mode.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);
        
        switch (strLastScene)
        {
            case "PopupBoard":
                
                if (aParam != null && 0 < aParam.Length)
                {
                    var bYesNoOperation = (bool)aParam[0];

                    if (bYesNoOperation)
                    {                      
                        _eOperationType = E_BUTTON_OPERATION_TYPE.eActivePerk;

                        Operation_WhenActivePerk();
                    }
                }
                
                break;
        }
    }

    /// <summary>
    /// aoParam[0] must be the unit and aoParam[1] the slot index; a missing entry or a wrong type
    /// throws before the null check runs. For example, aiPerkId {11, -1, 7} becomes _dicPerk {0:11,
    /// 1:-1, 2:7}.
    /// </summary>
    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        _stUnit = (Defines.STUnitData)aoParam[0];

        _iUnitPerkIdx = (int)aoParam[1];

        if (null == _stUnit)
        {
            Debug.LogError("Unit is Null!!");

            return;
        }

        _eOperationType = E_BUTTON_OPERATION_TYPE.eActivePerk;

        int iPerkSize = _stUnit.aiPerkId.Length;

        int iPerkId = -1;

        for (int i = 0; i < iPerkSize; i++)
        {
            iPerkId = _stUnit.aiPerkId[i];

            _dicPerk.Add(i, iPerkId);
        }

        AppUI.SetText(_txtConfirm, TextManager.Get(2666));

        AppUI.SetText(_txtSort, TextManager.Get(47105));

        // The reply arrives in ResUnitPerkList, which fills the list and shows active mode.
        ProtoHandler._this.ReqUnitPerkList(_stUnit.lUnitSn);
    }

    private void CheckActivePerk()
    {

    }

    private enum E_TITLE_TEXT_TYPE
    {
        eActivePerk,
        eSortPerk1,
        eWhenCellClick,
    }

    #region OnClick

    /// <summary>
    /// Active mode slides the frame to x 277 and the sort button to -501. Sort mode slides only the
    /// confirm button to -495, leaving the frame where it is. The back frame tweens in for both.
    /// </summary>
    private void TweenIn(bool bPerkActive)
    {
        if (bPerkActive)
        {
            iTween.MoveTo(_goFrameBG, iTween.Hash("x", 277, "time", TWEEN_TIME));

            iTween.MoveTo(_goSortButton, iTween.Hash("x", -501, "time", TWEEN_TIME));
        }
        else
        {
            iTween.MoveTo(_goConfirmSort, iTween.Hash("x", -495, "time", TWEEN_TIME));
        }

        _backFrameEx.TweenIn();
    }

    /// <summary>
    /// Reverses TweenIn. The frame always returns to 921, but the back frame tweens out only in
    /// active mode.
    /// </summary>
    private void TweenOut(bool bPerkActive)
    {
        iTween.MoveTo(_goFrameBG, iTween.Hash("x", 921, "time", TWEEN_TIME));

        if (bPerkActive)
        {
            iTween.MoveTo(_goSortButton, iTween.Hash("x", -661, "time", TWEEN_TIME));

            _backFrameEx.TweenOut();
        }
        else
        {
            iTween.MoveTo(_goConfirmSort, iTween.Hash("x", -667, "time", TWEEN_TIME));
        }
    }

    /// <summary>
    /// In active mode this leaves the scene. In sort mode it never leaves: it asks for confirmation
    /// when CompareList finds moved perks, and otherwise returns straight to active mode.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        switch (_eOperationType)
        {
            case E_BUTTON_OPERATION_TYPE.eActivePerk:

                TweenOut(true);
                
                base.OnClickBack(bHardwareBackButton);

                break;

            case E_BUTTON_OPERATION_TYPE.eSortPerk:

                if (CompareList())
                {                    
                    PopupBoard.InstantiatePopup(this.gameObject, TextManager.Get(47101).strText, null, false, Defines.E_POPUP.YES_NO);
                }
                else
                {
                    _eOperationType = E_BUTTON_OPERATION_TYPE.eActivePerk;

                    Operation_WhenActivePerk();
                }

                break;
        }

    }

    /// <summary>
    /// One button with two roles: it enters sort mode from active mode, and confirms the new order
    /// in sort mode.
    /// </summary>
    public void OnClickLeftButton()
    {
        switch (_eOperationType)
        {
            case E_BUTTON_OPERATION_TYPE.eActivePerk:

                _eOperationType = E_BUTTON_OPERATION_TYPE.eSortPerk;

                Operation_WhenClickSortButton();

                break;

            case E_BUTTON_OPERATION_TYPE.eSortPerk:

                Operation_WhenClickConfirm();

                break;
        }
    }

    private void ChangeTitleText(E_TITLE_TEXT_TYPE eType)
    {
        switch (eType)
        {
            case E_TITLE_TEXT_TYPE.eActivePerk:

                AppUI.SetText(_txtTitleText, TextManager.Get(47104));

                break;

            case E_TITLE_TEXT_TYPE.eSortPerk1:

                AppUI.SetText(_txtTitleText, TextManager.Get(47102));

                break;

            case E_TITLE_TEXT_TYPE.eWhenCellClick:

                AppUI.SetText(_txtTitleText, TextManager.Get(47103));

                break;
        }
    
    }

    #endregion OnClick

    #region Perk Operation

    /// <summary>
    /// 퍼크 장착하기
    /// </summary>
    
    public void Operation_WhenActivePerk()
    {
        // Puts the confirm button back at its start x, so the next TweenIn(false) slides it in
        // from the same place.
        AppUI.SetLocalPosition(_goConfirmSort.transform, -667f, float.NaN, float.NaN);

        _goSortButton.SetActive(true);

        _goConfirmSort.SetActive(false);

        TweenIn(true);

        ChangeTitleText(E_TITLE_TEXT_TYPE.eActivePerk);

        _adapter.SetData(_listData);

        _adapter.notifyDataSetChanged();
    }
    
    /// <summary>
    /// 퍼크 정렬하기
    /// </summary>
    
    public void Operation_WhenClickSortButton()
    {
        // Clearing _cellLastPerkSort means the next tap starts a new pair instead of finishing an
        // old one.
        _listSortData.Clear();

        _cellLastPerkSort = null;

        ChangeTitleText(E_TITLE_TEXT_TYPE.eSortPerk1);
        
        AppUI.SetLocalPosition(_goSortButton.transform, -661f, float.NaN, float.NaN);

        _goSortButton.SetActive(false);

        _goConfirmSort.SetActive(true);

        TweenIn(false);

        int iPerkSize = _listData.Count;

        for (int i = 0; i < iPerkSize; i++)
        {
            // Deep copies let Swap rewrite items without touching _listData, which CompareList and
            // the discard path still need.
            _listSortData.Add(_listData[i].DeepCopy());
        }

        for (int i = 0; i < iPerkSize; i++)
        {
            _listSortData[i].bGray = true;
        }

        _adapter.SetData(_listSortData);

        _adapter.notifyDataSetChanged();
    }

    CellUnitPerkSetting _cellLastPerkSort;

    /// <summary>
    /// For each index where the two lists hold different ids, it finds the first sort index not yet
    /// matched that holds _listData[i]'s id, and records that id with the sort item's iPosIdx.
    /// Example: ids [A,B,C] at positions [1,2,3]; swapping 1 and 3 gives [C,B,A] with the positions
    /// unchanged. That records (A,3) and (C,1) and returns true. With no differences the list stays
    /// empty and it returns false. _listSortData must be at least as long as _listData.
    /// </summary>
    private bool CompareList()
    {  
        _dicDuplicate.Clear();

        _listChangePerkData.Clear();

        int iPerkSize = _listData.Count;

        for (int i = 0; i < iPerkSize; i++)
        {
            if (_listData[i].iPerkId != _listSortData[i].iPerkId)
            {
                for (int j = 0; j < iPerkSize; j++)
                {
                    if (!_dicDuplicate.ContainsKey(j))
                        if (_listData[i].iPerkId == _listSortData[j].iPerkId)
                        {                            
                            _dicDuplicate.Add(j, null);

                            UnitPerkData changePosData = new UnitPerkData();
                            
                            changePosData.PerkId = _listSortData[j].iPerkId;

                            changePosData.PosIndex = _listSortData[j].iPosIdx;

                            _listChangePerkData.Add(changePosData);

                            break;
                        }
                }
            }
        }

        if (_listChangePerkData.Count > 0)
            return true;

        return false;
    }
    
    /// <summary>
    /// 퍼크 정렬변경
    /// </summary>
    public void Operation_WhenClickConfirm()
    {   
        if (CompareList())
        {
            ProtoHandler._this.ReqUnitPerkPosUpdate(_stUnit.lUnitSn, _listChangePerkData);
        }
        else
        {
            OnClickBack();

            return;
        }
    }

    /// <summary>
    /// Called from every cell button. It always returns false.
    /// </summary>
    public bool OnClickPerks(RectTransform rt)
    {
        switch (_eOperationType)
        {
            case E_BUTTON_OPERATION_TYPE.eActivePerk:

                Operation_WhenClickActivePerks(rt);
                
                break;

            case E_BUTTON_OPERATION_TYPE.eSortPerk:
                
                Operation_WhenChickSortPerks(rt);
                
                break;
        }

        return false;
    }

    /// <summary>
    /// 퍼크 리스트 클릭 이벤트
    /// </summary>
    public void Operation_WhenClickActivePerks(RectTransform rt)
    {
        // The spinner stays up until ResUnitPerkUpdate hides it.
        Loading.ShowSpin(false);

        CellUnitPerkSetting _thisCellPerk = rt.GetComponent<CellUnitPerkSetting>();

        int iSize = _dicPerk.Count;

        if (_stLastData != null)
        {
            // Tapping the perk already in the edited slot skips every change, but the request
            // below is still sent with the current _dicPerk.
            if (_thisCellPerk._stData != _stLastData)
            {
                _stLastData.bUsed = false;

                _adapter._listCellPerks[_stLastData.iPosIdx - 1].SetCell(_stLastData, 0);

                if (_thisCellPerk._stData.bUsed)
                {
                    // The old perk still holds a slot after the trade, so it is marked used again.
                    _stLastData.bUsed = true;

                    _adapter._listCellPerks[_stLastData.iPosIdx - 1].SetCell(_stLastData, _thisCellPerk._stData.iPerkArrayIdx + 1);

                    _adapter._listCellPerks[_thisCellPerk._stData.iPosIdx - 1].SetCell(_thisCellPerk._stData, _stLastData.iPerkArrayIdx + 1);

                    int iChange = -1;

                    // Trades the two slot indexes. Example: editing slot 0, which holds 11, and
                    // tapping 7 from slot 1 gives {0:7, 1:11}.
                    iChange = _stLastData.iPerkArrayIdx;

                    _stLastData.iPerkArrayIdx = _thisCellPerk._stData.iPerkArrayIdx;

                    _thisCellPerk._stData.iPerkArrayIdx = iChange;

                    if (_dicPerk.ContainsKey(_thisCellPerk._stData.iPerkArrayIdx) && _dicPerk.ContainsKey(_stLastData.iPerkArrayIdx))
                    {
                        _dicPerk.Remove(_thisCellPerk._stData.iPerkArrayIdx);

                        _dicPerk.Remove(_stLastData.iPerkArrayIdx);

                        _dicPerk.Add(_thisCellPerk._stData.iPerkArrayIdx, _thisCellPerk._stData.iPerkId);

                        _dicPerk.Add(_stLastData.iPerkArrayIdx, _stLastData.iPerkId);

                    }
                    else
                    {
                        Debug.LogError("何か問題がある..");
                    }
                }
                else
                {
                    _thisCellPerk._stData.bUsed = true;

                    _adapter._listCellPerks[_thisCellPerk._stData.iPosIdx - 1].SetCell(_thisCellPerk._stData, _iUnitPerkIdx + 1);

                    // _stLastData.iPerkArrayIdx is the edited slot, so the new id replaces the old
                    // perk there.
                    if (_dicPerk.ContainsKey(_stLastData.iPerkArrayIdx))
                    {
                        _dicPerk.Remove(_stLastData.iPerkArrayIdx);

                        _dicPerk.Add(_stLastData.iPerkArrayIdx, _thisCellPerk._stData.iPerkId);
                    }
                } 
            }
        }
        else
        {
            _thisCellPerk._stData.bUsed = true;

            _adapter._listCellPerks[_thisCellPerk._stData.iPosIdx - 1].SetCell(_thisCellPerk._stData, _iUnitPerkIdx + 1);

            if (_dicPerk.ContainsValue(_thisCellPerk._stData.iPerkId))
            {
                int iValue = 0;

                TryGetKey.tryGetKey(_dicPerk, _thisCellPerk._stData.iPerkId, out iValue);

                _dicPerk.Remove(iValue);

                _dicPerk.Add(iValue, -1);
            }
            
            if (_dicPerk.ContainsKey(_iUnitPerkIdx))
            {
                _dicPerk.Remove(_iUnitPerkIdx);

                _dicPerk.Add(_iUnitPerkIdx, _thisCellPerk._stData.iPerkId);
            }
        }

        // Ids are listed in slot order 0..Count-1, which matches the key set built in PreStart.
        List<int> listPerkId = new List<int>();

        int iPerkSize = _dicPerk.Count;

        for (int i = 0; i < iPerkSize; i++)
        {
            if (_dicPerk.ContainsKey(i))
            {
                int iPerkId = 0;

                _dicPerk.TryGetValue(i, out iPerkId);

                listPerkId.Add(iPerkId);
            }
        }

        ProtoHandler._this.ReqUnitPerkUpdate(_stUnit.lUnitSn, listPerkId);
    }

    /// <summary>
    /// The first tap marks a cell and un-grays it. The second tap swaps the data of the two cells
    /// and then clears the selection. Tapping the same cell twice swaps it with itself, which only
    /// re-grays it.
    /// </summary>
    public void Operation_WhenChickSortPerks(RectTransform rt)
    {
        CellUnitPerkSetting _thisCellPerk = rt.GetComponent<CellUnitPerkSetting>();

        if (null == _cellLastPerkSort)
        {
            _cellLastPerkSort = _thisCellPerk;
            
            _cellLastPerkSort._stData.bGray = false;

            _cellLastPerkSort.WhenClickSortCell(false);

            ChangeTitleText(E_TITLE_TEXT_TYPE.eWhenCellClick);
        }
        else
        {
            // After the swap, _cellLastPerkSort refers to the cell tapped second, because of the
            // ref swap. It is cleared once the swap is done.
            Swap(ref _cellLastPerkSort, ref _thisCellPerk);

            // Swap changes only data fields, not which cells the two references point to.
            _cellLastPerkSort._stData.bGray = true;

            _cellLastPerkSort.WhenClickSortCell(true);

            _adapter.SetData(_listSortData);

            _adapter.notifyDataSetChanged(false);

            ChangeTitleText(E_TITLE_TEXT_TYPE.eSortPerk1);

            _cellLastPerkSort = null;
        }
    }
    
    /// <summary>
    /// Exchanges the perk id, slot index, check and used flags, but keeps each item's iPosIdx, so
    /// the two perks trade positions. sTemp is a deep copy because d2 is overwritten before d1
    /// reads its old values. bNowChanged takes the other item's bUsed.
    /// </summary>
    private void Swap(ref CellUnitPerkSetting d1, ref CellUnitPerkSetting d2)
    {
        var sTemp = d2._stData.DeepCopy();

        d2._stData.bCheck = d1._stData.bCheck;

        d2._stData.bUsed = d1._stData.bUsed;

        d2._stData.bGray = true;

        d2._stData.bNowChanged = d1._stData.bUsed;

        d2._stData.iPerkArrayIdx = d1._stData.iPerkArrayIdx;

        d2._stData.iPerkId = d1._stData.iPerkId;

        d1._stData.bCheck = sTemp.bCheck;

        d1._stData.bUsed = sTemp.bUsed;

        d1._stData.bGray = true;

        d1._stData.bNowChanged = sTemp.bUsed;

        d1._stData.iPerkArrayIdx = sTemp.iPerkArrayIdx;

        d1._stData.iPerkId = sTemp.iPerkId;        
    }

    #endregion Perk Operation

    #region RES

    /// <summary>
    /// Copies three ids back, so aiPerkId needs at least three entries. It then goes back to the
    /// previous scene with the updated unit.
    /// </summary>
    public void ResUnitPerkUpdate(UnitPerkUpdateRes res)
    {
        if (null == res.BaseUnit)
        {
            Debug.LogError("res.BaseUnit is NULL!");

            return;
        }

        _stUnit.aiPerkId[0] = res.BaseUnit.PerkId1;

        _stUnit.aiPerkId[1] = res.BaseUnit.PerkId2;

        _stUnit.aiPerkId[2] = res.BaseUnit.PerkId3;

        TweenOut(true);

        App.sceneManager.BackScene(_stUnit);

        Loading.HideSpin();

    }

    /// <summary>
    /// Rebuilds _listData from the new order, the same way ResUnitPerkList does, and leaves sort
    /// mode.
    /// </summary>
    public void ResUnitPerkPosUpdate(UnitPerkPosUpdateRes res)
    {
        if (null == res)
        {
            Debug.LogError("Res is NULL!");

            return;
        }

        if (null == res.PerkIdList)
        {
            Debug.LogError("res.PerkIdList is NULL!!");

            return;
        }

        _listData.Clear();

        _dicResLists.Clear();

        int iListSize = res.PerkIdList.Count;

        for (int i = 0; i < iListSize; i++)
        {
            EfficientPerkAdapter.STData updateListData = new EfficientPerkAdapter.STData();

            updateListData.iPerkId = res.PerkIdList[i].PerkId;

            updateListData.iPosIdx = res.PerkIdList[i].PosIndex;

            updateListData.stunit = _stUnit;

            _dicResLists.Add(res.PerkIdList[i].PosIndex, updateListData);
        }

        // Positions are read as 1..Count, so only a set with no gaps survives. For example,
        // positions {1, 2, 4} give Count 3; 1, 2 and 3 are looked up, and the item at 4 is
        // dropped.
        int iCount = _dicResLists.Count;

        int iPosIdx = 0;

        for (int i = 0; i < iCount; i++)
        {
            EfficientPerkAdapter.STData stResData = null;

            iPosIdx = i + 1;

            if (_dicResLists.ContainsKey(iPosIdx))
            {
                _dicResLists.TryGetValue(iPosIdx, out stResData);

                if (stResData != null)
                {
                    if (_dicPerk.ContainsValue(stResData.iPerkId))
                    {
                        stResData.bUsed = true;

                        int iValue = 0;

                        TryGetKey.tryGetKey(_dicPerk, stResData.iPerkId, out iValue);

                        stResData.iPerkArrayIdx = iValue;

                        // Only the perk in the edited slot becomes _stLastData.
                        if (iValue == _iUnitPerkIdx)
                        {
                            stResData.bNowChanged = true;

                            _stLastData = stResData;
                        }
                    }
                    else
                    {
                        stResData.iPerkArrayIdx = -1;
                    }

                    _listData.Add(stResData);
                }
            }
        }

        _eOperationType = SUnitPerkSetting.E_BUTTON_OPERATION_TYPE.eActivePerk;

        Operation_WhenActivePerk();
        
        Loading.HideSpin();
    }

    /// <summary>
    /// Fills _listData in position order, marks perks found in _dicPerk with their slot, and shows
    /// active mode.
    /// </summary>
    public void ResUnitPerkList(UnitPerkListRes res)
    {
        if (null == res)
        {
            Debug.LogError("Res is NULL!");

            return;
        }

        // A missing list still opens active mode, showing whatever _listData already holds; that
        // is empty on the first load.
        if (null == res.PerkIdList)
        {
            Debug.LogError("res.PerkIdList is NULL!!");

            Operation_WhenActivePerk();

            Loading.HideSpin();

            return;
        }

        _listData.Clear();
                
        _dicResLists.Clear();

        int iListSize = res.PerkIdList.Count;

        for (int i = 0; i < iListSize; i++)
        {
            EfficientPerkAdapter.STData updateListData = new EfficientPerkAdapter.STData();

            updateListData.iPerkId = res.PerkIdList[i].PerkId;

            updateListData.iPosIdx = res.PerkIdList[i].PosIndex;

            updateListData.stunit = _stUnit;
            
            _dicResLists.Add(res.PerkIdList[i].PosIndex, updateListData);
        }

        // Walks positions 1..Count. A perk whose id is a _dicPerk value gets that slot as
        // iPerkArrayIdx, and the others get -1.
        int iCount = _dicResLists.Count;

        int iPosIdx = 0;        

        for (int i = 0; i < iCount; i++)
        {  
            EfficientPerkAdapter.STData stResData = null;

            iPosIdx = i + 1;

            if(_dicResLists.ContainsKey(iPosIdx))
            {
                _dicResLists.TryGetValue(iPosIdx, out stResData);

                if (stResData != null)
                {
                    if (_dicPerk.ContainsValue(stResData.iPerkId))
                    {
                        stResData.bUsed = true;

                        int iValue = 0;

                        TryGetKey.tryGetKey(_dicPerk, stResData.iPerkId, out iValue);

                        stResData.iPerkArrayIdx = iValue;

                        if (iValue == _iUnitPerkIdx)
                        {
                            stResData.bNowChanged = true;

                            _stLastData = stResData;
                        }
                    }
                    else
                    {
                        stResData.iPerkArrayIdx = -1;
                    }

                    _listData.Add(stResData);
                }
            }
        }

        Operation_WhenActivePerk();
        TweenIn(true);
        
        Loading.HideSpin();
    }

    #endregion RES
}
