/*
 * Handles pan, pinch zoom and double tap on a map: this object is the map, and _parentObject is a
 * pivot it is parented to. Zoom moves the pivot to the pinch midpoint and scales it, while pan
 * moves the map, and each move is clamped by __calcPosInCanMoveRect. Init must run first to set
 * bounds, reparent and find the camera. Update does nothing while the command UI locks the map;
 * otherwise it resets the gesture flags each frame and asks the command map to refresh when a
 * gesture acted.
 */
using UnityEngine;

public class PinchZoom : MonoBehaviour {
    #region Methods
    protected Vector2 _screenSize;
    protected Vector3 _originalPos;
    // PinchZoom zoom range 
    protected Vector3 _prevPos = Vector3.zero;
    protected Vector2 _midPoint = new Vector2(0f, 0f);
    protected Vector2 _minOffSet = new Vector2(0f, 0f);
    protected Vector2 _maxOffSet = new Vector2(0f, 0f);
    protected Camera _camera = null;

    public float _maxScale = 10.0f;    //z축 최대(기본만 처리)
    public float _minScale = 1.075f;

    protected float         _fFixMinScale = 1;

    protected float _fFirstScale = 1;

    /// <summary>
    /// Size of the visible area; half of it narrows the allowed range on each side.
    /// </summary>
    public Vector2 _moveSize;
    public GameObject _parentObject;
    //////////////////////////////////////////////////////////////////////////
    protected bool _bIsPinchZoom;               // 핀치줌
    protected bool _bIsPanDrag;                 // 맵 드래그
    protected bool _bIsDoubleTap;
    protected BattleUICommand _battleUICommand; // 커맨드

    protected Vector2   _vPreTouchPos0; // 핀치줌을 하기 위해 전의 터치 정보
    protected Vector2   _vPreTouchPos1; // 핀치줌을 하기 위해 전의 터치 정보
    protected Vector2   _vPreMidPos;    // 핀치줌을 하기 위해 전의 터치 정보
    protected Vector2   _vPrePos; // 맵 드래그를 하기 위해 전의 터치 정보

    /// <summary>
    /// Finger distance at pinch start; the current distance divided by it, times _fFirstScale,
    /// gives the new scale.
    /// </summary>
    protected float     _fFirstDist;
    protected bool      _bIsScale; // 처음부터 터치는 허용하지만 핀치줌을 처음 시작할때 스미지가 일정이상일 경우 부터 스캐일 계산 시작 하기 위한 체크
    //////////////////////////////////////////////////////////////////////////

    protected bool __isLock()
    {
        // The map is locked while the command map lock or route input is active.
        if (SBattle._this != null && SBattle._this._uiCommand != null)
        {
            if (SBattle._this._uiCommand._bIsCommandMapLock
                || SBattle._this._uiCommand.IsMapRouteInput)
            {
                return true;
            }
        }
        return false;
    }

	public bool IsPinchZoom() { return _bIsPinchZoom; }
	public bool IsPanDrag() { return _bIsPanDrag; }
	public bool IsDoubleTap() { return _bIsDoubleTap; }

	public void Init(Vector2 vOriginalPos, Vector2 vMinOffset, Vector2 vMaxOffset, float fMinScale)
    {
        _originalPos.x = vOriginalPos.x;
        _originalPos.y = vOriginalPos.y;
        _originalPos.z = 0f;
        _minOffSet = vMinOffset;
        _maxOffSet = vMaxOffset;
		_minScale = fMinScale;

        // SetParent keeps the world position by default; the pivot is then reset to the origin at
        // _minScale and the map placed at _originalPos.
        _parentObject.transform.position = new Vector3(transform.position.x * -1f, transform.position.y * -1f, transform.position.z);
        transform.SetParent(_parentObject.transform);

        // Requires a scene object named "BG Camera" with a Camera.
        _camera = GameObject.Find("BG Camera").GetComponent<Camera>();
        _screenSize = _camera.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));

        _battleUICommand = SBattle._this._uiCommand;

        _parentObject.transform.localScale = Vector3.one * _minScale;
        _parentObject.transform.position = Vector3.zero;
        transform.position = _originalPos;
        _battleUICommand.UpdateCommandMap(true);
    }

    /// <summary>
    /// Clamps a world position so the view stays inside a map taken as 800 by 640 units at scale 1,
    /// scaled by the pivot's x scale.
    /// </summary>
    protected Vector3 __calcPosInCanMoveRect(Vector3 vPos)
    {
        Vector2 vMoveSize = _moveSize * 0.5f;
        float fScale = _parentObject.transform.localScale.x;
        Vector3 _originalPosOffset = _originalPos * fScale;

		// 좌우 이동 가능범위
		float fMapHalfPixelWidth = ((800 * 0.5f)) * fScale;
		float fMinOffSetX = _minOffSet.x * fScale;
		float fMaxOffSetX = _maxOffSet.x * fScale;
		// Example: scale 2, zero offsets, _moveSize.x 800 gives a half-width of 800 and an x range
		// of -800 + 400 = -400 to 800 - 400 = 400.
		float fMapTopX = (-fMapHalfPixelWidth + fMinOffSetX) + vMoveSize.x;
		float fMapBottomX = (fMapHalfPixelWidth - fMaxOffSetX) - vMoveSize.x;
		// When the range is inverted because the view is wider than the map, x snaps to the
		// original position times the scale.
		if (fMapTopX > fMapBottomX)
        {
            vPos.x = _originalPosOffset.x;
        }
        else
        {
            if (vPos.x < fMapTopX)
                vPos.x = fMapTopX;
            if (vPos.x > fMapBottomX)
                vPos.x = fMapBottomX;
        }
		
		// 상하 이동 가능범위
		float fMapHalfPixelHeight = ((640) * 0.5f) * fScale;
		float fMinOffSetY = _minOffSet.y * fScale;
		float fMaxOffSetY = _maxOffSet.y * fScale;
		// The lower Y limit sits a further 40 units down.
		float fMapTopY = (-fMapHalfPixelHeight + fMinOffSetY) + vMoveSize.y - 40;
		float fMapBottomY = (fMapHalfPixelHeight - fMaxOffSetY) - vMoveSize.y;
		if (fMapTopY > fMapBottomY)
        {
            vPos.y = _originalPosOffset.y;
        }
        else
        {
            if (vPos.y < fMapTopY)
                vPos.y = fMapTopY;
            if (vPos.y > fMapBottomY)
                vPos.y = fMapBottomY;
        }
        return vPos;
    }

    // 이동 가능 하도록 스크롤 위치 보정
    //		vMovingPos	: 이동하려는 위치
    //	returns : 이동 가능 위치로 보정된 이동위치
    public Vector2 CalcMovePos(Vector2 vMovingPos)
    {
		Vector3 vMovPos = Vector3.zero;
		vMovPos.x = vMovingPos.x;
		vMovPos.y = vMovingPos.y;
		vMovPos = __calcPosInCanMoveRect(vMovPos);
		vMovingPos.x = vMovPos.x;
		vMovingPos.y = vMovPos.y;
		return vMovingPos;
	}

    void Update()
    {
        if (__isLock())
            return;

        _bIsPinchZoom = false;
        _bIsPanDrag = false;
		_bIsDoubleTap = false;

        // The else-if chain handles only one gesture per frame, checked in this order.
        if (Input.touchCount == 1 && (Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(0).tapCount == 1))
        {
            _vPrePos = Input.GetTouch(0).position;
        }
        else if (Input.touchCount == 2 && (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)) // 두 손가락으로 핀치줌 (컨버전스 뷰)
        {
            Vector2 temp = Input.GetTouch(0).position - Input.GetTouch(1).position;
            _fFirstDist = temp.magnitude;
            // A pinch starts only if the fingers begin more than 10 px apart; otherwise _bIsScale
            // stays false and later moves are ignored.
            if (_fFirstDist > 10f)
            {
                _fFirstScale = _parentObject.transform.localScale.x;
                _vPreTouchPos0 = Input.GetTouch(0).position;
                _vPreTouchPos1 = Input.GetTouch(1).position;
                _vPreMidPos    = new Vector2((_vPreTouchPos0.x + _vPreTouchPos1.x) * 0.5f, (_vPreTouchPos0.y + _vPreTouchPos1.y) * 0.5f);
                _bIsScale = true;
            }
            else
            {
                _bIsScale = false;
            }
        }
        else if (_bIsScale && Input.touchCount == 2 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved))
        {
            // 줌인/줌아웃 기준 중심점 계산
            _midPoint = new Vector2(
                (Input.GetTouch(0).position.x + Input.GetTouch(1).position.x) * 0.5f,
                (Input.GetTouch(0).position.y + Input.GetTouch(1).position.y) * 0.5f);

            Vector2 temp = Input.GetTouch(0).position - Input.GetTouch(1).position;
            float fCurDist = temp.magnitude;

            if (fCurDist > 10f)
            {
                // Example: fingers starting 100 px apart at scale 2 and now 150 apart give 3, then
                // clamped to _minScale.._maxScale.
                float fScale = fCurDist / _fFirstDist * _fFirstScale;

                fScale = Mathf.Min(fScale, _maxScale);
                fScale = Mathf.Max(fScale, _minScale);

                // The midpoint is converted to world space through the camera before it is used as
                // the pivot.
                _midPoint = _camera.ScreenToWorldPoint(_midPoint);
                Vector3 scaleTo = new Vector3(fScale, fScale, 1.0f);
                scaleFromPosition(scaleTo, _midPoint);
                _bIsPinchZoom = true;
            }

            _vPreTouchPos0 = Input.GetTouch(0).position;
            _vPreTouchPos1 = Input.GetTouch(1).position;
            _vPreMidPos    = new Vector2((_vPreTouchPos0.x + _vPreTouchPos1.x) * 0.5f, (_vPreTouchPos0.y + _vPreTouchPos1.y) * 0.5f);
        }
        else if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved) // 맵 드래그
        {
            // The screen delta is added directly to the world position, then clamped.
            Vector3 vPos = new Vector2(Input.GetTouch(0).deltaPosition.x, Input.GetTouch(0).deltaPosition.y);
            vPos = transform.position + vPos;
            vPos = __calcPosInCanMoveRect(vPos);
            transform.position = vPos;

            _bIsPanDrag = true;

            _vPrePos = Input.GetTouch(0).position;
        }
        else if (Input.touchCount == 2 && _bIsScale == true) // 멀티 터치 끝
        {
            // When either finger lifts, a scale below 1 resets zoom to _minScale and the map to
            // _originalPos; otherwise the position is only re-clamped.
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled || 
                Input.GetTouch(1).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Canceled)
            {
                if (_parentObject.transform.localScale.x < 1 || _parentObject.transform.localScale.y < 1)
                {
					_parentObject.transform.localScale = Vector3.one * _minScale;
					_parentObject.transform.position = Vector3.zero;
					transform.position = _originalPos;
                }
                else
                {
                    Vector3 vPos = transform.position;
					vPos = __calcPosInCanMoveRect(vPos);
                    transform.position = vPos;
                }
                _bIsPinchZoom = true;
                _bIsScale = false;
            }            
        }
        else if (Input.touchCount == 1) // 터치 탭
        {
            // A double tap resets zoom to _minScale with the pivot at the origin and places the
            // map at _originalPos scaled by that zoom.
            if (Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(0).tapCount == 2)
            {
                _parentObject.transform.localScale = Vector3.one * _minScale;
                _parentObject.transform.position = Vector3.zero;
                Vector3 vNewPos = Vector3.zero;

				vNewPos.x += _originalPos.x * _parentObject.transform.localScale.x;
				vNewPos.y += _originalPos.y * _parentObject.transform.localScale.y;
				vNewPos.y += _originalPos.z * _parentObject.transform.localScale.z;

                transform.position = vNewPos;

                _bIsDoubleTap = true;
            }
        }

        if (_battleUICommand != null)
        {
            // The command map refreshes only on frames where a gesture moved or scaled the map.
            if (_bIsPinchZoom || _bIsPanDrag || _bIsDoubleTap)
            {
                _battleUICommand.UpdateCommandMap(false);
            }
        }
    }


    /// <summary>
    /// Moves the pivot to fromPos and shifts the map the opposite way in local units, so nothing
    /// moves on screen, then scales so the zoom centers on fromPos.
    /// </summary>
    protected void scaleFromPosition(Vector3 scale, Vector3 fromPos)
    {
        if (!fromPos.Equals(_prevPos))
        {
            Vector3 oldPos = _parentObject.transform.position;
            _parentObject.transform.position = fromPos;

            // Example: at pivot scale 2 a pivot move of +10 in x shifts the map's local x by -5,
            // which is -10 in world units, leaving the map in place.
            Vector3 posDelta = _parentObject.transform.position - oldPos;

            Vector3 localDelta = new Vector3(
                posDelta.x / _parentObject.transform.localScale.x * -1.0f,
                posDelta.y / _parentObject.transform.localScale.y * -1.0f,
                transform.position.z);

            transform.localPosition = new Vector3(transform.localPosition.x + localDelta.x, transform.localPosition.y + localDelta.y, localDelta.z);

            Vector3 vPos = transform.position;
            vPos = __calcPosInCanMoveRect(vPos);
            transform.position = vPos;
        }

        // The scale is applied after the pivot move, and the map is clamped again because the
        // bounds depend on the scale.
        _parentObject.transform.localScale = scale;
        transform.position = __calcPosInCanMoveRect(transform.position);

        _prevPos = fromPos;
    }
    #endregion
}
