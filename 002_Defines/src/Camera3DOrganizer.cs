/*
 * Fits this camera's viewport to the screen, keeping the base aspect ratio centered and then
 * narrowing it to the sub-area given by SetRectView. The fit runs in PreStart and again on every
 * SetRectView call. OnMove turns the scene object named "garage" by pointer drag. AdjustDistance
 * steps a distance by pinch size within fixed limits of 10 and 60.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Camera3DOrganizer : NUIBase{

	public static readonly float ADJUST_BASE_ASPECT	= Defines.Define.BASE_SCREEN_WIDTH / Defines.Define.BASE_SCREEN_HEIGHT;
	public static readonly PauseManager.E_PAUSE CAMERA_PAUSE_FLAG = PauseManager.E_PAUSE.OBJECT_3D;

	public Transform	_tranTarget;									// カメラの視点となるTransform
	public float		_fDistance			= 5;						// 距離
	public float		_fDegreeX;										// X軸の角度
	public float		_fDegreeY;										// Y軸の角度
	public float		_fOffsetDegreeY;								// BasicのY軸の角度
	public bool			_bControlEnabled	= true;						// コントロール有効状態
	public static readonly float DEGREE_X_MAX = 30;						// 視点からの角度最大
	public static readonly float DEGREE_X_MIN = -5;						// 視点からの角度最小
	public static readonly float DISTANCE_MAX = 60;						// 視点から進む距離最大
	public static readonly float DISTANCE_MIN = 10;						// 視点から進む距離最小
	public static readonly float DISTANCE_THROUGH_WALLS = 20;					// 視点から進む距離（壁抜け防止用）
	/// <summary>
	/// The sub-area is in base-screen pixel units with y measured from the top. AdjustCamera flips
	/// it into viewport space.
	/// </summary>
	private Rect _RectView = new Rect(0, 0, Defines.Define.BASE_SCREEN_WIDTH, Defines.Define.BASE_SCREEN_HEIGHT);	// カメラ表示範囲


	// シェイク -----
	public float _fShakeIntensity;									// シェイク　強さ
	public bool _bEnableShakeRotation;								// シェイク　回転有効性
	public bool _bEnableShakePosition = true;						// シェイク　位置有効性
	public bool _bShaking;											// シェイク　状態
	public Quaternion _quaShakeBaseRotation = Quaternion.identity;	// シェイク　クオータニオン回転

	public static readonly float ZOOM_INPUT_BORDER_SMALL	= 1.0f;		// ドラッグ距離判定最小値
	public static readonly float ZOOM_INPUT_BORDER_LARGE	= 2.0f;		// ドラッグ距離判定最大値
	public static readonly float ZOOM_MOVE_SMALL	= 1.6f;				// ズーム距離最小
	public static readonly float ZOOM_MOVE_MIDDLE	= 2.8f;				// ズーム距離中
	public static readonly float ZOOM_MOVE_LARGE	= 3.8f;				// ズーム距離大
	// -----

	// どんだけの頻度でSphereCastを飛ばすか
	// 1なら毎フレーム
	// 2なら2フレームに1回
	// 3なら3フレームに1回
	// ......
	// 16なら16フレームに1回
	public static readonly int	MOVE_SPHERE_CAST_LIMIT = 1;

	// 開始前処理
	public override void PreStart(object[] aoParam)
	{
		// カメラを調整
		AdjustCamera();
	}

	/// <summary>
	/// カメラ表示領域を指定する
	/// </summary>
	/// <param name="ｒｅｃｔｖｉｅｗ"></param>
	public void SetRectView(Rect RectView)
	{
		_RectView = RectView;
		// The viewport is recomputed immediately so that the new sub-area applies at once.
		AdjustCamera();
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
		float fScaleWidth				=	fRealAspect / ADJUST_BASE_ASPECT;
		// On a screen wider than the base aspect, the view is centered with side bars. On a
		// narrower screen, fScaleHeight exceeds 1 and bars go above and below.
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
		// Maps the sub-area proportionally. For example, a _RectView of half the base width
		// starting at x 0 halves the width and leaves x unchanged.
		i_RectView.x					+=	( ( i_RectView.width  )  * ( _RectView.x / Defines.Define.BASE_SCREEN_WIDTH  ) );
		i_RectView.y					+=	( ( i_RectView.height )  * ( _RectView.y / Defines.Define.BASE_SCREEN_HEIGHT ) );
		i_RectView.width				*=	( _RectView.width  / Defines.Define.BASE_SCREEN_WIDTH  );
		i_RectView.height				*=	( _RectView.height / Defines.Define.BASE_SCREEN_HEIGHT );
		//
		i_RectView.y					=	( 1.0f - i_RectView.y - i_RectView.height );
		i_Camera.rect					=	i_RectView;
	}

	/// <summary>
	/// Distanceの値調整.
	/// </summary>
	/// <param name="fDistance"></param>
	private void AdjustDistance( ref float fDistance, float fDeltaValue, bool bPinchIn ) {
		float fDeltaValueToMove		= 0;

		// 入力状態に合わせて移動量を変更
		if( fDeltaValue < ZOOM_INPUT_BORDER_SMALL ) {
			// Below 1 moves the distance 1.6, below 2 moves it 2.8, and anything larger moves it
			// 3.8.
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
			// Pinching in adds the step up to 60, so 58 plus 3.8 becomes 60. Pinching out
			// subtracts the step down to 10.
			fDistance				+= fDeltaValueToMove;
			if( fDistance 　> DISTANCE_MAX ) {
				fDistance 			= DISTANCE_MAX;
			}
		}
		else {
			fDistance				-= fDeltaValueToMove;
			if( fDistance < DISTANCE_MIN ) {
				fDistance 			= DISTANCE_MIN;
			}
		}
	}

	/// <summary>
	/// カメラ操作
	/// </summary>
	/// <param name="eventData"></param>
	public void OnMove (BaseEventData eventData) {
		PointerEventData event2 = (PointerEventData)eventData;
		// The object is looked up by name on every call.
		GameObject objModel = GameObject.Find("garage");

			Vector3 vTmpRot = objModel.transform.localRotation.eulerAngles;
			// Horizontal drag adds to yaw and vertical drag adds to pitch, one degree per pointer
			// unit, starting from the current Euler angles.
			vTmpRot.y += event2.delta.x;
			vTmpRot.x += event2.delta.y;
			objModel.transform.localRotation = Quaternion.Euler(vTmpRot);

		Debug.Log("c  " + (event2).delta + "  " + event2.position);
	}
}
