/*
 * Holds the input thresholds and the optional UI camera and collider that InputData reads through
 * the static _this. Awake publishes the instance, squares the flick distance and attaches
 * InputData. Setting deadFlick keeps the squared copy in step.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
	public static InputManager _this;

	public Camera		_cameraUI;

	public Collider		_collider;

	/// <summary>
	/// クリックした位置情報を格納したクラスです.
	/// </summary>
	[HideInInspector]
	public InputData	_inputData;

	public float _fDeadTapTime = 0.3f;			// タップ判定(この時間を過ぎると タップ回数 = 0)
	public float _fDeadFlick = 50f;					// フリック判定(この距離以下は フリック無し)

	public float _fDeadFlickTime = 0.5f;
	[HideInInspector]
	public float _fDeadFlickSqr = 2500.0f;			// フリック判定(この距離以下は フリック無し)

	void Awake ()
	{
		_this = this;
		// The default of 50 gives 2500, the value InputData compares squared drag distances
		// against.
		_fDeadFlickSqr = _fDeadFlick * _fDeadFlick;
		_inputData = gameObject.AddComponent<InputData>();
	}

	public float deadFlick
	{
		get { return _fDeadFlick; }
		set { _fDeadFlick = value; _fDeadFlickSqr = _fDeadFlick * _fDeadFlick; }
	}
}
