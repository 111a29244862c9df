/*
 * Rotates the _rtWheel RectTransform about z in 45-degree steps, driven by a ScrollRect's vertical
 * velocity and by touches on the wheel. Awake subscribes OnWheeling to ScrollRect.onValueChanged;
 * OnWheeling picks a direction from the sign of velocity.y and, depending on the touch phase
 * recorded in _eTouch, sets how many steps remain. Update first runs UpdateKey, which reads the
 * first touch, raycasts from _cameraUI and forwards down, up and move events to the public
 * callbacks while setting _eTouch. Update then animates the steps, alternating MOVING (turn until
 * one step is reached) and MOVING_DELAY (a short pause) until no steps remain.
 * NotifyDataSetChanged rebuilds the shuttle items from _Adapter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class NUIWheeView : NUIBaseListView
{
    /// <summary>
    /// Receive the raycast-hit GameObject and the ray origin; each is skipped while the ScrollRect
    /// still has vertical velocity.
    /// </summary>
    public UnityAction<GameObject, Vector3> AddListenerTouchDown;
    public UnityAction<GameObject, Vector3> AddListenerTouchUp;
    public UnityAction<GameObject, Vector3> AddListenerTouchMoving;

    /// <summary>
    /// Fire for touches that begin inside _rtWheel, whether or not the raycast hits a collider, and
    /// carry the ray origin.
    /// </summary>
    public UnityAction<Vector3> AddListenerTouchDownInRect;
    public UnityAction<Vector3> AddListenerTouchUpInRect;
    public UnityAction<Vector3> AddListenerTouchMovingInRect;

    enum E_ROTATE_STATE
    {
        STOP,
        MOVING,
        MOVING_DELAY,
    }

    enum E_TOUCH
    {
        NONE,
        DOWN,
        UP,
        MOVING,
    }

    /// <summary>
    /// Pause between steps in seconds; Update adds deltaTime times the remaining step count, so
    /// with 4 steps left the pause lasts about 0.05 s.
    /// </summary>
    private const float TIME_MENU_DELAY = 0.2f;

    private E_TOUCH _eTouch = E_TOUCH.NONE;

    public Camera _cameraUI;
    public RectTransform _rtWheel;

    private Vector3 _v3Axis;

    /// <summary>
    /// Degrees per step, set to 45 in Awake.
    /// </summary>
    private float MENU_ANGLE;
    private float _fDeltaTotal;
    /// <summary>
    /// Accumulated wheel rotation applied to _rtWheel.localRotation; UP lowers it and DOWN raises
    /// it.
    /// </summary>
    private float _fTotalAngle;
    /// <summary>
    /// Progress inside the current step, from 0 up to MENU_ANGLE, reset to 0 when the step
    /// completes.
    /// </summary>
    private float _fMovingAngle;

    private bool _bMoving;

    /// <summary>
    /// Steps left to turn: OnWheeling sets 1 to 5, a touch-down inside the rect caps it at 1, and
    /// each finished pause removes one.
    /// </summary>
    private int _iRemainRotate;

    private float _fRotateDelay;
    private E_MOVE _eSide;
    /// <summary>
    /// Direction queued when a drag reverses; it replaces _eSide after the next pause ends.
    /// </summary>
    private E_MOVE _eSideReserve;
    private E_ROTATE_STATE _eRotateState;
    private Vector2[] _vec2LastTouch = new Vector2[10];
    /// <summary>
    /// Set when a touch begins inside _rtWheel; move events are ignored unless it is true.
    /// </summary>
    private bool _bInSide;

    /// <summary>
    /// Removes the scroll listener before base cleanup so OnWheeling is not called on a destroyed
    /// view.
    /// </summary>
    public override void Destroy ()
    {
        if (null != _scrollRect)
        {
            _scrollRect.onValueChanged.RemoveAllListeners();
        }

        base.Destroy();
    }

	protected override void Awake () 
    {
        base.Awake();

        _scrollRect = GetComponent<ScrollRect>();
        if (null != _scrollRect)
            _scrollRect.onValueChanged.AddListener((Vector2) => { OnWheeling(); });

        MENU_ANGLE = 45;
        this._eSideReserve = E_MOVE.NONE;
        _eTouch = E_TOUCH.NONE;

        // Rotation axis is z, so the wheel turns in the screen plane.
        _v3Axis = new Vector3(0, 0, 1);
	}

    public override void Update()
    {
        UpdateKey();

        switch (_eRotateState)
        {
            case E_ROTATE_STATE.MOVING:
                if (0 < _iRemainRotate)
                {
                    // Speed is 80 degrees per second per remaining step; with 3 steps left at 60
                    // fps that is about 4 degrees a frame.
                    float fAngle = Time.deltaTime * 80f * _iRemainRotate;
                    float fCalc = _fMovingAngle + fAngle;
                    // Clamps the last increment so the step lands exactly on MENU_ANGLE: at 43
                    // degrees with a 4-degree increment, fCalc is 47, so only 2 degrees are
                    // applied and the step ends.
                    if (MENU_ANGLE <= fCalc)
                    {
                        fAngle = MENU_ANGLE - _fMovingAngle;
                        _fMovingAngle = 0;
                        _eRotateState = E_ROTATE_STATE.MOVING_DELAY;
                    }
                    else
                    {
                        _fMovingAngle = fCalc;
                    }

                    // With no direction the step still counts down, but the wheel does not turn.
                    switch (_eSide)
                    {
                        case E_MOVE.UP:   _fTotalAngle -= fAngle; break;
                        case E_MOVE.DOWN: _fTotalAngle += fAngle; break;
                    }

                    _rtWheel.localRotation = Quaternion.AngleAxis(_fTotalAngle, _v3Axis);
                }
                else
                {
                    // No steps left, so the wheel is idle until OnWheeling sets MOVING again.
                    _eRotateState = E_ROTATE_STATE.STOP;
                }
                break;

            case E_ROTATE_STATE.MOVING_DELAY:
                // More remaining steps shorten the pause; with 2 left, the 0.2 threshold is
                // reached after 0.1 s.
                _fRotateDelay += Time.deltaTime * _iRemainRotate;
                if (TIME_MENU_DELAY <= _fRotateDelay)
                {
                    // One step is consumed here, not when turning ends; if this makes it 0, MOVING
                    // falls straight through to STOP on the next frame.
                    _iRemainRotate -= 1;
                    _fRotateDelay = 0;

                    _eRotateState = E_ROTATE_STATE.MOVING;

                    // Both directions are cleared on the last step so a stale reserve is not
                    // applied later.
                    if (0 == _iRemainRotate)
                    {
                        _eSide = E_MOVE.NONE;
                        _eSideReserve = E_MOVE.NONE;
                    }

                    if (E_MOVE.NONE != _eSideReserve)
                    {
                        _eSide = _eSideReserve;
                        _eSideReserve = E_MOVE.NONE;
                    }
                }
                break;
        }
    }

    public void OnWheeling()
    {
        // Positive velocity.y means UP and negative means DOWN; at exactly 0 the direction stays
        // NONE.
        E_MOVE eSide = E_MOVE.NONE;

        if (0 < _scrollRect.velocity.y)
        {
            eSide = E_MOVE.UP;
        }    
        else if (0 > _scrollRect.velocity.y)
        {
            eSide = E_MOVE.DOWN;
        }

        switch (_eTouch)
        {
            // After a release the step count comes from speed: velocity.y of -750 gives (int)-3.75
            // = -3, so 3 steps, clamped to 1..5. Resetting _eTouch stops later inertia events from
            // recomputing it.
            case E_TOUCH.UP:
                _iRemainRotate = Mathf.Abs((int)(_scrollRect.velocity.y / 200f));
                _iRemainRotate = Mathf.Clamp(_iRemainRotate, 1, 5);
                _eTouch = E_TOUCH.NONE;
                break;
            
            // While dragging, a change of direction is queued rather than applied, and the step
            // count becomes 1 if idle or 2 if a spin is under way.
            case E_TOUCH.MOVING:
                if (_eSide != eSide)
                {
                    _eSideReserve = eSide;
                    if (0 == _iRemainRotate)
                        _iRemainRotate = 1;
                    else
                        _iRemainRotate = 2;
                }
                break;
        }

        // A running spin keeps its direction; only from STOP does a scroll event start MOVING with
        // the new direction.
        switch (_eRotateState)
        {
            case E_ROTATE_STATE.MOVING:
             case E_ROTATE_STATE.MOVING_DELAY:
                break;

            default:
                _eRotateState = E_ROTATE_STATE.MOVING;
                _eSide = eSide;
                break;
        }
    }

    protected override void Clear()
    {
        for (int i = 0; i < _listShuttle.Count; i++)
        {
            Shuttle shuttle = _listShuttle[i];
            // DestroyImmediate removes the objects at once, before NotifyDataSetChanged creates
            // new ones in the same frame.
            DestroyImmediate(shuttle.rtShuttle.gameObject);
        }

        _listShuttle.Clear();
    }

    public override void NotifyDataSetChanged(bool bRefresh = true)
    {
        Clear();

        RectTransform rt = null;
        RectTransform rtShuttle = null;

        int iShuttleCount = _Adapter.getShuttleCount();
        // One shuttle per jump of items, rounded up: 10 items with a jump of 3 give 4, and no more
        // than getShuttleCount are created.
        int iCount = (int)Mathf.Ceil((float)_Adapter.getCount() / (float)_Adapter.getShuttleSeekJump());
        int iMaxCount = Mathf.Min(iShuttleCount, iCount);

        // Content height is one shuttle width per group, stored as a negative sizeDelta.y.
        float fContentHeight = _Adapter.getShuttleWidth() * iCount;
        _rtContent.sizeDelta = new Vector2(_rtContent.sizeDelta.x, -fContentHeight);

        for (int i = 0; i < iMaxCount; i++)
        {
            rt = _Adapter.getShuttleView(ref rtShuttle, i);

            Shuttle addShuttle = new Shuttle();
            addShuttle.rtShuttle = rt;
            addShuttle.iIdx = i;
            // A shuttle's first data position is its slot times the jump, so slot 2 with a jump of
            // 3 starts at item 6.
            addShuttle.iPosition = addShuttle.iIdx * _Adapter.getShuttleSeekJump();
            _listShuttle.Add(addShuttle);

            if (bRefresh)
                StartCoroutine(_Adapter.EnterShuttle(rt, addShuttle.iIdx, addShuttle.iIdx * _Adapter.getShuttleSeekJump()));
            else
                StartCoroutine(_Adapter.EnterShuttle(rt, addShuttle.iIdx, addShuttle.iIdx * _Adapter.getShuttleSeekJump()));
        }

        // The limit line is set up only after all shuttles are in _listShuttle, and the adapter is
        // told last.
        InitLimitLine();
        _Adapter.OnCompleteDataSetChanged();
    }

    /// <summary>
    /// Outputs the world point under the screen position on _rtWheel's plane and returns whether
    /// that point lies inside the rectangle.
    /// </summary>
    bool IsInside(Vector3 v3ScreenPos, out Vector3 v3Hit)
    {
        RectTransformUtility.ScreenPointToWorldPointInRectangle(_rtWheel, v3ScreenPos, _cameraUI, out v3Hit);
        return RectTransformUtility.RectangleContainsScreenPoint(_rtWheel, v3ScreenPos, _cameraUI);
    }

    void UpdateKey()
    { 
        Vector3 vec3Hit = Vector3.zero;

        int iFingerID = 0;

        // Only finger 0 is read; with no touches, nothing is dispatched and the last-touch record
        // is left as it was.
        if (0 == Input.touchCount)
            return;

        Touch touch = Input.GetTouch(iFingerID);

        // A new touch counts only if it starts inside the wheel; the InRect callback fires even
        // when Physics.Raycast finds no collider.
        if (touch.phase.Equals(TouchPhase.Began))
        {            
            _bInSide = false;
            if (IsInside(Input.mousePosition, out vec3Hit))
            {
                _bInSide = true;
                Ray ray = _cameraUI.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                
                if (Physics.Raycast(ray, out hit))
                {
                    OnTouchDown(hit.transform.gameObject, ray.origin);
                }

                OnTouchDownInRect(ray.origin);
            }               
        }
        else if (touch.phase.Equals(TouchPhase.Ended) ||
                 touch.phase.Equals(TouchPhase.Canceled))
        {
            Ray ray = _cameraUI.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
                OnTouchUp(hit.transform.gameObject, ray.origin);

            OnTouchUpInRect(ray.origin);            
        }
        else if (touch.phase.Equals(TouchPhase.Moved))
        {
            if (this._bInSide == false)
                return;

            Ray ray = _cameraUI.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
                OnTouchMoving(hit.transform.gameObject, ray.origin);

            OnTouchMovingInRect(ray.origin);
        }

        // Records the latest pointer position for finger 0.
        _vec2LastTouch[iFingerID] = Input.mousePosition;
    }

    void OnTouchDown(GameObject go, Vector3 vec3Hit)
    {
        // Touch callbacks are suppressed while the ScrollRect is still moving vertically.
        if (0 != _scrollRect.velocity.y)
            return;

        if (null != AddListenerTouchDown)
            AddListenerTouchDown(go, vec3Hit);
    }

    void OnTouchUp(GameObject go, Vector3 vec3Hit)
    {
        if (0 != _scrollRect.velocity.y)
            return;

        // A release is also ignored while steps remain, so it does not count as a tap during a
        // spin.
        if (0 != _iRemainRotate)
            return;

        if (null != AddListenerTouchUp)
            AddListenerTouchUp(go, vec3Hit);
    }

    void OnTouchMoving(GameObject go, Vector3 vec3Hit)
    {
        if (0 != _scrollRect.velocity.y)
            return;

        if (null != AddListenerTouchMoving)
            AddListenerTouchMoving(go, vec3Hit);
    }

    void OnTouchDownInRect(Vector3 vec3Hit)
    {
        _eTouch = E_TOUCH.DOWN;

        // Touching the wheel stops a multi-step spin after the current step.
        if (1 < _iRemainRotate)
            _iRemainRotate = 1;

        if (null != AddListenerTouchDownInRect)
            AddListenerTouchDownInRect(vec3Hit);
    }

    void OnTouchUpInRect(Vector3 vec3Hit)
    {
        // Marks a release so the next OnWheeling call turns the fling speed into a step count.
        _eTouch = E_TOUCH.UP;

        if (null != AddListenerTouchUpInRect)
            AddListenerTouchUpInRect(vec3Hit);
    }

    void OnTouchMovingInRect(Vector3 vec3Hit)
    {
        _eTouch = E_TOUCH.MOVING;

        if (null != AddListenerTouchMovingInRect)
            AddListenerTouchMovingInRect(vec3Hit);
    }
}
