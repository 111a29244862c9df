/*
 * Drives one parts-list cell. Awake loads lock, frame and rarity sprites once into static arrays
 * that every cell shares. Enter fills the grade stars, lock icon, selection frame, equip label,
 * rarity, development level and size from an adapter record, then starts CoImage, which shows the
 * icon after a delay. For set parts, the stats come from the member part chosen by
 * SPartsManage._this._eParts. OnClickDetail uses a flag on SPartsManage as a half-second guard
 * against repeated taps, then opens the parts detail sub-scene over the current screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class CellPartsManage : MonoBehaviour
{
	public NUIButton		_btnCell;				// 셀 클릭 하면 정보창이 뜨고
	public Button			_btnLock;				// 잠금 설정하는 버튼
	public Image			_imgStar;
	public Image			_imgRarity;				// 부품 Rarity Color표시
	public Image			_imgIcon;				// 부품 아이콘
	public Text				_txtDevLv;				// 부품의 등급(개발수준)
	public Text				_txtEquip;				// 장착중
	public Text				_txtSize;				// 부품 사이즈

	/// <summary>
	/// Awake fills three entries: 0 the plain frame, 1 the selected frame and 2 the equipped frame.
	/// </summary>
	static Sprite[]			_asprCell;				// Cell Image , 0 : NowClick 이미지 , 1 : Not Choose 이미지
	static Sprite[]			_asprLock;				// Lock Image / 0 = Lock On , 1 = Lock Off



	/// <summary>
	/// Each of the two rarity arrays holds five sprites at indices 0 to 4, loaded in Awake.
	/// </summary>
	static Sprite[]			_asprRarity;			// 부품 Rarity Color
	static Sprite[]			_asprRarity2;			// 확대 부품 Rarity Color

	private enum E_PARTS_GENRE_WEAPON
	{
		NEAR = 1,
		SHOTGUN = 2,
		PISTOL = 3,
		IMP = 4,
		PASTAR = 5,
		ROCKET,
		MISSILE = 7,
		SNIPER = 8,
	}

	private enum E_PARTS_GENRE_TOPLEG
	{
		TANK = 1,
		MULTY = 2,
		TWOLEG = 3,
		OPPOSITE = 4,
	}



	Defines.E_PARTS_TYPE	_ePartsType;
	
	[HideInInspector]
	public	bool			_bProtection;
	
	[HideInInspector]
	public bool				_bLock;

	public SPartsManage.EfficientAdapter.STData		_stData;


	Coroutine						_routine;

	// Awake
	void Awake()
	{
		// Only _asprLock is tested, but all four arrays are filled in the same block. The first
		// cell to wake loads them and later cells reuse them.
		if( null == _asprLock )
		{
			_asprLock = new Sprite[2];
			_asprLock[0] = AppUI.LoadSprite( "img/organize/locked" );
			_asprLock[1] = AppUI.LoadSprite( "img/organize/unlocked" );

			_asprCell = new Sprite[3];
			_asprCell[0] = AppUI.LoadSprite( "img/organize/cell_part 1" );
			_asprCell[1] = AppUI.LoadSprite( "img/organize/cell_part_select" );
			_asprCell[2] = AppUI.LoadSprite( "img/organize/cell_part_equiped" );

			_asprRarity = new Sprite[5];
			_asprRarity[0] = AppUI.LoadSprite( "img/common/rarity_p_c" );
			_asprRarity[1] = AppUI.LoadSprite( "img/common/rarity_p_r" );
			_asprRarity[2] = AppUI.LoadSprite( "img/common/rarity_p_hr" );
			_asprRarity[3] = AppUI.LoadSprite( "img/common/rarity_p_l" );
			_asprRarity[4] = AppUI.LoadSprite( "img/common/rarity_p_u" );

			_asprRarity2 = new Sprite[5];
			_asprRarity2[0] = AppUI.LoadSprite( "img/common/rarity_p_c2" );
			_asprRarity2[1] = AppUI.LoadSprite( "img/common/rarity_p_r2" );
			_asprRarity2[2] = AppUI.LoadSprite( "img/common/rarity_p_hr2" );
			_asprRarity2[3] = AppUI.LoadSprite( "img/common/rarity_p_l2" );
			_asprRarity2[4] = AppUI.LoadSprite( "img/common/rarity_p_u2" );

		}
	}

	//==================================================================
	// @ Desc	:	Data를 가져와 Parts Cell에 만약 Lock걸린게 있다면
	//				Lock을 셋팅해준다.
	// @ Date	:	2017-08-23
	// @ Param	:	SPartsManage.EfficientAdapter.STData
	//==================================================================
	public void Enter( SPartsManage.EfficientAdapter.STData stData )
	{
		gameObject.SetActive( true );

		_stData = stData;
		_ePartsType = stData.stParts.ePartsType;

		// Grade times 0.2 gives the fill; grade 3 fills 0.6 of the star image and grade 5 fills it
		// completely.
		_imgStar.fillAmount = _stData.stParts.iGrade * 0.2f;

		// 이미지 swap
		SetImage( stData.bChecked );

		// 만약 Lock 상태라면 Lock을 표시한다.
		AppUI.SetImage(_btnLock.image, _asprLock[ stData.bLock ? 0 : 1 ], true );

		// Cell Color 변경
		RedrawCellColor();

		// 장착여부
		SetEquipType();
		
		//각각의 레어리티를 세팅해준다.
		if( stData.stParts.ePartsType != E_PARTS_TYPE.SET )
			SetRarity( stData.stParts.eRarity );

		// The icon stays hidden until CoImage runs, so a reused cell does not show the previous
		// part's icon during the delay.
		_imgIcon.enabled = false;

		// If the part type matches no case, the level stays 0.
		int iDevLv = 0;
		switch( stData.stParts.ePartsType )
		{
		case Defines.E_PARTS_TYPE.WEAPON:
			{
				// 무기 파츠 Level 및 Exp를 뽑는다..!
				TankWeaponData.Param stWeapon = TeamDatabase.GetTankWeaponData( stData.stParts.iId );
				iDevLv = stWeapon.iDevelopLevel;

				AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( stWeapon, null, null ) );

				break;
			}

		case Defines.E_PARTS_TYPE.TOP:
			{
				// 무기 파츠 Level 및 Exp를 뽑는다..!
				TankTopData.Param stTop = TeamDatabase.GetTankTopData( stData.stParts.iId );
				iDevLv = stTop.iDevelopLevel;

				AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, stTop, null ) );
			}			
			break;

		case Defines.E_PARTS_TYPE.LEG:
			{
				// 무기 파츠 Level 및 Exp를 뽑는다..!
				TankLegData.Param stLeg = TeamDatabase.GetTankLegData( stData.stParts.iId );
				iDevLv = stLeg.iDevelopLevel;

				AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, null, stLeg ) );
			}
			break;

		// For a set, the three member ids are looked up, and the manager's current parts tab
		// decides which member's level is shown. The WEAPON branch leaves the size text for
		// CoImage to set.
		case E_PARTS_TYPE.SET :
			{
				int iWeapon, iTop, iLeg;
				iWeapon = iTop = iLeg = 0;
				TeamDatabase.GetTankPartsID_From_Set( ref iWeapon, ref iTop, ref iLeg, stData.stParts.iId );
				


				switch( SPartsManage._this._eParts )
				{
				case Defines.E_PARTS_TYPE.WEAPON:
					{
						TankWeaponData.Param stWeapon = TeamDatabase.GetTankWeaponData( iWeapon );
						iDevLv = stWeapon.iDevelopLevel;

						break;
					}

				case Defines.E_PARTS_TYPE.TOP:
					{
						TankTopData.Param stTop = TeamDatabase.GetTankTopData( iTop );
						iDevLv = stTop.iDevelopLevel;

						AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, stTop, null ) );
					}			
					break;

				case Defines.E_PARTS_TYPE.LEG:
					{
						TankLegData.Param stLeg = TeamDatabase.GetTankLegData( iLeg );
						iDevLv = stLeg.iDevelopLevel;

						AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, null, stLeg ) );
					}
					break;
				}

			}
			break;
		}

		// The label is text 11, a dot and the level; for example, level 4 gives "<text 11>.4".
		AppUI.SetText( _txtDevLv, TextManager.Get( 11, TextManager.E_TYPE.TEXT ).strText + "." + iDevLv );

		// The handle is kept so that Out can stop the coroutine if the cell is hidden before the
		// delay ends.
		_routine = StartCoroutine( CoImage() );
	}


	IEnumerator CoImage()
	{
		yield return new WaitForSeconds( Defines.Define.DRAW_ICON_TIME_IN_LIST );

		_imgIcon.enabled = true;

		switch( _stData.stParts.ePartsType )
		{
		case Defines.E_PARTS_TYPE.SET :
			{
				int iDevLv = 0;

				// The set record supplies the icon id. The member part supplies rarity, size,
				// stars and level, replacing what Enter wrote.
				TankSetData.Param stSet = TeamDatabase.GetTankSetData( _stData.stParts.iId );
				switch( SPartsManage._this._eParts )
				{
				case Defines.E_PARTS_TYPE.WEAPON:
					{
						int iWeaponId = 0;
						TeamDatabase.GetTankWeaponID_From_Set( ref iWeaponId, _stData.stParts.iId );
						TankWeaponData.Param Weapon = TeamDatabase.GetTankWeaponData( iWeaponId );

						// The icon path is "img/<icon id>_<texture number>.png".
						AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stSet.strIconId, _stData.stParts.iTextureNum ) );
						iDevLv = Weapon.iDevelopLevel;
						SetRarity( Weapon.eRarity );

						AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( Weapon, null, null ) );


						//굳이 부품 정보가 다를 수 있으니까
						_imgStar.fillAmount = Weapon.iGrade * 0.2f;
					}
					break;

				case Defines.E_PARTS_TYPE.TOP:
					{
						int iTopId = 0;
						TeamDatabase.GetTankTopID_From_Set( ref iTopId, _stData.stParts.iId );
						TankTopData.Param Top = TeamDatabase.GetTankTopData( iTopId );


						iDevLv = Top.iDevelopLevel;
						AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stSet.strIconId, _stData.stParts.iTextureNum ) );
						SetRarity( Top.eRarity );

						AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, Top, null ) );

						_imgStar.fillAmount = Top.iGrade * 0.2f;
					}
					break;

				case Defines.E_PARTS_TYPE.LEG:
					{
						int iLegId = 0;
						TeamDatabase.GetTankLegID_From_Set( ref iLegId, _stData.stParts.iId );
						TankLegData.Param Leg = TeamDatabase.GetTankLegData( iLegId );

						iDevLv = Leg.iDevelopLevel;
						AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stSet.strIconId, _stData.stParts.iTextureNum ) );
						SetRarity( Leg.eRarity );

						AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, null, Leg ) );

						_imgStar.fillAmount = Leg.iGrade * 0.2f;
					}
					break;
				}

				// This rewrites the level label with the chosen member part's level.
				AppUI.SetText( _txtDevLv, TextManager.Get( 11, TextManager.E_TYPE.TEXT ).strText + "." + iDevLv );
			}
			break;

		default:
			{
				// Parts that are not sets use their own icon id.
				AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", _stData.stParts.strIconId, _stData.stParts.iTextureNum ), true );

			}
			break;
		}
	}

	// Out
	public void Out()
	{
		gameObject.SetActive( false );

		if( null != _routine )
			StopCoroutine( _routine );
	}

	// 부품 등급에 따른 이미지 세팅
	public void SetRarity( Defines.E_PARTS_RARITY eRarity )
	{
		Sprite spr = SharedData.GetPartsRarity1( eRarity );

		AppUI.SetImage( _imgRarity, spr, true );
	}

	// 부품 이미지 변경
	public void SetImage(SOrganizeParts.EfficientAdapter.STData stData)
	{
		// 0 is the plain frame. Being clicked wins over being equipped, so an item that is both
		// gets frame 1, not 2.
		int	iColorType = 0;

		// 클릭됬다.
		if(stData.bNowClick)
		{
			iColorType = 1;
		}
		// 장착되어 있다.
		else if( stData.bEquiped )
		{
			iColorType = 2;
		}

		AppUI.SetImage(_btnCell.image, _asprCell[iColorType], true);
	}

	public void SetCellLockColor( bool bLock )
	{
		// A locked cell reuses the equipped frame sprite at index 2.
		AppUI.SetImage(_btnCell.image, _asprCell[ bLock ? 2 : 0 ] );
	}


	public void SetImage( bool bChecked )
	{
		AppUI.SetImage( _btnCell.image, _asprCell[ bChecked ? 1 : 0 ] );
	}


	//=====================================================================
	// @ desc	:	위에것에서 좀더 자세하게 분화
	// @ date	:	2017 - 09 - 02
	//=====================================================================
	public void SetLockForDestruction( bool bChecked )
	{
		// The lock button is disabled while the cell is checked, so a part marked for destruction
		// cannot have its lock changed.
		if( null != _btnLock )
			_btnLock.interactable = !bChecked;
	}


	// 부품 SetColor
	public void SetColor(bool bChecked)
	{
		if(bChecked)
		{
			AppUI.SetColor((MaskableGraphic)_btnCell.image, Color.red);
		}
		else
		{
			AppUI.SetColor((MaskableGraphic)_btnCell.image, Color.white);
		}
		

	}		

	// 장착 유무
	public void SetEquipType()
	{
		if( _stData.bEquiped)
		{
			AppUI.SetText( _txtEquip, TextManager.Get( (int)Constant_DB.TEXT.ORGANIZE_EQUIPED, TextManager.E_TYPE.TEXT ) );
		}
		else
		{
			AppUI.SetText( _txtEquip, string.Empty );
		}
	}



	public void RedrawCellColor()
	{
		// In DESTRUCTION, locked parts cannot be selected. KEEP leaves the current clickable state
		// unchanged, and every other state makes the cell clickable.
		switch( SPartsManage._this._eState )
		{
		case Defines.E_PARTSMANAGE_SCENE_STATE.DESTRUCTION :
			_btnCell.interactable = !_stData.bLock;
			break;

		case Defines.E_PARTSMANAGE_SCENE_STATE.KEEP :
			break;

		default :
			_btnCell.interactable = true;
			break;
		}


		if( null != _btnLock )
			AppUI.SetImage(_btnLock.image, _asprLock[ _stData.bLock ? 0 : 1 ], true );
	}


	//==============================================================================
	// @ desc	:	부품 파괴할 때 Explain Setting
	// @ Date	:	2017-09-02
	//==============================================================================
	public void SetDestructionColor(bool bChecked)
	{
		if(bChecked)
		{
			AppUI.SetColor((MaskableGraphic)_btnCell.image, Color.red);
		}
		else
		{
			AppUI.SetColor((MaskableGraphic)_btnCell.image, Color.white);
		}
		
	}


	// 버튼을 누르면 해당 셀의 자세한 Info를 생성한다.
	public bool OnClickDetail()
	{
		// The flag is shared by all cells through SPartsManage, so any second tap within 0.5
		// seconds is refused with false.
		if( SPartsManage._this._bPreventSameTime )
			return false;


		SPartsManage._this._bPreventSameTime = true;

		// Invoke finds PreventSameTime by its name as a string, so renaming that method stops the
		// flag from being cleared.
		Invoke( "PreventSameTime", 0.5f );

		// DESTRUCTION and KEEP attach the detail scene to the SPartsKeep screen; every other state
		// attaches it to SPartsManage.
		switch( SPartsManage._this._eState )
		{
		case E_PARTSMANAGE_SCENE_STATE.DESTRUCTION :
		case E_PARTSMANAGE_SCENE_STATE.KEEP :
			SPartsKeep._this.TweenOutObejcts();
			MoveAddSubScene( SPartsKeep._this.gameObject );
			break;

		default :
			SPartsManage._this.TweenOut( name );
			MoveAddSubScene( SPartsManage._this.gameObject );
			break;
		}

		return true;
	}


	void MoveAddSubScene( GameObject goParent )
	{
		Loading.ShowSpin( false );

		// Only DEFAULT and ALL_KEEP fill these two variables; any other keep mode leaves them
		// null.
		Defines.STPartsData stPartsData = null;
		Defines.TankParts	stParts = null;

		switch( SPartsManage._this._eKeep )
		{
		case Defines.E_PARTS_KEEP.DEFAULT :
			// The serial number is looked up in the owned parts table, and its part id is then
			// looked up in the parts definitions.
			stPartsData = SharedData.tableMyParts.Find( _stData.lPartsSn );
			stParts = TeamDatabase.tableParts.Find( stPartsData.iPartsId );
			break;

		case Defines.E_PARTS_KEEP.ALL_KEEP :
			stPartsData = SharedData.tableMyPartsKeep.Find( _stData.lPartsSn );
			stParts = TeamDatabase.tableParts.Find( stPartsData.iPartsId );
			break;
		}


		// The part id and this cell's record are stored on the shared manager.
		SPartsManage._this._iPartsId = stPartsData.iPartsId;
		SPartsManage._this._stLastCellData = _stData;

		// The sub-scene opens full screen and is not added to the stack. It receives the part
		// definition, part type, texture id and serial number.
		App.sceneManager.AddSubScene( goParent,												// 부모
										"SPartsDetail/SPartsDetail",							// 프리팹패스
										true,													// 풀 스크린여부
										false,													// 스택에 추가
										new object[]
										{
											stParts,								// 파츠 정보
											_ePartsType,
											stPartsData.iTextureId,
											_stData.lPartsSn 
										});


		// Only one overlay is hidden: the radar chart if it is on, otherwise the stats frame.
		if( SPartsManage._this._bIsRadarChartOn )
			SPartsManage._this._goChart.SetActive( false );
		else if( SPartsManage._this._bIsStatsFrameOn )
			SPartsManage._this._goFrame.SetActive( false );



	}



	public void AddListner(Func<RectTransform, bool> func)
	{
		_btnCell.onClick.AddListener(() => {
			func( GetComponent<RectTransform>() );
		});
	}
	public void AddListenerDetail(Func<bool> func2)
	{
		// The bool result of the long-press callback is ignored.
		_btnCell.onLongPress.AddListener(() => {
			func2();
		});
	}
	public void AddListenerLock(Func<SPartsManage.EfficientAdapter.STData, bool> func)
	{
		_btnLock.onClick.AddListener(() => {
			func( _stData );
		});
	}

	/// <summary>
	/// Runs through Invoke 0.5 seconds after OnClickDetail and lets taps through again.
	/// </summary>
	void PreventSameTime()
	{
		SPartsManage._this._bPreventSameTime = false;
	}



}
