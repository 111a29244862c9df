/*
 * Orbits a camera around a target transform at a set distance and two angles. Each frame it
 * applies drag and pinch input from InputManager, an optional timed auto-rotation of the Y angle,
 * a sphere cast that pulls the camera in when background geometry blocks the view, and a decaying
 * shake. _Start fits the viewport to the screen aspect and scales drag sensitivity to screen
 * width. After that, _Update calls UpdateCameraTransform: input changes the angles or distance,
 * UpdateTransform places the camera, and shake is applied last. Auto-rotation advances only while
 * _bAutoCamera is set after StartRotationDegreeY, and a large horizontal drag clears _bAutoCamera.
 */
using UnityEngine;

public class Camera3D : BaseMonoBehaviour {
	/// <summary>
	/// AdjustCamera compares the real screen aspect against this ratio to choose between side bars
	/// and top/bottom bars.
	/// </summary>
	public static readonly float ADJUST_BASE_ASPECT	= Defines.Define.BASE_SCREEN_WIDTH / Defines.Define.BASE_SCREEN_HEIGHT;
	public static readonly PauseManager.E_PAUSE CAMERA_PAUSE_FLAG = PauseManager.E_PAUSE.OBJECT_3D;

	public Transform	_tranTarget;									// カメラの視点となるTransform
	public float		_fDistance			= 5;						// 距離
	public float		_fDegreeX;										// X軸の角度
	public float		_fDegreeY;										// Y軸の角度
	/// <summary>
	/// The base rates are scaled by AdjustControlSpeed into the rates actually applied to drag
	/// input.
	/// </summary>
	private float		_fBaseControlSpeedX	= 0.15f;					// 入力変化量に対する回転量比率基準（ X軸 ）
	private float		_fControlSpeedX		= 0.15f;					// 入力変化量に対する回転量比率（ X軸 ）
	private float		_fBaseControlSpeedY = 0.08f;					// 入力変化量に対する回転量比率基準（ Y軸 ）
	private float		_fControlSpeedY		= 0.08f;					// 入力変化量に対する回転量比率（ Y軸 ）
	public bool			_bControlEnabled	= true;						// コントロール有効状態
	/// <summary>
	/// Cycles from 0 to MOVE_SPHERE_CAST_LIMIT minus 1, and the sphere cast runs only when it is 0.
	/// With the limit at 1 it is always 0, so the cast runs every frame.
	/// </summary>
	int					_iFrameCount;                                   // バトル用移動球キャストＦＣ
	/// <summary>
	/// Kept across frames so that frames which skip the cast reuse the last cast's result.
	/// </summary>
	bool				_bRayCastHit;									// バトル用移動球キャストヒットフラグ
	public static readonly float DEGREE_X_MAX = 30;						// 視点からの角度最大
	public static readonly float DEGREE_X_MIN = -5;						// 視点からの角度最小
	/// <summary>
	/// AdjustDistance clamps pinch-in to this value. It has no initializer here, so it stays 0
	/// unless assigned elsewhere.
	/// </summary>
	public float _fDISTANCE_MAX;										// 視点から進む距離最大
	public static readonly float DISTANCE_MIN	= 10;							// 視点から進む距離最小
	public static readonly float DISTANCE_THROUGH_WALLS = 20;					// 視点から進む距離（壁抜け防止用）
	/// <summary>
	/// The sub-area is in base-screen pixel units with y measured from the top. AdjustCamera flips
	/// it into Unity's bottom-up viewport.
	/// </summary>
	private Rect _RectView = new Rect(0, 0, Defines.Define.BASE_SCREEN_WIDTH, Defines.Define.BASE_SCREEN_HEIGHT);	// カメラ表示範囲


	// シェイク -----
	public float _fShakeIntensity;									// シェイク　強さ
	/// <summary>
	/// Intensity lost per unscaled second in the shake updates. StartShake and
	/// StartShakeSpecifiedTime overwrite it.
	/// </summary>
	private float _fShakeDecay = 5;									// シェイク　すぐ消える度合い
	public bool _bEnableShakeRotation;								// シェイク　回転有効性
	public bool _bEnableShakePosition = true;						// シェイク　位置有効性
	public bool _bShaking;											// シェイク　状態
	/// <summary>
	/// Added to every random position offset, so a nonzero value also shifts the camera each shake
	/// frame.
	/// </summary>
	public Vector3 _v3ShakeBasePosition = Vector3.zero;				// シェイク　基準位置ベクトル
	public Quaternion _quaShakeBaseRotation = Quaternion.identity;	// シェイク　クオータニオン回転

	/// <summary>
	/// AdjustDistance maps a pinch delta below 1 to a 1.6 step, below 2 to a 2.8 step, and anything
	/// larger to a 3.8 step.
	/// </summary>
	public static readonly float ZOOM_INPUT_BORDER_SMALL	= 1.0f;		// ドラッグ距離判定最小値
	public static readonly float ZOOM_INPUT_BORDER_LARGE	= 2.0f;		// ドラッグ距離判定最大値
	public static readonly float ZOOM_MOVE_SMALL	= 1.6f;				// ズーム距離最小
	public static readonly float ZOOM_MOVE_MIDDLE	= 2.8f;				// ズーム距離中
	public static readonly float ZOOM_MOVE_LARGE	= 3.8f;				// ズーム距離大
	public bool _bIsBattleCamRot;									// バトルのカメラ回転
	// -----

	// どんだけの頻度でSphereCastを飛ばすか
	// 1なら毎フレーム
	// 2なら2フレームに1回
	// 3なら3フレームに1回
	// ......
	// 16なら16フレームに1回
	public static readonly int	MOVE_SPHERE_CAST_LIMIT = 1;

	// ズーム可能かどうか……ダッシュ中はズーム不可能にする必要があるので
	protected bool _bZoomEnable = true;
	/// <summary>
	/// Disabling zoom blocks only pinch handling. Drag rotation still works.
	/// </summary>
	public void SetZoomEnable(bool bZoomEnable) { _bZoomEnable = bZoomEnable; }

	// ズームするかどうか
	public void SetZoom(float fZoom) { _fDistance = fZoom; }

	// 回転
	public bool _bAutoCamera;
	/// <summary>
	/// True whenever no auto-rotation is in progress. StartRotationDegreeY clears it, and
	/// completion or ResetRotationDegreeY sets it again.
	/// </summary>
	protected bool _bIsCurRotDegreeYEnd = true;
	protected float _fStartRotDegreeY;
	protected float _fEndRotDegreeY ;
	protected float _fCurRotDegreeYRate;

	/// <summary>
	/// 回転開始
	/// </summary>
	/// <param name="fAngle"></param>
	/// <returns></returns>
	public void StartRotationDegreeY(float fAngle){
		// The rotation starts from the current yaw with the rate at 0. UpdateTransform then raises
		// the rate by 2 per unscaled second, so the turn takes about 0.5 s, but only while
		// _bAutoCamera is true.
		_bIsCurRotDegreeYEnd = false;
		_fStartRotDegreeY = _fDegreeY;
		_fEndRotDegreeY = fAngle;
		_fCurRotDegreeYRate = 0.0f;
	}

	/// <summary>
	/// 回転リセット
	/// </summary>
	public void ResetRotationDegreeY(){
		// This cancels any pending rotation. The rate is not reset here because
		// StartRotationDegreeY resets it.
		_bIsCurRotDegreeYEnd = true;
		_fStartRotDegreeY = 0.0f;
		_fEndRotDegreeY = 0.0f;
	}

	/// <summary>
	/// カメラ表示領域を指定する
	/// </summary>
	/// <param name="ｒｅｃｔｖｉｅｗ"></param>
	public void SetRectView(Rect RectView)
	{
		_RectView = RectView;
		// The viewport is recomputed immediately so that the new sub-area takes effect without
		// waiting for _Start.
		AdjustCamera();
	}

	// 処理
	protected override void _Start()
	{
		// カメラを調整
		AdjustCamera();
		AdjustControlSpeed();
		// Assigns the 3D-object pause category to the inherited PauseFlag.
		PauseFlag = CAMERA_PAUSE_FLAG;
	}

	//毎フレームの処理
	protected override void _Update()
	{
		// カメラの Transform を更新
		this.UpdateCameraTransform();
	}

	/// <summary>
	/// カメラの Tranform を現在の状態に合わせて更新
	/// </summary>
	public void UpdateCameraTransform() {
		//コントロールが有効ならコントロールの値にあわせる
		if( _bControlEnabled ){
			InputData inputData = InputManager._this._inputData;

			// タッチ状態更新
			if( inputData.isFlick ) {  // ドラッグ操作

				//反転するならN倍する
				if(SBattle._this != null && SBattle._bCameraReverseHorizon) {
					// Vertical drag drives pitch. The sign flips when a battle instance exists and
					// SBattle._bCameraReverseHorizon is set.
					_fDegreeX += inputData.deltaPosition.y * _fControlSpeedY;
				}else {
					_fDegreeX -= inputData.deltaPosition.y * _fControlSpeedY;
				}
				// X軸回転を limit 内に収める
				_fDegreeX = Mathf.Clamp( _fDegreeX, DEGREE_X_MIN, DEGREE_X_MAX );

				//反転するならN倍する
				if(SBattle._this != null && SBattle._bCameraReverseVertical) {
					// Horizontal drag drives yaw. The sign flips under
					// SBattle._bCameraReverseVertical when a battle exists.
					_fDegreeY -= inputData.deltaPosition.x * _fControlSpeedX;
				}else {
					_fDegreeY += inputData.deltaPosition.x * _fControlSpeedX;
				}
				
				if(SBattle._this != null) {
					_bIsBattleCamRot = true;
				}

				// A horizontal drag of more than 10 units in one frame turns auto camera off. Any
				// rotation in progress then stops advancing and stays unfinished until restarted
				// or reset.
				if(inputData.deltaPosition.x < -10.0f ||  inputData.deltaPosition.x > 10.0f) {
					_bAutoCamera = false;
				}
			}
			else { // ドラッグ以外
				if(SBattle._this != null) {
					_bIsBattleCamRot = false;
				}

				// Pinch is only considered on frames without a drag. Pinching in moves the camera
				// farther out, and pinching out moves it closer.
				if( _bZoomEnable && inputData.isPinchIn ) {  // つまむ操作
					AdjustDistance( ref _fDistance, inputData.DeltaFiresAverage, true );
				}
				else if( _bZoomEnable && inputData.isPinchOut ) {
					AdjustDistance( ref _fDistance, inputData.DeltaFiresAverage, false );
				}
			}
		}

		// ここで回転を計算
		this.UpdateTransform();

		// Runs after UpdateTransform has recomputed the pose, so each frame's random offset is
		// applied to a fresh position instead of piling up.
		if( _bShaking ) {
			this.UpdateShake();
		}
	}

	/// <summary>
	/// 回転を計算
	/// </summary>
	/// <param name="fDistance"></param>
	/// <returns></returns>
	public void UpdateTransform( float fDistance = -1, bool bRecursion = false ) {
		// Without a target, the camera is not moved and no cast is made.
		if (_tranTarget == null) {
			return;
		}

		// フレームカウント
		_iFrameCount++;
		_iFrameCount %= MOVE_SPHERE_CAST_LIMIT;

		// 距離を算出
		if( fDistance < 0 ) {
			// A negative argument means "use _fDistance". Only the recursive call passes an
			// explicit distance.
			fDistance = _fDistance;
		}
			
		if( _bAutoCamera && !_bIsCurRotDegreeYEnd ) {
			// Uses unscaled time so that the turn runs even when time scale is 0. For example, at
			// 0.25 s the rate is 0.5 and LerpAngle puts the yaw halfway along the shorter way
			// round.
			_fCurRotDegreeYRate += Time.unscaledDeltaTime * 2.0f;
			if (_fCurRotDegreeYRate >= 1.0f) {
				_fCurRotDegreeYRate = 1.0f;
				_fDegreeY = _fEndRotDegreeY;
				_bIsCurRotDegreeYEnd = true;
			} else {
				_fDegreeY = Mathf.LerpAngle(_fStartRotDegreeY, _fEndRotDegreeY, _fCurRotDegreeYRate);
			}
		}

		// ベクトルを回転
		Vector3 v3TargetToCamera = new Vector3( 0, 0, fDistance );
		// The vector (0,0,distance) is rotated by pitch and then yaw. Subtracting it from the
		// target places the camera behind the target, looking along the vector toward it.
		v3TargetToCamera = Quaternion.Euler( _fDegreeX, _fDegreeY, 0 ) * v3TargetToCamera;

		// 座標（回転済みのベクトルを現在地に足し合わせる）
		{
			Vector3 v3CalculatedPosition = _tranTarget.position - v3TargetToCamera;
			// In the pulled-in pass, the camera is not allowed to drop below the target's height.
			if( bRecursion ) {
				if( v3CalculatedPosition.y < _tranTarget.position.y ) {
					v3CalculatedPosition.y = _tranTarget.position.y;
				}
			}
			transform.position = v3CalculatedPosition;
		}
		transform.rotation = Quaternion.LookRotation( v3TargetToCamera );

		// The pulled-in pass stops here, so recursion goes at most one level deep and casts only
		// once per frame.
		if( bRecursion ) {
			return;
		}

		Vector3 v3Start = _tranTarget.position;
		Vector3 v3Direction = transform.position - v3Start;
		// Sweeps a sphere of radius 1 from the target toward the camera over the full distance,
		// against the background layer only.
		if( _iFrameCount == 0 ) {
			_bRayCastHit = false;
			RaycastHit hit;
			float fSphereCastRadius = 1.0f;
			if( Physics.SphereCast( v3Start, 
									fSphereCastRadius, 
									v3Direction, 
									out hit, v3Direction.magnitude, 
			                        1 << Defines.Define.LAYER_BG ) ) {
				_bRayCastHit = true;
			}
		}
		// When blocked, the camera is re-placed at the smaller of its distance and 20. A distance
		// of 35 becomes 20, while 12 stays 12 and only gets the height clamp.
		if( _bRayCastHit ) {
			this.UpdateTransform( ( fDistance < DISTANCE_THROUGH_WALLS ? 
								  fDistance : DISTANCE_THROUGH_WALLS ),  // カメラに被らせているので、抜ける処理
								  true );							// 再帰関数へ変更
		}
	}

	/// <summary>
	/// カメラのシェイク処理
	/// </summary>
	public void UpdateShake() {
		// Once intensity decays to 0 or below, shaking simply stops. The next UpdateTransform
		// restores the unshaken pose.
		if( _fShakeIntensity <= 0 ) {
			this.StopShake();
			return;
		}

		if( _bEnableShakePosition ) {
			// Adds a random point within a sphere of radius equal to the intensity, plus the base
			// offset, to the local position.
			Vector3 v3OffsetPosition = _v3ShakeBasePosition + UnityEngine.Random.insideUnitSphere * _fShakeIntensity;
			gameObject.transform.localPosition += v3OffsetPosition;
		}

		if( _bEnableShakeRotation ) {
			// Each quaternion component of the base rotation gets a random change of up to ±0.2
			// times the intensity, and the result is multiplied onto the current local rotation.
			Quaternion qt = new Quaternion(
				_quaShakeBaseRotation.x + UnityEngine.Random.Range( -_fShakeIntensity, _fShakeIntensity ) * 0.2f,
				_quaShakeBaseRotation.y + UnityEngine.Random.Range( -_fShakeIntensity, _fShakeIntensity ) * 0.2f,
				_quaShakeBaseRotation.z + UnityEngine.Random.Range( -_fShakeIntensity, _fShakeIntensity ) * 0.2f,
				_quaShakeBaseRotation.w + UnityEngine.Random.Range( -_fShakeIntensity, _fShakeIntensity ) * 0.2f
			);

			gameObject.transform.localRotation *= qt;
		}
		// Decay is linear. For example, an intensity of 2 with decay 5 reaches 0 after about 0.4
		// s.
		_fShakeIntensity -= _fShakeDecay * Time.unscaledDeltaTime;
	}


	/// <summary>
	/// カメラのシェイク処理（マテリアルフィーバー用）
	/// </summary>
	public void MaterialFeverUpdateShake(Tank FeverTank) {
		if( _fShakeIntensity <= 0 ) {
			this.StopShake();
			return;
		}

		//XY平面状でシェイクをかける
		Vector3 v3OffsetPosition = _v3ShakeBasePosition + UnityEngine.Random.insideUnitSphere * _fShakeIntensity;
		// x and y are replaced with two separate in-circle samples, while z keeps the in-sphere
		// sample.
		v3OffsetPosition.x = _v3ShakeBasePosition.x + UnityEngine.Random.insideUnitCircle.x * _fShakeIntensity;
		v3OffsetPosition.y = _v3ShakeBasePosition.y + UnityEngine.Random.insideUnitCircle.y * _fShakeIntensity;
		gameObject.transform.localPosition += v3OffsetPosition;
		_fShakeIntensity -= _fShakeDecay * Time.unscaledDeltaTime;
	}


	// シェイク開始
	protected void StartShake( float i_Intensity, float i_Decay ) {
		_fShakeIntensity = i_Intensity;
		_fShakeDecay = i_Decay;
		// Setting _bShaking makes UpdateCameraTransform call UpdateShake every frame until the
		// intensity runs out.
		_bShaking = true;
	}

	/// <summary>
	/// 固定時間でシェイク開始
	/// </summary>
	/// <param name="i_Intensity"></param>
	/// <param name="i_Time"></param>
	public void StartShakeSpecifiedTime( float i_Intensity, float i_Time ) {
		// The decay is set to intensity divided by time so that the shake ends after i_Time
		// seconds. For example, 3 over 0.5 s gives a decay of 6. A non-positive time falls back to
		// ending the shake in about one second.
		this.StartShake( i_Intensity, i_Time > 0 ? i_Intensity / i_Time : i_Intensity );
	}

	// シェイク停止
	public void StopShake() {
		_bShaking = false;
	}

	// カメラを元の位置に戻す
	public void ResetPosition(Vector3 vOriginPos) {
		Camera i_Camera			= this.GetComponent<Camera>();
		i_Camera.transform.localPosition = vOriginPos;
	}

	/// <summary>
	/// カメラ調整
	/// </summary>
	private void AdjustCamera()
	{
		// Guards the aspect division against a zero or negative screen height.
		if( Screen.height <= 0 ) {
			return;
		}

		Camera i_Camera = this.GetComponent<Camera>();
		if( i_Camera == null ) {
			return;
		}

		float fRealAspect				=	(float)Screen.width / (float)Screen.height;
		if( fRealAspect <= 0 ) {
			return;
		}
		float fWidth					=	Defines.Define.BASE_SCREEN_WIDTH;
		// Above 1 the screen is wider than the base aspect, so the base width fills only part of
		// the viewport, centered. For example, a ratio of 2 gives fRateW 0.5 and x 0.25, while the
		// height rate stays 1.
		float fScaleWidth				=	fRealAspect / ADJUST_BASE_ASPECT;
		if( fScaleWidth > 1 ) {
			fWidth						=	(int)( fWidth * fScaleWidth );
		}
		float fHeight					=	Defines.Define.BASE_SCREEN_HEIGHT;
		float fScaleHeight				=	( 1.0f / fScaleWidth );
		if( fScaleHeight > 1 ) {
			fHeight						=	(int)( fHeight * fScaleHeight );
		}
		float fRateW					=	Defines.Define.BASE_SCREEN_WIDTH / fWidth;
		float fRateH					=	Defines.Define.BASE_SCREEN_HEIGHT / fHeight;
		Rect i_RectView					=	new Rect( 0, 0, 1, 1 );
		i_RectView.x					=	( 1.0f - fRateW ) / 2.0f;
		i_RectView.width				=	fRateW;
		i_RectView.y					=	( 1.0f - fRateH ) / 2.0f;
		i_RectView.height				=	fRateH;
		// The requested sub-area is then mapped into that fitted area in proportion to the base
		// screen size.
		i_RectView.x					+=	( ( i_RectView.width  )  * ( _RectView.x / Defines.Define.BASE_SCREEN_WIDTH  ) );
		i_RectView.y					+=	( ( i_RectView.height )  * ( _RectView.y / Defines.Define.BASE_SCREEN_HEIGHT ) );
		i_RectView.width				*=	( _RectView.width  / Defines.Define.BASE_SCREEN_WIDTH  );
		i_RectView.height				*=	( _RectView.height / Defines.Define.BASE_SCREEN_HEIGHT );
		//
		i_RectView.y					=	( 1.0f - i_RectView.y - i_RectView.height );
		i_Camera.rect					=	i_RectView;
	}

	/// <summary>
	/// 入力変化量に対する回転量比率調整
	/// </summary>
	private void AdjustControlSpeed()
	{
		if( Screen.width <= 0 ) {
			return;
		}

		// Scales both rates by the ratio of base width to actual width, so a drag across the same
		// fraction of the screen turns the camera by the same amount at any resolution.
		_fControlSpeedX			=	_fBaseControlSpeedX * ( Defines.Define.BASE_SCREEN_WIDTH / Screen.width  );
		_fControlSpeedY			=	_fBaseControlSpeedY * ( Defines.Define.BASE_SCREEN_WIDTH / Screen.width  );
	}

	/// <summary>
	/// Distanceの値調整.
	/// </summary>
	/// <param name="fDistance"></param>
	private void AdjustDistance( ref float fDistance, float fDeltaValue, bool bPinchIn ) {
		float fDeltaValueToMove		= 0;

		// 入力状態に合わせて移動量を変更
		if( fDeltaValue < ZOOM_INPUT_BORDER_SMALL ) {
			// For example, a pinch delta of 1.5 falls in the middle band and moves the camera 2.8.
			fDeltaValueToMove		= ZOOM_MOVE_SMALL;
		}
		else if( fDeltaValue < ZOOM_INPUT_BORDER_LARGE ) {
			fDeltaValueToMove		= ZOOM_MOVE_MIDDLE;
		}
		else if( fDeltaValue >= ZOOM_INPUT_BORDER_LARGE ) {
			fDeltaValueToMove		= ZOOM_MOVE_LARGE;
		}

		// 入力方向を加味して、最終的な数値を算出
		if( bPinchIn ) {
			// Pinching in increases distance up to _fDISTANCE_MAX. Pinching out decreases it, but
			// never below 10.
			fDistance				+= fDeltaValueToMove;
			if( fDistance 　> _fDISTANCE_MAX ) {
				fDistance 			= _fDISTANCE_MAX;
			}
		}
		else {
			fDistance				-= fDeltaValueToMove;
			if( fDistance < DISTANCE_MIN ) {
				fDistance 			= DISTANCE_MIN;
			}
		}
	}
}
