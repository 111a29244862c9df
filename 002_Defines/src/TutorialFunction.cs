/*
 * Drives one tutorial object through several features, each switched on separately: a movement
 * mode, an image process (zoom or colour change), typed text, sprite frames, a delayed sound, a
 * pooled effect, a local image swap, a button that opens a speed menu, and a "sibling" mode. In
 * sibling mode a named scene object is moved under this one and its button or toggle is made to
 * advance the tutorial page. Start, Update, SetEnable, SetDisable, SetClick, SetPause and
 * SetResume each dispatch on _eMovement, _eImageProcess and the boolean switches to per-feature
 * methods. Each nested ST class holds both designer settings and hidden fields that those methods
 * rewrite at run time. Update does nothing while TutorialManager._this._bPauseAndResume is set.
 * Every timer scales its frame delta by TutorialManager._fPlaySpeed, so a play speed of 2 runs it
 * twice as fast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Overrides the TutorialObject hooks SetClick, SetEnable, SetDisable, SetPause, SetResume and
/// __awake_Sound, and adds its own Start, Update and OnDisable.
/// </summary>
public class TutorialFunction : TutorialObject
{
	// ClickSpeedMenu
	[SerializeField, HideInInspector] public bool	_bClickSpeedMenu	= false;
	// Effect
	[System.Serializable]
	public class STEffect
	{
		/// <summary>
		/// Slot id returned by EffectManager.PlayEffect and later handed to StopEffect.
		/// </summary>
		[SerializeField, HideInInspector] public int	_iSlotId	= 0;
		[SerializeField, HideInInspector] public bool	bRun		= false;
	}
	/// <summary>
	/// Effect settings: the path, loop flag and scale are passed straight to PlayEffect, and an
	/// empty path skips the effect.
	/// </summary>
	[SerializeField, HideInInspector] public bool	_bEffect					= false;
	[SerializeField, HideInInspector] public string	_strEffectPath;
	[SerializeField, HideInInspector] public bool	_bEffectLoop				= false;
	[SerializeField, HideInInspector] public float	_fEffectScale				= 1f;
	/// <summary>
	/// Carries the slot id from Effect_SetEnable to Effect_SetDisable.
	/// </summary>
	private STEffect _stEffect = new STEffect();
//-------------------------------------
	// ImageProcess
	public enum E_IP_ACTION { NORMAL, REPEAT, REPEAT_REVERSE, };
	/// <summary>
	/// Selects which single image process Update drives; NONE runs neither zoom nor colour change.
	/// </summary>
	public enum E_TUTO_IMAGE_PROCESS { NONE, ZOOM, CHANGE_COLOR, };
	[SerializeField, HideInInspector] public E_TUTO_IMAGE_PROCESS _eImageProcess= E_TUTO_IMAGE_PROCESS.NONE;
	[System.Serializable]
	public class STIPChangeColor
	{
		/// <summary>
		/// NORMAL stops at the target, REPEAT jumps back to the base after passing the target, and
		/// REPEAT_REVERSE swings back and forth between base and target.
		/// </summary>
		public E_IP_ACTION eAction = default(E_IP_ACTION);
		/// <summary>
		/// Each RGBA channel moves from the captured base toward this colour; the default clear
		/// colour sends all four channels toward 0.
		/// </summary>
		public Color colorTarget = Color.clear;
		/// <summary>
		/// Seconds for one base-to-target sweep at play speed 1; it divides the per-frame step in
		/// IPChangeColor_Update.
		/// </summary>
		public float fTimeEpalse = 0f;
		// Temp
		[SerializeField, HideInInspector] public MaskableGraphic mg = null;
		/// <summary>
		/// Current interpolated colour, written to the graphic every running frame.
		/// </summary>
		[SerializeField, HideInInspector] public Color colorTemp = default(Color);
		/// <summary>
		/// Colour the graphic had when the process was enabled; REPEAT and REPEAT_REVERSE return to
		/// it.
		/// </summary>
		[SerializeField, HideInInspector] public Color colorBase = default(Color);
		[SerializeField, HideInInspector] public float fTime = 0f;
		[SerializeField, HideInInspector] public bool bRun = false;
		/// <summary>
		/// Shared by all four channels, so a flip caused by the red channel already changes the
		/// direction of the green, blue and alpha steps in the same frame.
		/// </summary>
		[SerializeField, HideInInspector] public bool bReverse = false;
		[SerializeField, HideInInspector] public bool bUpR = false;
		[SerializeField, HideInInspector] public bool bUpG = false;
		[SerializeField, HideInInspector] public bool bUpB = false;
		[SerializeField, HideInInspector] public bool bUpA = false;
	}
	public STIPChangeColor _stIPChangeColor = new STIPChangeColor();
	[System.Serializable]
	public class STIPZoom
	{
		public E_IP_ACTION eAction = default(E_IP_ACTION);
		/// <summary>
		/// Target uniform scale, limited to 0 to 50 in the inspector.
		/// </summary>
		[Range(0f, 50f)] public float fScale = 2f;
		/// <summary>
		/// Seconds needed to grow by fScale at play speed 1.
		/// </summary>
		public float fTimeEpalse = 3f;
		// Temp
		[SerializeField, HideInInspector] public float fScaleTemp = default(float);
		/// <summary>
		/// Scale captured on enable; REPEAT and REPEAT_REVERSE return to it.
		/// </summary>
		[SerializeField, HideInInspector] public float fScaleBase = default(float);
		[SerializeField, HideInInspector] public float fTime = 0f;
		[SerializeField, HideInInspector] public bool bRun = false;
		[SerializeField, HideInInspector] public bool bReverse = false;
	}
	public STIPZoom _stIPZoom = new STIPZoom();
	/// <summary>
	/// Passed to AppUI.SetImage when the local image is applied.
	/// </summary>
	[SerializeField, HideInInspector] public bool			_bNativeSize				= true;
	// LocalImage
	[SerializeField, HideInInspector] public bool		_bLocalImage				= false;
	/// <summary>
	/// Key looked up in TutorialManager._this._dicLocalImage.
	/// </summary>
	[SerializeField, HideInInspector] public string		_strLocalImage;
	/// <summary>
	/// Set once the local image has been applied, which ends the per-frame retries.
	/// </summary>
	private bool bComplete = false;
//-------------------------------------
	// MoveDirect
	[System.Serializable]
	public class STPos
	{
		/// <summary>
		/// In digital mode this is how long the object stays on this waypoint; in smooth mode it is
		/// the duration of the segment from this point to the next.
		/// </summary>
		public float fTime = 0f;
		public float x = 0;
		public float y = 0;

		/// <summary>
		/// Returns a new STPos with the same time and coordinates; CopyFrom overwrites this
		/// instance's fields instead.
		/// </summary>
		public TutorialFunction.STPos CopyTo()
		{
			return new TutorialFunction.STPos()
			{
				fTime = fTime,
				x = x,
				y = y,
			};
		}

		public void CopyFrom(TutorialFunction.STPos stData)
		{
			this.fTime	= stData.fTime;
			this.x		= stData.x;
			this.y		= stData.y;
		}
	}
	[System.Serializable]
	public class STMoveDirect
	{
		/// <summary>
		/// Whether the path starts again from the first waypoint after the last one.
		/// </summary>
		public bool bRepeat = false;
		/// <summary>
		/// When true the object jumps between waypoints; when false it interpolates along each
		/// segment.
		/// </summary>
		public bool bDigital = false;
		/// <summary>
		/// MoveDirect_Start and MoveDirect_Update read and index this list, so it must hold a list
		/// before Start runs.
		/// </summary>
		public List<STPos> listPos = null;
		// Temp
		[SerializeField, HideInInspector] public RectTransform rt = null;
		/// <summary>
		/// Set by MoveDirect_SetEnable; digital mode clears it after the last waypoint unless
		/// bRepeat is set.
		/// </summary>
		[SerializeField, HideInInspector] public bool bEnable = false;
		/// <summary>
		/// Index of the current waypoint; fTimeAni counts the time spent on it.
		/// </summary>
		[SerializeField, HideInInspector] public int iSeq = 0;
		[SerializeField, HideInInspector] public float fTimeAni = 0f;
	}
	public STMoveDirect _stMoveDirect = new STMoveDirect();
	// MoveFlicker
	[System.Serializable]
	public class STMoveFlicker
	{
		/// <summary>
		/// Seconds between visibility toggles at play speed 1.
		/// </summary>
		public float _fTimeElapse = 1f;
		[SerializeField, HideInInspector] public float _fTime = 0f;
		[SerializeField, HideInInspector] public Image _img = null;
		/// <summary>
		/// Starts true, so flickering begins without an explicit enable.
		/// </summary>
		[SerializeField, HideInInspector] public bool _bRun = true;
	}
	public STMoveFlicker _stMoveFlicker = new STMoveFlicker();
	// MoveRotate
	public enum E_SIDE { UP_DOWN, UP, DOWN, };
	[System.Serializable]
	public class STMoveRotate
	{
		/// <summary>
		/// UP_DOWN swings from the origin to origin + fAngle and back. UP sweeps upward and snaps
		/// back to the origin. DOWN sweeps downward from the full angle and snaps back to the full
		/// angle.
		/// </summary>
		public E_SIDE eSide = default(E_SIDE);
		/// <summary>
		/// Degrees added to the original Z rotation at full sweep; 0 holds the object at its origin
		/// angle.
		/// </summary>
		public float fAngle = 0f;
		/// <summary>
		/// Full sweeps per second at play speed 1, since fTime runs between 0 and 1; a value of 2
		/// takes 0.5 s per sweep.
		/// </summary>
		public float fVelocity = 1f;
		[SerializeField, HideInInspector] public float fOriginAngleZ = 0f;
		/// <summary>
		/// Normalised sweep position from 0 to 1.
		/// </summary>
		[SerializeField, HideInInspector] public float fTime = 0f;
		/// <summary>
		/// In UP_DOWN, true while rising. It starts false, so the first frame clamps fTime at 0 and
		/// flips to rising.
		/// </summary>
		[SerializeField, HideInInspector] public bool bSide = false;
	}
	public STMoveRotate _stMoveRotate = new STMoveRotate();
	// MoveShake
	[System.Serializable]
	public class STMoveShake
	{
		public float fStrength = 10f;				// Range in pixels
		/// <summary>
		/// Seconds of shaking; 0 or less shakes without end.
		/// </summary>
		public float fContinousTime = 3f;
		/// <summary>
		/// Rest position captured at Start; each frame's random offset is taken from it, so offsets
		/// do not add up.
		/// </summary>
		[SerializeField, HideInInspector] public Vector3 v3Default = default(Vector3);
		[SerializeField, HideInInspector] public RectTransform rt = null;
		[SerializeField, HideInInspector] public float fTime = 0f;
	}
	public STMoveShake _stMoveShake = new STMoveShake();
	// Sibling
	[SerializeField, HideInInspector] public bool	_bSibling				= false;
	/// <summary>
	/// Name passed to GameObject.Find; an empty name turns the sibling feature off.
	/// </summary>
	[SerializeField, HideInInspector] public string	_strGameObject;
	/// <summary>
	/// Advance the page when the pointer enters the button, through an added EventTrigger, instead
	/// of on click.
	/// </summary>
	[SerializeField, HideInInspector] public bool	_bSiblingOnEnterPointer	= false;
	/// <summary>
	/// Advance only on a long press of an NUIButton.
	/// </summary>
	[SerializeField, HideInInspector] public bool	_bLongButton			= false;
	/// <summary>
	/// Only move the object; attach no button or toggle listener.
	/// </summary>
	[SerializeField, HideInInspector] public bool	_bDisuseButton			= false;
	[System.Serializable]
	public class STSibling
	{
		/// <summary>
		/// Target plus the parent, anchored position, scale and sibling index it had, so
		/// Sibling_SetDisable can put it back.
		/// </summary>
		[SerializeField, HideInInspector] public Transform _trTarget		= null;
		[SerializeField, HideInInspector] public Transform _trParentOld		= null;
		[SerializeField, HideInInspector] public Vector2 _anchoredPositionOld = default(Vector2);
		[SerializeField, HideInInspector] public Vector3 _v3ScaleOld		= default(Vector3);
		[SerializeField, HideInInspector] public int _iSiblingOld			= 0;
		/// <summary>
		/// Page-advance listeners. A non-null _action makes Sibling_SetDisable take the button
		/// path, and a non-null _actionToggle makes it take the toggle path.
		/// </summary>
		[SerializeField, HideInInspector] public UnityAction _action		= null;
		[SerializeField, HideInInspector] public UnityAction<bool> _actionToggle = null;
		[SerializeField, HideInInspector] public Button _button			= null;
		[SerializeField, HideInInspector] public Toggle _toggle				= null;
		/// <summary>
		/// Event objects swapped out while the tutorial controls the button, and restored on
		/// disable.
		/// </summary>
		[SerializeField, HideInInspector] public Button.ButtonClickedEvent _onClickOld = null;
		[SerializeField, HideInInspector] public NUIButton.ButtonLongPressedEvent _onLongPressOld = null;
		[SerializeField, HideInInspector] public bool bRun					= false;
	}
	private STSibling _stSibling = new STSibling();
	// Sound
	[SerializeField, HideInInspector] public bool	_bSound			= false;
	/// <summary>
	/// Sound id for SoundManager.Play, started after _fSoundDelay seconds of play-speed-scaled
	/// time.
	/// </summary>
	[SerializeField, HideInInspector] public int	_iSoundId		= 0;
	[SerializeField, HideInInspector] public float	_fSoundDelay	= 0f;
	[System.Serializable]
	public class STSound
	{
		/// <summary>
		/// Time accumulated since Sound_SetEnable, compared against _fSoundDelay.
		/// </summary>
		[SerializeField, HideInInspector] public float fTime = 0f;
		[SerializeField, HideInInspector] public bool bRun = false;
	}
	private STSound _stSound = new STSound();
	// sound
	[SerializeField, HideInInspector] public int _iSoundSlotId	= -1;
	// SpriteAnimation
	[System.Serializable]
	public class STSprite
	{
		/// <summary>
		/// One frame: the sprite shown and how long it lasts at play speed 1.
		/// </summary>
		public Sprite sprite;
		public float fTimeElapse = 1f;
	}
	[System.Serializable]
	public class STSpriteAnimation
	{
		/// <summary>
		/// Index of the current frame and the time spent on it.
		/// </summary>
		[SerializeField, HideInInspector] public int iSeq = 0;
		[SerializeField, HideInInspector] public float fTime = 0;
		[SerializeField, HideInInspector] public Image img = null;
		[SerializeField, HideInInspector] public bool bRun = false;
		[SerializeField, HideInInspector] public bool bReverse = false;
	}
	[SerializeField, HideInInspector] public bool				_bSpriteAnimation	= false;
	/// <summary>
	/// Frames of the sprite animation; a null or empty array leaves the image untouched.
	/// </summary>
	public STSprite[] _aSprite;
	private STSpriteAnimation _stSpriteAnimation = new STSpriteAnimation();
	// Text
	public class STLetter
	{
		/// <summary>
		/// One visible character together with the innermost colour and size tags in force where it
		/// stood.
		/// </summary>
		public string letter;
		public string strColor;
		public int iSize;

	public STLetter(string letter, string strColor, int iSize)
		{
			this.letter = letter;
			this.strColor = strColor;
			this.iSize = iSize;
		}

		/// <summary>
		/// Wraps the letter in the tags it needs. For example letter "A", colour "ff0000" and size
		/// 30 give &lt;color=#ff0000&gt;&lt;size=30&gt;A&lt;/size&gt;&lt;/color&gt;, while an empty
		/// colour and size 0 return "A" unchanged.
		/// </summary>
		public string Get()
		{
			string strReturn = letter;
			if (!string.IsNullOrEmpty(strColor) &&
				0 != iSize)
			{
				strReturn = string.Format("<color=#{0}><size={1}>{2}</size></color>", strColor, iSize, letter);
			}
			else if (!string.IsNullOrEmpty(strColor))
			{
				strReturn = string.Format("<color=#{0}>{1}</color>", strColor, letter);
			}
			else if (0 != iSize)
			{
				strReturn = string.Format("<size={0}>{1}</size>", iSize, letter);
			}
			return strReturn;
		}
	}
	[System.Serializable]
	public class STText
	{
		/// <summary>
		/// Typewriter mode: letters are appended one by one instead of showing the whole entry at
		/// once.
		/// </summary>
		public bool bOneStep = false;
		/// <summary>
		/// Group id passed to TutorialTextManager.GetGroup to fetch the entries.
		/// </summary>
		public int _iTextGroupId = 0;
		[SerializeField, HideInInspector] public bool bRun = false;
		/// <summary>
		/// Index of the next letter to append in typewriter mode.
		/// </summary>
		[SerializeField, HideInInspector] public int iOneStep = 0;
		[SerializeField, HideInInspector] public float fTime = 0f;
		/// <summary>
		/// Set once the current entry is fully typed; Text_Update appends nothing while it is set.
		/// </summary>
		[SerializeField, HideInInspector] public bool bWait = false;
		/// <summary>
		/// Index into astrText of the entry being shown or typed next.
		/// </summary>
		[SerializeField, HideInInspector] public int iTextSeq = 0;
		[SerializeField, HideInInspector] public string[] astrText = null;
		/// <summary>
		/// Seconds per letter at play speed 1; at speed 2 a letter appears about every 0.11 s.
		/// </summary>
		public float TYPING_SPEED = 0.22f;
		[SerializeField, HideInInspector] public List<STLetter> listLetter = new List<STLetter>();

		/// <summary>
		/// Clears typing progress and the letter list and returns iTextSeq to 0, while keeping
		/// astrText and the settings.
		/// </summary>
		public void Reset()
		{
			this.iOneStep	= 0;
			this.fTime		= 0f;
			this.iTextSeq	= 0;
			this.bWait		= false;
			listLetter.Clear();
		}
	}
	[SerializeField, HideInInspector] public bool _bText = false;
	public STText _stText = new STText();
	/// <summary>
	/// Fetched in Text_SetEnable; Text_Update and Text_SetClick write to it, so they rely on
	/// Text_SetEnable having run.
	/// </summary>
	private Text _text = null;

	// Type
	public enum E_TUTO_MOVEMENT { NONE, DIRECT, ROTATE, SHAKE, FLICKER, };
	/// <summary>
	/// Selects which single movement Start and Update drive; NONE runs none.
	/// </summary>
	[SerializeField, HideInInspector] public E_TUTO_MOVEMENT _eMovement = E_TUTO_MOVEMENT.NONE;

	// ClickSpeedMenu
	//====================================================================================================
	private void ClickSpeedMenu_Start()
	{
		if (_bClickSpeedMenu)
		{
			AddButtonSpeedMenu();
		}
	}

	/// <summary>
	/// Each call adds one more listener to the button's onClick.
	/// </summary>
	public void AddButtonSpeedMenu()
	{
		Button btn = GetComponent<Button>();
		if (null == btn)
		{
			btn = this.gameObject.AddComponent<Button>();
		}

		btn.onClick.AddListener(()=> { OnClickSpeedMenu(); });
	}

	public void OnClickSpeedMenu()
	{
		// While the tutorial is paused, clicks are ignored, so repeated clicks cannot start
		// another load.
		if (TutorialManager._this._bPauseAndResume) return;

		TutorialManager._this._bPauseAndResume = true;
		TutorialManager._this.OnPauseAndResume(TutorialManager._this._bPauseAndResume);

		// The spinner stays up until the menu has been instantiated.
		Loading.ShowSpin(false);

		StartCoroutine(CoSpeedMenu());
	}

	private IEnumerator CoSpeedMenu()
	{
		// Builds a local file URL under persistentDataPath, with a suffix taken from App.GetOS.
		string strPath = string.Format("file:///{0}/tutorial.{1}", Application.persistentDataPath, App.GetOS());
		WWW www = WWWManager.WWW(strPath);
		// 넉넉하게 기다림.
		while (false == www.isDone)
		{
			yield return null;
		}

		GameObject go = (GameObject)www.assetBundle.LoadAsset("TutorialSpeedMenu", typeof(GameObject));
		if (null == go)
		{
			Debug.LogError("TutorialSpeedMenu Is NULL");
			yield break;
		}

		// The instance is created before Unload(false), which releases the bundle but leaves
		// already loaded assets and their instances in place.
		GameObject goIns = GameObject.Instantiate(go) as GameObject;
		goIns.name = "SpeedMenu";
		// Parents the menu to the tutorial manager and keeps its world position.
		goIns.transform.SetParent(TutorialManager._this.transform, true);

		// assetBundle 에서 사용을 끝냈고 이제 종료함
		www.assetBundle.Unload(false);

		Loading.HideSpin(false);

		yield return null;
	}

	// Effect
	//====================================================================================================
	private void Effect_Start()
	{
	}

	private void Effect_Update()
	{
	}

	public void Effect_SetEnable()
	{
		if (string.IsNullOrEmpty(_strEffectPath)) return;

		// 종료시 Pool 에 정리되어짐.
		_stEffect._iSlotId = ga.util.SingletonMono<EffectManager>.instance.PlayEffect(_strEffectPath, _bEffectLoop, this.gameObject, _fEffectScale, /*localPosition*/false, /*바닥면에 평평하게 위치 시킬까?*/false);
	}

	public void Effect_SetDisable()
	{
		ga.util.SingletonMono<EffectManager>.instance.StopEffect(_stEffect._iSlotId, true);
	}

	// ImageProcess
	//====================================================================================================
	private void IPChangeColor_Start()
	{
	}

	/// <summary>
	/// Computes the share of a sweep per frame. At play speed 1, fixedDeltaTime 0.02 and
	/// fTimeEpalse 2, fTime is 0.01, so each channel moves 1% of (target - base) per frame and a
	/// sweep takes 100 frames.
	/// </summary>
	private void IPChangeColor_Update()
	{
		if (false == _stIPChangeColor.bRun) return;

		float fTime = TutorialManager._fPlaySpeed * Time.fixedDeltaTime / _stIPChangeColor.fTimeEpalse;

		ChangeColor(ref _stIPChangeColor.colorBase.r, ref _stIPChangeColor.colorTarget.r, ref _stIPChangeColor.colorTemp.r, fTime);
		ChangeColor(ref _stIPChangeColor.colorBase.g, ref _stIPChangeColor.colorTarget.g, ref _stIPChangeColor.colorTemp.g, fTime);
		ChangeColor(ref _stIPChangeColor.colorBase.b, ref _stIPChangeColor.colorTarget.b, ref _stIPChangeColor.colorTemp.b, fTime);
		ChangeColor(ref _stIPChangeColor.colorBase.a, ref _stIPChangeColor.colorTarget.a, ref _stIPChangeColor.colorTemp.a, fTime);

		AppUI.SetColor(_stIPChangeColor.mg, _stIPChangeColor.colorTemp);
	}

	public void IPChangeColor_SetEnable()
	{
		// Captures the graphic's current colour as the base, so the sweep starts from whatever
		// colour it has when enabled.
		_stIPChangeColor.mg = this.GetComponent<MaskableGraphic>();
		if (null != _stIPChangeColor.mg)
		{
			_stIPChangeColor.colorBase	= _stIPChangeColor.mg.color;
			_stIPChangeColor.colorTemp	= _stIPChangeColor.colorBase;
		}

		_stIPChangeColor.bRun = true;
	}

	public void IPChangeColor_SetDisable()
	{
		_stIPChangeColor.bRun = false;
	}

	/// <summary>
	/// Steps one channel: fColorTimer is its current value, moved by (target - base) * fTime
	/// forward, or backward while bReverse is set, then bounded per eAction. A channel whose base
	/// equals its target is left unchanged.
	/// </summary>
	private void ChangeColor(ref float fColorBase, ref float fColorTarget, ref float fColorTimer, float fTime)
	{
		// True when the target lies above the base; it decides which direction counts as
		// overshooting.
		bool bTargetRight = false;
		if (fColorBase != fColorTarget)
		{
			if (fColorBase > fColorTarget)
			{
				bTargetRight = false;
			}
			else
			{
				bTargetRight = true;
			}

			if(false == _stIPChangeColor.bReverse)
			{
				// Example: base 1, target 0 and fTime 0.01 lower the value by 0.01 per frame.
				fColorTimer += (fColorTarget - fColorBase) * fTime;
			}
			else
			{
				fColorTimer -= (fColorTarget - fColorBase) * fTime;
			}

			switch(_stIPChangeColor.eAction)
			{
			// Clamps at the target, so the colour stops there.
			case E_IP_ACTION.NORMAL:
					if (bTargetRight)
					{
						if (fColorTimer > fColorTarget)
						{
							fColorTimer			= fColorTarget;
						}
					}
					else
					{
						if (fColorTimer < fColorTarget)
						{
							fColorTimer			= fColorTarget;
						}
					}
				break;
			// On passing the target the value jumps back to the base, which gives a sawtooth.
			case E_IP_ACTION.REPEAT:
					if (bTargetRight)
					{
						if (fColorTimer > fColorTarget)
						{
							fColorTimer			= fColorBase;
						}
					}
					else
					{
						if (fColorTimer < fColorTarget)
						{
							fColorTimer			= fColorBase;
						}
					}
				break;
			// Clamps at the target and reverses, then clamps at the base and goes forward again,
			// which gives a ping-pong.
			case E_IP_ACTION.REPEAT_REVERSE:
				if(false == _stIPChangeColor.bReverse)
				{
					if (bTargetRight)
					{
						if (fColorTimer > fColorTarget)
						{
							fColorTimer			= fColorTarget;
							_stIPChangeColor.bReverse	= true;
						}
					}
					else
					{
						if (fColorTimer < fColorTarget)
						{
							fColorTimer			= fColorTarget;
							_stIPChangeColor.bReverse	= true;
						}
					}
				}
				else
				{
					if (bTargetRight)
					{
						if (fColorTimer < fColorBase)
						{
							fColorTimer			= fColorBase;
							_stIPChangeColor.bReverse	= false;
						}
					}
					else
					{
						if (fColorTimer > fColorBase)
						{
							fColorTimer			= fColorBase;
							_stIPChangeColor.bReverse	= false;
						}
					}
				}
				break;
			}
		}
	}

	// IPZoom
	//====================================================================================================
	private void IPZoom_Start()
	{
	}

	/// <summary>
	/// Uses unscaledDeltaTime, so the zoom keeps running when Time.timeScale is 0. Example: fScale
	/// 2, fTimeEpalse 3 and play speed 1 grow the scale by about 0.67 per second, taking it from a
	/// base of 1 to 2 in 1.5 s.
	/// </summary>
	private void IPZoom_Update()
	{
		if (false == _stIPZoom.bRun) return;

		if (false == _stIPZoom.bReverse)
		{
			_stIPZoom.fScaleTemp += (TutorialManager._fPlaySpeed * _stIPZoom.fScale) * Time.unscaledDeltaTime / _stIPZoom.fTimeEpalse;
		}
		else
		{
			_stIPZoom.fScaleTemp -= (TutorialManager._fPlaySpeed * _stIPZoom.fScale) * Time.unscaledDeltaTime / _stIPZoom.fTimeEpalse;
		}

		switch(_stIPZoom.eAction)
		{
		case E_IP_ACTION.NORMAL:
				// Only upward overshoot past fScale is clamped.
				if (_stIPZoom.fScaleTemp > _stIPZoom.fScale)
				{
					_stIPZoom.fScaleTemp	= _stIPZoom.fScale;
				}
			break;
		case E_IP_ACTION.REPEAT:
				if (_stIPZoom.fScaleTemp > _stIPZoom.fScale)
				{
					_stIPZoom.fScaleTemp	= _stIPZoom.fScaleBase;
				}
			break;
		case E_IP_ACTION.REPEAT_REVERSE:
			if(false == _stIPZoom.bReverse)
			{
				if (_stIPZoom.fScaleTemp > _stIPZoom.fScale)
				{
					_stIPZoom.fScaleTemp	= _stIPZoom.fScale;
					_stIPZoom.bReverse		= true;
				}
			}
			else
			{
				if (_stIPZoom.fScaleTemp < _stIPZoom.fScaleBase)
				{
					_stIPZoom.fScaleTemp	= _stIPZoom.fScaleBase;
					_stIPZoom.bReverse		= false;
				}
			}
			break;
		}

		// Overwrites localScale on every running frame, so other scale changes are replaced while
		// the zoom runs.
		transform.localScale = new Vector3(_stIPZoom.fScaleTemp, _stIPZoom.fScaleTemp, _stIPZoom.fScaleTemp);
	}

	public void IPZoom_SetEnable()
	{
		_stIPZoom.bRun = true;
		// Only the x scale is read, so all three axes follow it once the zoom runs.
		_stIPZoom.fScaleTemp	= transform.localScale.x;
		_stIPZoom.fScaleBase	= _stIPZoom.fScaleTemp;
	}

	public void IPZoom_SetDisable()
	{
		_stIPZoom.bRun = false;
	}

	// LocalImage
	//====================================================================================================
	public void LocalImage_SetEnable()
	{
		// Waits until the key exists with a non-null value. Update calls this every frame, so an
		// image that arrives later is still applied, and only once.
		if (false == bComplete && 
			true == TutorialManager._this._dicLocalImage.ContainsKey(_strLocalImage) &&
			null != TutorialManager._this._dicLocalImage[_strLocalImage])
		{
			Image img = GetComponent<Image>();
			if (null != img)
			{
				// Without an Image component bComplete stays false and the lookup repeats each
				// frame.
				AppUI.SetImage(img, TutorialManager._this._dicLocalImage[_strLocalImage], _bNativeSize);
				bComplete = true;
			}
		}
	}

	public void LocalImage_Update()
	{
		LocalImage_SetEnable();
	}

	// MoveDirect
	//====================================================================================================
	private void MoveDirect_Start()
	{
		// A RectTransform is needed because waypoints are written as anchoredPosition.
		_stMoveDirect.rt = GetComponent<RectTransform>();
		if (null == _stMoveDirect.rt)
		{
			_stMoveDirect.rt = this.gameObject.AddComponent<RectTransform>();
		}

		// An empty path gets one waypoint at the current position, so the list is never empty when
		// Update indexes it.
		if (0 == _stMoveDirect.listPos.Count)
		{
			STPos st = new STPos();
			_stMoveDirect.listPos.Add(st);
			st.fTime = 0f;
			st.x = _stMoveDirect.rt.anchoredPosition.x;
			st.y = _stMoveDirect.rt.anchoredPosition.y;
		}
	}

	private void MoveDirect_Update()
	{
		if (false == _stMoveDirect.bEnable) return;

		if (_stMoveDirect.bDigital)
		{
			// Digital example: waypoints A (1 s) and B (2 s). After 1 s the object jumps to B.
			// After 2 more seconds the index wraps to 0, and it jumps to A if bRepeat is set;
			// otherwise it disables and stays at B. The first waypoint is not applied on enable.
			STPos stCur = _stMoveDirect.listPos[_stMoveDirect.iSeq];

			_stMoveDirect.fTimeAni += (TutorialManager._fPlaySpeed * Time.deltaTime);
			if (_stMoveDirect.fTimeAni >= stCur.fTime)
			{
				_stMoveDirect.fTimeAni = 0f;
				_stMoveDirect.iSeq++;
				if (_stMoveDirect.iSeq >= _stMoveDirect.listPos.Count)
				{
					_stMoveDirect.iSeq = 0;
					_stMoveDirect.bEnable = _stMoveDirect.bRepeat;

					// 반복 설정이 아닐 시 실행하지 않도록 함
					if (false == _stMoveDirect.bRepeat) return;
				}

				stCur = _stMoveDirect.listPos[_stMoveDirect.iSeq];

				Vector2 v2AnchoredPosition = _stMoveDirect.rt.anchoredPosition;
				v2AnchoredPosition.x = stCur.x;
				v2AnchoredPosition.y = stCur.y;
				_stMoveDirect.rt.anchoredPosition = v2AnchoredPosition;
			}			
		}
		else
		{
			// Smooth mode interpolates from waypoint iSeq to iSeq + 1 over the fTime of iSeq.
			// Example: A (0,0) with 2 s and B (100,0) give x = 50 after 1 s. The last waypoint's
			// fTime is never used.
			if (_stMoveDirect.iSeq + 1 < _stMoveDirect.listPos.Count)
			{
				_stMoveDirect.fTimeAni += (TutorialManager._fPlaySpeed * Time.deltaTime);
				STPos stCur = _stMoveDirect.listPos[_stMoveDirect.iSeq];
				float fRate = _stMoveDirect.fTimeAni / stCur.fTime;

				// 목표에 도달하지 않았을 때
				if (_stMoveDirect.fTimeAni < stCur.fTime)
				{
					STPos stNext = _stMoveDirect.listPos[_stMoveDirect.iSeq + 1];

					Vector2 v2AnchoredPosition = _stMoveDirect.rt.anchoredPosition;
					v2AnchoredPosition.x = stCur.x + ((stNext.x - stCur.x) * fRate);
					v2AnchoredPosition.y = stCur.y + ((stNext.y - stCur.y) * fRate);
					_stMoveDirect.rt.anchoredPosition = v2AnchoredPosition;
				}
				else
				{
					// Timer 초기화
					_stMoveDirect.fTimeAni = 0f;
					// 다음 주기로 넘어감
					_stMoveDirect.iSeq++;
					// 마지막 주기에 도달하고 다시 반복하는 것일시
					if (_stMoveDirect.iSeq + 1 == _stMoveDirect.listPos.Count)
					{
						if (_stMoveDirect.bRepeat)
						{
							_stMoveDirect.iSeq = 0;
						}
					}
					}
			}
		}
	}

	public void MoveDirect_SetEnable()
	{
		// Restarts the path from the first waypoint.
		_stMoveDirect.iSeq		= 0;
		_stMoveDirect.bEnable	= true;
	}

	public void MoveDirect_SetDisable()
	{
		_stMoveDirect.bEnable = false;
	}

	// MoveFlicker
	//====================================================================================================
	private void MoveFlicker_Start()
	{
		_stMoveFlicker._img = GetComponent<Image>();
	}

	private void MoveFlicker_Update()
	{
		// Fetches the Image again if it was missing at Start.
		if (null == _stMoveFlicker._img)
		{
			_stMoveFlicker._img = GetComponent<Image>();
		}

		if (_stMoveFlicker._bRun)
		{
			_stMoveFlicker._fTime += (TutorialManager._fPlaySpeed * Time.deltaTime);
			if (_stMoveFlicker._fTimeElapse <= _stMoveFlicker._fTime)
			{
				_stMoveFlicker._fTime = 0f;

				// Toggles Image.enabled, so the object blinks fully on and off rather than fading.
				_stMoveFlicker._img.enabled = !_stMoveFlicker._img.enabled;
			}
		}
	}

	public void MoveFlicker_SetEnable()
	{
		_stMoveFlicker._bRun = true;
	}

	public void MoveFlicker_SetDisable()
	{
		_stMoveFlicker._bRun = false;
	}

	// MoveRotate
	//====================================================================================================
	private void MoveRotate_Start()
	{
		// The origin angle is read once at Start; later rotations are all measured from it.
		_stMoveRotate.fOriginAngleZ = transform.localEulerAngles.z;
	}

	private void MoveRotate_Update()
	{
		// An angle of 0 keeps resetting the Z rotation to the origin.
		if(0f != _stMoveRotate.fAngle)
		{
			switch (_stMoveRotate.eSide)
			{
			case E_SIDE.UP_DOWN:
				if (_stMoveRotate.bSide)
				{
					_stMoveRotate.fTime += (TutorialManager._fPlaySpeed * Time.deltaTime * _stMoveRotate.fVelocity);
					if (1f <= _stMoveRotate.fTime)
					{
						_stMoveRotate.fTime = 1f;
						_stMoveRotate.bSide = false;
					}
				}
				else
				{
					_stMoveRotate.fTime -= (TutorialManager._fPlaySpeed * Time.deltaTime * _stMoveRotate.fVelocity);
					if (0 >= _stMoveRotate.fTime)
					{
						_stMoveRotate.fTime = 0;
						_stMoveRotate.bSide = true;
					}
				}
				break;
			case E_SIDE.UP:
					{
						_stMoveRotate.fTime += (TutorialManager._fPlaySpeed * Time.deltaTime * _stMoveRotate.fVelocity);
						if (1f <= _stMoveRotate.fTime)
						{
							_stMoveRotate.fTime = 0f;
						}
					}
				break;
			case E_SIDE.DOWN:
					{
						_stMoveRotate.fTime -= (TutorialManager._fPlaySpeed * Time.deltaTime * _stMoveRotate.fVelocity);
						if (0f >= _stMoveRotate.fTime)
						{
							_stMoveRotate.fTime = 1f;
						}
					}
				break;
			}

			Vector3 v3EulerAngles = transform.localEulerAngles;
			// Example: origin 10, fAngle 30 and fTime 0.5 give z = 25.
			v3EulerAngles.z = _stMoveRotate.fOriginAngleZ + _stMoveRotate.fAngle * _stMoveRotate.fTime;
			transform.localEulerAngles = v3EulerAngles;
		}
		else
		{
			Vector3 v3EulerAngles = transform.localEulerAngles;
			v3EulerAngles.z = _stMoveRotate.fOriginAngleZ;
			transform.localEulerAngles = v3EulerAngles;
		}
	}

	// MoveShake
	//====================================================================================================
	private void MoveShake_Start()
	{
		_stMoveShake.v3Default = transform.localPosition;
	}

	private void MoveShake_Update()
	{
		if (0f < _stMoveShake.fContinousTime)
		{
			// Once the duration has elapsed the method returns before moving, so the object stays
			// where the last shake frame put it.
			_stMoveShake.fTime += (TutorialManager._fPlaySpeed * Time.deltaTime);
			if (_stMoveShake.fTime >= _stMoveShake.fContinousTime)
			{
				return;
			}
		}

		// insideUnitSphere scaled by fStrength gives an offset of up to fStrength on x, y and z
		// alike.
		Vector3 v3Temp = _stMoveShake.v3Default + UnityEngine.Random.insideUnitSphere * _stMoveShake.fStrength;
		transform.localPosition = v3Temp;
	}

	public void MoveShake_SetEnable()
	{
	}

	public void MoveShake_SetDisable()
	{
	}

	// Sibling
	//====================================================================================================
	private void Sibling_Start()
	{
	}

	private void Sibling_Update()
	{
	}

	public void Sibling_SetEnable()
	{
		if (string.IsNullOrEmpty(_strGameObject)) return;

		// The move runs as a coroutine, so it finishes after SetEnable returns.
		StartCoroutine(CoSibling_SetEnable());
	}

	public IEnumerator CoSibling_SetEnable()
	{
		// GameObject.Find returns only active objects whose name matches.
		GameObject goTemp = GameObject.Find(_strGameObject);
		if (null == goTemp)
		{
			Debug.Log(string.Format("Tutorial Sibling({0}) is None!!", _strGameObject));
			yield break;
		}

		iTween itween = goTemp.GetComponent<iTween>();
		while (null != itween)
		{
			yield return null;
		}

		// The old parent, sibling index, anchored position and scale are recorded before the move
		// so Sibling_SetDisable can restore them.
		_stSibling._trTarget		= goTemp.transform;
		_stSibling._trParentOld		= _stSibling._trTarget.parent;
		_stSibling._iSiblingOld		= _stSibling._trTarget.GetSiblingIndex();
		RectTransform rtOld			= _stSibling._trTarget.GetComponent<RectTransform>();
		if (null != rtOld)
		{
			_stSibling._anchoredPositionOld = rtOld.anchoredPosition;
		}
		_stSibling._v3ScaleOld		= _stSibling._trTarget.localScale;
		// Keeps the world position while making the target a child of this tutorial object.
		_stSibling._trTarget.SetParent(this.transform, true);

		if (false == _bDisuseButton)
		{
			// Checks in order: a Button on the target, then a Toggle on it, then the first Button
			// found among its children.
			Button btn = _stSibling._trTarget.GetComponent<Button>();
			if (null != btn)
			{
				SetButton(btn);
				yield break;
			}
			else
			{
				// Toggle
				_stSibling._toggle = _stSibling._trTarget.GetComponent<Toggle>();
				if (null != _stSibling._toggle)
				{
					// Changing the toggle calls the current page's ClickToggleNextPage.
					_stSibling._actionToggle = TutorialManager.GetPageCur().GetComponent<TutorialPage>().ClickToggleNextPage;
					_stSibling._toggle.onValueChanged.AddListener(_stSibling._actionToggle);

					// CanvasGroup 가 있다면 지워줌
					CanvasGroup canvarsGroup = _stSibling._toggle.gameObject.GetComponent<CanvasGroup>();
					if (null != canvarsGroup)
					{
						DestroyObject(canvarsGroup);
					}
					yield break;
				}
				else
				{
					Button[] aBtn = _stSibling._trTarget.GetComponentsInChildren<Button>();
					if (0 < aBtn.Length)
					{
						SetButton(aBtn[0]);
						yield break;
					}
				}
			}
		}

		yield return null;
	}

	// Sibling 버튼이 클릭될경우 다음페이지로 넘어갈수 있도록 세팅 해줌 
	private void SetButton( Button btn )
	{
		_stSibling._button = btn;

		// Tutorial guide of TeamFormation
		if (_bSiblingOnEnterPointer)
		{
			// An EventTrigger is added only if none exists; an existing one is left unchanged and
			// gets no entry.
			if (null == _stSibling._button.gameObject.GetComponent<EventTrigger>())
			{
				EventTrigger eventTrigger = _stSibling._button.gameObject.AddComponent<EventTrigger>();
				EventTrigger.Entry entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerEnter;
				entry.callback.AddListener((eventdata) => { OnPointerEnter(eventdata); });
				// The new trigger's entry list holds just this pointer-enter entry.
				eventTrigger.triggers = new List<EventTrigger.Entry>();
				eventTrigger.triggers.Add(entry);
			}
		}
		else if (_bLongButton)
		{
			_stSibling._action = TutorialManager.GetPageCur().GetComponent<TutorialPage>().ClickNextPage;
			// Long-button mode expects the Button to be an NUIButton, and the cast throws
			// otherwise. Click listeners are set aside until Sibling_SetDisable, so only a long
			// press advances.
			NUIButton nuiButton = (NUIButton)_stSibling._button;
			nuiButton.onLongPress.AddListener(_stSibling._action);
			_stSibling._onClickOld = nuiButton.onClick;
			nuiButton.onClick = new Button.ButtonClickedEvent();
		}
		else
		{
			// Plain click mode: clicking the button calls the current page's ClickNextPage.
			_stSibling._action = TutorialManager.GetPageCur().GetComponent<TutorialPage>().ClickNextPage;
			_stSibling._button.onClick.AddListener(_stSibling._action);

			// NUIButton 을 보정해줌.
			NUIButton nuiButton = _stSibling._button.GetComponent<NUIButton>();
			if (null != nuiButton)
			{
				// In click mode, long-press listeners are set aside until Sibling_SetDisable and the
				// long-tap effect is dropped, so only a click advances.
				_stSibling._onLongPressOld = nuiButton.onLongPress;
				nuiButton.onLongPress = new NUIButton.ButtonLongPressedEvent();
				nuiButton.bUseLongtapEffect = false;
			}
		}

		// CanvasGroup 가 있다면 지워줌
		CanvasGroup canvarsGroup = _stSibling._button.gameObject.GetComponent<CanvasGroup>();
		if (null != canvarsGroup)
		{
			DestroyObject(canvarsGroup);
		}
	}

	/// <summary>
	/// Restores the target in this order. It is reactivated and reparented first, then its anchored
	/// position and scale are set back. The sibling index comes last, because reparenting makes it
	/// the last child.
	/// </summary>
	public void Sibling_SetDisable()
	{
		if(null == _stSibling._trTarget) return;

		_stSibling._trTarget.gameObject.SetActive(true);
		_stSibling._trTarget.SetParent(_stSibling._trParentOld);
		RectTransform rt = _stSibling._trTarget.GetComponent<RectTransform>();
		if(null != rt)
		{
			rt.anchoredPosition = _stSibling._anchoredPositionOld;
		}
		_stSibling._trTarget.localScale = _stSibling._v3ScaleOld;
		_stSibling._trTarget.SetSiblingIndex(_stSibling._iSiblingOld);

		// A non-null _action means a button mode was set up; otherwise only a toggle listener can
		// be pending.
		if (null != _stSibling._action)
		{
			if (_bLongButton)
			{
				NUIButton nuiButton = (NUIButton)_stSibling._button;
				nuiButton.onLongPress.RemoveListener(_stSibling._action);
				// Long-press mode: removes the page listener and puts back the original onClick
				// event.
				nuiButton.onClick = _stSibling._onClickOld;
			}
			else
			{
				// Click mode: removes the page listener and returns the saved long-press event to
				// any NUIButton.
				_stSibling._button.onClick.RemoveListener(_stSibling._action);
				NUIButton nuiButton = _stSibling._button.GetComponent<NUIButton>();
				if (null != nuiButton)
					nuiButton.onLongPress = _stSibling._onLongPressOld;

				// For the tutorial guide of TeamFormation
				if (_bSiblingOnEnterPointer)
				{
					EventTrigger eventTrigger = _stSibling._button.gameObject.GetComponent<EventTrigger>();
					if (null != eventTrigger)
					{
						DestroyObject(eventTrigger);
					}
				}

				_stSibling._button	= null;
				_stSibling._action	= null;
			}
		}
		else if(null != _stSibling._actionToggle)
		{
			_stSibling._toggle.onValueChanged.RemoveListener(_stSibling._actionToggle);
			_stSibling._toggle	= null;
			_stSibling._actionToggle	= null;
		}
	}

	// PointerEnter
	//====================================================================================================
	// TeamFormation GUIDE  
	public void OnPointerEnter(BaseEventData eventData)
	{
		Debug.LogCyan("OnPointerEnter");

		// Sibling 를 재활용 하기 때문에..
		if (false == _bDisuseButton)
		{
			if (_bSiblingOnEnterPointer)
			{
				EventTrigger eventTrigger = _stSibling._button.gameObject.GetComponent<EventTrigger>();
				if (null != eventTrigger)
				{
					DestroyObject(eventTrigger);
				}
			}
		}

		TutorialManager.NextPage();
	}

	// Sound
	//====================================================================================================
	protected override void __awake_Sound()
	{
		// -1 marks "no sound playing"; OnDisable, Sound_Update and Sound_SetPause check for it.
		_iSoundSlotId = -1;
	}

	void OnDisable()
	{
		if (-1 != _iSoundSlotId)
		{
			// A sound started by this object is stopped whenever the object is disabled.
			ga.util.SingletonMono<SoundManager>.instance.Stop(_iSoundSlotId, -1f);
		}
	}

	private void Sound_Start()
	{
	}

	/// <summary>
	/// Waits out the delay, plays the sound once, then keeps its speed in step with the tutorial.
	/// Example: a delay of 0.5 at play speed 2 starts the sound after about 0.25 s, and a delay of
	/// 0 starts it on the first frame.
	/// </summary>
	private void Sound_Update()
	{
		if (_stSound.bRun)
		{
			_stSound.fTime += TutorialManager._fPlaySpeed * Time.deltaTime;
			if (_fSoundDelay >= _stSound.fTime)
			{
				return;
			}

			_iSoundSlotId = ga.util.SingletonMono<SoundManager>.instance.Play(_iSoundId);
			_stSound.bRun = false;
		}

		// 20170831 sound 추가
		if (-1 != _iSoundSlotId)
		{
			// At play speed 2 or above the slot's speed is set to 0; below that it follows the
			// play speed, so 1.5 gives 1.5.
			if (TutorialManager._fPlaySpeed >= 2)
			{
				SoundOutputManager.SetSpeed(_iSoundSlotId, 0f);
			}
			else
			{
				SoundOutputManager.SetSpeed(_iSoundSlotId, TutorialManager._fPlaySpeed);
			}
		}
	}

	public void Sound_SetEnable()
	{
		_stSound.bRun = true;
	}

	public void Sound_SetDisable()
	{
		_stSound.bRun = false;
	}

	public void Sound_SetPause()
	{
		if (-1 != _iSoundSlotId)
		{
			ga.util.SingletonMono<SoundManager>.instance.Pause(_iSoundSlotId);
		}
	}

	public void Sound_SetResume()
	{
		if (0 != _iSoundSlotId)
		{
			ga.util.SingletonMono<SoundManager>.instance.Resume(_iSoundSlotId);
			_iSoundSlotId = -1;
		}
	}

	// SpriteAnimation
	//====================================================================================================
	private void SpriteAnimation_Start()
	{
	}

	/// <summary>
	/// Advances frames by subtracting each frame's duration, so leftover time carries over.
	/// Example: duration 0.5 and fTime 0.6 advance one frame and leave fTime at 0.1. A frame whose
	/// sprite is null sends the index back to 0.
	/// </summary>
	private void SpriteAnimation_Update()
	{
		if (null != _aSprite &&
			0 < _aSprite.Length)
		{
			_stSpriteAnimation.fTime += (TutorialManager._fPlaySpeed * Time.deltaTime);
			STSprite st = _aSprite[_stSpriteAnimation.iSeq];
			if (st.fTimeElapse < _stSpriteAnimation.fTime)
			{
				_stSpriteAnimation.iSeq++;
				_stSpriteAnimation.fTime -= st.fTimeElapse;
				if(_stSpriteAnimation.iSeq >= _aSprite.Length)
				{
					_stSpriteAnimation.iSeq = 0;
				}
				
				if(null == st.sprite)
				{
					_stSpriteAnimation.iSeq = 0;
				}

				AppUI.SetImage(_stSpriteAnimation.img, st.sprite, false);
			}
		}
	}

	public void SpriteAnimation_SetEnable()
	{
		// The Image fetched here is the one SpriteAnimation_Update writes to.
		_stSpriteAnimation.img		= GetComponent<Image>();
		_stSpriteAnimation.bRun		= true;
	}

	public void SpriteAnimation_SetDisable()
	{
		_stSpriteAnimation.bRun		= false;
	}

	// Text
	//====================================================================================================

	private void Text_Start()
	{
	}
	
	/// <summary>
	/// Typewriter step: at most one letter is appended per frame, because the timer is reset to 0
	/// rather than reduced by TYPING_SPEED. Each letter carries its own tags through Get.
	/// </summary>
	private void Text_Update()
	{
		if(_stText.bOneStep)
		{
			if(false == _stText.bWait)
			{
				_stText.fTime += TutorialManager._fPlaySpeed *  Time.deltaTime;
				if (_stText.TYPING_SPEED <= _stText.fTime)
				{
					_stText.fTime = 0f;
				}
				else
				{
					return;
				}

				_text.text += _stText.listLetter[_stText.iOneStep].Get();
				_stText.iOneStep++;
				// After the last letter the entry counts as done: bWait stops typing and iTextSeq
				// points at the next entry.
				if (_stText.listLetter.Count <= _stText.iOneStep)
				{
					_stText.bWait = true;
					_stText.iTextSeq++;
				}
			}
		}
	}

	/// <summary>
	/// Starts from entry 0. Typewriter mode builds the letter list from it; otherwise the whole
	/// entry is shown at once. A missing group opens an error popup under the object named
	/// "overlay".
	/// </summary>
	public void Text_SetEnable()
	{
		_stText.Reset();
		_stText.bRun = true;

		_text = GetComponent<Text>();
		_text.text = string.Empty;

		_stText.astrText = TutorialTextManager.GetGroup(_stText._iTextGroupId);
		if(null != _stText.astrText)
		{
			if(_stText.bOneStep)
			{
				MakeLetterList(_stText.astrText[_stText.iTextSeq]);
			}
			else
			{
				// Parsing 할 내용이 있을 수 있으니 LateUpdate 를 이용하도록 한다
				AppUI.SetText(_text, _stText.astrText[_stText.iTextSeq]);
			}
		}
		else
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "TutorialText TextGroupId is null\n" + _stText._iTextGroupId);
		}
	}

	public void Text_SetDisable()
	{
		_stText.Reset();
	}

	/// <summary>
	/// Handles each click on text. Example in typewriter mode with 2 entries: entry 0 finishes
	/// typing and iTextSeq becomes 1. A click then clears the text and starts typing entry 1, which
	/// leaves iTextSeq at 2 when it ends. The next click finds 2 &gt;= 2 and moves to the next
	/// page.
	/// </summary>
	private void Text_SetClick()
	{
		if (_stText.iTextSeq >= _stText.astrText.Length)
		{
			_stText.iTextSeq = 0;
			TutorialManager._this.GoNextPage();
			return;
		}

		if(_stText.bOneStep)
		{
			if(false == _stText.bWait)
			{
				// A click during typing sets bWait, shows the full text of entry 0 at once and
				// moves the index to 1.
				_stText.bWait = true;
				_stText.iTextSeq = 0;
				// Parsing 할 내용이 있을 수 있으니 LateUpdate 를 이용하도록 한다
				AppUI.SetText(_text, _stText.astrText[_stText.iTextSeq]);
				_stText.iTextSeq++;
			}
			else
			{
				// A click while waiting clears the text, and the index is kept across Reset, so
				// the letter list is rebuilt from the next entry of the group.
				int iTextSeq = _stText.iTextSeq;
				SetNextText();
				_stText.iTextSeq = iTextSeq;
				MakeLetterList(_stText.astrText[_stText.iTextSeq]);
			}
		}
		else
		{
			// Parsing 할 내용이 있을 수 있으니 LateUpdate 를 이용하도록 한다
			AppUI.SetText(_text, _stText.astrText[_stText.iTextSeq]);
			_stText.iTextSeq++;
		}
	}

	/// <summary>
	/// Clears the shown text and resets all typing progress, including iTextSeq back to 0.
	/// </summary>
	public void SetNextText()
	{
		AppUI.SetText(_text, string.Empty);
		_stText.Reset();
	}

	// MakeLetterList
	//====================================================================================================
	private void MakeLetterList(string strText)
	{
		List<string> listColor = new List<string>();
		List<int> listSize = new List<int>();
		int iLength = strText.Length;
		for(int i=0; i<iLength; )
		{
			string strLetter = strText.Substring(i, 1);
			if (0 == strLetter.CompareTo("<"))
			{
				// A closing tag is recognised by a slash right after the '<'; it must match an
				// open tag of the same kind in the stacks.
				int iSlash = strText.IndexOf("/", i);
				if (i + 1 == iSlash)
				{
					int iColor = strText.IndexOf("color", iSlash + 1);
					if (iSlash + 1 == iColor)
					{
						listColor.RemoveAt(listColor.Count - 1);
					}
					else
					{
						int iSize = strText.IndexOf("size", iSlash + 1);
						if (iSlash + 1 == iSize)
						{
							listSize.RemoveAt(listSize.Count -1);
						}
					}
					i = strText.IndexOf(">", i) + 1;
					continue;
				}

				// An opening colour tag: the value runs from just after '#' up to the next '>'.
				iSlash = strText.IndexOf("color=", i);
				if (i + 1 == iSlash)
				{
					int iStartColor = strText.IndexOf("#", i) + 1;
					i = strText.IndexOf(">", iStartColor);
					string strColor = strText.Substring(iStartColor, i - iStartColor);
					listColor.Add(strColor);
					i += 1;
					continue;
				}

				iSlash = strText.IndexOf("size=", i);
				if (i + 1 == iSlash)
				{
					// An opening size tag: the text between '=' and '>' must parse as an integer.
					int iStartSize = strText.IndexOf("=", i) + 1;
					i = strText.IndexOf(">", i);
					string strNumber = strText.Substring(iStartSize, i - iStartSize);
					int iSize = int.Parse(strNumber);
					listSize.Add(iSize);
					i += 1;
					continue;
				}
			}

			// A letter, or a '<' that begins no known tag, takes the innermost colour and size in
			// force.
			string strColor2 = string.Empty;
			if (0 < listColor.Count)
			{
				strColor2 = listColor[listColor.Count - 1];
			}
			int iSize2 = 0;
			if (0 < listSize.Count)
			{
				iSize2 = listSize[listSize.Count - 1];
			}
			_stText.listLetter.Add(new TutorialFunction.STLetter(strLetter, strColor2, iSize2));
			++i;
		}
	}

	// Normal
	//====================================================================================================
	public void	Start()
	{
		switch (_eMovement)
		{
		case E_TUTO_MOVEMENT.DIRECT:
			MoveDirect_Start();
			break;
		case E_TUTO_MOVEMENT.ROTATE:
			MoveRotate_Start();
			break;
		case E_TUTO_MOVEMENT.SHAKE:
			MoveShake_Start();
			break;
		case E_TUTO_MOVEMENT.FLICKER:
			MoveFlicker_Start();
			break;
		}

		switch (_eImageProcess)
		{
		case E_TUTO_IMAGE_PROCESS.ZOOM:
			IPZoom_Start();
			break;
		case E_TUTO_IMAGE_PROCESS.CHANGE_COLOR:
			IPChangeColor_Start();
			break;
		}

		if (_bText)
		{
			Text_Start();
		}

		if (_bSpriteAnimation)
		{
			SpriteAnimation_Start();
		}

		if (_bSound)
		{
			Sound_Start();
		}

		if(_bClickSpeedMenu)
		{
			ClickSpeedMenu_Start();
		}
	}

	private void Update()
	{
		// While paused nothing advances, and sound speed is not updated either.
		if (TutorialManager._this._bPauseAndResume) return;

		switch (_eMovement)
		{
		case E_TUTO_MOVEMENT.DIRECT:
			MoveDirect_Update();
			break;
		case E_TUTO_MOVEMENT.ROTATE:
			MoveRotate_Update();
			break;
		case E_TUTO_MOVEMENT.SHAKE:
			MoveShake_Update();
			break;
		case E_TUTO_MOVEMENT.FLICKER:
			MoveFlicker_Update();
			break;
		}

		switch (_eImageProcess)
		{
		case E_TUTO_IMAGE_PROCESS.ZOOM:
			IPZoom_Update();
			break;
		case E_TUTO_IMAGE_PROCESS.CHANGE_COLOR:
			IPChangeColor_Update();
			break;
		}

		if (_bText)
		{
			Text_Update();
		}

		if (_bSpriteAnimation)
		{
			SpriteAnimation_Update();
		}

		if (_bSound)
		{
			Sound_Update();
		}

		// The local image is retried each frame until it has been applied.
		if (_bLocalImage)
		{
			LocalImage_Update();
		}
	}

	/// <summary>
	/// Only text reacts to clicks; the other cases do nothing.
	/// </summary>
	public override void SetClick()
	{
		switch(_eMovement)
		{
		case E_TUTO_MOVEMENT.DIRECT:
			break;
		case E_TUTO_MOVEMENT.ROTATE:
			break;
		case E_TUTO_MOVEMENT.SHAKE:
			break;
		case E_TUTO_MOVEMENT.FLICKER:
			break;
		}
		switch(_eImageProcess)
		{
		case E_TUTO_IMAGE_PROCESS.ZOOM:
			break;
		case E_TUTO_IMAGE_PROCESS.CHANGE_COLOR:
			break;
		}
		if(_bText)
		{
			Text_SetClick();
		}
	}

	/// <summary>
	/// Turns on each configured feature. The sibling move completes later in its coroutine, and the
	/// local image is tried now and again in Update.
	/// </summary>
	public override void SetEnable()
	{
		switch (_eMovement)
		{
		case E_TUTO_MOVEMENT.DIRECT:
			MoveDirect_SetEnable();
			break;
		case E_TUTO_MOVEMENT.ROTATE:
			break;
		case E_TUTO_MOVEMENT.SHAKE:
			MoveShake_SetEnable();
			break;
		case E_TUTO_MOVEMENT.FLICKER:
			MoveFlicker_SetEnable();
			break;
		}

		switch (_eImageProcess)
		{
		case E_TUTO_IMAGE_PROCESS.ZOOM:
			IPZoom_SetEnable();
			break;
		case E_TUTO_IMAGE_PROCESS.CHANGE_COLOR:
			IPChangeColor_SetEnable();
			break;
		}

		if (_bText)
		{
			Text_SetEnable();
		}

		if (_bSpriteAnimation)
		{
			SpriteAnimation_SetEnable();
		}

		if (_bSound)
		{
			Sound_SetEnable();
		}

		if (_bSibling)
		{
			Sibling_SetEnable();
		}

		if(_bEffect)
		{
			Effect_SetEnable();
		}

		if (_bLocalImage)
		{
			LocalImage_SetEnable();
		}
	}

	/// <summary>
	/// Text is not reset here, so typed text stays as shown, and a rotation keeps running while
	/// Update is called.
	/// </summary>
	public override void SetDisable()
	{
		switch (_eMovement)
		{
		case E_TUTO_MOVEMENT.DIRECT:
			MoveDirect_SetDisable();
			break;
		case E_TUTO_MOVEMENT.ROTATE:
			break;
		case E_TUTO_MOVEMENT.SHAKE:
			MoveShake_SetDisable();
			break;
		case E_TUTO_MOVEMENT.FLICKER:
			MoveFlicker_SetDisable();
			break;
		}

		switch (_eImageProcess)
		{
		case E_TUTO_IMAGE_PROCESS.ZOOM:
			IPZoom_SetDisable();
			break;
		case E_TUTO_IMAGE_PROCESS.CHANGE_COLOR:
			IPChangeColor_SetDisable();
			break;
		}

		if (_bSpriteAnimation)
		{
			SpriteAnimation_SetDisable();
		}

		if (_bSound)
		{
			Sound_SetDisable();
		}

		if (_bSibling)
		{
			Sibling_SetDisable();
		}

		if(_bEffect)
		{
			Effect_SetDisable();
		}
	}

	// 추가로 연출이 끝나고 클릭도 넘어가기 전에 Pause 설정
	public override void SetPause ()
	{
		if(_bSound)
		{
			Sound_SetPause();
		}
	}

	// Pause 가 풀리길 바람.
	public override void SetResume ()
	{
		if(_bSound)
		{
			Sound_SetResume();
		}
	}
};
