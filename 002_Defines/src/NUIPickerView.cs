/*
 * Turns a scroll gesture into a spinning digit wheel. The ScrollRect's value changes call
 * OnWheeling, which turns the drag velocity into a direction and a count of whole cells to turn.
 * Update then moves _rtWheel cell by cell, pausing briefly after each cell, stepping _iNumber
 * around 0 to 9 and reporting each step through OnGetNumber. Rows are children of _rtWheel and
 * wrap around it as in the list views. The drag handlers only set _eTouchDrag, which decides when
 * OnWheeling recomputes the cell count, and MoveToVertical places the wheel on a cell directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Mask))]
public class NUIPickerView : NUIBaseListView
{
    public enum E_MOVE_STATE
    {
        STOP,
        MOVING,
        MOVING_DELAY,
    }

    public enum E_TOUCH
    {
        NONE,
        DOWN,
        UP,
        MOVING,
    }

    #region Private member

    /// <summary>
    /// Real seconds the wheel waits after each full cell before moving on.
    /// </summary>
    private float SLOT_TICK_DELAY = 0.05f;

    private E_TOUCH _eTouchDrag = E_TOUCH.NONE;

    /// <summary>
    /// Rect that Update moves and that parents the rows; NotifyDataSetChanged copies the content's
    /// size and anchors onto it.
    /// </summary>
    public RectTransform _rtWheel;

    /// <summary>
    /// Whole cells still to turn. While this is above 0 in the MOVING state, Update keeps moving
    /// the wheel.
    /// </summary>
    private int _iRemainRotate;

    private E_MOVE_STATE _eMoveState;

    /// <summary>
    /// Direction from the last OnWheeling call; Update moves the wheel and steps the digit by it.
    /// </summary>
    private E_MOVE _eSide;

    /// <summary>
    /// Distance moved into the current cell; OnWheeling negates it when the direction flips.
    /// </summary>
    public float _fMovingPos;

    public bool _IsDisable;

    /// <summary>
    /// Realtime until which the MOVING state waits between cells.
    /// </summary>
    private float _fTemporaryBreak;
    #endregion
    public void OnDestroy()
    {
        if (null != _scrollRect)
        {
            // The listener added in Awake is removed before Destroy() runs.
            _scrollRect.onValueChanged.RemoveAllListeners();
        }
        Destroy();
    }
    protected override void Awake()
    {
        base.Awake();

        // _scrollRect is fetched here so the listener below can hook its onValueChanged.
        _scrollRect = GetComponent<ScrollRect>();
        if (null != _scrollRect)
        {
            _scrollRect.onValueChanged.AddListener((Vector2 Vector2) =>
            {
                // Every scroll value change, including inertia after release, goes to OnWheeling.
                OnWheeling();
            });
        }

        _eTouchDrag = E_TOUCH.NONE;

        _fMovingPos = 0.0f;
    }
    
    public override void Update()
    {
        switch (_eMoveState)
        {
            case E_MOVE_STATE.STOP:
                break;

            case E_MOVE_STATE.MOVING:
                {
                    // While paused, Update returns early, so rows aren't wrapped on those frames
                    // either.
                    if (Time.realtimeSinceStartup < _fTemporaryBreak)
                        return;

                    if (0 < _iRemainRotate)
                    {
                        // Speed is one cell per second for each cell still to go, so the wheel
                        // slows as the count falls. Example: width 100, 3 cells left and a 0.02 s
                        // frame give a step of 6.
                        float fMoveDelta = _Adapter.getShuttleWidth() * _iRemainRotate * Time.deltaTime;

                        _fMovingPos += fMoveDelta;
                     
                        //-- 강제 배치 회전
                        if (Mathf.Abs(_fMovingPos) >= _Adapter.getShuttleWidth())
                        {
                            _iRemainRotate--;
                            _fTemporaryBreak = Time.realtimeSinceStartup + SLOT_TICK_DELAY;

                            if (_fMovingPos != 0.0f)
                            {
                                _fMovingPos -= _Adapter.getShuttleWidth();
                                if (_iRemainRotate == 0)
                                {
                                    // On the last cell the overshoot is cut off so the wheel stops
                                    // on a cell edge. Example: at 97, a step of 6 reaches 103,
                                    // which is 3 over, so only 3 is applied and the cell ends at
                                    // exactly 100.
                                    fMoveDelta -= _fMovingPos;
                                }

                                // UP counts the digit up and DOWN counts it down, wrapping 9 to 0
                                // and 0 to 9. With side NONE the digit stays the same but is still
                                // reported.
                                switch (_eSide)
                                {
                                    case E_MOVE.UP:
                                        _iNumber++;
                                        if (_iNumber == 10)
                                            _iNumber = 0;

                                        break;

                                    case E_MOVE.DOWN:
                                        _iNumber--;
                                        if (_iNumber == -1)
                                            _iNumber = 9;

                                        break;
                                }

                                _Adapter.OnGetNumber(_iNumber);
                            }
                        }

                        // The wheel moves by the frame's step in the direction of _eSide; with
                        // NONE it stays still.
                        Vector2 vPosition = _rtWheel.anchoredPosition;

                            switch (_eSide)
                            {
                                case E_MOVE.UP:
                                    {
                                        vPosition.y += fMoveDelta;
                                    }
                                    break;

                                case E_MOVE.DOWN:
                                    {
                                        vPosition.y -= fMoveDelta;
                                    }
                                    break;
                            }

                        _rtWheel.anchoredPosition = vPosition;
                    }
                    else
                    {
                        // With no cells left, the direction and partial distance are reset and the
                        // state returns to STOP until OnWheeling starts it again.
                        _eSide = E_MOVE.NONE;
                        _fMovingPos = 0;
                        _eMoveState = E_MOVE_STATE.STOP;
                    }
                }
                break;
        }

        int iLength = _listShuttle.Count;

        for (int i = 0; i < iLength; i++)
        {
            Shuttle shuttle = _listShuttle[i];

            // Rows are tested against the wheel's position here, not the content's.
            float fCurrent = _rtWheel.localPosition.y + shuttle.rtShuttle.localPosition.y;

            bool bTop = (fCurrent >= _fLimitTop) ? true : false;
            bool bBottom = (fCurrent <= _fLimitBottom) ? true : false;

            if (bTop || bBottom)
            {
                if (bTop)
                {
                    if (shuttle.eSide == E_MOVE.NONE)
                    {
                        shuttle.eSide = E_MOVE.DOWN;
                        StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                    }

                    // Picker rows wrap by the pool size alone, without the jump or scale, and move
                    // with Translate. Example: 6 rows and 100-high cells send a leaving row 600
                    // down and 6 positions on.
                    shuttle.iPosition += _Adapter.getShuttleCount();
                    float fPos = -_Adapter.getShuttleWidth() * _Adapter.getShuttleCount();
                    shuttle.rtShuttle.Translate(0f, fPos, 0f);
                }
                else if (bBottom)
                {
                    if (shuttle.eSide == E_MOVE.NONE)
                    {
                        shuttle.eSide = E_MOVE.UP;
                        StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                    }

                    shuttle.iPosition -= _Adapter.getShuttleCount();
                    float fPos = _Adapter.getShuttleWidth() * _Adapter.getShuttleCount();
                    shuttle.rtShuttle.Translate(0f, fPos, 0f);
                }
            }
            else
            {
                // 해당 셔틀의 경우 들어옴의 체크를 수행한다.
                if (shuttle.eSide != E_MOVE.NONE &&
                    0 <= shuttle.iPosition && shuttle.iPosition < _Adapter.getCount())
                {
                    shuttle.eSide = E_MOVE.NONE;
                    StartCoroutine(_Adapter.EnterShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                }
            }
        }
    }

    protected override void Clear()
    {
        int iLength = _listShuttle.Count;

        for (int i = 0; i < iLength; i++)
        {
            Shuttle shuttle = _listShuttle[i];
            Object.DestroyImmediate(shuttle.rtShuttle.gameObject);
        }

        _listShuttle.Clear();
    }

    public override void NotifyDataSetChanged(bool bRefresh = true)
    {
        // 보드를 날리고
        Clear();

        // 새로 갱신을 시도한다.

        // 셔틀을 몇개나 만들어야 하나?
        // 아이템의 총 갯수
        // 몇개나 만들지는 Content 의 높이로 계산함.
        RectTransform shuttleParent = null;
        RectTransform shuttle = _Adapter.getPrefab(ref shuttleParent);

        // Row height is read here from the prefab's rect, while the wheel motion and limit lines
        // use getShuttleWidth.
        float fRawItemWidth = shuttle.rect.height;
        float fShuttleWidth = fRawItemWidth * shuttle.localScale.y;
        int iShuttleCount = _Adapter.getShuttleCount();
        int iCreateShuttle = (int)Mathf.Ceil((float)_Adapter.getCount() / (float)_Adapter.getShuttleSeekJump());
        int iNumShuttle = Mathf.Min(iShuttleCount, iCreateShuttle);
        float fShuttleHeight = fShuttleWidth * iCreateShuttle;

        _rtContent.sizeDelta = new Vector2(_rtContent.sizeDelta.x, -fShuttleHeight);
        _rtContent.anchorMin = new Vector2(0f, 1f);
        _rtContent.anchorMax = new Vector2(1f, 1f);
        _rtContent.pivot = new Vector2(0.5f, 0f);
        _rtContent.anchoredPosition = new Vector3(_rtContent.anchoredPosition.x, 0f);

        // The wheel takes the content's size, anchors, pivot and position, so rows under it are
        // laid out as they are in the list views.
        _rtWheel.sizeDelta = _rtContent.sizeDelta;
        _rtWheel.anchorMin = _rtContent.anchorMin;
        _rtWheel.anchorMax = _rtContent.anchorMax;
        _rtWheel.pivot = _rtContent.pivot;
        _rtWheel.anchoredPosition = _rtContent.anchoredPosition;

        bool bActiveScroll = true;
        // scrollberable
        if (iNumShuttle < Mathf.Ceil(GetComponent<RectTransform>().rect.height / fShuttleWidth))
        {
            bActiveScroll = false;
        }

        ScrollRect scroll = GetComponent<ScrollRect>();
        scroll.enabled = bActiveScroll;
        scroll.StopMovement();

        Vector2 pivot = new Vector2(0.5f, 1f);

        for (int i = 0; i < iNumShuttle; i++)
        {
            shuttle = _Adapter.getShuttleView(ref shuttleParent, i);
            shuttle.pivot = pivot;
            // This SetParent keeps the world position, and the local position set just after then
            // places the row in x and y.
            shuttle.SetParent(_rtWheel);

            Vector3 pos = shuttle.localPosition;
            pos.x = 0f;
            // Rows start two cells down: with rows 100 high, row 0 sits at -200 and row 1 at -300.
            pos.y = -(shuttle.rect.height * shuttle.localScale.y * (i + 2));
            shuttle.localPosition = pos;

            Shuttle _shuttle = new Shuttle();
            _shuttle.rtShuttle = shuttle;
            _shuttle.iIdx = i;
            _shuttle.iPosition = _shuttle.iIdx * _Adapter.getShuttleSeekJump();

            _listShuttle.Add(_shuttle);

            if (bRefresh)
            {
                StartCoroutine(_Adapter.EnterShuttle(shuttle, _shuttle.iIdx, _shuttle.iIdx * _Adapter.getShuttleSeekJump()));
            }
            else
            {
                StartCoroutine(_Adapter.EnterShuttle(shuttle, _shuttle.iIdx, _shuttle.iIdx * _Adapter.getShuttleSeekJump()));
            }
        }

        InitLimitLine();

        _Adapter.OnCompleteDataSetChanged();
    }

    protected override void InitLimitLine()
    {
        if (_Adapter == null)
        {
            return;
        }

        Rect rect = gameObject.GetComponent<RectTransform>().rect;

        // The band runs from one cell above the wheel to one viewport height below it. Example:
        // wheel at 0, cells 100 and a 300-high viewport give a top of 100 and a bottom of -300.
        _fLimitTop = _rtWheel.localPosition.y + _Adapter.getShuttleWidth();
        _fLimitBottom = _rtWheel.localPosition.y - rect.height;
        _fLimitLeft = _rtWheel.localPosition.x - _Adapter.getShuttleWidth();
        _fLimitRight = _rtWheel.localPosition.x + rect.width;
    }

    public override void MoveToVertical(int iCell)
    {
        _iNumber = iCell;

        // Example: cell 3 with cells 100 high puts the wheel at y 300. Clearing the count makes
        // the next MOVING frame fall through to STOP.
        float ypos = _Adapter.getShuttleWidth() * iCell;
        Vector3 cur = _rtWheel.anchoredPosition;
        cur.y = ypos;
        _rtWheel.anchoredPosition = cur;

        _iRemainRotate = 0;
    }

    //-- 속도에 따라 
    void OnWheeling()
    {
        E_MOVE eSide = E_MOVE.NONE;
        // Direction follows the sign of the velocity, and zero velocity gives NONE.
        if (0 < _scrollRect.velocity.y)
        {
            eSide = E_MOVE.UP;
        }
        else if (0 > _scrollRect.velocity.y)
        {
            eSide = E_MOVE.DOWN;
        }

        if (eSide != _eSide)
        {
            // Flipping the sign means partial progress must be undone first. Example: with 30 of
            // 100 done, reversing sets -30, and the next cell completes only after 130 more.
            _fMovingPos = -_fMovingPos;
        }

        _eSide = eSide;

        // In the DOWN and NONE touch states the remaining count is left as it is.
        switch (_eTouchDrag)
        {
            case E_TOUCH.UP:
                // The count is speed divided by 200 units per cell, truncated and kept within
                // 1..20. Example: velocity -900 gives 4, and velocity 50 gives 0, which is raised
                // to 1.
                _iRemainRotate = Mathf.Abs((int)(_scrollRect.velocity.y / 200f));
                _iRemainRotate = Mathf.Clamp(_iRemainRotate, 1, 20);
                // After release the count is taken once and the state reset to NONE, so later
                // inertia changes don't recompute it.
                _eTouchDrag = E_TOUCH.NONE;
                break;

            case E_TOUCH.MOVING:
                _iRemainRotate = Mathf.Abs((int)(_scrollRect.velocity.y / 200f));
                _iRemainRotate = Mathf.Clamp(_iRemainRotate, 1, 20);
                break;
        }

        switch (_eMoveState)
        {
            case E_MOVE_STATE.STOP:
                // Only a stopped wheel is started; a moving one keeps its pause and progress.
                _eMoveState = E_MOVE_STATE.MOVING;
                break;
        }
    }

    public void OnBeginDrag()
    {
        _eTouchDrag = E_TOUCH.DOWN;
        // A new touch cuts a long spin down to the cell already in progress.
        if (1 < _iRemainRotate)
        {
            _iRemainRotate = 1;
        }
    }

    public void OnEngDrag()
    {
        // Marks the release, so the next value change sets the spin count.
        _eTouchDrag = E_TOUCH.UP;       
    }

    public void OnDrag(BaseEventData eventData)
    {
        _eTouchDrag = E_TOUCH.MOVING;
    }

    public void OnMouseDown(BaseEventData eventData)
    {
        // _IsDisable is true between pointer down and pointer up on the picker.
        _IsDisable = true;
    }

    public void OnMouseUp(BaseEventData eventData)
    {
        _IsDisable = false;
    }
}
