using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using Defines;

/// <summary>
/// 육성 리스트 좌측 유닛 셀
/// </summary>
public class CellTraining : MonoBehaviour
{
    // 텍스트 resource (셀에서 반복사용하는 문자열 변수)
    private static string _str11;
    /// <summary>
    /// Shared by all cells and loaded once by the first Awake, which is detected by _str11 still
    /// being empty.
    /// </summary>
    private static string _str2001;
    private static string _strTraining;
    private static Sprite[] _sprLock;

    // 셀렉이 된 항목을 체크하기 위해 필요
    public static STraining.STTrainingUnit[] _aSelected;

    public Button _btnCell = null;              // 버튼
    public Button _btnDetail = null;            // 씰 상세보기 버튼
    public Button _btnLock = null;              // 씰 잠금 버튼
    public Image _imgCell = null;               // 이미지 (B/G)
    public Text _textUsed = null;               // "사용중" 이라는 텍스트
    public Text _textTraining = null;           // "교육" 이라는 텍스트
    public Text _textName = null;               // 위격씰 이름
    public Text _textCost = null;               // 가격
    public Text _textLevel = null;              // 레벨
    public RawImage _rimgIcon = null;           // 씰 이미지
    public Image _imgRarity = null;             // 씰 레어도 이미지
    public Image _imgGauge = null;              // 신도별 수치 게이지

    private Coroutine _routine = null;

    public STraining.STTrainingUnit _stTraining;

    #region UNITY MONO
    void Awake()
    {
        // 멤버 초기화.
        if (string.IsNullOrEmpty(_str11)) {
            // Indexed by slot number minus 1. A slot value of 0 on a unit means it is not
            // assigned.
            _aSelected = new STraining.STTrainingUnit[STraining.TRAINING_SLOT_SIZE];
            // The trailing space separates the level label from the number.
            _str11 = TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + " ";
            _str2001 = TextManager.Get(2001, TextManager.E_TYPE.TEXT).strText;
            _strTraining = TextManager.Get(17007, TextManager.E_TYPE.TEXT).strText;

            _sprLock = new Sprite[2];
            _sprLock[0] = AppUI.LoadSprite("img/training/btn_unlocked");
            _sprLock[1] = AppUI.LoadSprite("img/training/btn_locked");
        }
        AppUI.SetText(_textUsed, _str2001);
    }
    #endregion

    #region public method
    /// <summary>
    /// 씰을 리스트에 등록될 때 호출됩니다.
    /// </summary>
    /// <param name="stTraining"></param>
    public void Enter(STraining.STTrainingUnit stTraining)
    {
        _stTraining = stTraining;
        var stUnit = stTraining.stUnit;

        AppUI.SetText(_textName, stUnit.GetName());                                     // 씰 이름
        // The max level is 100 per iLevelRaise plus 100, so a raise of 2 shows "… 37/300".
        AppUI.SetText(_textLevel, string.Concat(_str11, stUnit.iLevel, "/", stUnit.iLevelRaise * 100 + 100));      // 레벨
        _imgGauge.fillAmount = stUnit.GetCurrentExp();                                  // 게이지

        // 슬롯에 이미 등록되어 있다면 셀렉을 해준다. 이미지 바뀌는게 늦다.
        if (stTraining.bTraining) {
            // Units already in a slot register their cell so that later redraws can reach it.
            _stTraining.cell = this;
            _aSelected[stTraining.iSlot - 1] = _stTraining;
        }
        SetTextTrainAndUsed(this);
        _routine = StartCoroutine(CoImage(stUnit));
    }
    IEnumerator CoImage(Defines.STUnitData stUnit)
    {
        // The delay spreads icon loading across cells entering the list.
        yield return new WaitForSeconds(Define.DRAW_ICON_TIME_IN_LIST);             // 시간차를 두고 이미지를 Load한다.
        AppUI.SetImageByLocal(_rimgIcon.gameObject, string.Format("img/u{0}i.jpg", stUnit.GetImgId()));  // 씰이미지
        AppUI.SetImage(_imgRarity, stUnit.GetRarityPath());                             // 씰 레어도 이미지
    }

    /// <summary>
    /// 셀 벗어나면 이미지 제거한다
    /// </summary>
    public void Out()
    {
        // Enter must have run first, since _routine comes from it.
        StopCoroutine(_routine);
        _textUsed.enabled = false;
        _textTraining.enabled = false;

        ImageByWWW.StopLoadingImage(_rimgIcon.gameObject);
        AppUI.SetTransparence(_rimgIcon);
        AppUI.SetTransparence(_imgRarity);
    }
    /// <summary>
    /// 리스트의 유닛 클릭 시 포커스 표시를 위해 필요한 리스너를 추가.
    /// </summary>
    /// <param name="func"></param>
    public void AddListener(Func<RectTransform, bool> func) {
        // Passes this cell's RectTransform so the caller can place the focus marker; the return
        // value is ignored.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            func(GetComponent<RectTransform>());
        });
    }
    public void AddListenerDetail(Func<Defines.STUnitData, bool> func)
    {
        _btnDetail.onClick.AddListener(() =>
        {
            func(_stTraining.stUnit);
        });
    }
    /// <summary>
    /// 오른쪽 교육하기 버튼에 의해 리스트 다시 그림.
    /// </summary>
    /// <param name="stTraining"></param>
    public void RedrawList(STraining.STTrainingUnit stTraining)
    {
        // Clears the training flag only when the given unit is the one in the currently selected
        // slot.
        var iSlot = TrainingLeft._this._iSlotSelected - 1;
        if (_aSelected[iSlot] != null) {
            var st = _aSelected[iSlot];
            if (st == stTraining) {
                st.bTraining = false;
                if (0 != st.iSlot) {
                    SetTextTrainAndUsed(st.cell);
                }
            }
        }
    }
    /// <summary>
    /// 왼쪽 슬롯에 의해 리스트 다시 그림
    /// </summary>
    public void RedrawSelected()
    {
        // Tapping the unit already in the selected slot empties that slot. Otherwise this cell's
        // unit goes into the slot, after first releasing any slot it held before.
        var iSlot = TrainingLeft._this._iSlotSelected - 1;
        if (_aSelected[iSlot] != null) {
            var st = _aSelected[iSlot];
            if (null != st) {
                st.bTraining = false;
                st.bUsed = false;
                if (null != st.cell) {
                    SetTextTrainAndUsed(st.cell);
                }
                STraining.STTrainingUnit stTemp = STraining._this._listTraining[iSlot];
                stTemp.bTraining = false;
                stTemp.bUsed = false;
                // The same unit serial means toggle off: the slot is emptied and nothing new is
                // assigned.
                if (st.stUnit.lUnitSn == _stTraining.stUnit.lUnitSn) {
                    _aSelected[iSlot] = null;
                    return;
                }
            }
        }
        STraining.STTrainingUnit stTemp2 = STraining._this._listTraining[iSlot];
        stTemp2.bTraining = true;
        stTemp2.stUnit = _stTraining.stUnit;
        // 이미 슬롯이 등록된 케이스 : 전에 선택된 셀을 찾아서 다시 그림
        if (_stTraining.bTraining) {
            // 이전에 선택된 슬롯
            int iOld = _stTraining.iSlot - 1;

            // The previous slot is cleared and its button re-enabled, so a unit sits in only one
            // slot. The button is found through the "Left/CellN" hierarchy names.
            stTemp2 = STraining._this._listTraining[iOld];
            stTemp2.bTraining = false;
            stTemp2.iSlot = 0;
            stTemp2.stUnit = null;

            _aSelected[iOld] = null;
            _stTraining.bTraining = false;

            CellTrainingLeft slot = GameObject.Find("Left/Cell" + _stTraining.iSlot).GetComponent<CellTrainingLeft>();
            slot._btnTraining.interactable = true;
        }
        // The block above leaves bTraining false, so this toggle always ends true and assigns the
        // selected slot.
        _stTraining.bTraining = !_stTraining.bTraining;
        if (_stTraining.bTraining)
        {
            // The slot is stored 1-based, as a byte.
            _stTraining.iSlot = (byte)TrainingLeft._this._iSlotSelected;
            _aSelected[iSlot] = _stTraining;

            // 재료로 열등록될때 셀을 등록해준다. 
            _stTraining.cell = this;
        }

        SetTextTrainAndUsed(this);
    }

    /// <summary>
    /// Precedence is training, then in use, then full level, then selectable. Only the training
    /// state keeps the cell tappable while gray.
    /// </summary>
    void SetTextTrainAndUsed(CellTraining cell)
    {
        cell._textUsed.enabled = cell._stTraining.bUsed;
        
        AppUI.SetImage(cell._btnLock.image, _sprLock[cell._stTraining.stUnit.bLock ? 1 : 0], true);

        if (cell._stTraining.bTraining)
        	{
            cell._btnCell.interactable = true;
            cell._textTraining.enabled = true;
            AppUI.SetText(cell._textTraining, _strTraining + cell._stTraining.iSlot);
            AppUI.SetMaterial(cell._imgCell, string.Empty);
            AppUI.SetGrayColor(cell._rimgIcon);
        }
        else if (cell._stTraining.bUsed)
        {
            cell._btnCell.interactable = false;
            AppUI.SetGrayColor(cell._imgCell);
            AppUI.SetGrayColor(cell._rimgIcon);
        }
        else if (cell._stTraining.IsFullLevel)
        {
            // 합성유닛의 최대 레벨보다 높은 대상은 선택할 수 없다.
            cell._btnCell.interactable = false;
            AppUI.SetGrayColor(cell._imgCell);
            AppUI.SetGrayColor(cell._rimgIcon);
        }
        else
        {
            cell._btnCell.interactable = true;
            cell._textTraining.enabled = false;
            AppUI.SetMaterial(cell._imgCell, string.Empty);
            AppUI.SetMaterial(cell._rimgIcon, string.Empty);
        }
    }

    #endregion
}
