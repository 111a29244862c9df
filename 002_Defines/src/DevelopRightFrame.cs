/*
 * Runs the right-hand develop panel. Three digit pickers (hundreds, tens, ones) set a material
 * amount, a stepper sets how many developments to run, and the last ten developments are kept in a
 * per-player save file. Picker scrolls report digits through EfficientAdapter.OnGetNumber, the
 * plus/minus buttons change digits through OnClickPlusMinus, and GetTotalMaterial combines them.
 * Every frame, Update enables SDevelop's develop button only while all three pickers are at rest
 * and enabled. PreStart must run before any log load or save, because it builds the file name from
 * the player id.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


public class DevelopRightFrame : NUIBase
{
    public static DevelopRightFrame _this { get; private set; }

    /// <summary>
    /// Save file name: the player's lSuid followed by "developlog.sav", set in PreStart.
    /// </summary>
    string FILE_DEVELOP_LOG;

    public NUIPickerView _pickerview100;
    EfficientAdapter     _adapter100;
    public NUIPickerView _pickerview10;
    EfficientAdapter _adapter10;
    public NUIPickerView _pickerview1;
    EfficientAdapter _adapter1;
    public NUIListViewVertical _lvLog;
    EfficientAdapterLog _adapterLog;

    /// <summary>
    /// Current digit of each picker, each kept in 0..9. The hundreds digit starts at 3, so the
    /// initial total is 300.
    /// </summary>
    int _iCount100;
    int _iCount10;
    int _iCount1;

    /// <summary>
    /// Development log with the newest entry first, trimmed to ten entries.
    /// </summary>
    List<STDevelopLog>      _listLog;

    public Text _txtDevCnt;
    public Button _btnPlus;
    public Button _btnMinus;

    [HideInInspector]
    public int _iDevCnt;

    /// <summary>
    /// Set by OnTogglePartsType from the digits in the toggled control's name.
    /// </summary>
    [HideInInspector]
    public SDevelop.E_DEVELOP_PARTS _eDevPartsType;

    /// <summary>
    /// Creates one adapter per picker and one for the log list and binds each to its view; the
    /// coroutine started in PreStart fills them.
    /// </summary>
    public override void Awake()
    {
        _this = this;

        base.Awake();

        _listLog = new List<STDevelopLog>();

        _iCount100 = 3;
        _iCount10 = 0;
        _iCount1 = 0;

        _adapter100 = new EfficientAdapter();
        _adapter100.SetScrollView(_pickerview100);

        _adapter10 = new EfficientAdapter();
        _adapter10.SetScrollView(_pickerview10);

        _adapter1 = new EfficientAdapter();
        _adapter1.SetScrollView(_pickerview1);

        _adapterLog = new EfficientAdapterLog();
        _adapterLog.SetScrollView(_lvLog);

        _iDevCnt = 1;
    }
    
	public override void PreStart(object[] aoParam)
	{
        FILE_DEVELOP_LOG = SharedData.stPlayer.lSuid + "developlog.sav";
        WriteDevCnt();

        StartCoroutine(coStart());
	}

    /// <summary>
    /// Gives each picker ten entries (indices 0..9), scrolls the hundreds picker to its starting
    /// digit so the view matches _iCount100, then loads the saved log into the log list. It yields
    /// once at the end.
    /// </summary>
    IEnumerator coStart()
    {
        //test데이타
        int iCount = 10;

        List<EfficientAdapter.STData> listData1 = new List<EfficientAdapter.STData>();
        
        for (int i = 0; i < iCount; ++i)
        {
            EfficientAdapter.STData stData = new EfficientAdapter.STData();
            stData.iIdx = i;
            stData.strName = "name" + i;
            stData.bNew = (iCount % 2 == 0 ? false : true);

            listData1.Add(stData);
        }

        _adapter1.SetData(SDevelop.E_TYPE.NUM1, listData1);
        _adapter1.notifyDataSetChanged(true);

        List<EfficientAdapter.STData> listData10 = new List<EfficientAdapter.STData>();

        for (int i = 0; i < iCount; ++i)
        {
            EfficientAdapter.STData stData = new EfficientAdapter.STData();
            stData.iIdx = i;
            stData.strName = "name" + i;
            stData.bNew = (iCount % 2 == 0 ? false : true);

            listData10.Add(stData);
        }

        _adapter10.SetData(SDevelop.E_TYPE.NUM10, listData10);
        _adapter10.notifyDataSetChanged(true);

        List<EfficientAdapter.STData> listData100 = new List<EfficientAdapter.STData>();

        for (int i = 0; i < iCount; ++i)
        {
            EfficientAdapter.STData stData = new EfficientAdapter.STData();
            stData.iIdx = i;
            stData.strName = "name" + i;
            stData.bNew = (iCount % 2 == 0 ? false : true);

            listData100.Add(stData);
        }

        _adapter100.SetData(SDevelop.E_TYPE.NUM100, listData100);
        _adapter100.notifyDataSetChanged(true);

        _pickerview100.MoveToVertical(_iCount100);

        LoadLog(_listLog);
        _adapterLog.SetData(_listLog);
        _adapterLog.notifyDataSetChanged(true);
        
        
        yield return null;
    }

    /// <summary>
    /// The develop button is enabled only while no picker is moving and none is disabled, so a
    /// press never reads a digit in the middle of a scroll.
    /// </summary>
    public override void Update()
    {
        if (0f == _pickerview1._fMovingPos  && 0f == _pickerview10._fMovingPos && 0f == _pickerview100._fMovingPos
            && !_pickerview1._IsDisable && !_pickerview10._IsDisable && !_pickerview100._IsDisable)
        {
            SDevelop._this._btnDevelop.interactable = true;
        }
        else
        {
            SDevelop._this._btnDevelop.interactable = false;
        }
    }

    public void WriteDevCnt()
    {
        AppUI.SetText(_txtDevCnt, _iDevCnt.ToString());
    }

    /// <summary>
    /// Puts the new entry at the front and drops entries from the tail until ten remain; for
    /// example, 10 entries plus one new gives 11, so the oldest is removed. It then rewrites the
    /// file and refreshes the list.
    /// </summary>
    public void SaveLog(STDevelopLog stDev)
    {
        _listLog.Insert(0, stDev);
        while (10 < _listLog.Count)
        {
            _listLog.RemoveAt(_listLog.Count - 1);
        }

        SaveLog(_listLog);
        _adapterLog.SetData(_listLog);
        _adapterLog.notifyDataSetChanged(true);
    }

    /// <summary>
    /// Reads the layout SaveLog writes: the int 123456 as a version tag, a one-byte count, then
    /// nine ints per entry in a fixed order. A different tag leaves the list unchanged, and a read
    /// error is swallowed, keeping the entries already added.
    /// </summary>
    void LoadLog(List<STDevelopLog> listLog)
    {
        ByteArrayManager ba = new ByteArrayManager();

        if (ba.IsExist(FILE_DEVELOP_LOG))
        {
            ba.Load(FILE_DEVELOP_LOG);
            try
            {
                int iVersion = ba.ReadInt();
                if (iVersion != 123456)
                {
                    return;
                }

                // The count is a single byte, so a file can state at most 255 entries; SaveLog
                // keeps it at ten or fewer.
                int iCount = ba.ReadByte();
                for (int i = 0; i < iCount; ++i)
                {
                    STDevelopLog info = new STDevelopLog();

                    info.base_iId       = ba.ReadInt();
                    info.base_iBaseLevel = ba.ReadInt();
                    info.material_iMaterial = ba.ReadInt();
                    info.parts_DevPartsType = ba.ReadInt();
                    info.parts_NameiLibId = ba.ReadInt();
                    info.parts_NameiPartsType = ba.ReadInt();
                    info.parts_iLevel = ba.ReadInt();
                    info.parts_iGrade = ba.ReadInt();
                    info.parts_iRarity = ba.ReadInt();

                    listLog.Add(info);
                }

            }
            catch { }
        }
    }

    /// <summary>
    /// Field order here must match LoadLog exactly, since entries are read back by position with no
    /// field names.
    /// </summary>
    void SaveLog(List<STDevelopLog> listLog)
    {
        ByteArrayManager ba = new ByteArrayManager();

        ba.AddInt(123456);      //버전
        ba.AddByte((byte)listLog.Count);

        for (int i = 0; i < listLog.Count; ++i)
        {
            STDevelopLog log = listLog[i];

            ba.AddInt(log.base_iId);
            ba.AddInt(log.base_iBaseLevel);
            ba.AddInt(log.material_iMaterial);
            ba.AddInt(log.parts_DevPartsType);
            ba.AddInt(log.parts_NameiLibId);
            ba.AddInt(log.parts_NameiPartsType);
            ba.AddInt(log.parts_iLevel);
            ba.AddInt(log.parts_iGrade);
            ba.AddInt(log.parts_iRarity);
        }

        ba.Save(FILE_DEVELOP_LOG);
    }

    /// <summary>
    /// Removes every character except digits and periods from the toggle's name and parses the
    /// rest, so "Toggle2" gives 2. int.Parse throws when nothing numeric is left.
    /// </summary>
    public void OnTogglePartsType(Toggle toggle)
    {
        int iIdx = int.Parse(Regex.Replace(toggle.name, "[^0-9.]", string.Empty));
        Debug.LogGreen("OnTogglePartsType  " + iIdx);
        _eDevPartsType = (SDevelop.E_DEVELOP_PARTS)iIdx;
    }

    /// <summary>
    /// Steps the count up and wraps to 1 past the maximum. For example, material 1,250 and total
    /// 300 gives a maximum of 4, so a count of 4 becomes 5 and wraps to 1. A total of zero returns
    /// early, so there is no division by zero.
    /// </summary>
    public void OnClickDevCntPlus()
    {
        if (GetTotalMaterial() <= 0)
            return;

        int iMaxDevCnt = SharedData.stProperty.iMaterial / GetTotalMaterial();
        if (iMaxDevCnt > 10)
            iMaxDevCnt = 10;

        ++_iDevCnt;
        if (_iDevCnt > iMaxDevCnt)
        {
            _iDevCnt = 1;
        }

        WriteDevCnt();
    }

    /// <summary>
    /// Steps the count down and wraps to the maximum below 1. When material is below the total the
    /// maximum is 0, and the count is held at 1 instead.
    /// </summary>
    public void OnclickDevCntMinus()
    {
        if (GetTotalMaterial() <= 0)
            return;

        int iMaxDevCnt = SharedData.stProperty.iMaterial / GetTotalMaterial();
        if (iMaxDevCnt > 10)
            iMaxDevCnt = 10;
        --_iDevCnt;
        if (_iDevCnt < 1)
        {
            _iDevCnt = iMaxDevCnt;

            if (_iDevCnt <= 0)
                _iDevCnt = 1;
        }

        WriteDevCnt();
    }

    /// <summary>
    /// iTag picks the digit and direction (±100, ±10, ±1). The digit wraps between 9 and 0 and its
    /// picker scrolls to match. The count is then lowered to the new maximum if needed, with a
    /// floor of 1.
    /// </summary>
    public void OnClickPlusMinus(NUIObject obj)
    {
        Debug.LogGreen(obj);

        switch (obj.iTag)
        {
            case 100:
                ++_iCount100;
                if (9 < _iCount100)
                {
                    _iCount100 = 0;
                }
                _adapter100.GetScrollView().MoveToVertical(_iCount100);
                break;
            case -100:
                --_iCount100;
                if (0 > _iCount100)
                {
                    _iCount100 = 9;
                }
                _adapter100.GetScrollView().MoveToVertical(_iCount100);
                break;
            case 10:
                ++_iCount10;
                if (9 < _iCount10)
                {
                    _iCount10 = 0;
                }
                _adapter10.GetScrollView().MoveToVertical(_iCount10);
                break;
            case -10:
                --_iCount10;
                if (0 > _iCount10)
                {
                    _iCount10 = 9;
                }
                _adapter10.GetScrollView().MoveToVertical(_iCount10);
                break;
            case 1:
                ++_iCount1;
                if (9 < _iCount1)
                {
                    _iCount1 = 0;
                }
                _adapter1.GetScrollView().MoveToVertical(_iCount1);
                break;
            case -1:
                --_iCount1;
                if (0 > _iCount1)
                {
                    _iCount1 = 9;
                }
                _iCount1 = Mathf.Clamp(_iCount1, 0, 9);
                _adapter1.GetScrollView().MoveToVertical(_iCount1);
                break;
        }

        if (GetTotalMaterial() <= 0)
            return;

        int iMaxDevCnt = SharedData.stProperty.iMaterial / GetTotalMaterial();
        if (iMaxDevCnt > 10)
            iMaxDevCnt = 10;

        if (_iDevCnt > iMaxDevCnt)
        {                        
            _iDevCnt = iMaxDevCnt;

            if (_iDevCnt <= 0)
                _iDevCnt = 1;
        }
        WriteDevCnt();
    }

    /// <summary>
    /// Combines the three digits into one amount; for example, digits 3, 0 and 5 give 305.
    /// </summary>
    public int GetTotalMaterial()
    {
        return _iCount100 * 100 + _iCount10 * 10 + _iCount1;
    }



    /// <summary>
    /// Shuttle adapter for one digit picker: ten reusable cells 88 wide built from the CellDevelop
    /// prefab. _eType decides which digit of the outer frame OnGetNumber writes.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        public class STData
        {
            public int iIdx;
            public bool bNew;
            public string strName;
        }

        List<STData> _listData;

        SDevelop.E_TYPE _eType;

        public void SetData(SDevelop.E_TYPE eType, List<STData> listData)
        {
            _eType = eType;
            _listData = listData;
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            return 10;
        }

        //그릴때는 폭이 넓어야함.
        public override float getShuttleWidth()
        {
            return 88f;
        }

        /// <summary>
        /// The prefab is loaded once and kept in the caller's rtProto through ref; later calls
        /// reuse it.
        /// </summary>
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SDevelop/CellDevelop")).GetComponent<RectTransform>();
            }

            return (rtProto);
        }

        /// <summary>
        /// Each shuttle is an instance named "c" plus its index and is initialised with that index.
        /// </summary>
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rtScrollViewItem = (RectTransform)GameObject.Instantiate(rtProto);

            rtScrollViewItem.name = "c" + iShuttleIdx;
            CellDevelop cell = rtScrollViewItem.GetComponent<CellDevelop>();
            cell.Init(iShuttleIdx);
            return rtScrollViewItem;
        }

        /// <summary>
        /// Receives the number a picker has settled on and stores it in the matching digit field
        /// through the static frame handle.
        /// </summary>
        public override void OnGetNumber(int iNumber)
        {
            switch (_eType)
            {
                case SDevelop.E_TYPE.NUM1:
                    DevelopRightFrame._this._iCount1 = iNumber;
                    break;
                case SDevelop.E_TYPE.NUM10:
                    DevelopRightFrame._this._iCount10 = iNumber;
                    break;
                case SDevelop.E_TYPE.NUM100:
                    DevelopRightFrame._this._iCount100 = iNumber;
                    break;
            }
        }

        public override void OnCompleteDataSetChanged()
        {
            Debug.Log("OnCompleteDataSetChanged");
        }
    }

    /// <summary>
    /// Shuttle adapter for the log list: six reusable cells 250 wide built from the CellDevelopLog
    /// prefab. Cells bind to the log entry at their position when they scroll in and are cleared
    /// when they scroll out.
    /// </summary>
    public class EfficientAdapterLog : NUIShuttleAdapter
    {
        public class STData
        {
            public int iIdx;
            public bool bNew;
            public string strName;
        }

        List<STDevelopLog> _listData;

        public void SetData(List<STDevelopLog> listData)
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

        //그릴때는 폭이 넓어야함.
        public override float getShuttleWidth()
        {
            return 250f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SDevelop/CellDevelopLog")).GetComponent<RectTransform>();
            }

            return (rtProto);
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rtScrollViewItem = (RectTransform)GameObject.Instantiate(rtProto);

            rtScrollViewItem.name = "c" + iShuttleIdx;
            return rtScrollViewItem;
        }

        /// <summary>
        /// iPosition indexes the shared log list directly, so it has to be below getCount().
        /// </summary>
        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellDevelopLog cell = rtCell.GetComponent<CellDevelopLog>();
            cell.Enter(_listData[iPosition]);
            yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellDevelopLog cell = rtCell.GetComponent<CellDevelopLog>();
            cell.Out();

            yield return null;
        }

        /// <summary>
        /// After the log list refreshes, when the tutorial bit check for flag 16 returns false,
        /// SDevelop's "Enable_ChangeRecruitButton" is invoked by name one second later.
        /// </summary>
        public override void OnCompleteDataSetChanged()
        {
            Debug.Log("OnCompleteDataSetChanged");
            
            int iFlag = 16;
            if (!TutorialManager.ReqTutorialBitCheck(iFlag))
            {
                SDevelop._this.Invoke("Enable_ChangeRecruitButton", 1f);
            }
        }
    }
}
