/*
 * Runs a four-entry order menu built from toggles, plus a balloon that explains the chosen order.
 * Init must run first: it collects the toggles, loads the off/on sprites and finds the entries
 * T0..T3 and their T{i}_OffFrame overlays by name. OnToggleOrder turns a toggle change into an
 * order for the selected tank, slides the entry and may open the balloon, which Update flips open,
 * holds and flips closed. SetOrderActiveOnOff and ChangeTarget clear _bShowBalloonCMD while they
 * switch toggles from code, so an OnToggleOrder call raised in between opens no balloon.
 */
using UnityEngine;
using UnityEngine.UI;

public class CmdOrder : NUIBase
{
	public ToggleGroup _toggleGroup;
	public RectTransform _rtBalloonCMD;
	public Text _textBalloonCMD;
	/// <summary>
	/// Per-entry arrays are indexed by order index 0..3; both sprite arrays hold the off sprite at
	/// 0 and the on sprite at 1.
	/// </summary>
	protected Image []	_aimgOnOff = null;
	protected Image	[]	_aimgLamp = null;
	protected Text[]	_aOnOffText = null;
	protected Sprite[]	_sprOnOff = null;
	protected Sprite[]	_sprLamp = null;
	protected Toggle[] _toggleList = null;
	/// <summary>
	/// An enabled overlay marks that order as unavailable; SetOrderActiveOnOff uses the first
	/// hidden one as the fallback order.
	/// </summary>
	protected Image[] _imgOrderActiveOff = null;
	protected float					_fCurTimeBalloonCMD = 0f;
	/// <summary>
	/// Order index of the last balloon; a new balloon opens only for a different index.
	/// </summary>
	protected int					_iCurBalloonType = 0;
	protected bool					_bShowBalloonCMD = false;
	protected float 				_fRateMovingBalloonCMD = 1;
	/// <summary>
	/// Balloon Y for entry 0; each lower entry sits 89 below, so entry 2 is at 230 - 178 = 52.
	/// </summary>
	protected float 				_fBalloonCMDYPos = 230;
	protected float 				_fBalloonCMDSign = 1;

	#region Methods

	/// <summary>
	/// Sets the enabled state of every collected toggle except exceptToggle, which is always left
	/// enabled; does nothing before Init has filled the list.
	/// </summary>
	protected void __setEnableToggle(bool bEnable, Toggle exceptToggle)
	{
		if (_toggleList == null) {
			return;
		}
		for (int i = 0; i < _toggleList.Length; i++)
		{
			if (exceptToggle == _toggleList[i]) // 선택된 토글은 Off로 가지 않음.
			{
				_toggleList[i].enabled = true;
				continue;
			}
			_toggleList[i].enabled = bEnable;
		}
	}

	// 보급 메뉴를 선택 가능한지 아닌지 설정.
	public void SetOrderActiveOnOff(int iOrder, bool bOn)
	{
		_bShowBalloonCMD = false;
		// Reads as = !bOn: the overlay shows when the order is turned off.
		_imgOrderActiveOff[iOrder].enabled =! bOn;

		// The fallback is the lowest index whose overlay is hidden, e.g. overlays on 0 and 1 give
		// 2; with all four shown it stays 0.
		int iActiveOrder = 0;
		for (int i = 0; i < 4; i++)
		{
			if (_imgOrderActiveOff[i].enabled == false){
				iActiveOrder = i;
				break;
			}
		}

		// If the order just turned off is the selected one, the selection moves to the fallback
		// and the selected tank's AI gets that order.
		if(bOn == false && _toggleList[iOrder].isOn == true){
			_toggleList[iActiveOrder].isOn = true;
			SBattle._this._SelectTank._AiController.Change_Player_Order ((BattleUICommand.OrderType)iActiveOrder, true);
		}

		// 선택 탱크를 제외한 탱크들 중 비활성화 된 보급 메뉴는 활성화 된 메뉴로 설정
		const int iTotalTankCount = 5;
		// Tank ids 0..4 are scanned, skipping the selected tank and ids with no tank; a tank whose
		// current order is now unavailable is moved to the fallback.
		for (int i = 0; i < iTotalTankCount; ++i)
		{
			// 선택 된 탱크는 제외
			if (SBattle._this._SelectTank._iTankId == i)
				continue;

			Tank _tank = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(i);
            if (_tank == null) continue;
			int iOrderIdx = (int)SBattle._this._uiCommand.GetOrder(i);

			// 비활성화 된 보급 메뉴인지 검사
			if (_imgOrderActiveOff[iOrderIdx].enabled == true)
			{
                SBattle._this._uiCommand.SetOrder(i, (BattleUICommand.OrderType)iActiveOrder, true);
			}
		}
		_bShowBalloonCMD = true;
	}
    
    public void Init()
    {
		_toggleList = GetComponentsInChildren<Toggle>();
        
        _aimgOnOff = new Image[4];
        _aimgLamp = new Image[4];
		_aOnOffText = new Text[4];
		_sprOnOff = new Sprite[2];
		_sprOnOff[0] = (Sprite)Resources.Load("img/battle/cmd/btn_command_off", typeof(Sprite));
		_sprOnOff[1] = (Sprite)Resources.Load("img/battle/cmd/btn_command_on", typeof(Sprite));
		_sprLamp = new Sprite[2];
		_sprLamp[0] = (Sprite)Resources.Load("img/battle/cmd/lamp_off", typeof(Sprite));
		_sprLamp[1] = (Sprite)Resources.Load("img/battle/cmd/lamp_on", typeof(Sprite));

		_imgOrderActiveOff = new Image[4];
		for (int i = 0; i < 4; ++i)
		{
			Transform trGame = _toggleGroup.transform.FindChild(string.Format("T{0}_OffFrame", i));
			_imgOrderActiveOff[i] = trGame.GetComponent<Image>();
			_imgOrderActiveOff[i].enabled = false;
		}

		for (int i = 0; i < 4; i++)
        {
            Transform trGame = _toggleGroup.transform.FindChild(string.Format("T{0}", i));
			Transform trText = trGame.FindChild("Text");
			Text text = trText.GetComponent<Text>();
			AppUI.SetText(text, TextManager.Get(5000 + i, TextManager.E_TYPE.TEXT));
			Transform trOnOff = trGame.FindChild("OnOff");
			_aimgOnOff[i] = trOnOff.GetComponent<Image>();
			AppUI.SetImage(_aimgOnOff[i], _sprOnOff[0], false);
			Transform trOnOffText = trOnOff.FindChild(string.Format("Text", i));
			_aOnOffText[i] = trOnOffText.GetComponent<Text>();
			AppUI.SetText(_aOnOffText[i], TextManager.Get(2, TextManager.E_TYPE.TEXT));
			Transform trLamp = trGame.FindChild("Lamp");
			_aimgLamp[i] = trLamp.GetComponent<Image>();
			AppUI.SetImage(_aimgLamp[i], _sprLamp[0], false);
        }
    }

	public override void Update()
    {
		if (_rtBalloonCMD.gameObject.activeSelf)
		{
			if (_fRateMovingBalloonCMD < 1)
			{
				// The rate grows by 4.5 per unscaled second, about 0.22 s per flip, so the
				// animation also runs while the time scale is 0.
				_fRateMovingBalloonCMD += Time.unscaledDeltaTime * 4.5f;
				if (_fRateMovingBalloonCMD > 1)
				{
					_fRateMovingBalloonCMD = 1;
				}
				float fRate = 0f;
				// Opening maps the rate to x scale 0 down to -1, closing maps it -1 up to 0; at
				// rate 0.5 both give -0.5.
				if (_fBalloonCMDSign > 0)
					fRate = 0f + _fRateMovingBalloonCMD * -1f;
				else
					fRate = -1f + _fRateMovingBalloonCMD * 1f;
				Vector3 vScale = Vector3.one;
				vScale.x = fRate;
				_rtBalloonCMD.localScale = vScale;

				if (_fBalloonCMDSign < 0f && _fRateMovingBalloonCMD >= 1f)
				{
					_rtBalloonCMD.gameObject.SetActive(false);
				}
			}
			else
			{
				// Once open, the balloon holds for 2 s, then restarts the rate at 0 with a
				// negative sign so it flips closed.
				if (_fBalloonCMDSign > 0f)
				{
					_fCurTimeBalloonCMD += Time.unscaledDeltaTime;
					if (_fCurTimeBalloonCMD > 2f)
					{
						_fRateMovingBalloonCMD = 0f;
						_fBalloonCMDSign = -1f;
					}
				}
			}
		}
    }

	/// <summary>
	/// Switches entry i's button sprite, label (text id 1 for on, 2 for off) and lamp sprite to
	/// match bOn.
	/// </summary>
	private void SetOnOff(int i, bool bOn)
	{
		if (bOn)
		{
			AppUI.SetImage(_aimgOnOff[i], _sprOnOff[1], false);
			AppUI.SetText(_aOnOffText[i], TextManager.Get(1, TextManager.E_TYPE.TEXT));
			AppUI.SetImage(_aimgLamp[i], _sprLamp[1], false);
		}
		else
		{
			AppUI.SetImage(_aimgOnOff[i], _sprOnOff[0], false);
			AppUI.SetText(_aOnOffText[i], TextManager.Get(2, TextManager.E_TYPE.TEXT));
			AppUI.SetImage(_aimgLamp[i], _sprLamp[0], false);
		}
	}

    /// <summary>
    /// Shows the order of a newly selected tank: clears every toggle in the group, turns on
    /// T{order}, and locks the other toggles while the selected tank is dead.
    /// </summary>
    public void ChangeTarget(BattleUICommand.OrderType order)
    {
		_bShowBalloonCMD = false;
		_toggleGroup.SetAllTogglesOff();
		Toggle toggle = _toggleGroup.transform.FindChild(string.Format("T{0}", (int)order)).GetComponent<Toggle>();
		toggle.isOn = true;

        // 운전병 사망시 보급 메뉴 변경 금지
        bool bIsEnableChangeMenu = true;
        if (SBattle._this._SelectTank.IsDead == true)
            bIsEnableChangeMenu = false;

        __setEnableToggle(bIsEnableChangeMenu, toggle);
		_bShowBalloonCMD = true;
    }

    public void OnToggleOrder(Toggle toggle)
    {
		// Outside the command state, entries snap into place and the balloon is forced closed and
		// left idle.
		if (SBattle._this.IsStateCommand == false) // 기존 커맨드 모드 소스
  		{
			// The index is the last character of the toggle name, so names must end in one digit
			// 0..3, e.g. T2 gives 2.
			int iIdx = int.Parse(toggle.name.Substring(toggle.name.Length - 1)); // 선택된 커맨드 인덱스
            if (toggle.isOn)
            {
                SBattle._this._uiCommand.SetOrder(SBattle._this._SelectTank._iTankId, (BattleUICommand.OrderType)iIdx, false);
				// 활성(ON)된 선택 메뉴는 강조효과가 나오게 위치 조정(왼쪽 이동)
				Vector3 vPos = toggle.gameObject.transform.localPosition;
				// On entries sit at -20 with their overlay at -17, off entries at 0 and 3, so the
				// overlay always stays 3 to the right.
				vPos.x = -20f;
				toggle.gameObject.transform.localPosition = vPos;

				vPos = _imgOrderActiveOff[iIdx].gameObject.transform.localPosition;
				vPos.x = -17f;
				_imgOrderActiveOff[iIdx].gameObject.transform.localPosition = vPos;
				_iCurBalloonType = iIdx;
				_fRateMovingBalloonCMD = 1;
				_fBalloonCMDSign = -1;
				_fCurTimeBalloonCMD = 10f;
				if (_rtBalloonCMD.gameObject.activeSelf)
				{
					_rtBalloonCMD.gameObject.SetActive(false);
				}
			}
			else
			{
				// 대기(OFF)된 메뉴는 원 위치
				Vector3 vPos = toggle.gameObject.transform.localPosition;
				vPos.x = 0;
				toggle.gameObject.transform.localPosition = vPos;

				vPos = _imgOrderActiveOff[iIdx].gameObject.transform.localPosition;
				vPos.x = 3f;
				_imgOrderActiveOff[iIdx].gameObject.transform.localPosition = vPos;
			}
			SetOnOff(iIdx, toggle.isOn);
		}
		else // 게임큐브 모드 소스
  		{
			int iIdx = int.Parse(toggle.name.Substring(toggle.name.Length - 1)); // 선택된 커맨드 인덱스

			if (toggle.isOn)
			{
	            // 다중 선택시 아래 사항을 충족해야함.
	            // - 1. 모든 포병 상태를 구성하여 움직이는 상태를 선택할 경우, 이동 후에 모두 정차된 상태가 가능해야한다. (093201-게임큐브-보급메뉴)
	            // - 2. 모든 포병 상태를 구성하여 방어적인 상태를 선택할 경우, 이동 후에 모두 매복 상태가 가능해야한다. (093302-게임큐브-보급메뉴)
	            if (SBattle._this._uiCommand.IsMultiSel == true)
	            {
	                // With multi-selection every selected tank gets the order; the selected tank
	                // gets it again below either way.
	                for(int nSel = SBattle._this._uiPlayer._selTankList.Count, i = 0; i < nSel; i++)
	                {
	                    SBattle._this._uiCommand.SetOrder(SBattle._this._uiPlayer._selTankList[i]._iTankId, (BattleUICommand.OrderType)iIdx, false);
	                }
	            }
	            SBattle._this._uiCommand.SetOrder(SBattle._this._SelectTank._iTankId, (BattleUICommand.OrderType)iIdx, false);

				// 활성(ON)된 선택 메뉴는 강조효과가 나오게 위치 조정(왼쪽 이동)
				iTween.MoveTo(toggle.gameObject, iTween.Hash(new object[] { "x", -20, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_DELAY }));
				iTween.MoveTo(_imgOrderActiveOff[iIdx].gameObject, iTween.Hash(new object[] { "x", -17, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_DELAY }));
                // Tapping the same order again opens no new balloon, because _iCurBalloonType is
                // updated below in both cases.
                if (_bShowBalloonCMD
                    && _iCurBalloonType != iIdx)
                {
					SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_fix);
                    _rtBalloonCMD.gameObject.SetActive(true);
                    _fRateMovingBalloonCMD = 0;
					_fCurTimeBalloonCMD = 0f;
                    _fBalloonCMDSign = 1;
                    Vector3 vPos = _rtBalloonCMD.localPosition;
                    vPos.y = _fBalloonCMDYPos - (iIdx * 89);
                    _rtBalloonCMD.localPosition = vPos;
					if (iIdx == 0) // 이동하기일 경우 추가 문구 출력
					{
						Tank _tank = SBattle._this._SelectTank;
						float fSpeed = _tank._speed.Get();
						// Move uses the tank's current speed and ambush uses speed 0; the result
						// times 100 is clamped to 0..100 and formatted into the text.
						float fAccuracy = _tank._accuracy.Calc(fSpeed,0,_tank,0) * 100;
						int nAccuracy = Mathf.Clamp((int)fAccuracy, 0, 100);
						string txt = string.Format(TextManager.Get(5000 + iIdx + 26, TextManager.E_TYPE.TEXT).strText, nAccuracy);
                        AppUI.SetText(_textBalloonCMD, txt);
					}
					else if (iIdx == 1) // 매복하기일 경우 추가 문구 출력
					{
						Tank _tank = SBattle._this._SelectTank;
						float fAccuracy = _tank._accuracy.Calc(0,0,_tank,0) * 100;
						int nAccuracy = Mathf.Clamp((int)fAccuracy, 0, 100);
						string txt = string.Format(TextManager.Get(5000 + iIdx + 26, TextManager.E_TYPE.TEXT).strText, nAccuracy);
                        AppUI.SetText(_textBalloonCMD, txt);
					}
					else
					{
						AppUI.SetText(_textBalloonCMD, TextManager.Get(5000 + iIdx + 26, TextManager.E_TYPE.TEXT));
					}

                    // 게임큐브모드 계기판 확인 컨트롤
                    SequenceManager _seqMgr = SequenceManager.instance;
                    if (_seqMgr.CheckOrderBtnPush == true)
                        _seqMgr.IsOrderBtnPush = true;
				}
                _iCurBalloonType = iIdx;
			}
			else
			{
				// Only entries moved away from x 0 slide back, so untouched off entries get no
				// tween.
				if (toggle.transform.localPosition.x != 0)
				{
					// 대기(OFF)된 메뉴는 원 위치
					iTween.MoveTo(toggle.gameObject, iTween.Hash(new object[] { "x", 0, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_DELAY }));
					iTween.MoveTo(_imgOrderActiveOff[iIdx].gameObject, iTween.Hash(new object[] { "x", 3, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_DELAY }));
				}
			}
			SetOnOff(iIdx, toggle.isOn);
		}
    }
	#endregion
}
