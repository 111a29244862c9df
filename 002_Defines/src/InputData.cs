/*
 * Each frame, turns Unity's Fire1/Fire2 buttons, mouse position and touches into gesture state: a
 * tap count, a flick flag, pinch in/out, a two-finger swipe, and a cursor position mapped into the
 * 1136×640 GUI space. Thresholds and the optional UI camera and collider come from the
 * InputManager singleton, whose Awake attaches this component, so InputManager._this is set before
 * Update runs. Start clears the state and computes the screen-to-GUI scale from Define, which
 * therefore needs Define.Init to have run first. Other code reads the results through the
 * properties, which reflect only the latest Update.
 */
using UnityEngine;
using Defines;

public class InputData : MonoBehaviour
{
	/// <summary>
	/// Set while Fire1 is held once the pointer has moved past the dead-flick distance or the hold
	/// has outlasted the dead-flick time; cleared on release.
	/// </summary>
	protected bool m_bFlick;
	protected bool m_bPinchIn;
	protected bool m_bPinchOut;
	protected bool m_bTwoFingerSwipe;
	protected Vector2 m_DeltaTwoFingerSwipe = Vector2.zero;
	protected Vector2 m_DeltaTwoFingerSwipe2D = Vector2.zero;
	protected Vector3 m_TouchStartPosition;
	/// <summary>
	/// Counts releases that fall within _fDeadTapTime of the previous release; it drops back to 0
	/// once m_TapTime runs out.
	/// </summary>
	protected int _iTapCount;
	protected int _iCurrentTouchCount;
	protected float m_FlickDistanceSqr;
	protected float m_FlickTime;
	protected float m_TapTime;
	protected Vector2 _v2Position2d;
	protected Vector3 m_DeltaPosition;
	protected Vector3 m_PrevPosition;
	protected Vector3 _v3TouchPrevFire1Pos;
	protected Vector3 _v3TouchPrevFire2Pos;
	protected Vector2 _v2DeltaFire1Pos;
	protected Vector2 _v2DeltaFire2Pos;

	protected float _fPinchPrevDistanceSqr;
	protected float _fPinchCurrDistanceSqr;
	protected float _fDeltaPinchDistance2D;

	/// <summary>
	/// This pixel tolerance is used twice: as the minimum per-frame movement of each finger for a
	/// swipe, and as the per-axis difference under which two fingers count as moving together.
	/// </summary>
	protected readonly float EPSILON = 3f;

	/// <summary>
	/// cos 20° ≈ 0.94. Two finger deltas whose directions differ by at most 20 degrees have a
	/// normalised dot product at or above this value.
	/// </summary>
	protected static readonly float TWO_FINGER_SWIPE_THRESHOLD = Mathf.Cos(Mathf.Deg2Rad * 20);

	/// <summary>
	/// This stays (1,1) until calcScreenRate runs; it then holds the multiplier from device pixels
	/// to GUI units.
	/// </summary>
	protected Vector2 m_ScaleScreenToGUI = Vector2.one;
	protected Vector2 _v2ScreenScale;
	protected Vector2 _v2ScreenOffset;
	protected Vector2 _v2ScreenSize;

	/// <summary>
	/// Records whether the last press hit InputManager's collider through the UI camera. When a UI
	/// camera is set and this is false, Update returns early, skipping the pinch, swipe and
	/// position2d updates.
	/// </summary>
	private bool	_bClickOn;
	private bool	_bTwoFingerPrev;

	// Use this for initialization
	protected virtual void Start()
	{
		_v2Position2d = new Vector2();
		clear();
		calcScreenRate();
	}

	// Update is called once per frame
	protected virtual void Update()
	{
		_iCurrentTouchCount = Input.touches.Length;
		// Example: with _fDeadTapTime 0.3, two releases 0.2 s apart leave tapCount at 2. Once 0.3
		// s pass with no release, the next Update resets it to 0.
		if (0.0f < m_TapTime)
		{
			m_TapTime -= Time.deltaTime;
		}
		else
		{
			_iTapCount = 0;
		}

		if (Input.GetButtonUp("Fire1"))
		{
			// A release that became a flick, or whose press was ignored, is not counted as a tap.
			if (m_bFlick == false && (null == InputManager._this._cameraUI || _bClickOn))
			{
				_iTapCount++;
			}
			m_bFlick = false;
			m_bPinchIn = false;
			m_bPinchOut = false;
			m_TapTime = InputManager._this._fDeadTapTime;
		}
		else if (Input.GetButtonDown("Fire1"))
		{
			// A ray that misses, or hits a different collider, leaves _bClickOn false. In that
			// case the method returns before the start position is recorded.
			if (null != InputManager._this._cameraUI) {
				_bClickOn = false;
				Ray ray = InputManager._this._cameraUI.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit)) {
					if (InputManager._this._collider.transform == hit.transform) {
						_bClickOn = true;
					} else {
						_bClickOn = false;
					}
				}
				if (! _bClickOn) {
					return;
				}
			}
			// Resetting m_PrevPosition to the press point makes the first held frame's delta
			// measure from where the press began.
			m_TouchStartPosition = m_PrevPosition = this.position;
			m_DeltaPosition = Vector3.zero;
			m_FlickTime = 0;
		}
		else if (Input.GetButton("Fire1"))
		{
			if (null != InputManager._this._cameraUI && ! _bClickOn) {
				return;
			}
			m_DeltaPosition = this.position - m_PrevPosition;
			m_PrevPosition = this.position;
			m_FlickTime += Time.deltaTime;
			if (m_bFlick == false)
			{
				m_FlickDistanceSqr = (m_TouchStartPosition - this.position).sqrMagnitude;
				// Comparing squared lengths avoids a square root. With the default 50, the
				// threshold is 2500, and a drag of (40, 40) gives 3200, which is a flick. The time
				// test also turns a long, still press into a flick, so its release is not counted
				// as a tap.
				if (m_FlickDistanceSqr > InputManager._this._fDeadFlickSqr || m_FlickTime > InputManager._this._fDeadFlickTime)
				{
					m_bFlick = true;
				}
			}
		}
		// Requiring at least two touches keeps Input.touches[0] and [1] in range below.
		if (Input.GetButton("Fire1") && Input.GetButton("Fire2") && _iCurrentTouchCount >= 2)
		{
			if (null != InputManager._this._cameraUI && ! _bClickOn) {
				return;
			}
			// 二本指で触ってるとき.
			if (! _bTwoFingerPrev) {
				_v3TouchPrevFire1Pos = new Vector3(Input.touches [0].position.x, Input.touches [0].position.y, this.position.z);
				_v3TouchPrevFire2Pos = new Vector3(Input.touches [1].position.x, Input.touches [1].position.y, this.position.z);
			}
			_bTwoFingerPrev = true;
			_fPinchPrevDistanceSqr = (_v3TouchPrevFire1Pos - _v3TouchPrevFire2Pos).sqrMagnitude;
			// 現在.
			_fPinchCurrDistanceSqr = (Input.touches[0].position - Input.touches[1].position).sqrMagnitude;

			m_bPinchIn = (_fPinchCurrDistanceSqr < _fPinchPrevDistanceSqr);
			m_bPinchOut = (_fPinchCurrDistanceSqr > _fPinchPrevDistanceSqr);

			//２本指でのSWIPEかどうかを判定、
			//２本の指から移動ベクトルを計算してその結果によって判定することにした。
			_v2DeltaFire1Pos = Input.touches[0].deltaPosition;
			_v2DeltaFire2Pos = Input.touches[1].deltaPosition;

			m_bTwoFingerSwipe = false;

			var v2Fire01Normalized = _v2DeltaFire1Pos.normalized;
			var v2Fire02Normalized = _v2DeltaFire2Pos.normalized;
			var fMagnitudeFire01 = _v2DeltaFire1Pos.magnitude;
			var fMagnitudeFire02 = _v2DeltaFire2Pos.magnitude;
			float fDot = Vector2.Dot(v2Fire01Normalized, v2Fire02Normalized);

			// A swipe needs the two directions within 20° and each finger moving at least EPSILON
			// pixels. When it fails, m_DeltaTwoFingerSwipe keeps its last value and only the flag
			// is cleared.
			if (fDot >= TWO_FINGER_SWIPE_THRESHOLD && fMagnitudeFire01 >= EPSILON && fMagnitudeFire02 >= EPSILON) {
				m_bTwoFingerSwipe = true;
				m_DeltaTwoFingerSwipe = (_v2DeltaFire1Pos + _v2DeltaFire2Pos) * 0.5f;

				m_DeltaTwoFingerSwipe2D.x = m_DeltaTwoFingerSwipe.x * m_ScaleScreenToGUI.x;
				m_DeltaTwoFingerSwipe2D.y = m_DeltaTwoFingerSwipe.y * m_ScaleScreenToGUI.y;
			}


			//もしも、２本指で完全にシンクロしていて違いが３以内なら消す
			if (( _v2DeltaFire1Pos.x <= (_v2DeltaFire2Pos.x + EPSILON)) && ( _v2DeltaFire1Pos.x >= (_v2DeltaFire2Pos.x - EPSILON)) && (_v2DeltaFire1Pos.y <= (_v2DeltaFire2Pos.y + EPSILON)) && (_v2DeltaFire1Pos.y >= (_v2DeltaFire2Pos.y - EPSILON))) {
				m_bPinchIn = false;
				m_bPinchOut = false;
			}

			//	２本指でのタッチ幅の取得
			Vector2 currentDistance2D = new Vector2((Input.touches [0].position.x - Input.touches [1].position.x) * m_ScaleScreenToGUI.x, (Input.touches [0].position.y - Input.touches [1].position.y) * m_ScaleScreenToGUI.y);
			// A positive result means the fingers moved apart.
			Vector2 prevDistance2D = new Vector2((_v3TouchPrevFire1Pos.x - _v3TouchPrevFire2Pos.x) * m_ScaleScreenToGUI.x, (_v3TouchPrevFire1Pos.y - _v3TouchPrevFire2Pos.y) * m_ScaleScreenToGUI.y);
			// Example: a previous spread of 200 GUI units and a current one of 210 give +10.
			_fDeltaPinchDistance2D = currentDistance2D.magnitude - prevDistance2D.magnitude;

			//	現在のタッチ位置を保持し、次のフレームで前フレームとして利用する
			_v3TouchPrevFire1Pos = new Vector3(Input.touches [0].position.x, Input.touches [0].position.y, this.position.z);
			_v3TouchPrevFire2Pos = new Vector3(Input.touches [1].position.x, Input.touches [1].position.y, this.position.z);
		}
		// 二本指での操作でなければすべて消す
		else
		{
			m_bPinchIn = false;
			m_bPinchOut = false;

			//多分ピンチじゃないなら消してもいい
			m_bTwoFingerSwipe = false;
			_bTwoFingerPrev = false;
			 
		}

		// The screen position is scaled into GUI units and the letterbox offset is subtracted. y
		// is then flipped, because Unity's screen origin is bottom-left, giving a top-left origin
		// within the 640-unit height.
		_v2Position2d.x = this.position.x * m_ScaleScreenToGUI.x - _v2ScreenOffset.x;
		_v2Position2d.y = this.position.y * m_ScaleScreenToGUI.y - _v2ScreenOffset.y;
		_v2Position2d.y = _v2ScreenSize.y - _v2Position2d.y;
	}

	public bool isFlick
	{
		get
		{
			// A flick is reported only while no pinch is flagged in the same frame.
			return m_bFlick == true && m_bPinchIn == false && m_bPinchOut == false;
		}
	}

	public bool isPinchIn
	{
		get
		{
			return m_bPinchIn;
		}
	}

	public bool isPinchOut
	{
		get
		{
			return m_bPinchOut;
		}
	}


	/// <summary>
	/// Gets a value indicating whether this instance is two finger swipe.
	/// 2本指でのフリック状態かどうかのビット。
	/// </summary>
	/// <value><c>true</c> if this instance is two finger swipe; otherwise, <c>false</c>.</value>
	public bool IsTwoFingerSwipe
	{
		get
		{
			return m_bTwoFingerSwipe;
		}
	}

	/// <summary>
	/// 2本指フリックした時の移動距離。
	/// スクリーン座標ada
	/// </summary>
	/// <value>The delta two finger swipe.</value>
	public Vector2 DeltaTwoFingerSwipe
	{
		get
		{
			return m_DeltaTwoFingerSwipe;
		}
	}

	/// <summary>
	/// 2本指フリックした時の移動距離。
	/// カーソル座標で返します。
	/// </summary>
	/// <value>The delta two finger swipe2 d.</value>
	public Vector2 DeltaTwoFingerSwipe2D
	{
		get
		{
			return m_DeltaTwoFingerSwipe2D;
		}
	}

	public Vector3 touchStartPosition
	{
		get
		{
			return m_TouchStartPosition;
		}
	}
	public Vector3 touchPrevFire1Pos
	{
		get
		{
			return _v3TouchPrevFire1Pos;
		}
	}
	public Vector3 touchPrevFire2Pos
	{
		get
		{
			return _v3TouchPrevFire2Pos;
		}
	}
	public Vector2 DeltaFire1Pos
	{
		get
		{
			return _v2DeltaFire1Pos;
		}
	}
	public Vector2 DeltaFire2Pos
	{
		get
		{
			return _v2DeltaFire2Pos;
		}
	}
	/// <summary>
	/// Each finger's x and y are averaged, then the two fingers are averaged. (4, 2) and (6, 0)
	/// give 3 and 3, so the result is 3. Opposite movements such as (5, 5) and (−5, −5) cancel to
	/// 0.
	/// </summary>
	public float DeltaFiresAverage
	{
		get
		{
			//	そのフレームの移動量
			var fToVectorFire1 = (_v2DeltaFire1Pos.x + _v2DeltaFire1Pos.y) * 0.5f;
			var fToVectorFire2 = (_v2DeltaFire2Pos.x + _v2DeltaFire2Pos.y) * 0.5f;
			var fToAverageFires = (fToVectorFire1 + fToVectorFire2) * 0.5f;

			return fToAverageFires;
		}
	}

	public float DeltaPinchDistance2D
	{
		get
		{
			// Returns 0 unless a pinch flag is set this frame, which includes frames where the
			// fingers moved in sync.
			return (m_bPinchIn == false && m_bPinchOut == false) ? 0 : _fDeltaPinchDistance2D;
		}
	}

	public int tapCount
	{
		get
		{
			return _iTapCount;
		}
	}
	public int CurrentTouchCount
	{
		get
		{
			return _iCurrentTouchCount;
		}
	}

	public float flickDistanceSqr
	{
		get
		{
			return m_FlickDistanceSqr;
		}
	}

	/// <summary>
	/// isDown, isUp and isOn read Input directly, so they are not gated by the collider test.
	/// </summary>
	public bool isDown
	{
		get
		{
			return Input.GetButtonDown("Fire1");
		}
	}

	public bool isUp
	{
		get
		{
			return Input.GetButtonUp("Fire1");
		}
	}

	public bool isOn
	{
		get
		{
			return Input.GetButton("Fire1");
		}
	}

	public bool isOff
	{
		get
		{
			return (!isDown && !isUp && !isOn);
		}
	}

	public float flickTime
	{
		get
		{
			return m_FlickTime;
		}
	}

	/// <summary>
	/// Only the flick, pinch, tap and flick-time state is reset; swipe flags, deltas and positions
	/// keep their values.
	/// </summary>
	public virtual void clear()
	{
		m_bFlick = false;
		m_bPinchIn = false;
		m_bPinchOut = false;

		_iTapCount = 0;
		m_TapTime = 0;
		m_FlickTime = 0;
	}

	public virtual Vector3 position
	{
		get
		{
			return Input.mousePosition;
		}
	}

	public virtual Vector2 position2d
	{
		get
		{
			return _v2Position2d;
		}
	}

	public virtual Vector3 deltaPosition
	{
		get
		{
			return m_DeltaPosition;
		}
	}

	public virtual Vector3 prevPosition
	{
		get
		{
			return m_PrevPosition;
		}
	}

	public Vector2 ScaleScreenToGUI
	{
		get
		{
			return m_ScaleScreenToGUI;
		}
	}

	/// <summary>
	/// When isDeviceScreenWide is true, x fills the width and y is letterboxed: 1024×768 gives a
	/// scale of 1136 / 1024 ≈ 1.109, a GUI height of ≈ 852 and an offset.y of ≈ 106. Otherwise y
	/// fills the height: 2340×1080 gives 640 / 1080 ≈ 0.593, a GUI width of ≈ 1387 and an offset.x
	/// of ≈ 125.
	/// </summary>
	public virtual void calcScreenRate()
	{
		_v2ScreenSize = new Vector2(Define.BASE_SCREEN_WIDTH, Define.BASE_SCREEN_HEIGHT);

		float guiAspect = Define.guiAspect;
		float deviceAspect = Define.deviceAspect;
		_v2ScreenScale = new Vector2();
		_v2ScreenOffset = new Vector2();
		if (Define.isDeviceScreenWide)
		{
			_v2ScreenScale.x = 1.0f;
			_v2ScreenScale.y = (_v2ScreenSize.x * guiAspect / deviceAspect) / _v2ScreenSize.x;
			m_ScaleScreenToGUI.x = _v2ScreenSize.x / Screen.width;
			m_ScaleScreenToGUI.y = m_ScaleScreenToGUI.x;
			_v2ScreenOffset.x = 0.0f;
			_v2ScreenOffset.y = (Screen.height * m_ScaleScreenToGUI.y - _v2ScreenSize.y) * 0.5f;
		}
		else
		{
			_v2ScreenScale.x = _v2ScreenSize.x / (Screen.width * _v2ScreenSize.y / Screen.height);
			_v2ScreenScale.y = 1.0f;
			m_ScaleScreenToGUI.y = _v2ScreenSize.y / Screen.height;
			m_ScaleScreenToGUI.x = m_ScaleScreenToGUI.y;
			_v2ScreenOffset.x = (Screen.width * m_ScaleScreenToGUI.x - _v2ScreenSize.x) * 0.5f;
			_v2ScreenOffset.y = 0.0f;
		}
	}
}
