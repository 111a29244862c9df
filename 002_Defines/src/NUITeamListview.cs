/*
 * Drives a horizontal wheel of recycled shuttle views for picking a party. NotifyDataSetChanged
 * rebuilds the shuttles under _rtWheel and sets the wrap limits. Update then runs Moving while a
 * rotation is pending: it advances the wheel by shuttle widths until _iRemainRotate reaches zero.
 * Update also teleports any shuttle past a limit by one full set width, so the shuttle shows a
 * different data position through OutShuttle and EnterShuttle. Rotations start from the arrow
 * buttons, from scroll drags via OnWheeling, or from MaskScrollParty through the _ForDefaultParty
 * calls. The first moving frame of each rotation calls MoveCell, which updates SSortie._this's
 * party index, label and toggle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Events;
using Defines;

//리스트 게임 오브젝트에 붙이는 클래스
[RequireComponent(typeof(Image))]
[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(Mask))]
public class NUITeamListview : NUIBaseListView
{
	private const float BANNER_SCROLL_TIME = 5.0f;

	/// <summary>
	/// MOVING while a rotation is pending; Update sets STOP once _iRemainRotate reaches zero.
	/// </summary>
	[HideInInspector]
	public E_ROTATE_STATE _eRotateState = E_ROTATE_STATE.STOP;
	enum E_TOUCH
	{
		NONE,
		DOWN,
		UP,
		MOVING
	}
	/// <summary>
	/// Set to DOWN on begin drag and UP on end drag; OnWheeling turns UP into a three-step
	/// rotation.
	/// </summary>
	E_TOUCH _eTouchDrag = E_TOUCH.NONE;

	[HideInInspector]
	public enum E_ROTATE_STATE
	{
		STOP,
		MOVING
	}

	public RectTransform _rtWheel;
	public Button _leftButton;
	public Button _RightButton;

	/// <summary>
	/// Direction the wheel content moves; the right-move methods set LEFT and the left-move methods
	/// set RIGHT.
	/// </summary>
	E_MOVE _eSide = E_MOVE.NONE;
	/// <summary>
	/// Shuttle widths still to travel; one party step is 3.
	/// </summary>
	int _iRemainRotate = 0;
	/// <summary>
	/// Pixels moved since the last whole shuttle width, carried between frames.
	/// </summary>
	int _iMovingPos = 0;
	/// <summary>
	/// True only while no rotation is running; the move and drag handlers ignore input unless it is
	/// set.
	/// </summary>
	bool _bMoveComplete = false;

	EventTrigger _Trigger;

	float _fMoveSpeed = 10;	// 기본값

	/// <summary>
	/// Makes MoveCell run only once per rotation.
	/// </summary>
	bool _IsOnceExecuteToggle;

	bool _bIsDragAdmission;

	/// <summary>
	/// When true, MoveCell leaves SSortie's scroll index unchanged, because the caller has already
	/// stored the target index.
	/// </summary>
	bool _IsDefaultPartySetting;

	public void OnDestroy()
	{
		if (null != _scrollRect)
		{
			_scrollRect.onValueChanged.RemoveAllListeners();
		}

		Destroy();
	}

	protected override void Awake()
	{
		base.Awake();

		_scrollRect = GetComponent<ScrollRect>();

		// The ScrollRect's object must already carry an EventTrigger; AddEventTrigger appends drag
		// entries to it.
		_Trigger = _scrollRect.GetComponent<EventTrigger>();

		if (null != _scrollRect)
		{
			_scrollRect.onValueChanged.AddListener((Vector2) => { OnWheeling(); });
		}
		if (null != _leftButton)
		{
			_leftButton.onClick.AddListener(() => { OnMoveLeft(); });
		}
		if (null != _RightButton)
		{
			_RightButton.onClick.AddListener(() => { OnMoveRight(); });
		}

		AddEventTrigger();

		_eTouchDrag = E_TOUCH.NONE;
		_iMovingPos = 0;
		_bMoveComplete = false;

		_IsOnceExecuteToggle = false;
	}

	private void AddEventTrigger()
	{
		//Drag
		_Trigger = _scrollRect.GetComponent<EventTrigger>();
		EventTrigger.Entry beginDrag = new EventTrigger.Entry();
		beginDrag.eventID = EventTriggerType.BeginDrag;
		beginDrag.callback.AddListener((eventdata) => { OnBeginDrag(eventdata); });
		_Trigger.triggers.Add(beginDrag);

		EventTrigger.Entry endDrag = new EventTrigger.Entry();
		endDrag.eventID = EventTriggerType.EndDrag;
		endDrag.callback.AddListener((eventdata) => { OnEndDrag(eventdata); });
		_Trigger.triggers.Add(endDrag);
	}

	//버튼 비활성화 시키기(드래그 방향 전환시 버튼 이벤트 발생으로 인한 오류)
	public void DisableTrigger(bool bEnabled)
	{
		// Passing false disables the drag trigger and both arrow buttons together.
		_Trigger.enabled = bEnabled;
		_leftButton.enabled = bEnabled;
		_RightButton.enabled = bEnabled;
	}

	public override void Update()
	{
		// Nothing runs until NotifyDataSetChanged has created shuttles.
		if (_listShuttle.Count == 0)
		{
			return;
		}

		switch (_eRotateState)
		{
			case E_ROTATE_STATE.MOVING:
				if (_iRemainRotate > 0)
				{
					// Blocks dragging each frame while steps remain; Moving hides the blocker on
					// the final step.
					SSortie._this._imgObstructDrag.gameObject.SetActive(true);
					_bMoveComplete = false;
					Moving();
				}
				else
				{
					_eSide = NUIBaseListView.E_MOVE.NONE;
					_iMovingPos = 0;
					_eRotateState = E_ROTATE_STATE.STOP;
					_bMoveComplete = true;

					_IsOnceExecuteToggle = false;
				}
				break;
			case E_ROTATE_STATE.STOP:
				_bMoveComplete = true;
				break;
		}

		for (int i = 0; i < _listShuttle.Count; i++)
		{
			Shuttle ss = _listShuttle[i];

			// Shuttle x in the list's frame is the wheel offset plus the shuttle's own offset; the
			// limits use this frame.
			float fShuttleGlobalX = _rtWheel.localPosition.x + ss.rtShuttle.localPosition.x;
			bool IsOutsideRight = fShuttleGlobalX >= _fLimitRight ? true : false;
			bool IsOutsideLeft = fShuttleGlobalX <= _fLimitLeft ? true : false;

			if (IsOutsideRight || IsOutsideLeft)
			{
				if (IsOutsideRight)
				{
					// OutShuttle fires only when a shuttle first leaves; repeated wraps while it
					// is outside do not fire it again.
					if (ss.eSide == E_MOVE.NONE)
					{
						ss.eSide = E_MOVE.RIGHT;
						StartCoroutine(_Adapter.OutShuttle(ss.rtShuttle, ss.iIdx, ss.iPosition));
					}

					// Example: width 71 and 10 shuttles give a set width of 710. A shuttle past
					// the right edge jumps 710 left and its data position drops by 10, for example
					// from 12 to 2.
					ss.iPosition -= _Adapter.getShuttleCount();
					var globalMove = -_Adapter.getShuttleWidth() * _Adapter.getShuttleCount();
					ss.rtShuttle.Translate(globalMove, 0, 0);
				}
				else if (IsOutsideLeft)
				{
					if (ss.eSide == E_MOVE.NONE)
					{
						ss.eSide = E_MOVE.LEFT;
						StartCoroutine(_Adapter.OutShuttle(ss.rtShuttle, ss.iIdx, ss.iPosition));
					}

					ss.iPosition += _Adapter.getShuttleCount();
					float globalMove = _Adapter.getShuttleWidth() * _Adapter.getShuttleCount();
					ss.rtShuttle.Translate(globalMove, 0, 0);
				}
			}
			else
			{
				if (ss.eSide != E_MOVE.NONE)
				{
					// A shuttle is refilled only when its position is a valid index. With 15
					// items, a shuttle at position -3 stays marked and keeps its old content.
					if (0 <= ss.iPosition && ss.iPosition < _Adapter.getCount())
					{
						ss.eSide = E_MOVE.NONE;
						StartCoroutine(_Adapter.EnterShuttle(ss.rtShuttle, ss.iIdx, ss.iPosition));
					}
				}
			}
		}
	}

	private void Moving()
	{
		// Example: width 71, speed 10 and a 0.016 second frame give 11.36, truncated to 11 pixels.
		int iMoveGlobal = (int)(_Adapter.getShuttleWidth() * _fMoveSpeed * Time.deltaTime);
		int iWheelWidth = (int)((float)_Adapter.getCount() * _Adapter.getShuttleWidth());

		_iMovingPos += iMoveGlobal;

		// Each full shuttle width travelled consumes one step and keeps the remainder. Seven
		// frames of 11 pixels make 77, which leaves 6.
		if (Mathf.Abs(_iMovingPos) >= _Adapter.getShuttleWidth())
		{
			_iRemainRotate--;

			if (_iMovingPos != 0)
			{
				_iMovingPos -= (int)_Adapter.getShuttleWidth();

				//_iRemainRotate == 0 일때 오차범위의 값은 한번 돌아가면 50씩 밀리는 값만큼 질러준다
				if (_iRemainRotate == 0) 
				{
					// On the last step the overshoot is removed so the wheel stops on a shuttle
					// boundary. In the example, 66 pixels from earlier frames plus 11 - 6 = 5
					// totals exactly 71.
					iMoveGlobal -= _iMovingPos;
					SSortie._this._imgObstructDrag.gameObject.SetActive(false);
				}
			}
		}

		Vector2 vPos = _rtWheel.anchoredPosition;
		switch (_eSide)
		{
			case E_MOVE.RIGHT:
				vPos.x += iMoveGlobal;
				{
					if (!_IsOnceExecuteToggle)
					{
						MoveCell(false);
						_IsOnceExecuteToggle = true;
					}
				}
				// Wrapping by the full item width keeps the wheel offset inside one cycle; with 15
				// items of 71, reaching 1065 resets it to 0.
				if (iWheelWidth <= Mathf.RoundToInt(vPos.x))	// Round to Int를 하는 이유는 값 오차때문, 음수 - 양수 둘다 RoundToint를 해야 한다.
				{
					vPos.x -= iWheelWidth;
					_bIsDragAdmission = true;
				}
				break;
			case E_MOVE.LEFT:
				vPos.x -= iMoveGlobal;
				{
					if (!_IsOnceExecuteToggle)
					{
						MoveCell(true);
						_IsOnceExecuteToggle = true;
					}
				}
				if (-iWheelWidth >= Mathf.RoundToInt(vPos.x))
				{
					vPos.x += iWheelWidth;
					_bIsDragAdmission = true;
				}
				break;
		}
		_rtWheel.anchoredPosition = vPos;	// 실제 셔틀의 컨텐츠가 회전하는 ( 컨텐츠(쉐도우 스크린)1 + 컨텐츠 2(실제 유닛 포대들) )
	}

	protected override void Clear()
	{
		for (int i = 0; i < _listShuttle.Count; i++)
		{
			Shuttle shuttle = _listShuttle[i];
			// Immediate destruction removes the old shuttles before new ones are parented in the
			// same call.
			DestroyImmediate(shuttle.rtShuttle.gameObject);
		}

		_listShuttle.Clear();
	}

	//GameObject 싹지우고 다시 만드는 로직
	public override void NotifyDataSetChanged(bool bRefresh = true)
	{
		Clear();

		RectTransform rtProt = null;

		var rtShuttle = _Adapter.getPrefab(ref rtProt);

		float width = _Adapter.getShuttleWidth();
		float active_width = GetComponent<RectTransform>().rect.width;
		float globalWidth = width * rtShuttle.localScale.x;

		int iShuttleCnt = _Adapter.getShuttleCount();
		// Example with a seek jump of 1: 15 items give 15 cells, and Min(10, 15) creates 10
		// shuttles.
		int iMaxCell = (int)Mathf.Ceil((float)_Adapter.getCount() / (float)_Adapter.getShuttleSeekJump());
		int iMinShuttle = Mathf.Min(iShuttleCnt, iMaxCell);

		float globalFocusWidth = globalWidth * iMaxCell;

		// Content width is the total scaled cell width minus the view width, so the scroll range
		// covers just the overflow.
		_rtContent.sizeDelta = new Vector2(globalFocusWidth - active_width, _rtContent.sizeDelta.y);
		_rtContent.anchorMin = new Vector2(0.0f, 1.0f);
		_rtContent.anchorMax = new Vector2(1.0f, 1.0f);
		_rtContent.pivot = new Vector2(0.0f, 1.0f);

		// The wheel copies the content rect so both move in the same coordinate frame.
		_rtWheel.sizeDelta = _rtContent.sizeDelta;
		_rtWheel.anchorMin = _rtContent.anchorMin;
		_rtWheel.anchorMax = _rtContent.anchorMax;
		_rtWheel.pivot = _rtContent.pivot;
		_rtWheel.anchoredPosition = _rtContent.anchoredPosition;

		bool bScrollCalculate = true;

		// Scrolling is turned off when the shuttles cannot fill the visible width.
		if (iMinShuttle < Mathf.Ceil(active_width / globalWidth))
		{
			bScrollCalculate = false;
		}

		ScrollRect scroll = GetComponent<ScrollRect>();
		scroll.enabled = bScrollCalculate;
		scroll.StopMovement();

		Vector2 vecAnchor = new Vector2(0.0f, 1f);

		for (int i = 0; i < iMinShuttle; ++i)
		{
			rtShuttle = _Adapter.getShuttleView(ref rtProt, i);
			rtShuttle.pivot = vecAnchor;
			rtShuttle.SetParent(_rtWheel);

			Vector3 vPos = rtShuttle.localPosition;
			// Shuttles are placed left to right from x 16.5, spaced by the scaled width.
			vPos.x = 16.5f + globalWidth * i;
			vPos.y = 0.0f;
			rtShuttle.localPosition = vPos;

			Shuttle ss = new Shuttle();
			ss.rtShuttle = rtShuttle;
			ss.iIdx = i;
			ss.iPosition = ss.iIdx * _Adapter.getShuttleSeekJump();
			_listShuttle.Add(ss);

			if (bRefresh)
				StartCoroutine(_Adapter.EnterShuttle(rtShuttle, ss.iIdx, ss.iIdx * _Adapter.getShuttleSeekJump()));
			else
				StartCoroutine(_Adapter.EnterShuttle(rtShuttle, ss.iIdx, ss.iIdx * _Adapter.getShuttleSeekJump()));
		}

		// Limits are computed after the wheel is positioned because they are offsets from its
		// current x.
		InitLimitLine();

		_Adapter.OnCompleteDataSetChanged();
	}

	protected override void InitLimitLine()
	{
		if (null == _Adapter)
			return;

		Rect rtActive = gameObject.GetComponent<RectTransform>().rect;

		//셔틀 - 콘텐츠 하나(최대 10개의 셔틀)
		//휠의 위치에서 셔틀 하나만큼 왼쪽으로 이동
		_fLimitLeft = _rtWheel.localPosition.x - _Adapter.getShuttleWidth();

		//휠의 위치에서 화면 너비만큼 오른쪽으로 이동
		_fLimitRight = _rtWheel.localPosition.x + rtActive.width;
	}

	/// <summary>
	/// Sets an absolute wheel offset of iCell widths and cancels pending steps; the rotation state
	/// is left as it is.
	/// </summary>
	public override void MoveToVertical(int iCell)
	{
		float width = _Adapter.getShuttleWidth();
		float moveX = width * (float)iCell;

		Vector3 vPos = _rtWheel.anchoredPosition;
		vPos.x = moveX;
		_rtWheel.anchoredPosition = vPos;

		_iRemainRotate = 0;
	}

	/// <summary>
	/// Called on every scroll change but ignored while rotating. Zero horizontal velocity gives
	/// NONE. A change of direction negates the carried progress so it counts toward the new side.
	/// </summary>
	private void OnWheeling()
	{
		// 현재 휠 방향 계산
		if (E_ROTATE_STATE.MOVING != _eRotateState)
		{
			E_MOVE eSide = E_MOVE.NONE;

			if (0 < _scrollRect.velocity.x) eSide = E_MOVE.RIGHT;
			else if (0 > _scrollRect.velocity.x) eSide = E_MOVE.LEFT;

			if (eSide != _eSide)
			{
				_iMovingPos = -_iMovingPos;
			}
			_eSide = eSide;

			switch (_eTouchDrag)
			{
				case E_TOUCH.UP:
					_iRemainRotate = 3;
					_eTouchDrag = E_TOUCH.NONE;
					break;
				case E_TOUCH.MOVING:
					_iRemainRotate = 3;
					break;
			}

			if (E_ROTATE_STATE.MOVING != _eRotateState)
				_eRotateState = E_ROTATE_STATE.MOVING;
		}
	}

	/// <summary>
	/// Moves iMoveCnt parties at 3 steps each, at the caller's speed. The call is dropped if a
	/// rotation is already running.
	/// </summary>
	public void OnMoveRight_ForDefaultParty(int iMoveCnt, float fCellMoveSpeed = 1000f)
	{
		if (_bMoveComplete)
		{
			_IsDefaultPartySetting = true;
			_fMoveSpeed = fCellMoveSpeed;
			_eSide = NUIBaseListView.E_MOVE.LEFT;
			_iRemainRotate = iMoveCnt * 3;
			_eRotateState = E_ROTATE_STATE.MOVING;
		}
	}

	public void OnMoveLeft_ForDefaultParty(int iMoveCnt,float fCellMoveSpeed = 1000f)
	{
		if (_bMoveComplete)
		{
			_IsDefaultPartySetting = true;
			_fMoveSpeed = fCellMoveSpeed;
			_scrollRect.StopMovement();
			_eSide = NUIBaseListView.E_MOVE.RIGHT;
			_iRemainRotate = iMoveCnt * 3;
			_eRotateState = E_ROTATE_STATE.MOVING;
		}
	}

	public void OnMoveRight()
	{
		// Forced missions block manual rotation and show a toast instead.
		if (SSortie._this._stBaseMission.IsForcedMission)
		{
			AppUI.Toast(TextManager.Get(6023).strText, 3f, E_TOAST_TYPE.DEFAULT);//"강제임무를 받은 상태입니다!");
			return;
		}

		if (_bMoveComplete)
		{
			_IsDefaultPartySetting = false;
			_fMoveSpeed = 10;
			_eSide = NUIBaseListView.E_MOVE.LEFT;
			_iRemainRotate = 3;
			_eRotateState = E_ROTATE_STATE.MOVING;
		}
	}

	public void OnMoveLeft()
	{
		if (SSortie._this._stBaseMission.IsForcedMission)
		{
			AppUI.Toast(TextManager.Get(6023).strText, 3f, E_TOAST_TYPE.DEFAULT);//"강제임무를 받은 상태입니다!");
			return;
		}

		if (_bMoveComplete)
		{
			_IsDefaultPartySetting = false;
			_fMoveSpeed = 10;
			_scrollRect.StopMovement();
			_eSide = NUIBaseListView.E_MOVE.RIGHT;
			_iRemainRotate = 3;
			_eRotateState = E_ROTATE_STATE.MOVING;
		}
	}

	public void OnBeginDrag(BaseEventData eventData)
	{
		if (_bIsDragAdmission)
			_bIsDragAdmission = false;

		if (_bMoveComplete)
		{
			// Normal setting
			_IsDefaultPartySetting = false;
			_fMoveSpeed = 10;

			_eTouchDrag = E_TOUCH.DOWN;

			// Caps any pending count at a single party step.
			if (_iRemainRotate > 3)
				_iRemainRotate = 3;
		}
	}

	public void OnEndDrag(BaseEventData eventData)
	{
		if (_bMoveComplete)
		{
			_eTouchDrag = E_TOUCH.UP;
		}
	}

	/// <summary>
	/// Steps SSortie's scroll index with wraparound unless a default-party move is running. With 10
	/// parties, index 9 plus one gives 0 and index 0 minus one gives 9. It then updates the label
	/// text and turns on the matching pattern toggle.
	/// </summary>
	private void MoveCell(bool IsLeft)
	{
		// 왼쪽 : in true ( 기본값 )
		if (null != SSortie._this)
		{
			int iMaxPartyCount = SSortie._this._iEntirePartyCount;
			if(!_IsDefaultPartySetting)
			{
				if (IsLeft)
				{
					SSortie._this._iScrollPartyNum++;

					if (SSortie._this._iScrollPartyNum > iMaxPartyCount - 1) //최대 값일때(10)
					{
						SSortie._this._iScrollPartyNum = 0;
					}
				}

				else
				{
					SSortie._this._iScrollPartyNum--;

					if (SSortie._this._iScrollPartyNum < 0) //최소 값일때(최소 0임으로 0)
					{
						SSortie._this._iScrollPartyNum = iMaxPartyCount - 1;
					}
				}
			}

			//라디오 테그 얻어옴
			SSortie._this._bScroll = true;
			Toggle toggle = SSortie._this._goRight.transform.FindChild(string.Format("SortFrame/frame/pattern/PatternToggles/toggle{0}", SSortie._this._iScrollPartyNum)).GetComponent<Toggle>();
			Text text = SSortie._this._goRight.transform.FindChild("SortFrame/frame/TextSort").GetComponent<Text>();

			//포대 섹션에서 포대 이동시 들어오는 toggle
			Defines.STPartyData stPartyData = SharedData.listMyParty[SSortie._this._iScrollPartyNum];
			if (stPartyData.eMissionCompositionType != E_MISSION_COMPOSITION.NONE)
			{
				// Types above 100 are shifted down by 95 before being added to 2700; for example,
				// type 101 reads text 2706.
				int iType = (int)stPartyData.eMissionCompositionType;
				if (iType > 100)
					iType -= 95;
				//EM_TEXT_INDEX.SORTIE_TAP_TEXT 여기서 참조하는 Index를 기준으로 [병종 이름] 필드 참조
				AppUI.SetText(text, string.Format(TextManager.Get(2019).strText, SSortie._this._iScrollPartyNum + 1) + "[" + TextManager.Get(2700 + iType).strText + "]");
			}
			else
			{
				AppUI.SetText(text, string.Format(TextManager.Get(2019).strText, SSortie._this._iScrollPartyNum + 1));
			}

			toggle.isOn = true;

			// Clearing the flag lets the next rotation call MoveCell again.
			_IsOnceExecuteToggle = false;
		}
	}

	public void OnDrag(BaseEventData eventData)
	{
	}
}
