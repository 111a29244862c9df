/*
 * A wheel menu that turns _rtWheel in 90-degree steps from ScrollRect velocity and recycles the
 * shuttle items placed around it as they pass a zone. The drag callbacks set _eTouchDrag, and
 * OnWheeling, hooked to onValueChanged in Awake, turns velocity and drag state into a direction
 * and a step count; ONCE mode limits each scroll to one step, while MULTI scales steps with speed.
 * Update animates the steps, plays a looping dial sound, calls the adapter's OnMoveStart and
 * OnMoveEnd, then reassigns each shuttle's data position as it crosses a zone and reports the
 * number of the shuttle in another zone. OnDestroy saves shuttle indices and positions to a static
 * list, and NotifyDataSetChanged restores them, snapping to the nearest step, once SetRemember has
 * been called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class NUIWheelShuttleView : NUIBaseListView
{
    public enum E_MOVE_MENU
    {
        ONCE,
        MULTI,
    }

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

    public UnityAction<GameObject, Vector3> AddListenerTouchDown;
    public UnityAction<GameObject, Vector3> AddListenerTouchUp;
    public UnityAction<GameObject, Vector3> AddListenerTouchMoving;

    public UnityAction<Vector3> AddListenerTouchDownInRect;
    public UnityAction<Vector3> AddListenerTouchUpInRect;
    public UnityAction<Vector3> AddListenerTouchMovingInRect;

    private const float TIME_MENU_DELAY = 0.2f;
    /// <summary>
    /// Scroll speeds below this, in absolute velocity.y, are ignored by OnWheeling.
    /// </summary>
    private const int VELOCITY_MIN = 120;

    private NUIWheelButton _btnPointerEnter;

    /// <summary>
    /// Drag phase set by OnBeginDrag, OnEngDrag and OnDrag, and read and reset by OnWheeling.
    /// </summary>
    private E_TOUCH _eTouchDrag = E_TOUCH.NONE;

    public Camera _cameraUI;
    public RectTransform    _rtWheel;

    /// <summary>
    /// Degrees per step, set to 90 in Awake.
    /// </summary>
    private float           MENU_ANGLE;

    /// <summary>
    /// Accumulated wheel angle about z, applied to _rtWheel.localRotation.
    /// </summary>
    public  float           _fTotalAngle;
    /// <summary>
    /// Signed progress inside the current step, negative while turning UP and positive while
    /// turning DOWN; it is wrapped by 90 when a step completes.
    /// </summary>
    private float           _fMovingAngle;

    private int             _iRemainRotate;

    private float           _fRotateDelay;
    private E_MOVE          _eSide;
    private E_ROTATE_STATE  _eRotateState;
    private E_MOVE_MENU _eMoveMenu;
    /// <summary>
    /// Real time when rotation last stopped; OnWheeling waits 0.025 s after it before restarting.
    /// </summary>
    private float           _fTimeDelay;

    /// <summary>
    /// Set by SetRemember; NotifyDataSetChanged then restores the saved shuttles and the snapped
    /// angle.
    /// </summary>
    private bool            _bRememeber;
    private float           _fAngleRemem;

    // for sound
    private bool    _bStateMove;
    /// <summary>
    /// -1 means no looping sound is playing.
    /// </summary>
    private int     _iSoundSlot = -1;

    /// <summary>
    /// Static, so it is shared by every instance and keeps the last destroyed view's shuttle state
    /// for the next one.
    /// </summary>
    private static List<NUIBaseListView.Shuttle> _listStatic = null;
    public void OnDestroy()
    {
        SoundOutputManager.Stop(_iSoundSlot);

        // The saved list is replaced, not appended to, with copies of each shuttle's index and
        // position.
        _listStatic.Clear();
        for (int i = 0; i < _listShuttle.Count; i++)
        {
             NUIBaseListView.Shuttle shuttle = new NUIBaseListView.Shuttle();
            shuttle.iPosition = _listShuttle[i].iPosition;
            shuttle.iIdx = _listShuttle[i].iIdx;

            _listStatic.Add(shuttle);
        }

        if (null != _scrollRect)
        {
            _scrollRect.onValueChanged.RemoveAllListeners();
        }
    }

    protected override void Awake()
    {
        base.Awake();

        // Created only once; later instances reuse the same list and its saved contents.
        if (null == _listStatic)
        {
            _listStatic = new List<NUIBaseListView.Shuttle>();
        }

        _scrollRect = GetComponent<ScrollRect>();
        if (null != _scrollRect)
            _scrollRect.onValueChanged.AddListener((Vector2) => { OnWheeling(); });

        MENU_ANGLE = 90;
        this._eTouchDrag = E_TOUCH.NONE;
    }

    public override void Update()
    {
        switch (_eRotateState)
        {
            case E_ROTATE_STATE.MOVING:
                if(-1 < _iSoundSlot)
                {
                    if ( (E_TOUCH.NONE == _eTouchDrag) &&
                        (E_MOVE_MENU.MULTI == _eMoveMenu) )
                    {
                        // Sound speed follows the scroll only in MULTI mode with no drag: velocity
                        // magnitude 80 gives 0.8, clamped to 0.5..1; otherwise it plays at 1.
                        float fVolume = _scrollRect.velocity.magnitude * 0.01f;
                        SoundOutputManager.SetSpeed(_iSoundSlot, Mathf.Clamp(fVolume, 0.5f, 1f));
                    }
                    else
                    {
                        SoundOutputManager.SetSpeed(_iSoundSlot, 1.0f);
                    }
                }
                // Steps advance only with a known direction; otherwise the else branch stops the
                // wheel.
                if( 0 < _iRemainRotate && E_MOVE.NONE != _eSide)
                {
                    if( _iSoundSlot == -1 )
                    {
                        _iSoundSlot = SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_dial, true);
                    }
                    if( !_bStateMove )
                    {
                        _bStateMove = true;
                        _Adapter.OnMoveStart();
                    }
                    float fAngle = 0.0f;
                    if (E_MOVE_MENU.ONCE == _eMoveMenu )
                    {
                        // ONCE turns at a fixed 180 degrees per second; MULTI turns 90 per second
                        // per remaining step, so 3 steps give 270.
                        fAngle = MENU_ANGLE * Time.deltaTime * 2;
                    }
                    else
                    {
                        fAngle = MENU_ANGLE * _iRemainRotate * Time.deltaTime;
                    }
                    
                    switch (_eSide)
                    {
                        case E_MOVE.UP:
                            {                                            
                                _fMovingAngle -= fAngle;

                                // A step is done when progress reaches -90; adding 90 carries any
                                // overshoot into the next step. On the last step the overshoot is
                                // taken back: at -86 with a 6-degree increment, progress wraps to
                                // -2 and fAngle becomes 4, landing exactly on 90.
                                if (90 <= Mathf.Abs(_fMovingAngle))
                                {
                                    _iRemainRotate -= 1;
                                    _fMovingAngle += 90;

                                    if (0 == _iRemainRotate)
                                    {
                                        fAngle += _fMovingAngle;
                                        _Adapter.OnMoveEnd();
                                        _bStateMove = false;
                                    }
                                }
                                
                                _fTotalAngle -= fAngle;
                            }
                            break;

                        case E_MOVE.DOWN:
                            {                               
                                _fMovingAngle += fAngle;

                                // Mirror of UP: at 86 plus 6, progress wraps to 2 and fAngle
                                // becomes 4, so the step ends exactly.
                                if (90 <= Mathf.Abs(_fMovingAngle))
                                {
                                    _iRemainRotate -= 1;
                                    _fMovingAngle -= 90;

                                    if (0 == _iRemainRotate)
                                    {
                                        fAngle -= _fMovingAngle;
                                        _Adapter.OnMoveEnd();
                                        _bStateMove = false;
                                    }
                                }
                                
                                _fTotalAngle += fAngle;
                            }
                            break;
                    }
                    _rtWheel.localRotation = Quaternion.AngleAxis(_fTotalAngle, Vector3.forward);
                }
                else
                {
                    // Stopping resets progress, records the stop time for OnWheeling's restart
                    // delay and releases the sound slot.
                    _fMovingAngle = 0;
                    _eRotateState = E_ROTATE_STATE.STOP;

                    _fTimeDelay = Time.realtimeSinceStartup;

                    if( 0 <= _iSoundSlot)
                    {
                        SoundOutputManager.Stop(_iSoundSlot);
                        _iSoundSlot = -1;
                    }
                }
                break;
        }

        for (int i = 0; i < _listShuttle.Count; i++)
        {
            Shuttle shuttle = _listShuttle[i];

            // Shuttles whose world z lies between 25.5 and 157.5 are in the leaving zone; each is
            // marked once, on the side suited to the turn direction, and its OutShuttle coroutine
            // starts.
            if ( 25.5f < shuttle.rtShuttle.rotation.eulerAngles.z && 
                     shuttle.rtShuttle.rotation.eulerAngles.z < 157.5f )
            {
                bool bUp = E_MOVE.UP == _eSide ? true: false;
                bool bDown = E_MOVE.DOWN == _eSide ? true : false;

                if ( bUp || bDown)
                {
                    if( bUp )
                    {
                        if( E_MOVE.NONE == shuttle.eSide )
                        {
                            if ( 90 >= shuttle.rtShuttle.rotation.eulerAngles.z)
                            {
                                shuttle.eSide = E_MOVE.DOWN;
                                StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                            }
                        }
                    }
                    else if ( bDown )
                    {
                        if( E_MOVE.NONE == shuttle.eSide )
                        { 
                            if ( 90 <= shuttle.rtShuttle.rotation.eulerAngles.z)
                            {
                                shuttle.eSide = E_MOVE.UP;
                                StartCoroutine(_Adapter.OutShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                            }
                        }
                    }
                }
            }
            else if (shuttle.eSide != E_MOVE.NONE)
            {
                // If its current position is out of range, the shuttle stays marked and is checked
                // again next frame.
                if (0 <= shuttle.iPosition && shuttle.iPosition < _Adapter.getCount()) 
                {
                    switch (shuttle.eSide)
                    {
                        case E_MOVE.UP:
                            {
                                // UP: the next slot's position minus one, wrapping to the last
                                // item below 0; with 4 slots, slot 3 takes slot 0's position 8
                                // minus 1, giving 7.
                                int iNextIdx = shuttle.iIdx + 1;
                                if ( _listShuttle.Count <= iNextIdx)
                                    iNextIdx = 0;
                                    
                                Shuttle nextShuttle = _listShuttle[iNextIdx];
                                shuttle.iPosition = nextShuttle.iPosition - 1;
                                
                                if ( 0 > shuttle.iPosition )
                                    shuttle.iPosition = _Adapter.getCount() - 1;
                            }
                            break;

                        case E_MOVE.DOWN:
                            {
                                // DOWN: the previous slot's position plus one, wrapping to 0 at
                                // getCount.
                                int iNextIdx = shuttle.iIdx - 1;
                                if ( 0 > iNextIdx )
                                    iNextIdx = _listShuttle.Count - 1;
                                
                                Shuttle nextShuttle = _listShuttle[iNextIdx];
                                shuttle.iPosition = nextShuttle.iPosition + 1;
                                
                                if ( _Adapter.getCount() <= shuttle.iPosition)
                                    shuttle.iPosition = 0;
                            }
                            break;
                    }
                    
                    shuttle.eSide = E_MOVE.NONE;
                    
                    StartCoroutine(_Adapter.EnterShuttle(shuttle.rtShuttle, shuttle.iIdx, shuttle.iPosition));
                } 
            }

            // Each frame, every shuttle whose world z lies in (225, 315] reports its CellWheelMenu
            // iTag to the adapter; that component must be present.
            float fCheckAngle = shuttle.rtShuttle.rotation.eulerAngles.z;

            if (fCheckAngle > 225 && fCheckAngle <= 315)
            {
                int iNumber = shuttle.rtShuttle.GetComponent<CellWheelMenu>().iTag;
                _Adapter.OnGetNumber(iNumber);
            }
        }        
    }

    public void SetMoveMenu(E_MOVE_MENU eMoveMenu)
    {
        this._eMoveMenu = eMoveMenu;
    }

    protected override void Clear()
    {
        for (int i = 0; i < _listShuttle.Count; i++)
        {
            Shuttle shuttle = _listShuttle[i];
            DestroyImmediate(shuttle.rtShuttle.gameObject);
        }

        _listShuttle.Clear();
    }

    public override void NotifyDataSetChanged(bool bRefresh = true)
    {
        Clear();

        RectTransform rt = null;
        RectTransform rtShuttle = _Adapter.getPrefab(ref rt);

        int iShuttleCount = _Adapter.getShuttleCount();
        // Same grouping as the plain wheel: ceil(count / jump) shuttles, capped at
        // getShuttleCount.
        int iCount = (int)Mathf.Ceil((float)_Adapter.getCount() / (float)_Adapter.getShuttleSeekJump());
        int iMaxCount = Mathf.Min (iShuttleCount, iCount);

        for (int i = 0; i < iMaxCount; i++)
        {
            rtShuttle = _Adapter.getShuttleView(ref rt, i);

            // move to under wheel rt 
            rtShuttle.transform.SetParent(_rtWheel);
            // Starts at local (0, 0, -1) before RotateAndMove offsets it by the shuttle width.
            rtShuttle.transform.localPosition = Vector3.back;

            // Slots are spaced getShuttleAngle apart from -90; with 45, slot 2 sits at 0.
            RotateAndMove(rtShuttle.gameObject, _Adapter.getShuttleWidth(), -90 + _Adapter.getShuttleAngle() * i);

            Shuttle addShuttle = new Shuttle();
            addShuttle.rtShuttle = rtShuttle;
            addShuttle.eSide = E_MOVE.NONE;
            addShuttle.iIdx = i;
            addShuttle.iPosition = addShuttle.iIdx * _Adapter.getShuttleSeekJump();

            // Remembered indices are read by slot number; slots beyond the saved list keep their
            // default index and position.
            if (_bRememeber && i < _listStatic.Count)
            {
                Shuttle shuttle = _listStatic[i];
                addShuttle.iIdx = shuttle.iIdx;
                addShuttle.iPosition = shuttle.iPosition;
            }

            _listShuttle.Add(addShuttle);

            if ( bRefresh )
                StartCoroutine(_Adapter.EnterShuttle(rtShuttle, addShuttle.iIdx, addShuttle.iPosition));
            else
                StartCoroutine(_Adapter.EnterShuttle(rtShuttle, addShuttle.iIdx, addShuttle.iPosition));
        }


        InitLimitLine();
        
        if (_bRememeber)
        {
            // Snaps the saved angle to the nearest step, rounding half away from zero: 200.1 gives
            // 2 steps with remainder 20.1, so 180; -150.1 gives -1 with remainder -60.1, so -180.
            int temp = (int)(_fAngleRemem / MENU_ANGLE);
            float f = _fAngleRemem - MENU_ANGLE * temp;
            if (45 <= f)
                temp += 1;
            else if (-45 >= f)
                temp -= 1;

            _fTotalAngle = temp * MENU_ANGLE;
            _rtWheel.localRotation = Quaternion.AngleAxis(_fTotalAngle, Vector3.forward);
        }

        _Adapter.OnCompleteDataSetChanged();
    }

    public void OnBeginDrag()
    {
        _eTouchDrag = E_TOUCH.DOWN;

        // A new drag stops a multi-step spin after the current step.
        if (1 < _iRemainRotate)
            _iRemainRotate = 1;
    }

    public void OnEngDrag()
    {
        _eTouchDrag = E_TOUCH.UP;
    }

    public void OnDrag(BaseEventData eventData)
    {
        _eTouchDrag = E_TOUCH.MOVING;
    }

    public void OnWheeling()
    {
        E_MOVE eSide = E_MOVE.NONE;

        // E_MOVE.UP
        if (0 < _scrollRect.velocity.y)
        {
            eSide = E_MOVE.UP;
        }    
        // E_MOVE.DOWN
        else if (0 > _scrollRect.velocity.y)
        {
            eSide = E_MOVE.DOWN;
        }      

        // The early returns below leave direction and state unchanged for slow scrolls.
        switch (_eTouchDrag)
        {
            case E_TOUCH.UP:
                {
                    // After a MULTI release, speed sets steps: |velocity.y| 1500 gives 7, clamped
                    // to 1..10; the drag state is cleared so inertia does not recount.
                    if ( E_MOVE_MENU.MULTI == this._eMoveMenu )
                    {
                        int iV = Mathf.Abs((int)_scrollRect.velocity.y);

                        if (VELOCITY_MIN > iV)
                            return;

                        _iRemainRotate = iV / 200; // 초기 속도 값을 이용
                        _iRemainRotate = Mathf.Clamp(_iRemainRotate, 1, 10);                        
                        _eTouchDrag = E_TOUCH.NONE;
                    }
                }
                break;

            case E_TOUCH.MOVING:
                {
                    // In ONCE mode a drag cannot start a new step while one is turning.
                    if ( E_MOVE_MENU.ONCE == this._eMoveMenu &&
                        _eRotateState == E_ROTATE_STATE.MOVING )
                        return;

                    int iV = Mathf.Abs((int)_scrollRect.velocity.y);
                    if (VELOCITY_MIN > iV)
                        return;

                    _iRemainRotate = iV / 200; 
                    _iRemainRotate = Mathf.Clamp(_iRemainRotate, 1, 5);

                    // On a reversal mid-step, progress becomes its complement so the new direction
                    // first undoes the partial step: -30 (30 degrees into UP) becomes 60, and 30
                    // degrees of DOWN bring the wheel back to its last boundary.
                    if(_eSide != eSide &&
                        E_MOVE.NONE != _eSide)
                    {
                        if(0 > this._fMovingAngle)
                            this._fMovingAngle = MENU_ANGLE + this._fMovingAngle;
                        else if( 0 < this._fMovingAngle)
                            this._fMovingAngle = this._fMovingAngle - MENU_ANGLE;
                    }
                }
                break;
        }

        // Direction is overwritten on every call that gets here, to NONE when velocity.y is 0,
        // which halts stepping in Update.
        _eSide = eSide;

        // After a stop, motion resumes only once 0.025 s of real time have passed.
        if (E_ROTATE_STATE.STOP == _eRotateState)
        {
            if (

                0.025f < Time.realtimeSinceStartup - this._fTimeDelay)
            {
                _eRotateState = E_ROTATE_STATE.MOVING;
            }         
        }

        // ONCE mode allows a single step, halts ScrollRect inertia and clears the drag phase.
        if ( E_MOVE_MENU.ONCE == this._eMoveMenu )
        {
            if ( 0 < _iRemainRotate )
                _iRemainRotate = 1;

            _scrollRect.StopMovement();
            _eTouchDrag = E_TOUCH.NONE;
        }
    }

    /// <summary>
    /// Offsets the object by fDistance along (sin a, -cos a) from its local position and rotates it
    /// by a about z: a = 0 moves it straight down and a = 90 moves it along +x.
    /// </summary>
    private Vector3 RotateAndMove(GameObject go, float fDistance, float fAngle)
    {
        float X = go.transform.localPosition.x + Mathf.Sin(fAngle * Mathf.Deg2Rad) * fDistance;
        float Y = go.transform.localPosition.y - Mathf.Cos(fAngle * Mathf.Deg2Rad) * fDistance;
        float Z = go.transform.localPosition.z;
        go.transform.localPosition = new Vector3(X, Y, Z);
        go.transform.localRotation = Quaternion.AngleAxis(fAngle, Vector3.forward);
        return new Vector3(X, Y, Z);
    }

    /// <summary>
    /// Stores the angle moved 0.1 away from zero, so 90 becomes 90.1 and -45 becomes -45.1.
    /// </summary>
    public void SetRemember(float fAngle)
    {
        _bRememeber = true;
        
        if(0 < fAngle)
            fAngle += 0.1f;
        else if(0 > fAngle)
            fAngle -= 0.1f;

        _fAngleRemem = fAngle;
    }

    /// <summary>
    /// Lets the current step finish, then stops.
    /// </summary>
    public void Break()
    {
        if (1 < _iRemainRotate)
            _iRemainRotate = 1;
    }

    /// <summary>
    /// True while any step remains to turn.
    /// </summary>
    public bool IsMove()
    {
        if( 0 < _iRemainRotate)
            return true;
        return false;
    }
}
