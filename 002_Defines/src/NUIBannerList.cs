/*
 * Runs a horizontally looping banner carousel. NotifyDataSetChanged builds a small pool of shuttle
 * views under _rtWheel, laid side by side. Each frame, Update counts down the auto-advance timer,
 * slides the wheel one shuttle width per pending step, and wraps the current index. It also
 * recycles shuttles that cross the visible limits to the far end and asks the adapter to refill
 * them. OnWheeling, the drag handlers and the arrow handlers only set a direction and the pending
 * steps, and Update consumes them.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ga.util;

[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Mask))]
public class NUIBannerList : NUIBaseListView
{
	/// <summary>
	/// Seconds between automatic advances. _fTimeScrollBanner counts down from it, and drags or
	/// arrow clicks reset it.
	/// </summary>
	private const float BANNER_SCROLL_TIME = 5;
	private float _fTimeScrollBanner;
	
	private enum E_TOUCH { NONE, DOWN, UP, MOVING, }
	/// <summary>
	/// Drag phase set by the drag handlers; OnWheeling reads it to queue one step during or right
	/// after a drag.
	/// </summary>
	E_TOUCH _eTouchDrag;

	public RectTransform _rtWheel;
	
	/// <summary>
	/// Whole shuttle-width steps still to animate; Update decrements it each time _iMovingPos
	/// passes one shuttle width.
	/// </summary>
	private int _iRemainRotate;
	private enum E_ROTATE_STATE { STOP, MOVING, };
	private E_ROTATE_STATE _eRotateState;
	
	/// <summary>
	/// RIGHT moves the wheel toward positive x and decrements _iNumber; LEFT does the opposite.
	/// </summary>
	private E_MOVE _eSide;
	
	/// <summary>
	/// Pixels covered within the current step, carried across frames and compared against the
	/// shuttle width.
	/// </summary>
	private int _iMovingPos;
	
	public void OnDestroy()
	{ 
		if (null != _scrollRect)
		{
			// Removes the listener added in Awake before the base cleanup.
			_scrollRect.onValueChanged.RemoveAllListeners();
		}
		
		base.Destroy();
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		_scrollRect = GetComponent<ScrollRect>();
		if (null != _scrollRect)
		{
			// Every scroll change, user drags included, goes to OnWheeling to choose a direction.
			_scrollRect.onValueChanged.AddListener((Vector2 vector2)=>
			{
				OnWheeling();
			});
		}
		
		_eTouchDrag = E_TOUCH.NONE;

		_iMovingPos = 0;
	}
	
	public override void Update()
	{
		// With zero or one shuttle there is nothing to rotate or recycle.
		if (1 >= _listShuttle.Count)
		{
			return;
		}
		
		_fTimeScrollBanner -= Time.fixedDeltaTime;
		// When the timer drops below zero it restarts and queues one LEFT step through MoveNext.
		if (0 > _fTimeScrollBanner)
		{
			_fTimeScrollBanner = BANNER_SCROLL_TIME;
			MoveNext();
		}
		
		// Wrap threshold for the wheel x: item count times shuttle width times 100. For example, 5
		// items of width 120 give 60000, and crossing it subtracts or adds that amount below.
		int iWheelWidth = (int)((_Adapter.getCount()*_Adapter.getShuttleWidth() * 100));

		bool bMove = false;
		switch(_eRotateState)
		{
		case E_ROTATE_STATE.MOVING:
			{
				if (0 < _iRemainRotate)
				{
					float fMoveSpeed = 2.0f;
					// Speed is two shuttle widths per second, truncated to whole pixels. For
					// example, width 120 at deltaTime 0.016 gives (int)3.84 = 3 pixels this frame.
					int iMove = (int)(_Adapter.getShuttleWidth()*fMoveSpeed*Time.deltaTime);
					
					_iMovingPos += iMove;
					// A step completes once the accumulated distance reaches a shuttle width. The
					// overshoot stays in _iMovingPos for the next step.
					if (Mathf.Abs(_iMovingPos) >= _Adapter.getShuttleWidth())
					{
						_iRemainRotate--;
						
						bMove = true;
						
						if (0 != _iMovingPos)
						{
							_iMovingPos -= (int)_Adapter.getShuttleWidth();
							if (0 == _iRemainRotate)
							{
								// On the last step the overshoot is taken off this frame's move,
								// so the wheel stops on a shuttle boundary. For example, width 120
								// and _iMovingPos 123 leave 3, so an iMove of 3 becomes 0.
								iMove -= _iMovingPos;
								_iMovingPos = 0;
							}
							
							// _iNumber wraps within 0..count-1 in both directions.
							switch (_eSide)
							{
							case E_MOVE.RIGHT:
								{
									--_iNumber;
									if (0 > _iNumber)
									{
										_iNumber = _Adapter.getCount() - 1;
									}
								}
								break;
								
							case E_MOVE.LEFT:
								{
									++_iNumber;
									if (_Adapter.getCount() <= _iNumber)
									{
										_iNumber = 0;
									}
								}
								break;
							}
						}
					}
					
					// Content Move
					Vector2 v2WheelPos = _rtWheel.anchoredPosition;
					// The wheel moves by this frame's pixels and jumps back by iWheelWidth once it
					// crosses the threshold on its side.
					switch (_eSide)
					{
					case E_MOVE.RIGHT:
							{
								v2WheelPos.x += iMove;
								if (iWheelWidth <= Mathf.RoundToInt(v2WheelPos.x))
								{
									v2WheelPos.x -= iWheelWidth;
								}
							}
							break;

					case E_MOVE.LEFT:
							{
								v2WheelPos.x -= iMove;
								if ((-iWheelWidth) >= Mathf.RoundToInt(v2WheelPos.x))
								{
									v2WheelPos.x += iWheelWidth;
								}
							}
							break;
					}
					_rtWheel.anchoredPosition = v2WheelPos;
				}
				else
				{
					// No steps remain, so the state returns to STOP and the direction and progress
					// reset, letting OnWheeling start a new rotation.
					_eSide = E_MOVE.NONE;
					_iMovingPos = 0;
					_eRotateState = E_ROTATE_STATE.STOP;
				}
			}
			break;
		}


		for (int i = 0; i < _listShuttle.Count; ++i)
		{
			Shuttle shuttle = _listShuttle[i];
			// Shuttle Position
			float fPosX = _rtWheel.localPosition.x + shuttle.rtShuttle.localPosition.x;
			bool bOverRight = (fPosX >= _fLimitRight) ? true : false;
			bool bOverLeft = (fPosX <= _fLimitLeft) ? true : false;

			if (bOverRight || bOverLeft)
			{
				if (bOverRight)
				{
					// OutShuttle runs only on the first crossing, while eSide is still NONE; later
					// jumps just move the shuttle.
					if (E_MOVE.NONE == shuttle.eSide)
					{
						shuttle.eSide = E_MOVE.RIGHT;
						
						StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
					}
					
					// Past the right limit the shuttle jumps left by pool size times width, and
					// its data position drops by the pool size. For example, 7 shuttles of width
					// 120 jump 840 pixels and 7 positions.
					shuttle.iPosition -= _listShuttle.Count;
					
					// Re Position
					float fX = -_Adapter.getShuttleWidth() * _listShuttle.Count;
					shuttle.rtShuttle.localPosition += new Vector3(fX, 0, 0);
				}
				else
				{
					if (E_MOVE.NONE == shuttle.eSide)
					{
						shuttle.eSide = E_MOVE.LEFT;

						StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
					}
					shuttle.iPosition += _listShuttle.Count;
					
					// Re Position
					float fX = _Adapter.getShuttleWidth() * _listShuttle.Count;
					shuttle.rtShuttle.localPosition += new Vector3(fX, 0, 0);
				}
			}
			else
			{
				// Back inside the limits with a valid position, the shuttle is marked NONE and
				// refilled. A shuttle whose position is outside 0..count-1 stays marked and is not
				// refilled.
				if ((E_MOVE.NONE != shuttle.eSide) && (0 <= shuttle.iPosition) && (shuttle.iPosition < _Adapter.getCount()))
				{
					shuttle.eSide = E_MOVE.NONE;
					
					StartCoroutine(_Adapter.EnterShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
				}
			}
		}
		
		// The adapter hears the new index only on frames where a step completed.
		if (bMove)
		{
			_Adapter.OnGetNumber(_iNumber);
		}
	}
	
	protected override void Clear()
	{
		for (int i = 0; i < _listShuttle.Count; ++i)
		{
			Shuttle shuttle = _listShuttle[i];
			
			// Pooled views are destroyed immediately so the rebuild starts from an empty wheel.
			DestroyImmediate(shuttle.rtShuttle.gameObject);
		}
		
		_listShuttle.Clear();
	}

	public override void NotifyDataSetChanged(bool bRefresh = true)
	{
		Clear();

		RectTransform rtProto = null;
		// The prototype is loaded once through ref rtProto and reused for every shuttle
		// instantiated below.
		RectTransform rtShotle = _Adapter.getPrefab(ref rtProto);

		float fMaskWidth = GetComponent<RectTransform>().rect.width;
		float fShuttleWidth = rtShotle.rect.width * rtShotle.localScale.x;
		int iShuttleCount = _Adapter.getShuttleCount();
		int iLimitCount = (int)Mathf.Ceil(_Adapter.getCount() / (float)_Adapter.getShuttleSeekJump());
		// The pool is the smaller of the adapter's shuttle count and ceil(count / seek jump). For
		// example, 3 items with jump 1 and 7 shuttles create 3 views.
		int iShuttelSetCount = Mathf.Min(iShuttleCount, iLimitCount);
		float fContentWidth = fShuttleWidth * iLimitCount;

		// Content width minus mask width becomes the sizeDelta with stretched horizontal anchors.
		// The wheel copies the same layout and position, so it starts at the content origin.
		_rtContent.sizeDelta = new Vector2(fContentWidth - fMaskWidth, _rtContent.sizeDelta.y);
		_rtContent.anchorMin = new Vector2(0.0f, 1.0f);
		_rtContent.anchorMax = new Vector2(1.0f, 1.0f);
		_rtContent.pivot = new Vector2(0.5f, 0.5f);

		_rtWheel.sizeDelta = _rtContent.sizeDelta;
		_rtWheel.anchorMin = _rtContent.anchorMin;
		_rtWheel.anchorMax = _rtContent.anchorMax;
		_rtWheel.pivot = _rtContent.pivot;
		_rtWheel.anchoredPosition = _rtContent.anchoredPosition; // Position Reset...

		// 보여주는 개수보다 작으면 무한루프가 동작하지 않는다.
		bool bEnable = true;
		// Scrolling stays enabled only if the pool can cover the mask. For example, mask 400 and
		// width 120 need ceil(3.33) = 4 views, so 3 views disable the ScrollRect.
		if (iShuttelSetCount < Mathf.Ceil(fMaskWidth / fShuttleWidth))
		{
			bEnable = false;
		}
		ScrollRect scrollRect = GetComponent<ScrollRect>();
		scrollRect.enabled = bEnable;
		scrollRect.StopMovement();

		// Position Start
		Vector2 v2Pivot = new Vector2(0.5f, 1.0f);
		// Shuttle i sits at x = i times its scaled width with a top-center pivot, gets data
		// position i times the seek jump, and is filled at once.
		for (int i = 0; i < iShuttelSetCount; ++i)
		{
			rtShotle = _Adapter.getShuttleView(ref rtProto, i);
			rtShotle.pivot = v2Pivot;
			rtShotle.SetParent(_rtWheel);
			
			Vector3 v3Shuttle = rtShotle.localPosition;
			v3Shuttle.x = rtShotle.rect.width * rtShotle.localScale.x * i;
			v3Shuttle.y = 0.0f;
			rtShotle.localPosition = v3Shuttle;
			
			Shuttle shuttle = new Shuttle();
			shuttle.rtShuttle = rtShotle;
			shuttle.iIdx = i;
			shuttle.iPosition = shuttle.iIdx * _Adapter.getShuttleSeekJump();
			
			_listShuttle.Add(shuttle);

			if (bRefresh)
			{
				StartCoroutine(_Adapter.EnterShuttle(rtShotle, shuttle.iIdx, shuttle.iIdx*_Adapter.getShuttleSeekJump()));
			}
			else
			{
				StartCoroutine(_Adapter.EnterShuttle(rtShotle, shuttle.iIdx, shuttle.iIdx*_Adapter.getShuttleSeekJump()));
			}
		}


		// Limits depend on the wheel's local x, so they are recomputed after the wheel reset
		// above.
		InitLimitLine();
		_fTimeScrollBanner = BANNER_SCROLL_TIME;
		
		_Adapter.OnCompleteDataSetChanged();
	}
	
	protected override void InitLimitLine()
	{
		if (null == _Adapter)
		{
			return;
		}
		
		Rect rcShuttle = gameObject.GetComponent<RectTransform>().rect;
		
		// The left limit is one shuttle width left of the wheel origin and the right limit is one
		// mask width right of it. For example, wheel at 0, width 120 and mask 400 give -120 and
		// 400.
		_fLimitLeft = _rtWheel.localPosition.x - _Adapter.getShuttleWidth();
		_fLimitRight = _rtWheel.localPosition.x + rcShuttle.width;
	}
	
	public override void MoveToHorizon(int iCell)
	{
		Debug.Log("MoveTo " + iCell);

		// Jumps with no animation: cell 2 at width 120 puts the wheel at x = -240. Pending steps
		// are cleared and the adapter is told the index.
		float fX = -_Adapter.getShuttleWidth() * iCell;

		Vector3 pos = _rtWheel.anchoredPosition;
		pos.x = fX;
		_rtWheel.anchoredPosition = pos;

		_iNumber = iCell;
		_iRemainRotate = 0;
		
		_Adapter.OnGetNumber(iCell);
	}



	void RedrawCell()
	{
		// Puts each pooled shuttle back in its initial slot and data position and refills it, as
		// NotifyDataSetChanged laid them out.
		int iCount = _Adapter.getShuttleCount();
		for (int i = 0; i < iCount; ++i)
		{
			Shuttle shuttle = _listShuttle[i];
			shuttle.iIdx = i;
			shuttle.iPosition = shuttle.iIdx * _Adapter.getShuttleSeekJump();

			RectTransform rtShotle = shuttle.rtShuttle;
			Vector3 v3Shuttle = rtShotle.localPosition;
			v3Shuttle.x = rtShotle.rect.width * rtShotle.localScale.x * i;
			v3Shuttle.y = 0.0f;
			rtShotle.localPosition = v3Shuttle;

			StartCoroutine(_Adapter.EnterShuttle(rtShotle, shuttle.iIdx, shuttle.iIdx*_Adapter.getShuttleSeekJump()));
		}
	}

	private void OnWheeling()
	{
		E_MOVE eSide = E_MOVE.NONE;
		
		// HACK : '=' 이 조건이 들어오지 않는 경우를 위해 추가함. Wheeling~
		if (0.0f < _scrollRect.velocity.x)
		{
			eSide = E_MOVE.RIGHT;
		}
		else if (0.0f > _scrollRect.velocity.x)
		{
			eSide = E_MOVE.LEFT;
		}
		
		// Change Sides
		if (eSide != _eSide)
		{
			_iMovingPos = -_iMovingPos;
		}
		
		_eSide = eSide;
		
		// A drag that is moving or was just released queues exactly one step, and UP is consumed
		// back to NONE.
		switch (_eTouchDrag)
		{
		case E_TOUCH.UP:
			{
				_iRemainRotate = 1;
				_eTouchDrag = E_TOUCH.NONE;
			}
			break;
		case E_TOUCH.MOVING:
			{
				_iRemainRotate = 1;
			}
			break;
		}
		
		switch (_eRotateState)
		{
		// Starts rotating only from idle; Update returns to STOP when no steps remain.
		case E_ROTATE_STATE.STOP:
			{
				_eRotateState = E_ROTATE_STATE.MOVING;
			}
			break;
		default:
			{
			}
			break;
		}
	}
	
	public void MoveNext()
	{
		// Stops ScrollRect inertia, then queues one LEFT step, which increments _iNumber.
		_scrollRect.StopMovement();
		
		_eSide = E_MOVE.LEFT;
		_iRemainRotate = 1;
		_eRotateState = E_ROTATE_STATE.MOVING;
	}
	
	public void OnBeginDrag()
	{
		_eTouchDrag = E_TOUCH.DOWN;
		// Caps pending steps at one, so a drag that starts mid-rotation finishes only the current
		// step.
		if (1 < _iRemainRotate)
		{
			_iRemainRotate = 1;
		}
	}
	
	public void OnEngDrag()
	{
		_eTouchDrag = E_TOUCH.UP;
	}
	
	public void OnDrag(BaseEventData eventData)
	{
		_eTouchDrag = E_TOUCH.MOVING;

		// Any drag motion postpones the next automatic advance.
		_fTimeScrollBanner = BANNER_SCROLL_TIME;
	}
	
	public void OnClickRight()
	{
		_scrollRect.StopMovement();
		
		// The right arrow moves the wheel LEFT to the next banner, and OnClickLeft mirrors it with
		// RIGHT.
		_eSide = E_MOVE.LEFT;
		_iRemainRotate = 1;
		_eRotateState = E_ROTATE_STATE.MOVING;

		_fTimeScrollBanner = BANNER_SCROLL_TIME;
	}
	
	public void OnClickLeft()
	{
		_scrollRect.StopMovement();
		
		_eSide = E_MOVE.RIGHT;
		_iRemainRotate = 1;
		_eRotateState = E_ROTATE_STATE.MOVING;
		
		_fTimeScrollBanner = BANNER_SCROLL_TIME;
	}
}
