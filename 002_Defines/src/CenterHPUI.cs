/*
 * Drives a center HP gauge for one side of the battle screen. It shows one tracked tank or field
 * object at a time and adds number icons for the others being tracked. AddCenterHP and
 * RemoveCenterHP only queue requests. Update drains at most one add and one delete per frame, and
 * only when the gauge and icon animations allow it. The head of _centerHPDataList is the entry
 * being displayed. Four delegate-driven state machines (gauge bar, main icon, add icon, delete
 * icon) each move on when their Animator clip reaches normalized time 1. SetHP and
 * __updateGaugeBar animate three layered fill bars, and CenterHPUIManager is consulted so this
 * side picks a thick or thin layout depending on the other side.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CenterHPUI : MonoBehaviour {

	/// <summary>
	/// Side of this gauge. It picks the enemy or ally number sprites (Left uses enemy), the damage
	/// effect coordinates and the thin Front bar offset, and it is passed to the manager so the
	/// manager can answer about the other side.
	/// </summary>
	public CenterHPUIType _type;
	/// <summary>
	/// Queried for whether the other side's UI is active or showing or hiding, and told to switch
	/// the other side's gauge bar when this side shows or finishes hiding.
	/// </summary>
	public CenterHPUIManager _centerHPMgr;

	// DamageEffect
	public GameObject		_goDamageEffect;
	/// <summary>
	/// Found under _goDamageEffect in Awake. When no Animator exists there, __playDamageEffect
	/// returns without doing anything.
	/// </summary>
	protected Animator 		_aniDamageEffect;

	// GaugeBar...
	public Animator			_gaugeBarAnimator;

	/// <summary>
	/// Three layers per layout. Real shows the rate now displayed. Back holds an older, higher rate
	/// and drains down to the current rate. Front shows the span gained by a positive SetHP and
	/// drains to zero. Every write updates the Thick and Thin copies together, so either layout
	/// shows the same values.
	/// </summary>
	public Image			_imgBackGaugeBar_Thick;
	public Image			_imgFrontGaugeBar_Thick;
	public Image			_imgRealGaugeBar_Thick;

	public Image			_imgBackGaugeBar_Thin;
	public Image			_imgFrontGaugeBar_Thin;
	public Image			_imgRealGaugeBar_Thin;

	/// <summary>
	/// SetShowHide toggles these masks and their child Images only while the mask object is active,
	/// so an inactive layout is left untouched.
	/// </summary>
	public Image			_imgMaskGaugeBar__Thick;
	public Image			_imgMaskGaugeBar__Thin;

	// MainIcon...
	public Animator 		_iconAnimator1;
	/// <summary>
	/// Two main icon slots alternate. The front one shows the displayed entry, while the other is
	/// used for the up/down and die/replace animations.
	/// </summary>
	public Image			_imgIcon1;
	public Image 			_imgNumber1;
	public Image			_imgFrame1;
	public Image 			_imgNoise1;

	public Animator 		_iconAnimator2;
	public Image			_imgIcon2;
	public Image 			_imgNumber2;
	public Image			_imgFrame2;
	public Image 			_imgNoise2;

	/// <summary>
	/// 0 selects slot 1 (_iconAnimator1, _imgIcon1) and 1 selects slot 2. Every ternary that picks
	/// an animator or image relies on only these two values.
	/// </summary>
	protected int			_iCurMainIcon;

	// AddIcon...
	public Animator			_addIconAnimator;
	public Image			_imgAddIcon;
	public Image 			_imgAddNumber;
	public Image			_imgAddFrame;
	public Image 			_imgAddNoise;

	/// <summary>
	/// Entry playing the add-icon animation. It joins _centerHPDataList only in __end_AddAddIcon.
	/// AddCenterHP checks it for duplicates, and it is cleared when an up/down swap ends.
	/// </summary>
	protected CenterHPData	_curAddData;

	// DelIcon...
	public Animator			_delIconAnimator;
	public Image			_imgDelIcon;
	public Image 			_imgDelNumber;
	public Image			_imgDelFrame;
	public Image 			_imgDelNoise;

	// BackIcon...
	public GameObject		_goBackIcon;
	public Image			_imgBackFrame;
	public Image			_imgBackNumber;

	// Arrow...
	public Image			_imgArrow;


	// CenterHP...
	[HideInInspector]
	public class CenterHPData
	{
		/// <summary>
		/// Number shown on the icon. It is allocated once per tank or object and cached on it, so
		/// the same target keeps its number if re-added.
		/// </summary>
		public int 			_iNumber;
		public Tank 		_tank;
		public FieldObject	_object;
		public Color		_colGaugeBar_Real;
		/// <summary>
		/// Rate the Back bar starts draining from once the show animation has finished and Real has
		/// filled.
		/// </summary>
		public float		_fStartRate = 1.0f;
	};

	/// <summary>
	/// Active entries. Callers treat index 0 as the entry to display after
	/// __sortCurCenterHPDataList. Update returns early while this is null, which is until the first
	/// AddCenterHP.
	/// </summary>
	protected List<CenterHPData> _centerHPDataList;
	/// <summary>
	/// Entry whose HP the Real bar shows. When it is null, __updateGaugeBar, SetHP and
	/// __getCurHPRate do nothing or return 0.
	/// </summary>
	protected CenterHPData		 _curCenterHPData;

	/// <summary>
	/// Next number to hand out. It starts at 1 because _iCenterAllocNumber of 0 means unallocated
	/// in AddCenterHP.
	/// </summary>
	protected int	 _iCurNumber = 1;
	
	/// <summary>
	/// Priority order used by __sortCurCenterHPDataList. With eNone no lookup runs, so the list is
	/// never reordered.
	/// </summary>
	public enum eFirstOrder
	{
		eNone = 0,
		eSelected,
		eSelTarget,//타겟기준
	};
	
	/// <summary>
	/// Set to eSelected by the arrow path and to eSelTarget by ChangedTarget.
	/// </summary>
	protected eFirstOrder _firstOrderType;
	
	// CenterHP...
	public enum CenterHPUIType
	{
		Left = 0,
		Right,
		CUR_TANK_HP = Left,
	};
	
	// HPGaugeBar...


	// HPArrow...
	protected CenterHPData		_selectedCeterHPData;

	// Pause...
	protected bool				_bIsPause;

	// Change...
	protected bool				_bChangeToOtherCenterHP;

	// add...
	protected List<CenterHPData>	_addCenterHPDataList;

	// del...
	protected List<CenterHPData>	_delCeterHPDataList;

	// Gauge...
	protected float				_fCurEmptyDelayTime = 1.0f;
	/// <summary>
	/// Rate captured when Real starts filling. Once the fill stops below full, it is passed to
	/// __setHP_For_Start to seed the Back bar.
	/// </summary>
	protected float				_fStartRate_For_Empty = 1.0f;
	protected float				_fStartRate_For_Fill = 1.0f;

	/// <summary>
	/// The switch sequence runs Real emptying, then Real filling. _bIsChangingGaugeBar marks a
	/// switch begun by __changeOtherCenterHP and blocks SetHP until the fill ends.
	/// </summary>
	protected bool				_bIsRealGaugeBarFilling;
	protected bool				_bIsRealGaugeBarEmpty;
	protected bool				_bIsBackGaugeBarEmpty;
	protected bool				_bIsFrontGaugeBarEmpty;
	protected bool				_bIsChangingGaugeBar;

	/// <summary>
	/// Countdown before the last remaining entry is hidden. RemoveCenterHP sets it to 1 second, and
	/// Update lowers it only while that entry's delete is pending.
	/// </summary>
	protected float				_fGaugeBarHideDelayTime;
	/// <summary>
	/// Drain speed that rises by 0.2 each frame once the delay is over. For example, three frames
	/// of 0.016 s remove 0.0032, 0.0064 and 0.0096 of fill, so drains speed up over time.
	/// </summary>
	protected float				_fCurGaugeFillAccel;


	// icon...

	protected void __changeCurrentMainIcon() {
		_iCurMainIcon += 1;
		if ( _iCurMainIcon == 2 ) {
			_iCurMainIcon = 0;
		}

		// Moves the new front slot to the end of its parent's children, so Unity UI draws it above
		// the other slot.
		Animator a = ( _iCurMainIcon == 0 ? _iconAnimator1 : _iconAnimator2 );
		a.gameObject.transform.SetAsLastSibling();
	}

	/// <summary>
	/// The back icon is shown only while two or more entries are active.
	/// </summary>
	protected void __onoffBackIcon() {
		if ( _centerHPDataList.Count > 1 ) {
			_goBackIcon.SetActive( true );
		} else {
			_goBackIcon.SetActive( false );
		}
	}

	/// <summary>
	/// The arrow is hidden when any check below fails. It shows only with two or more entries, no
	/// Real switch phase, no zero-HP drain, an idle or finished add icon and a settled main icon.
	/// </summary>
	protected void __onoffArrow() {
		if ( _centerHPDataList.Count < 2 ) {
			_imgArrow.gameObject.SetActive( false );
			return;
		}

		if ( _bIsRealGaugeBarEmpty || _bIsRealGaugeBarFilling ) {
			_imgArrow.gameObject.SetActive( false );
			return;
		}

		if ( __getCurHPRate() == 0 && _bIsBackGaugeBarEmpty ) {
			_imgArrow.gameObject.SetActive( false );
			return;
		}

		if ( _curAddIconState != eAddIconState.eNone && _curAddIconState != eAddIconState.eAdd_End ) {
			_imgArrow.gameObject.SetActive( false );
			return;
		}

		if ( _curMainIconState != eMainIconState.eShow_End ) {
			_imgArrow.gameObject.SetActive( false );
			return;
		}

		_imgArrow.gameObject.SetActive( true );
	}

	/// <summary>
	/// True only during the show or hide clips of the gauge bar.
	/// </summary>
	public bool IsShowingHideing() {
		if ( _curGaugeBarState == eGaugeBarState.eShow || _curGaugeBarState == eGaugeBarState.eHide ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// eShow_End and eChange also count as active, so the UI stays active between animations.
	/// </summary>
	public bool IsActiveHPUI() {
		if ( _curGaugeBarState == eGaugeBarState.eNone || _curGaugeBarState == eGaugeBarState.eHide_End ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Hides by disabling Image rendering and setting animator speed to 0 rather than deactivating
	/// objects. All state and clip positions stay as they are, and calling again with true resumes
	/// them at speed 1.
	/// </summary>
	public void SetShowHide( bool bShow ) {
		_bIsPause = !bShow;

		if ( _imgMaskGaugeBar__Thick.gameObject.activeSelf ) {
			_imgMaskGaugeBar__Thick.enabled = bShow;

			Image[] ary = _imgMaskGaugeBar__Thick.gameObject.GetComponentsInChildren< Image >();
			for ( int i = 0; i < ary.Length; ++i ) {
				ary[ i ].enabled = bShow;
			}
		}
		if ( _imgMaskGaugeBar__Thin.gameObject.activeSelf ) {
			_imgMaskGaugeBar__Thin.enabled = bShow;

			Image[] ary = _imgMaskGaugeBar__Thin.gameObject.GetComponentsInChildren< Image >();
			for ( int i = 0; i < ary.Length; ++i ) {
				ary[ i ].enabled = bShow;
			}
		}

		// icon...
		_imgIcon1.enabled		= bShow;
		_imgNumber1.enabled		= bShow;
		_imgFrame1.enabled		= bShow;
		_imgNoise1.enabled		= bShow;

		_imgIcon2.enabled		= bShow;
		_imgNumber2.enabled		= bShow;
		_imgFrame2.enabled		= bShow;
		_imgNoise2.enabled		= bShow;

		_imgAddIcon.enabled		= bShow;
		_imgAddNumber.enabled	= bShow;
		_imgAddFrame.enabled	= bShow;
		_imgAddNoise.enabled	= bShow;

		_imgDelIcon.enabled		= bShow;
		_imgDelNumber.enabled	= bShow;
		_imgDelFrame.enabled	= bShow;
		_imgDelNoise.enabled	= bShow;

		_imgBackFrame.enabled	= bShow;
		_imgBackNumber.enabled	= bShow;
		_imgArrow.enabled		= bShow;

		// Speed 0 freezes each Animator at its current frame. The normalizedTime checks in the
		// state updates then never reach 1 while paused.
		float fSpeed = ( _bIsPause ? 0.0f : 1.0f );

		_gaugeBarAnimator.speed = fSpeed;

		_iconAnimator1.speed 	= fSpeed;
		_iconAnimator2.speed 	= fSpeed;
		_addIconAnimator.speed 	= fSpeed;
		_delIconAnimator.speed 	= fSpeed;

		// Only hiding turns the effect off. Showing does not reactivate it, because
		// __playDamageEffect does that on the next hit.
		if ( !bShow ) {
			_goDamageEffect.SetActive( false );
		}
	}

	protected void __changeIcon( Image imgIcon, Image imgNumber, CenterHPData data ) {
		// Uses the tank's HP component when a tank is set, otherwise the object's, so at least one
		// of the two must be non-null.
		TankHP hp = ( data._tank != null ? data._tank._tankHP : data._object._objectHP );

		// Prefers the sprite already on the HP component. Otherwise the icon is loaded by number,
		// e.g. number 4 loads img/classicon_4.png through AppUI.
		if ( hp._sprClassIcon.sprite != null ) {
			imgIcon.sprite = hp._sprClassIcon.sprite;
		} else {
			int iIconIndex = hp.GetClassIconImgNumber();
			
			string spriteName = string.Format("classicon_{0}",iIconIndex);
			AppUI.SetImageByLocal(imgIcon.gameObject, "img/" + spriteName + ".png", false);
		}

		// The number sprite path ends in _iNumber. Number 3 on the Left side loads
		// SpecialGauge_num_enemy3, and on the Right side SpecialGauge_num_ally3.
		if ( _type == CenterHPUIType.Left ) {
			imgNumber.sprite = (Sprite)Resources.Load(string.Format("prefab/Scene/SBattle/SpecialGauge/SpecialGauge_num_enemy{0}", data._iNumber), typeof(Sprite));
		} else {
			imgNumber.sprite = (Sprite)Resources.Load(string.Format("prefab/Scene/SBattle/SpecialGauge/SpecialGauge_num_ally{0}", data._iNumber), typeof(Sprite));
		}
	}

	protected void __changeMainIcon( int iMainIconIndex, CenterHPData data ) {
		if ( iMainIconIndex == 0 ) {
			__changeIcon( _imgIcon1, _imgNumber1, data );
		} else {
			__changeIcon( _imgIcon2, _imgNumber2, data );
		}
	}

	/// <summary>
	/// Finds the preferred entry by the current priority chain and moves it to index 0. It returns
	/// true only when an entry actually moved. Found at index 0, not found (-1) and eNone mode all
	/// return false, and __changeOtherCenterHP then skips the switch animation.
	/// </summary>
	protected bool __sortCurCenterHPDataList() {
		int iIndex = -1;

		// eSelected tries the user selection, then the selected target, then the auto target, then
		// the nearest entry. eSelTarget tries the selected target first and the user selection
		// second.
		if ( _firstOrderType == eFirstOrder.eSelected ) {
			iIndex = __getCenterHPDataIndex_UserSelected();
			if ( iIndex < 0 ) {
				iIndex = __getCenterHPDataIndex_SelTarget();
				if ( iIndex < 0 ) {
					iIndex = __getCenterHPDataIndex_AutoTarget();
					if ( iIndex < 0 ) {
						iIndex = __getCenterHPDataIndex_Nearest();
					}
				}
			}
		} else if ( _firstOrderType == eFirstOrder.eSelTarget ) {
			iIndex = __getCenterHPDataIndex_SelTarget();
			if ( iIndex < 0 ) {
				iIndex = __getCenterHPDataIndex_UserSelected();
				if ( iIndex < 0 ) {
					iIndex = __getCenterHPDataIndex_AutoTarget();
					if ( iIndex < 0 ) {
						iIndex = __getCenterHPDataIndex_Nearest();
					}
				}
			}
		}

		// Removing and reinserting keeps the relative order of the other entries. For example,
		// [A,B,C] with C preferred becomes [C,A,B].
		if ( iIndex > 0 ) {
			CenterHPData data = _centerHPDataList[ iIndex ];
			_centerHPDataList.RemoveAt( iIndex );
			_centerHPDataList.Insert( 0, data );

			return true;
		}
		return false;
	}

	// damage...
	protected void __playDamageEffect( float fCurRate ) {
		if ( _aniDamageEffect == null ) {
			return;
		}

		// *ActiveUI*

		bool bActiveUI = _centerHPMgr.IsOtherHPUI_ActiveHPUI( _type );

		// With the other side inactive, the thick layout values set the world position. For
		// example, rate 0.5 on Left gives x = -222 + 249 = 27, and on Right 231 - 249 = -18, at y
		// 240 and scale 1.
		if ( !bActiveUI ) {
			Vector3 vPosition = Vector3.zero;
			
			if ( _type == CenterHPUIType.Left ) {
				float fPosX = ( -222 ) + ( fCurRate * 498.0f );
				vPosition.x = fPosX;
			} else {
				float fPosX = ( 231 ) + ( fCurRate * ( -498.0f ) );
				vPosition.x = fPosX;
			}
			vPosition.y = 240.0f;
			
			_goDamageEffect.transform.position = vPosition;
			
			_goDamageEffect.transform.localScale = Vector3.one;
		} else {
			Vector3 vPosition = Vector3.zero;
			
			if ( _type == CenterHPUIType.Left ) {
				float fPosX = ( -222 ) + ( fCurRate * 428.0f );
				vPosition.x = fPosX;
				vPosition.y = 252.5f;
			} else {
				float fPosX = ( 230.5f ) + ( fCurRate * ( -428.0f ) );
				vPosition.x = fPosX;
				vPosition.y = 224.0f;
			}
			
			_goDamageEffect.transform.localPosition = vPosition;
			
			_goDamageEffect.transform.localScale = Vector3.one * 0.7f;
		}

		_goDamageEffect.SetActive( true );

		_aniDamageEffect.Play( "gauge_damage_ani" );
	}

	/// <summary>
	/// Turns the effect off once the gauge_damage_ani clip has played through once.
	/// </summary>
	protected void __updateDamageEffect() {
		if ( _goDamageEffect.activeSelf ) {
			AnimatorStateInfo stateInfo = _aniDamageEffect.GetCurrentAnimatorStateInfo( 0 );
			if ( stateInfo.IsName( "gauge_damage_ani" ) ) {
				if ( stateInfo.normalizedTime >= 1.0f ) {
					_goDamageEffect.SetActive( false );
				}
			}
		}
	}

	
	// Unity...
	void Awake() {
		// Installs empty delegates first, so the first Change*State call can safely invoke the
		// previous state's end delegate.
		_startStateGaugeBar		= new startDelegateState_GaugeBar( __start_Default );
		_updateStateGaugeBar 	= new updateDelegateState_GaugeBar( __update_Default );
		_endStateGaugeBar		= new endDelegateState_GaugeBar( __end_Default );

		_startState_MainIcon	= new startDelegateState_MainIcon( __start_Default );
		_updateState_MainIcon 	= new updateDelegateState_MainIcon( __update_Default );
		_endState_MainIcon		= new endDelegateState_MainIcon( __start_Default );

		_startState_AddIcon		= new startDelegateState_AddIcon( __start_Default );
		_updateState_AddIcon 	= new updateDelegateState_AddIcon( __update_Default );
		_endState_AddIcon		= new endDelegateState_AddIcon( __end_Default );

		_startState_DelIcon		= new startDelegateState_DelIcon( __start_Default );
		_updateState_DelIcon 	= new updateDelegateState_DelIcon( __update_Default );
		_endState_DelIcon		= new endDelegateState_DelIcon( __end_Default );


		// The effect starts hidden, and __playDamageEffect activates it on each hit.
		_aniDamageEffect = _goDamageEffect.GetComponentInChildren< Animator >();
		_goDamageEffect.SetActive( false );
	}

	// Use this for initialization
	void Start() {
	}

	/// <summary>
	/// Advances the bar fills every frame. The first part runs the Real bar switch phases. The
	/// second part drains either Back or Front, never both in one frame, because Back is checked
	/// first.
	/// </summary>
	protected void __updateGaugeBar( float fDeltaTime ) {
		if ( _curCenterHPData == null ) {
			return;
		}

		if ( _bIsPause ) {
			return;
		}

		if ( _bIsChangingGaugeBar ) {
			// Emptying phase: Real drops 2 per second, so a full bar empties in 0.5 s. At zero the
			// displayed entry becomes the list head, the bar takes its color and the filling phase
			// begins.
			if ( _bIsRealGaugeBarEmpty ) {
				float fCurRate = _imgRealGaugeBar_Thick.fillAmount - ( fDeltaTime * 2.0f );
				if ( fCurRate <= 0.0f ) {
					fCurRate = 0.0f;

					_bIsRealGaugeBarEmpty = false;
					_curCenterHPData = _centerHPDataList[ 0 ];

					_bIsRealGaugeBarFilling = true;
					_fStartRate_For_Empty = __getCurHPRate();

					_imgRealGaugeBar_Thick.color = _curCenterHPData._colGaugeBar_Real;
					_imgRealGaugeBar_Thin.color = _curCenterHPData._colGaugeBar_Real;
				}

				_imgRealGaugeBar_Thick.fillAmount = fCurRate;
				_imgRealGaugeBar_Thin.fillAmount = fCurRate;

				// Back and Front stay at zero during the emptying phase, so only Real is visible
				// while the old entry's bar drains.
				_imgBackGaugeBar_Thick.fillAmount = 0.0f;
				_imgBackGaugeBar_Thin.fillAmount = 0.0f;
				
				_imgFrontGaugeBar_Thick.fillAmount = 0.0f;
				_imgFrontGaugeBar_Thin.fillAmount = 0.0f;

				_bIsBackGaugeBarEmpty = false;
			} else if ( _bIsRealGaugeBarFilling ) {
				float fNextRate = __getCurHPRate();
				float fCurRate = _imgRealGaugeBar_Thick.fillAmount + ( fDeltaTime * 2.0f );

				if ( fNextRate <= fCurRate ) {
					fCurRate = fNextRate;
					_bIsRealGaugeBarFilling = false;
					_bIsChangingGaugeBar = false;

					// A target below full HP gets a Back bar seeded from the captured rate, so the
					// remaining drain plays out. A full target skips this.
					if ( fNextRate < 1.0f ) {
						__setHP_For_Start( _fStartRate_For_Empty );
					}
				}

				_imgRealGaugeBar_Thick.fillAmount = fCurRate;
				_imgRealGaugeBar_Thin.fillAmount = fCurRate;
			}
		} else {
			float fNextRate = __getCurHPRate();
			// Outside a switch, filling is started only by __end_ShowGaugeBar after the gauge
			// appears. With a start rate of 1.0 and current HP at 0.6, Real fills to 0.6, then
			// Back is set to 1.0 and drains back to 0.6.
			if ( _bIsRealGaugeBarFilling ) {
				float fCurRate = _imgRealGaugeBar_Thick.fillAmount + ( fDeltaTime * 2.0f );
				if ( fNextRate <= fCurRate ) {
					fCurRate = fNextRate;
					_bIsRealGaugeBarFilling = false;

					if ( fNextRate < 1.0f ) {
						__setHP_For_Start( _fStartRate_For_Empty );
					}
				}

				_imgRealGaugeBar_Thick.fillAmount = fCurRate;
				_imgRealGaugeBar_Thin.fillAmount = fCurRate;
			}
		}
		
		// Back drain: after the 1 s delay, fill falls by the growing accel times delta until it
		// reaches the current HP rate, where it snaps and the accel resets.
		if ( _bIsBackGaugeBarEmpty ) {
			if ( _fCurEmptyDelayTime > 0.0f ) {
				_fCurEmptyDelayTime -= Time.deltaTime;
			}
			if ( _fCurEmptyDelayTime <= 0.0f ) {
				_fCurEmptyDelayTime = 0.0f;
				_fCurGaugeFillAccel += 0.2f;
				float fCurRate = _imgBackGaugeBar_Thick.fillAmount - ( _fCurGaugeFillAccel * fDeltaTime ) ;
				float fNextRate = __getCurHPRate();
				if ( fCurRate <= fNextRate ) {
					_bIsBackGaugeBarEmpty = false;
					fCurRate = fNextRate;
					
					_fCurGaugeFillAccel = 0.0f;
				}
				
				_imgBackGaugeBar_Thick.fillAmount = fCurRate;
				_imgBackGaugeBar_Thin.fillAmount = fCurRate;
			}
		} else if ( _bIsFrontGaugeBarEmpty ) {
			if ( _fCurEmptyDelayTime > 0.0f ) {
				_fCurEmptyDelayTime -= Time.deltaTime;
			}
			if ( _fCurEmptyDelayTime <= 0.0f ) {
				_fCurEmptyDelayTime = 0.0f;
				_fCurGaugeFillAccel += 0.2f;
				float fCurRate = _imgFrontGaugeBar_Thick.fillAmount - ( _fCurGaugeFillAccel * fDeltaTime ) ;
				if ( fCurRate <= 0.0f ) {
					_bIsFrontGaugeBarEmpty = false;
					fCurRate =0.0f;
					_fCurGaugeFillAccel = 0.0f;
				}
				
				_imgFrontGaugeBar_Thick.fillAmount = fCurRate;
				_imgFrontGaugeBar_Thin.fillAmount = fCurRate;
			}
		}
	}

	// Update is called once per frame
	void Update() {
		if ( _centerHPDataList == null ) {
			return;
		}

		if ( _bIsPause ) {
			return;
		}

		__updateDamageEffect();

		// add...
		if ( _addCenterHPDataList.Count > 0 ) {
			// When the gauge is not on screen, the first pending entry joins the list directly and
			// the gauge and main icon play their show animations. This waits while the other side
			// is mid show or hide.
			if ( _curGaugeBarState == eGaugeBarState.eNone || _curGaugeBarState == eGaugeBarState.eHide_End ) {
				// 중앙 경주 UI를 보여주는 도중에는 추가하지 않는다..
				if ( !_centerHPMgr.IsOtherHPUI_ShowingHideing( _type ) ) {
					CenterHPData data = _addCenterHPDataList[ 0 ];
					_centerHPDataList.Add( data );
					_addCenterHPDataList.RemoveAt( 0 );

					__sortCurCenterHPDataList();

					_curCenterHPData = _centerHPDataList[ 0 ];

					_imgRealGaugeBar_Thick.color = _curCenterHPData._colGaugeBar_Real;
					_imgRealGaugeBar_Thin.color = _curCenterHPData._colGaugeBar_Real;

					ChangeGaugeBarState( eGaugeBarState.eShow );

					// mainIcon...
					__changeMainIcon( _iCurMainIcon, _curCenterHPData );
					__changeMainIconState( eMainIconState.eShow );

					// Pushes the allocated number to the target's HP component, so its own class
					// icon shows the same number.
					TankHP hp = ( data._tank != null ? data._tank._tankHP : data._object._objectHP );
					if ( hp != null ) {
						hp.SetClassIconNumber( data._iNumber );
					}
				}
			} else if ( _curMainIconState == eMainIconState.eShow_End ) {
				if ( _curAddIconState == eAddIconState.eNone || _curAddIconState == eAddIconState.eAdd_End ) {
					CenterHPData data = _addCenterHPDataList[ 0 ];
					_addCenterHPDataList.RemoveAt( 0 );

					_curAddData = data;
					__changeAddIconState( eAddIconState.eAdd );

					TankHP hp = ( data._tank != null ? data._tank._tankHP : data._object._objectHP );
					if ( hp != null ) {
						hp.SetClassIconNumber( data._iNumber );
					}
				}
			}
		}

		// delete...
		if ( _delCeterHPDataList.Count > 0 ) {
			CenterHPData deleteData = _delCeterHPDataList[ 0 ];

			// For the last entry, the gauge hides only after the 1 s countdown and once no Real
			// switch or Back drain is running. Removing it empties the list and starts the gauge
			// and main icon hide animations.
			if ( _centerHPDataList.Count == 1 ) {
				if ( _centerHPDataList[ 0 ]._tank == deleteData._tank && _centerHPDataList[ 0 ]._object == deleteData._object ) {
					_fGaugeBarHideDelayTime -= Time.deltaTime;
					if ( !_bIsRealGaugeBarEmpty && !_bIsRealGaugeBarFilling && !_bIsBackGaugeBarEmpty && _fGaugeBarHideDelayTime <= 0.0f ) {
						_centerHPDataList.RemoveAt( 0 );
						_delCeterHPDataList.RemoveAt( 0 );

						_selectedCeterHPData = null;
						_curCenterHPData = null;

						ChangeGaugeBarState( eGaugeBarState.eHide );

						__changeMainIconState( eMainIconState.eHide );
					}
				}
			} else {
				// With several entries, deleting a non-displayed entry proceeds at once. Deleting
				// the displayed one waits for the bar phases and any delete-icon animation to
				// finish.
				bool bIsStateOk = true;
				
				if ( _curCenterHPData == deleteData ) { 
					if ( _bIsRealGaugeBarEmpty || _bIsRealGaugeBarFilling || _bIsBackGaugeBarEmpty ) {
						bIsStateOk = false;
					} else if ( _curDelIconState != eDelIconState.eNone && _curDelIconState != eDelIconState.eDel_End ) {
						bIsStateOk = false;
					}
				}
				
				if ( bIsStateOk ) {
					for ( int i = 0; i < _centerHPDataList.Count; ++i ) {
						if ( _centerHPDataList[ i ]._tank == deleteData._tank && _centerHPDataList[ i ]._object == deleteData._object ) {
							_centerHPDataList.RemoveAt( i );
						}
					}
					
					_delCeterHPDataList.RemoveAt( 0 );
					
					if ( _selectedCeterHPData == deleteData ) {
						_selectedCeterHPData = null;
					}
					
					// If the displayed entry was removed, the next preferred entry becomes current
					// and Real fills toward its rate from wherever the bar is. The main icon's Die
					// animation then brings in the new entry.
					if ( _curCenterHPData == deleteData ) {
						__sortCurCenterHPDataList();

						_curCenterHPData = _centerHPDataList[ 0 ];
						_imgRealGaugeBar_Thick.color = _curCenterHPData._colGaugeBar_Real;
						_imgRealGaugeBar_Thin.color = _curCenterHPData._colGaugeBar_Real;
						
						_bIsRealGaugeBarFilling = true;
						_bIsRealGaugeBarEmpty = false;
						_fStartRate_For_Empty = __getCurHPRate();
						
						// mainIcon...
						__changeMainIconState( eMainIconState.eHide );
					} else if ( _centerHPDataList.Count <= 0 ) {
						Animator ani = ( _iCurMainIcon == 0 ? _iconAnimator2 : _iconAnimator1 );
						ani.Play("NoState");
					} else {
						__changeIcon( _imgDelIcon, _imgDelNumber, deleteData );
						
						__changeDelIconState( eDelIconState.eDel );
					}
					
					// back...
					__onoffBackIcon();
				}
			}
		}

		// change...
		if ( _bChangeToOtherCenterHP ) {
			// A change request waits until no switch phase is running, the bar is not draining at
			// zero HP, and the add icon is idle. Until then the flag stays set.
			if ( !_bIsRealGaugeBarEmpty && !_bIsRealGaugeBarFilling ) {
				if ( __getCurHPRate() != 0 || !_bIsBackGaugeBarEmpty ) {
					if ( _curAddIconState == eAddIconState.eNone || _curAddIconState == eAddIconState.eAdd_End ) {
						__changeOtherCenterHP();
					}
				}
			}
		}

		// arrow...
		__onoffArrow();

		// *state*

		// gaugeBar...
		_updateStateGaugeBar( Time.deltaTime );

		// icon...
		_updateState_MainIcon( Time.deltaTime );
		_updateState_AddIcon( Time.deltaTime );
		_updateState_DelIcon( Time.deltaTime );

		__updateGaugeBar( Time.deltaTime );

		// check...
		__checkDestroyed();
	}

	// public...
	public void AddCenterHP( Tank tank, FieldObject obj, float fStartRate, Color colReal ) {
		if ( _centerHPDataList == null ) {
			_centerHPDataList = new List<CenterHPData>();
		}
		if ( _addCenterHPDataList == null ) {
			_addCenterHPDataList = new List<CenterHPData>();
		}
		if ( _delCeterHPDataList == null ) {
			_delCeterHPDataList = new List<CenterHPData>();
		}

		// same check...
		for ( int i = 0; i < _addCenterHPDataList.Count; ++i ) {
			if ( _addCenterHPDataList[ i ]._tank == tank && _addCenterHPDataList[ i ]._object == obj ) {
				return;
			}
		}
		if ( _curAddIconState == eAddIconState.eAdd && _curAddData != null && _curAddData._tank == tank && _curAddData._object == obj ) {
			return;
		}
		for ( int i = 0; i < _centerHPDataList.Count; ++i ) {
			if ( _centerHPDataList[ i ]._tank == tank && _centerHPDataList[ i ]._object == obj ) {
				return;
			}
		}

		// add...
		CenterHPData data = new CenterHPData();

		data._tank = tank;
		data._object = obj;
		data._fStartRate = fStartRate;
		data._colGaugeBar_Real = colReal;
		// A number already cached on the target is reused. Otherwise the target gets _iCurNumber
		// and caches it. For example, the first new targets get 1, 2, 3, and a target re-added
		// later keeps its old number.
		if ( tank != null && tank._iCenterAllocNumber > 0 ) {			// allocNum...
			data._iNumber = tank._iCenterAllocNumber;
		} else if ( obj != null && obj._iCenterAllocNumber > 0 ) {
			data._iNumber = obj._iCenterAllocNumber;
		} else {
			if ( tank != null ) {
				tank._iCenterAllocNumber = _iCurNumber;
			} else if ( obj != null ) {
				obj._iCenterAllocNumber = _iCurNumber;
			}
			
			data._iNumber	= _iCurNumber;
			
			_iCurNumber++;
		}

		_addCenterHPDataList.Add( data );
	}

	/// <summary>
	/// Queues a removal only for an active entry not already queued, matched by tank/object pair.
	/// Each new queued removal restarts the 1 s hide countdown.
	/// </summary>
	public void RemoveCenterHP( CenterHPData data ) {
		// same check...
		for ( int i = 0; i < _delCeterHPDataList.Count; ++i ) {
			if ( _delCeterHPDataList[ i ]._tank == data._tank && _delCeterHPDataList[ i ]._object == data._object ) {
				return;
			}
		}
		for ( int i = 0; i < _centerHPDataList.Count; ++i ) {
			if ( _centerHPDataList[ i ]._tank == data._tank && _centerHPDataList[ i ]._object == data._object ) {
				_delCeterHPDataList.Add( data );
				_fGaugeBarHideDelayTime = 1.0f;
				
				return;
			}
		}
	}

	// change...
	protected void __changeOtherCenterHP() {
		// The request is consumed even when nothing changes, for example with one entry or when
		// the preferred entry is already first.
		_bChangeToOtherCenterHP = false;

		if ( _centerHPDataList == null || _centerHPDataList.Count <= 1 ) {
			return;
		}

		// Starts a switch only if a different entry moved to the front. _curCenterHPData still
		// points to the old entry until Real has emptied in __updateGaugeBar.
		if ( __sortCurCenterHPDataList() ) {
			CenterHPData data = _centerHPDataList[ 0 ];
			
			_bIsChangingGaugeBar = true;

			_bIsRealGaugeBarEmpty = true;
			_fCurEmptyDelayTime = 0.0f;
			_fCurGaugeFillAccel = 0.0f;

			_bIsBackGaugeBarEmpty = false;
			_imgBackGaugeBar_Thick.fillAmount = 0.0f;
			_imgBackGaugeBar_Thin.fillAmount = 0.0f;

			_imgFrontGaugeBar_Thick.fillAmount = 0.0f;
			_imgFrontGaugeBar_Thin.fillAmount = 0.0f;

			// Flips the front slot and loads the new entry into it, then plays Up on that slot and
			// Down on the other.
			__changeCurrentMainIcon();
			__changeMainIcon( _iCurMainIcon, data );

			// iconui...
			__changeMainIconState( eMainIconState.eUp_Down );
		}
	}

	public void ChangeOtherCenterHP() {
		_bChangeToOtherCenterHP = true;
	}

	/// <summary>
	/// A selected target clears any arrow selection so the target takes priority. Either way the
	/// mode becomes target-first and a switch is requested.
	/// </summary>
	public void ChangedTarget() {
		if ( SBattle._this._uiAttack._targetRing.GetCurrentTargetState() == TankChaser.eTargetStateType.eSelTarget ) {
			_selectedCeterHPData = null;
		}

		_firstOrderType = eFirstOrder.eSelTarget;
		ChangeOtherCenterHP();
	}

	// public...
	public void ChangedSelectedCenterHPGauge() {
		if ( _centerHPDataList.Count < 2 ) {
			return;
		}

		_firstOrderType = eFirstOrder.eSelected;

		int iReckonIndex = 999;
		int iMaxIndex = 0;

		for ( int i = 0; i < _centerHPDataList.Count; ++i ) {
			if ( iMaxIndex < _centerHPDataList[ i ]._iNumber ) {
				iMaxIndex = _centerHPDataList[ i ]._iNumber;
			}
		}
		// For example, numbers [2 head, 5, 3, 1] give max 5 and start 3, with differences 2, 0 and
		// -2, so the entry numbered 3 is selected. If the head is 5, the start becomes 1 and entry
		// 1 is picked.
		int iReckonIndex_Original = ( _centerHPDataList[ 0 ]._iNumber == iMaxIndex ? 1 : _centerHPDataList[ 0 ]._iNumber + 1 );

		for ( int i = 1; i < _centerHPDataList.Count; ++i ) {
			int iCurIndex = _centerHPDataList[ i ]._iNumber - iReckonIndex_Original;
			
			// Negative differences are skipped. If every other number is below the start,
			// _selectedCeterHPData keeps its earlier value.
			if ( iCurIndex >= 0 && iCurIndex < iReckonIndex ) {
				iReckonIndex = iCurIndex;
				_selectedCeterHPData = _centerHPDataList[ i ];
			}
		}

		ChangeOtherCenterHP();
	}

	/// <summary>
	/// Updates the bars for the displayed tank only, and is ignored during a switch. Positive
	/// iDamage takes the Front branch and any other value takes the Back branch. The new rate is
	/// (current HP + iDamage) / max HP, clamped to 0 to 1.
	/// </summary>
	public void SetHP( Tank tank, int iDamage ) {
		if ( _curCenterHPData == null || _curCenterHPData._tank != tank ) {
			return;
		}

		if ( _bIsChangingGaugeBar ) {
			return;
		}

		if ( iDamage > 0.0f ) {
			// *Front*

			if ( _bIsFrontGaugeBarEmpty ) {
			} else {
				_bIsFrontGaugeBarEmpty = true;
				_fCurEmptyDelayTime = 1.0f;
				_fCurGaugeFillAccel = 0.0f;
				
				_bIsBackGaugeBarEmpty = false;
				_imgBackGaugeBar_Thick.fillAmount = 0.0f;
				_imgBackGaugeBar_Thin.fillAmount = 0.0f;
			}

			float fOriginalRate = tank._HP.GetRate();
			float fRate = Mathf.Clamp( ( (float)tank._HP.GetCurHP() + (float)iDamage ) / tank._HP.GetMaxHP(), 0.0f, 1.0f );
			
			// The Front bar is moved to the new rate. For example, rate 0.5 puts the thick bar at
			// x = -747 + 249 = -498. Its fill is the gap: max 1000, current 500 and iDamage 200
			// give 0.7 - 0.5 = 0.2, with Real at 0.7.
			float fPosX = ( -747.0f ) + ( fRate * 498.0f );
			Vector3 vPosition = _imgFrontGaugeBar_Thick.gameObject.transform.localPosition; 
			vPosition.x = fPosX;
			_imgFrontGaugeBar_Thick.gameObject.transform.localPosition = vPosition;
			
			if ( _type == CenterHPUIType.Left ) {
				fPosX = ( -635.5f ) + ( fRate * 428.0f );
			} else {
				fPosX = ( -635.0f ) + ( fRate * 428.5f );
			}
			vPosition = _imgFrontGaugeBar_Thin.gameObject.transform.localPosition; 
			vPosition.x = fPosX;
			_imgFrontGaugeBar_Thin.gameObject.transform.localPosition = vPosition;
			
			_imgFrontGaugeBar_Thick.fillAmount = fRate - fOriginalRate;
			_imgFrontGaugeBar_Thin.fillAmount = fRate - fOriginalRate;
			
			_imgRealGaugeBar_Thick.fillAmount = fRate;
			_imgRealGaugeBar_Thin.fillAmount = fRate;
		} else {
			// *Back*

			if ( _bIsBackGaugeBarEmpty ) {
			} else {
				_bIsBackGaugeBarEmpty = true;
				_fCurEmptyDelayTime = 1.0f;
				_fCurGaugeFillAccel = 0.0f;
				
				float fOriginalRate = tank._HP.GetRate();
				
				_imgBackGaugeBar_Thick.fillAmount = fOriginalRate;
				_imgBackGaugeBar_Thin.fillAmount = fOriginalRate;
				
				_bIsFrontGaugeBarEmpty = false;
				_imgFrontGaugeBar_Thick.fillAmount = 0.0f;
				_imgFrontGaugeBar_Thin.fillAmount = 0.0f;
			}
		
			float fRate = Mathf.Clamp( ( (float)tank._HP.GetCurHP() + (float)iDamage ) / tank._HP.GetMaxHP(), 0.0f, 1.0f );
			_imgRealGaugeBar_Thick.fillAmount = fRate;
			_imgRealGaugeBar_Thin.fillAmount = fRate;

			// The hit effect is placed at the new Real rate.
			__playDamageEffect( fRate );
		}
	}

	/// <summary>
	/// Same logic as the tank overload, reading the object's _iCurHP, GetMaxHP and GetHPRate. The
	/// Back branch here plays no damage effect.
	/// </summary>
	public void SetHP( FieldObject fieldObj, int iDamage ) {
		if ( _curCenterHPData == null || _curCenterHPData._object != fieldObj ) {
			return;
		}

		if ( _bIsChangingGaugeBar ) {
			return;
		}

		if ( iDamage > 0.0f ) {
			// *Front*
			
			if ( _bIsFrontGaugeBarEmpty ) {
			} else {
				_bIsFrontGaugeBarEmpty = true;
				_fCurEmptyDelayTime = 1.0f;
				_fCurGaugeFillAccel = 0.0f;
				
				_bIsBackGaugeBarEmpty = false;
				_imgBackGaugeBar_Thick.fillAmount = 0.0f;
				_imgBackGaugeBar_Thin.fillAmount = 0.0f;
			}
			
			float fOriginalRate = fieldObj.GetHPRate();
			float fRate = Mathf.Clamp( ( (float)fieldObj._iCurHP + (float)iDamage ) / fieldObj.GetMaxHP(), 0.0f, 1.0f );
			
			float fPosX = ( -747.0f ) + ( fRate * 498.0f );
			Vector3 vPosition = _imgFrontGaugeBar_Thick.gameObject.transform.localPosition; 
			vPosition.x = fPosX;
			_imgFrontGaugeBar_Thick.gameObject.transform.localPosition = vPosition;
			
			if ( _type == CenterHPUIType.Left ) {
				fPosX = ( -635.5f ) + ( fRate * 428.0f );
			} else {
				fPosX = ( -635.0f ) + ( fRate * 428.5f );
			}
			vPosition = _imgFrontGaugeBar_Thin.gameObject.transform.localPosition; 
			vPosition.x = fPosX;
			_imgFrontGaugeBar_Thin.gameObject.transform.localPosition = vPosition;
			
			_imgFrontGaugeBar_Thick.fillAmount = fRate - fOriginalRate;
			_imgFrontGaugeBar_Thin.fillAmount = fRate - fOriginalRate;
			
			_imgRealGaugeBar_Thick.fillAmount = fRate;
			_imgRealGaugeBar_Thin.fillAmount = fRate;
		} else {
			// *Back*
			
			if ( _bIsBackGaugeBarEmpty ) {
			} else {
				_bIsBackGaugeBarEmpty = true;
				_fCurEmptyDelayTime = 1.0f;
				_fCurGaugeFillAccel = 0.0f;
				
				float fOriginalRate = fieldObj.GetHPRate();
				
				_imgBackGaugeBar_Thick.fillAmount = fOriginalRate;
				_imgBackGaugeBar_Thin.fillAmount = fOriginalRate;
				
				_bIsFrontGaugeBarEmpty = false;
				_imgFrontGaugeBar_Thick.fillAmount = 0.0f;
				_imgFrontGaugeBar_Thin.fillAmount = 0.0f;
			}
			
			float fRate = Mathf.Clamp( ( (float)fieldObj._iCurHP + (float)iDamage ) / fieldObj.GetMaxHP(), 0.0f, 1.0f );
			_imgRealGaugeBar_Thick.fillAmount = fRate;
			_imgRealGaugeBar_Thin.fillAmount = fRate;
		}
	}

	/// <summary>
	/// The arrow button goes through the same number-cycling selection.
	/// </summary>
	public void OnClickArrowButton() {
		ChangedSelectedCenterHPGauge();
	}

	/// <summary>
	/// Moves every entry that tracks srcTank over to destTank. The current HP is first copied into
	/// both of destTank's HP holders, so the bar keeps its value after the swap.
	/// </summary>
	public void SuccessionCenterHP( Tank srcTank, Tank destTank ) {
		int iCount = _centerHPDataList.Count;
		CenterHPData data = null;
		for ( int i = 0; i < iCount; ++i ) {
			data = _centerHPDataList[ i ];

			if ( data._tank == srcTank ) {
				int iCurHP = data._tank._HP.GetCurHP();

				destTank._HP.SetCurHP( iCurHP );
				destTank._tankHP.SetHP( iCurHP );

				data._tank = destTank;
			}
		}
	}


	// *GaugeBar State Pattern...
	public enum eGaugeBarState
	{
		eNone = 0,
		eShow,
		eShow_End,
		eHide,
		eHide_End,
		eChange
	};

	protected delegate void startDelegateState_GaugeBar();
	protected delegate void updateDelegateState_GaugeBar( float fDeltaTime );
	protected delegate void endDelegateState_GaugeBar();

	/// <summary>
	/// Read by IsShowingHideing, IsActiveHPUI and Update to decide whether additions go straight in
	/// or go through the add icon.
	/// </summary>
	protected eGaugeBarState _curGaugeBarState;

	protected startDelegateState_GaugeBar	_startStateGaugeBar;
	protected updateDelegateState_GaugeBar	_updateStateGaugeBar;
	protected endDelegateState_GaugeBar		_endStateGaugeBar;

	/// <summary>
	/// Layout now shown. __start_ChangeGaugeBar compares it to decide whether a thick/thin
	/// transition clip is needed.
	/// </summary>
	protected enum eGaugeBarType
	{
		eThick = 0,
		eThin
	};

	protected eGaugeBarType _curGaugeBarType;

	/// <summary>
	/// Does nothing when the state is unchanged. Otherwise it runs the old state's end delegate,
	/// installs the new delegates and runs the new start. _curGaugeBarState already holds the new
	/// state while the old end delegate runs.
	/// </summary>
	public void ChangeGaugeBarState( eGaugeBarState state ) {
		if ( _curGaugeBarState == state ) {
			return;
		}
		
		_curGaugeBarState = state;
		
		// For example, leaving eShow runs __end_ShowGaugeBar, which starts the Real fill.
		_endStateGaugeBar();
		
		switch ( state ) {
		case eGaugeBarState.eNone:
			_startStateGaugeBar 	= new startDelegateState_GaugeBar( __start_Default );
			_updateStateGaugeBar	= new updateDelegateState_GaugeBar( __update_Default );
			_endStateGaugeBar		= new endDelegateState_GaugeBar( __end_Default );
			break;
		case eGaugeBarState.eShow:
			_startStateGaugeBar 	= new startDelegateState_GaugeBar( __start_ShowGaugeBar );
			_updateStateGaugeBar	= new updateDelegateState_GaugeBar( __update_ShowGaugeBar );
			_endStateGaugeBar		= new endDelegateState_GaugeBar( __end_ShowGaugeBar );
			break;
		case eGaugeBarState.eShow_End:
			_startStateGaugeBar 	= new startDelegateState_GaugeBar( __start_Default );
			_updateStateGaugeBar	= new updateDelegateState_GaugeBar( __update_Default );
			_endStateGaugeBar		= new endDelegateState_GaugeBar( __end_Default );
			break;
		case eGaugeBarState.eHide:
			_startStateGaugeBar 	= new startDelegateState_GaugeBar( __start_HideGaugeBar );
			_updateStateGaugeBar	= new updateDelegateState_GaugeBar( __update_HideGaugeBar );
			_endStateGaugeBar		= new endDelegateState_GaugeBar( __end_HideGaugeBar );
			break;
		case eGaugeBarState.eHide_End:
			_startStateGaugeBar 	= new startDelegateState_GaugeBar( __start_Default );
			_updateStateGaugeBar	= new updateDelegateState_GaugeBar( __update_Default );
			_endStateGaugeBar		= new endDelegateState_GaugeBar( __end_Default );
			break;
		case eGaugeBarState.eChange:
			_startStateGaugeBar 	= new startDelegateState_GaugeBar( __start_ChangeGaugeBar );
			_updateStateGaugeBar	= new updateDelegateState_GaugeBar( __update_ChangeGaugeBar );
			_endStateGaugeBar		= new endDelegateState_GaugeBar( __end_Default );
			break;
		}
		
		_startStateGaugeBar();
	}
	
	// gaugeBar...
	protected void __start_Default() {
	}
	protected void __update_Default( float fDeltaTime ) {
	}
	protected void __end_Default() {
	}
	
	/// <summary>
	/// Plays the thick show clip when the other side is inactive, otherwise the thin one. Back and
	/// Real are emptied, so the bar starts at zero and the later fill rises from there.
	/// </summary>
	protected void __start_ShowGaugeBar() {
		if ( !_centerHPMgr.IsOtherHPUI_ActiveHPUI( _type ) ) {
			_curGaugeBarType = eGaugeBarType.eThick;
			_gaugeBarAnimator.Play( "ThickShow" );

			// 비우다...
			_imgBackGaugeBar_Thick.fillAmount	= 0.0f;
			_imgRealGaugeBar_Thick.fillAmount 	= 0.0f;

			_imgBackGaugeBar_Thin.fillAmount	= 0.0f;
			_imgRealGaugeBar_Thin.fillAmount 	= 0.0f;
		} else {
			_curGaugeBarType = eGaugeBarType.eThin;
			_gaugeBarAnimator.Play( "ThinShow" );

			// 비우다...
			_imgBackGaugeBar_Thick.fillAmount	= 0.0f;
			_imgRealGaugeBar_Thick.fillAmount 	= 0.0f;
			
			_imgBackGaugeBar_Thin.fillAmount	= 0.0f;
			_imgRealGaugeBar_Thin.fillAmount 	= 0.0f;

			// change...
			if ( _centerHPMgr.IsOtherHPUI_ActiveHPUI( _type ) ) {
				_centerHPMgr.ChangeGaugeBar_OtherHPUI( _type );
			}
		}
	}
	/// <summary>
	/// Moves to eShow_End once either show clip has played through, which triggers
	/// __end_ShowGaugeBar.
	/// </summary>
	protected void __update_ShowGaugeBar( float fDeltaTime ) {
		AnimatorStateInfo stateInfo = _gaugeBarAnimator.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "ThickShow" ) || stateInfo.IsName( "ThinShow" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				ChangeGaugeBarState( eGaugeBarState.eShow_End );
			}
		}
	}
	/// <summary>
	/// Starts the Real fill toward the current rate, to be followed by the Back drain from the
	/// entry's start rate. _curCenterHPData must be set before eShow ends.
	/// </summary>
	protected void __end_ShowGaugeBar() {
		_bIsRealGaugeBarFilling = true;
		_fStartRate_For_Empty = _curCenterHPData._fStartRate;
	}

	/// <summary>
	/// The hide clip matches the layout implied by the other side's state at the moment of hiding.
	/// </summary>
	protected void __start_HideGaugeBar() {
		if ( !_centerHPMgr.IsOtherHPUI_ActiveHPUI( _type ) ) {
			_gaugeBarAnimator.Play( "ThickHide" );
		} else {
			_gaugeBarAnimator.Play( "ThinHide" );
		}
	}
	protected void __update_HideGaugeBar( float fDeltaTime ) {
		AnimatorStateInfo stateInfo = _gaugeBarAnimator.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "ThickHide" ) || stateInfo.IsName( "ThinHide" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				ChangeGaugeBarState( eGaugeBarState.eHide_End );
			}
		}
	}
	/// <summary>
	/// Runs once the hide clip ends. If the other side is still active, the manager is told to
	/// switch its gauge.
	/// </summary>
	protected void __end_HideGaugeBar() {
		if ( _centerHPMgr.IsOtherHPUI_ActiveHPUI( _type ) ) {
			_centerHPMgr.ChangeGaugeBar_OtherHPUI( _type );
		}
	}

	/// <summary>
	/// If the layout already matches what the other side's state calls for, it skips straight to
	/// eShow_End. Otherwise it records the new layout and plays the transition clip.
	/// </summary>
	protected void __start_ChangeGaugeBar() {
		if ( !_centerHPMgr.IsOtherHPUI_ActiveHPUI( _type ) ) {
			if ( _curGaugeBarType == eGaugeBarType.eThick ) {
				ChangeGaugeBarState( eGaugeBarState.eShow_End );
			} else {
				_curGaugeBarType = eGaugeBarType.eThick;
				_gaugeBarAnimator.Play( "ThinToThick" );
			}
		} else {
			if ( _curGaugeBarType == eGaugeBarType.eThin ) {
				ChangeGaugeBarState( eGaugeBarState.eShow_End );
			} else {
				_curGaugeBarType = eGaugeBarType.eThin;
				_gaugeBarAnimator.Play( "ThickToThin" );
			}
		}
	}

	/// <summary>
	/// Settles in eShow_End once the transition clip has played through.
	/// </summary>
	protected void __update_ChangeGaugeBar( float fDeltaTime ) {
		AnimatorStateInfo stateInfo = _gaugeBarAnimator.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "ThickToThin" ) || stateInfo.IsName( "ThinToThick" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				ChangeGaugeBarState( eGaugeBarState.eShow_End );
			}
		}
	}

	// *Icon State Pattern...
	protected enum eMainIconState
	{
		eNone = 0,
		eShow,
		eShow_End,
		eHide,
		eHide_End,
		eUp,
		eUp_Down,
		eChange
	};

	protected delegate void startDelegateState_MainIcon();
	protected delegate void updateDelegateState_MainIcon( float fDeltaTime );
	protected delegate void endDelegateState_MainIcon();
	
	protected eMainIconState 				_curMainIconState;
	
	protected startDelegateState_MainIcon	_startState_MainIcon;
	protected updateDelegateState_MainIcon	_updateState_MainIcon;
	protected endDelegateState_MainIcon		_endState_MainIcon;

	/// <summary>
	/// Unlike the gauge bar machine, the old end delegate runs before _curMainIconState is updated.
	/// </summary>
	protected void __changeMainIconState( eMainIconState state ) {
		if ( _curMainIconState == state ) {
			return;
		}

		_endState_MainIcon();
		
		_curMainIconState = state;
		
		switch ( state ) {
		case eMainIconState.eNone:
			_startState_MainIcon 	= new startDelegateState_MainIcon( __start_Default );
			_updateState_MainIcon	= new updateDelegateState_MainIcon( __update_Default );
			_endState_MainIcon		= new endDelegateState_MainIcon( __end_Default );
			break;
		case eMainIconState.eShow:
			_startState_MainIcon 	= new startDelegateState_MainIcon( __start_ShowMainIcon );
			_updateState_MainIcon	= new updateDelegateState_MainIcon( __update_ShowMainIcon );
			_endState_MainIcon		= new endDelegateState_MainIcon( __end_Default );
			break;
		case eMainIconState.eShow_End:
			_startState_MainIcon 	= new startDelegateState_MainIcon( __start_Default );
			_updateState_MainIcon	= new updateDelegateState_MainIcon( __update_Default );
			_endState_MainIcon		= new endDelegateState_MainIcon( __end_Default );
			break;
		case eMainIconState.eHide:
			_startState_MainIcon 	= new startDelegateState_MainIcon( __start_HideMainIcon );
			_updateState_MainIcon	= new updateDelegateState_MainIcon( __update_HideMainIcon );
			_endState_MainIcon		= new endDelegateState_MainIcon( __end_Default );
			break;
		case eMainIconState.eHide_End:
			_startState_MainIcon 	= new startDelegateState_MainIcon( __start_Default );
			_updateState_MainIcon	= new updateDelegateState_MainIcon( __update_Default );
			_endState_MainIcon		= new endDelegateState_MainIcon( __end_Default );
			break;
		case eMainIconState.eUp:
			_startState_MainIcon 	= new startDelegateState_MainIcon( __start_UpMainIcon );
			_updateState_MainIcon	= new updateDelegateState_MainIcon( __update_UpMainIcon );
			_endState_MainIcon		= new endDelegateState_MainIcon( __end_Default );
			break;
		case eMainIconState.eUp_Down:
			_startState_MainIcon 	= new startDelegateState_MainIcon( __start_UpDownMainIcon );
			_updateState_MainIcon	= new updateDelegateState_MainIcon( __update_UpDownMainIcon );
			_endState_MainIcon		= new endDelegateState_MainIcon( __end_Default );
			break;
		case eMainIconState.eChange:
			_startState_MainIcon 	= new startDelegateState_MainIcon( __start_Default );
			_updateState_MainIcon	= new updateDelegateState_MainIcon( __update_Default );
			_endState_MainIcon		= new endDelegateState_MainIcon( __end_Default );
			break;
		}
		
		_startState_MainIcon();
	}
	
	// icon...
	protected void __start_ShowMainIcon() {
		Animator ani = ( _iCurMainIcon == 0 ? _iconAnimator1 : _iconAnimator2 );
		ani.Play("Appear");
	}
	protected void __update_ShowMainIcon( float fDeltaTime ) {
		Animator ani = ( _iCurMainIcon == 0 ? _iconAnimator1 : _iconAnimator2 );

		AnimatorStateInfo stateInfo = ani.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "Appear" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				__changeMainIconState( eMainIconState.eShow_End );
			}
		}
	}

	/// <summary>
	/// The front slot plays Die. If entries remain, the list head is loaded into the back slot and
	/// posed at the end of its Down clip.
	/// </summary>
	protected void __start_HideMainIcon() {
		Animator ani = ( _iCurMainIcon == 0 ? _iconAnimator1 : _iconAnimator2 );
		ani.Play("Die");

		if ( _centerHPDataList.Count > 0 ) {
			int iSwapIcon = ( _iCurMainIcon == 0 ? 1 : 0 );
			__changeMainIcon( iSwapIcon, _centerHPDataList[ 0 ] );

			Animator ani1 = ( _iCurMainIcon == 0 ? _iconAnimator2 : _iconAnimator1 );
			ani1.Play( "Down", 0, 1.0f );
		}
	}
	/// <summary>
	/// When Die ends, the slots flip so the prepared slot rises with Up, and the dead slot is reset
	/// to NoState. With no entries left the icon ends hidden.
	/// </summary>
	protected void __update_HideMainIcon( float fDeltaTime ) {
		Animator ani = ( _iCurMainIcon == 0 ? _iconAnimator1 : _iconAnimator2 );

		AnimatorStateInfo stateInfo = ani.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "Die" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				if ( _centerHPDataList.Count > 0 ) {
					__changeCurrentMainIcon();
					__changeMainIcon( _iCurMainIcon, _centerHPDataList[ 0 ] );
					
					__changeMainIconState( eMainIconState.eUp );
					Animator ani1 = ( _iCurMainIcon == 0 ? _iconAnimator2 : _iconAnimator1 );
					ani1.Play( "NoState" );
				} else {
					__changeMainIconState( eMainIconState.eHide_End );
				}
			}
		}
	}

	/// <summary>
	/// Plays Up on the front slot and settles in eShow_End when it finishes.
	/// </summary>
	protected void __start_UpMainIcon() {
		Animator ani = ( _iCurMainIcon == 0 ? _iconAnimator1 : _iconAnimator2 );
		ani.Play( "Up" );
	}
	protected void __update_UpMainIcon( float fDeltaTime ) {
		Animator ani = ( _iCurMainIcon == 0 ? _iconAnimator1 : _iconAnimator2 );
		
		AnimatorStateInfo stateInfo = ani.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "Up" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				__changeMainIconState( eMainIconState.eShow_End );
			}
		}
	}

	/// <summary>
	/// The front slot rises with Up while the other slot plays Down, which gives the swap animation
	/// used by __changeOtherCenterHP.
	/// </summary>
	protected void __start_UpDownMainIcon() {
		if ( _iCurMainIcon == 0 ) {
			_iconAnimator1.Play("Up");
			_iconAnimator2.Play("Down");
		} else {
			_iconAnimator1.Play("Down");
			_iconAnimator2.Play("Up");
		}
	}
	/// <summary>
	/// Only the front slot's Up clip is watched. When it ends the back slot is reset and
	/// _curAddData is cleared, which ends the duplicate check in AddCenterHP.
	/// </summary>
	protected void __update_UpDownMainIcon( float fDeltaTime ) {
		Animator ani = ( _iCurMainIcon == 0 ? _iconAnimator1 : _iconAnimator2 );
		
		AnimatorStateInfo stateInfo = ani.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "Up" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				__changeMainIconState( eMainIconState.eShow_End );
				
				// 추가 아이콘 원위치로 돌리기...
				_curAddData = null;
				Animator ani1 = ( _iCurMainIcon == 0 ? _iconAnimator2 : _iconAnimator1 );
				ani1.Play( "NoState" );
			}
		}
		
	}

	// Add...
	protected enum eAddIconState
	{
		eNone = 0,
		eAdd,
		eAdd_End
	};
	
	protected delegate void startDelegateState_AddIcon();
	protected delegate void updateDelegateState_AddIcon( float fDeltaTime );
	protected delegate void endDelegateState_AddIcon();
	
	protected eAddIconState					_curAddIconState;
	
	protected startDelegateState_AddIcon	_startState_AddIcon;
	protected updateDelegateState_AddIcon	_updateState_AddIcon;
	protected endDelegateState_AddIcon		_endState_AddIcon;
	
	protected void __changeAddIconState( eAddIconState state ) {
		if ( _curAddIconState == state ) {
			return;
		}

		_endState_AddIcon();
		
		_curAddIconState = state;
		
		switch ( state ) {
		case eAddIconState.eNone:
			_startState_AddIcon 	= new startDelegateState_AddIcon( __start_Default );
			_updateState_AddIcon	= new updateDelegateState_AddIcon( __update_Default );
			_endState_AddIcon		= new endDelegateState_AddIcon( __end_Default );
			break;
		case eAddIconState.eAdd:
			_startState_AddIcon 	= new startDelegateState_AddIcon( __start_AddAddIcon );
			_updateState_AddIcon	= new updateDelegateState_AddIcon( __update_AddAddIcon );
			_endState_AddIcon		= new endDelegateState_AddIcon( __end_AddAddIcon );
			break;
		case eAddIconState.eAdd_End:
			_startState_AddIcon 	= new startDelegateState_AddIcon( __start_Default );
			_updateState_AddIcon	= new updateDelegateState_AddIcon( __update_Default );
			_endState_AddIcon		= new endDelegateState_AddIcon( __end_Default );
			break;
		}
		
		_startState_AddIcon();
	}
	
	// icon...
	protected void __start_AddAddIcon() {
		__changeIcon( _imgAddIcon, _imgAddNumber, _curAddData );
		_addIconAnimator.Play("OtherAppear");
	}
	/// <summary>
	/// Resets the add animator before entering eAdd_End, and that transition runs __end_AddAddIcon.
	/// </summary>
	protected void __update_AddAddIcon( float fDeltaTime ) {
		AnimatorStateInfo stateInfo = _addIconAnimator.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "OtherAppear" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				_addIconAnimator.Play( "NoState" );
				__changeAddIconState( eAddIconState.eAdd_End );
			}
		}
	}
	/// <summary>
	/// Only here does an added entry join the list. A switch is then requested, which brings it to
	/// the front only if the current priority prefers it.
	/// </summary>
	protected void __end_AddAddIcon() {
		_centerHPDataList.Add( _curAddData );

		// back...
		__onoffBackIcon();

		ChangeOtherCenterHP();
	}

	// Del...
	protected enum eDelIconState
	{
		eNone = 0,
		eDel,
		eDel_End
	};
	
	protected delegate void startDelegateState_DelIcon();
	protected delegate void updateDelegateState_DelIcon( float fDeltaTime );
	protected delegate void endDelegateState_DelIcon();
	
	protected eDelIconState 				_curDelIconState;
	
	protected startDelegateState_DelIcon	_startState_DelIcon;
	protected updateDelegateState_DelIcon	_updateState_DelIcon;
	protected endDelegateState_DelIcon		_endState_DelIcon;
	
	/// <summary>
	/// Same pattern as the other machines. Update waits for eNone or eDel_End before deleting the
	/// displayed entry.
	/// </summary>
	protected void __changeDelIconState( eDelIconState state ) {
		if ( _curDelIconState == state ) {
			return;
		}

		_endState_DelIcon();
		
		_curDelIconState = state;
		
		switch ( state ) {
		case eDelIconState.eNone:
			_startState_DelIcon 	= new startDelegateState_DelIcon( __start_Default );
			_updateState_DelIcon	= new updateDelegateState_DelIcon( __update_Default );
			_endState_DelIcon		= new endDelegateState_DelIcon( __end_Default );
			break;
		case eDelIconState.eDel:
			_startState_DelIcon 	= new startDelegateState_DelIcon( __start_DelDelIcon );
			_updateState_DelIcon	= new updateDelegateState_DelIcon( __update_DelDelIcon );
			_endState_DelIcon		= new endDelegateState_DelIcon( __end_DelDelIcon );
			break;
		case eDelIconState.eDel_End:
			_startState_DelIcon 	= new startDelegateState_DelIcon( __start_Default );
			_updateState_DelIcon	= new updateDelegateState_DelIcon( __update_Default );
			_endState_DelIcon		= new endDelegateState_DelIcon( __end_Default );
			break;
		}
		
		_startState_DelIcon();
	}
	
	// del icon...
	protected void __start_DelDelIcon() {
		_delIconAnimator.Play( "OtherDie" );
	}
	/// <summary>
	/// When the delete clip ends, the state settles in eDel_End and the animator is reset to
	/// NoState.
	/// </summary>
	protected void __update_DelDelIcon( float fDeltaTime ) {
		AnimatorStateInfo stateInfo = _delIconAnimator.GetCurrentAnimatorStateInfo( 0 );
		if ( stateInfo.IsName( "OtherDie" ) ) {
			if ( stateInfo.normalizedTime >= 1.0f ) {
				__changeDelIconState( eDelIconState.eDel_End );
				_delIconAnimator.Play( "NoState" );
			}
		}
	}
	protected void __end_DelDelIcon() {
	}

	/// <summary>
	/// Starts a Back drain from the given rate after a 1 s delay. It does nothing when a Back drain
	/// is already running or nothing is displayed. The accel is not reset here.
	/// </summary>
	protected void __setHP_For_Start( float fStartRate_For_Empty ) {
		if ( _curCenterHPData == null ) {
			return;
		}
		
		if ( _bIsBackGaugeBarEmpty ) {
			// Pass...
		} else {
			_bIsBackGaugeBarEmpty = true;
			_fCurEmptyDelayTime = 1.0f;
			
			_imgBackGaugeBar_Thick.fillAmount = fStartRate_For_Empty;
			_imgBackGaugeBar_Thin.fillAmount = fStartRate_For_Empty;
		}
	}

	// updatecheck...
	protected void __checkDestroyed() {
		for ( int i = 0; i < _centerHPDataList.Count; ++i ) {
			if ( _centerHPDataList[ i ]._tank != null ) {
				if ( _centerHPDataList[ i ]._tank.IsDead ) {
					RemoveCenterHP( _centerHPDataList[ i ] );
				}
			} else if ( _centerHPDataList[ i ]._object != null ) {
				if ( _centerHPDataList[ i ]._object.IsDead() ) {
					RemoveCenterHP( _centerHPDataList[ i ] );
				}
			}
		}
	}
	
	// utility...
	protected float __getCurHPRate() {
		if ( _curCenterHPData == null ) {
			return 0.0f;
		}
		
		float fHPRate = 0.0f;
		if ( _curCenterHPData._tank != null ) {
			fHPRate = _curCenterHPData._tank._HP.GetRate();
		} else if ( _curCenterHPData._object != null ) {
			fHPRate = _curCenterHPData._object.GetHPRate();
		}
		
		return fHPRate;
	}

	/// <summary>
	/// Matches both the tank and the object exactly, so an entry with a tank never matches a lookup
	/// by object alone. Both null returns -1.
	/// </summary>
	protected int __getCenterHPDataIndex( Tank tank, FieldObject obj ) {
		if ( tank == null && obj == null ) {
			return -1;
		}
		
		for ( int i = 0; i < _centerHPDataList.Count; ++i ) {
			if ( _centerHPDataList[ i ]._tank == tank && _centerHPDataList[ i ]._object == obj ) {
				return i;
			}
		}
		return -1;
	}
	protected int __getCenterHPDataIndex_UserSelected() {
		if ( _selectedCeterHPData != null ) {
			return __getCenterHPDataIndex( _selectedCeterHPData._tank, _selectedCeterHPData._object );
		}
		
		return -1;
	}
	/// <summary>
	/// Looks up the battle target ring's target only while the ring is in the selected-target
	/// state. The auto-target lookup below does the same for the auto-target state.
	/// </summary>
	protected int __getCenterHPDataIndex_SelTarget() {
		TankChaser a = SBattle._this._uiAttack._targetRing;
		if ( a != null ) {
			if ( a.GetCurrentTargetState() == TankChaser.eTargetStateType.eSelTarget ) {
				return __getCenterHPDataIndex( a._tank, a._fieldObject );
			}
		}
		return -1;
	}
	protected int __getCenterHPDataIndex_AutoTarget() {
		TankChaser a = SBattle._this._uiAttack._targetRing;
		if ( a != null ) {
			if ( a.GetCurrentTargetState() == TankChaser.eTargetStateType.eAutoTarget ) {
				return __getCenterHPDataIndex( a._tank, a._fieldObject );
			}
		}
		return -1;
	}
	/// <summary>
	/// Picks the entry nearest the player's selected tank by squared distance on the ground plane,
	/// with y zeroed. An object counts by its closest ray transform. It returns -1 with no selected
	/// tank or fewer than two entries.
	/// </summary>
	protected int __getCenterHPDataIndex_Nearest() {
		float fDist;
		float fReckonDist = 10000000000.0f;
		int iIndex = -1;
		CenterHPData gHPData = null;
		
		Vector3 tempV = Vector3.zero;

		Tank tank = SBattle._this._SelectTank;
		if ( tank == null ) {
			return -1;
		}
		
		if ( _centerHPDataList.Count > 1 ) {
			for ( int i = 0; i < _centerHPDataList.Count; ++i ) {
				gHPData = _centerHPDataList[ i ];
				
				if ( gHPData._tank != null ) {
					tempV = gHPData._tank.transform.position - tank.transform.position;
					tempV.y = 0.0f;
					// For example, an offset of (3, 5, 4) becomes (3, 0, 4), giving 9 + 16 = 25.
					// Squared values keep the order of real distances without a square root.
					fDist = tempV.sqrMagnitude;

					if ( fDist < fReckonDist ) {
						fReckonDist = fDist;
						iIndex = i;
					}
				} else if ( gHPData._object != null ) {
					List< Transform > list = gHPData._object.Get_RayPosTr_List();
					for ( int j = 0; j < list.Count; ++j ) {
						tempV = list[ j ].position - tank.transform.position;
						tempV.y = 0.0f;
						fDist = tempV.sqrMagnitude;

						if ( fDist < fReckonDist ) {
							fReckonDist = fDist;
							iIndex = i;
						}
					}
				}
			}
			
			return iIndex;
		}
		
		return -1;
	}
}
