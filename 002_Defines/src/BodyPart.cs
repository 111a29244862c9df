/*
 * Plays a timed sprite sequence on the attached Image. The sequence advances each frame while
 * running, and either loops or stops after one pass according to _eType. Enabling and disabling
 * the component starts and stops the sequence, gated by _bSpriteAnimation. With _bHaveSound set,
 * the sequence only advances while the sound slot in _iUnitSoundSlot reports a clip, and it
 * returns to the first sprite when that clip ends. A separate scale state, started by
 * Scale_SetEnable, moves a uniform localScale between its starting value and fScale.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using UnityEngine.UI;
using ga.util;

[ExecuteInEditMode]
[RequireComponent(typeof(Image))]
public class BodyPart : MonoBehaviour {
	//声明结构_STScale
	[Serializable] public class STScale {
		public E_SCALE_ACTION		eAction = E_SCALE_ACTION.NORMAL;
		[Range(0, 50)] public float			fScale = 2.0f;
		/// <summary>
		/// Time over which the scale value changes by fScale. With fScale 2, fTimeEpalse 3 and play
		/// speed 1, it moves about 0.67 per unscaled second, so from a base of 1 it reaches 2 after
		/// 1.5 seconds.
		/// </summary>
		public float				fTimeEpalse = 3.0f;
		[HideInInspector] public float				fScaleTemp = 0.0f;
		[HideInInspector] public float				fScaleBase = 0.0f;
		[HideInInspector] public float				fTime = 0;
		[HideInInspector] public bool				bRun = false;
		[HideInInspector] public bool				bReverse = false;
	}
	//声明结构_STSprite_动画图片时间
	[Serializable] public class STSprite {
		public Sprite sprite = null;
		public float fTimeElapse = 1.0f;
	}
	//声明结构_STSpriteAnimation_图像动画
	[Serializable] public class STSpriteAnimation {
		[HideInInspector] public int iSeq = 0;
		[HideInInspector] public float fTime = 0;
		[HideInInspector] public Image img = null;
		[HideInInspector] public bool bRun = false;
	}
	//声明枚举_E_SCALE_ACTION
	public enum E_SCALE_ACTION {
		NORMAL = 0,
		REPEAT,
		REPEAT_REVERSE,
	}
	//声明枚举_E_TYPE
	public enum E_TYPE {
		ONCE = 0,
		REPEAT,
	}
	//添加组件_结构_STScale
	[HideInInspector] public STScale			_stScale = new STScale();
	//添加组件_结构_STSpriteAnimation
	STSpriteAnimation		_stSpriteAnimation = new STSpriteAnimation();
	//添加组件_结构_STSprite_动画图片时间
	public bool		_bSpriteAnimation = true;
	public STSprite[]		_astSprite;
	//动画播放单次或者多次
	public E_TYPE			_eType = E_TYPE.REPEAT;
	//声音插件
	public bool				_bHaveSound = false;
	[HideInInspector] public int 					_iUnitSoundSlot = 0;
	/// <summary>
	/// Set once the sound slot has reported a clip, so the end of that clip can be told apart from
	/// a slot that has not started playing yet.
	/// </summary>
	bool				_bPlay;

	public static BodyPart _this {
		get;
		private set;
	}

	void Awake() {
		// Every instance overwrites this static, so with several body parts it refers to the last
		// one to run Awake.
		_this = this;
	}
	//初始执行程序区
	void Start () {
		if (_bSpriteAnimation)
			SpriteAnimation_Start();
	}
	//更新执行程序区
	void Update () {
		if (_bSpriteAnimation)
			SpriteAnimation_Update();
	}

	//物体或组件 激活后 执行程序区
	void OnEnable() {
		// Unity calls OnEnable before Start, so the sequence is already marked running when Start
		// fetches the Image.
		if (_bSpriteAnimation)
			SpriteAnimation_SetEnable();
	}
	//物体或组件 失活后 执行程序区
	void OnDisable() {
		if (_bSpriteAnimation)
			SpriteAnimation_SetDisable();
	}

	
	//Scale_Start之啥子执行区
	void Scale_Start() {
	}


	//Scale_Update之啥子执行区
	void Scale_Update() {
		//scale假
		if (!_stScale.bRun)
			return;

		//scale真
		if (!_stScale.bReverse)
			_stScale.fScaleTemp += TutorialManager._fPlaySpeed * _stScale.fScale * Time.unscaledDeltaTime / _stScale.fTimeEpalse;
		else
			_stScale.fScaleTemp -= TutorialManager._fPlaySpeed * _stScale.fScale * Time.unscaledDeltaTime / _stScale.fTimeEpalse;

		//在数值范围内啥子
		switch (_stScale.eAction) {
		// NORMAL grows once and holds at fScale. REPEAT jumps back to the base and grows again.
		// REPEAT_REVERSE bounces between the base and fScale by flipping bReverse at each end.
		case E_SCALE_ACTION.NORMAL:
			if (_stScale.fScaleTemp > _stScale.fScale)
				_stScale.fScaleTemp = _stScale.fScale;
			break;
		case E_SCALE_ACTION.REPEAT:
			if (_stScale.fScaleTemp > _stScale.fScale) {
				_stScale.fScaleTemp = _stScale.fScaleBase;
			}
			break;
		case E_SCALE_ACTION.REPEAT_REVERSE:
			if (!_stScale.bReverse) {
				if (_stScale.fScaleTemp > _stScale.fScale) {
					_stScale.fScaleTemp = _stScale.fScale;
					_stScale.bReverse = true;
				}
			} else {
				if (_stScale.fScaleTemp < _stScale.fScaleBase) {
					_stScale.fScaleTemp = _stScale.fScaleBase;
					_stScale.bReverse = false;
				}
			}
			break;
		}

		transform.localScale = new Vector3(_stScale.fScaleTemp, _stScale.fScaleTemp, _stScale.fScaleTemp);
	}

	//Scale_真啥子之方法区
	public void Scale_SetEnable() {
		_stScale.bRun = true;
		// The x scale at the moment of enabling becomes both the running value and the base that
		// the REPEAT modes return to.
		_stScale.fScaleTemp = transform.localScale.x;
		_stScale.fScaleBase = _stScale.fScaleTemp;
	}
	//Scale_假啥子之方法区
	public void Scale_SetDisable() {
		_stScale.bRun = false;
	}

	//sprinte啥子执行区
	void SpriteAnimation_Start() {
		_stSpriteAnimation.img = GetComponent<Image>();
		_stSpriteAnimation.img.raycastTarget = false;
		// Shows the current entry, index 0 on the first start, only when the array has one.
		if (_astSprite != null && _stSpriteAnimation.iSeq < _astSprite.Length)
			AppUI.SetImage(_stSpriteAnimation.img, _astSprite[_stSpriteAnimation.iSeq].sprite, true);
	}


	void SpriteAnimation_Update() {

		//sprite假啥子之return区
		if (!_stSpriteAnimation.bRun)
			return;

		//sprite真啥子之如果声音插件有了上位时，设置使动画播完一遍(因为wav单次播放只有一遍)
		if (_bHaveSound) {
			// With no slot assigned (0 or less), the sequence does not advance at all.
			if(0 < _iUnitSoundSlot) {
				int iClipIdx = SingletonMono<SoundManager>.instance.GetClipIdx_Form_SoundSlot(_iUnitSoundSlot);
				// Once the clip index drops to zero or below after having been positive, the slot
				// is cleared and the first sprite is shown. The sequence then holds until a new
				// slot is set.
				if (0 < iClipIdx)
					_bPlay = true;
				else {
					if (_bPlay) {
						_bPlay = false;
						Debug.LogError(iClipIdx + "   _iUnitSoundSlot " + (0 >= iClipIdx));
						_iUnitSoundSlot = 0;
						AppUI.SetImage(_stSpriteAnimation.img, _astSprite[0].sprite, true);
						return;
					}
				}
			}
			else
				return;
		}
		

		//sprite真
		if (_astSprite != null && _astSprite.Length > 0) {
			_stSpriteAnimation.fTime += Time.deltaTime;

			STSprite fTimeE = _astSprite[_stSpriteAnimation.iSeq];

			if (fTimeE.fTimeElapse < _stSpriteAnimation.fTime) {
				//sprite真在最大值    1
				_stSpriteAnimation.iSeq++;

				// Subtracting the duration instead of zeroing keeps the overshoot: with
				// fTimeElapse 1.0 and fTime 1.03, the next sprite starts at 0.03. At most one step
				// happens per frame.
				_stSpriteAnimation.fTime -= fTimeE.fTimeElapse;

				if (_stSpriteAnimation.iSeq >= _astSprite.Length) {
					_stSpriteAnimation.iSeq = 0;
					// ONCE stops running after the index wraps to 0; REPEAT keeps going.
					if (E_TYPE.ONCE == _eType) {
						_stSpriteAnimation.bRun = false;
					}
				}

				Sprite sp = fTimeE.sprite;
				// A null sprite entry restarts the sequence from index 0.
				if (null == sp)
					_stSpriteAnimation.iSeq = 0;
				
				AppUI.SetImage(_stSpriteAnimation.img, sp, true);
			}
		}
	}

	//sprite真
	public void SpriteAnimation_SetEnable() {
		_stSpriteAnimation.bRun = true;
	}
	//sprite假
	public void SpriteAnimation_SetDisable() {
		_stSpriteAnimation.bRun = false;
	}
}
