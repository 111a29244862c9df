/*
 * Drives one tank-part button on the organize screen. InstantiatePrefab creates, names and places
 * the button, and InitResources caches its child images. RenewalParts fills it from a team's slot,
 * and RenewalPartsForSetHagane fills it from a given part id. Both fill methods store the owned
 * part record or the catalog parameter, the texture number and the part type in fields. They then
 * rebind the long-press listener, so OnclickDetailOfPart can open the detail sub-scene from that
 * stored state. A tap goes to OnClickButton, which reads the slot from the last character of a
 * name and opens a part list or a fixed-team list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class btnParts : NUIObject
{
	Image			_imgIcon;
	Image			_imgRarity;
	RawImage		_imgStar;

	/// <summary>
	/// Static, so it is loaded once on the first InitResources call and shared by every button.
	/// </summary>
	private static Sprite[] _asprRarity = null;

	public Text _txtDevLv;
	public Text _txtSize;

	/// <summary>
	/// Set only when the shown part is found among the player's own parts; otherwise it is null and
	/// the matching catalog field below is set instead.
	/// </summary>
	Defines.STPartsData 			_stParts;
	TankWeaponData.Param 	_weapon;
	TankTopData.Param 		_top;
	TankLegData.Param 		_leg;

	Defines.E_PARTS_TYPE			_ePartsType;

	/// <summary>
	/// Texture variant of the shown part, used in the icon path and passed on to the detail scene.
	/// </summary>
	private int _iTextureNumber;

	public static GameObject InstantiatePrefab( GameObject goPrefab, GameObject goParent,Defines.E_TANK_PARTS ePartsType, float fPosX = 0, float fPosY = 0 )
	{
		GameObject goPartsPrefab = ( GameObject )GameObject.Instantiate( goPrefab );
		// The numeric suffix matters because OnClickButton parses the last character of the name
		// it receives as the slot index.
		goPartsPrefab.name = "btnParts" + ( int )ePartsType;
		goPartsPrefab.transform.SetParent( goParent.transform );
		
		// A position of (0,0) means none was given, and the button is laid out in a row at x = 151
		// + slot * 127, so slot 2 lands at x 405 with y fixed at 132. A caller therefore cannot
		// place a button exactly at the origin.
		if ( 0 == fPosX && 0 == fPosY )
		{
			AppUI.SetAnchoredPos( goPartsPrefab.GetComponent<RectTransform> (), 151 + ( ( int )ePartsType * 127 ), 132 );
		}
		else
		{ 
			AppUI.SetAnchoredPos( goPartsPrefab.GetComponent<RectTransform> (), fPosX, fPosY );
		}
		
		Text _txtType = goPartsPrefab.transform.FindChild ("type").GetComponent<Text>();
		
		// The EMPTY type has no case here, so its label text is left as the prefab has it.
		switch ( ePartsType )
		{
		case Defines.E_TANK_PARTS.WEAPON: AppUI.SetText( _txtType, TextManager.Get( 2018, TextManager.E_TYPE.TEXT ) ); break;
		case Defines.E_TANK_PARTS.TOP: AppUI.SetText( _txtType, TextManager.Get( 2016, TextManager.E_TYPE.TEXT ) ); break;
		case Defines.E_TANK_PARTS.LEG: AppUI.SetText( _txtType, TextManager.Get( 2017, TextManager.E_TYPE.TEXT ) ); break;
		}

		return goPartsPrefab;
	}

	public void InitResources()
	{
		if ( null == _asprRarity )
		{
			_asprRarity = new Sprite[ 5 ];
			_asprRarity[ 0 ] = AppUI.LoadSprite( "img/common/rarity_p_c" );
			_asprRarity[ 1 ] = AppUI.LoadSprite( "img/common/rarity_p_r" );
			_asprRarity[ 2 ] = AppUI.LoadSprite( "img/common/rarity_p_hr" );
			_asprRarity[ 3 ] = AppUI.LoadSprite( "img/common/rarity_p_l" );
			_asprRarity[ 4 ] = AppUI.LoadSprite( "img/common/rarity_p_u" );
		}
		
		// These lookups must run before either fill method, which writes into these images.
		_imgIcon		= transform.FindChild( "icon" ).GetComponent<Image>();
		_imgRarity		= transform.FindChild( "rarity" ).GetComponent<Image>();
		_imgStar 		= transform.FindChild( "stars" ).GetComponent<RawImage>();

		// When the tutorial limit id is 200, the button and all its children are greyed.
		if(TutorialLimitFunction._iLimitId == 200)
		{
			AppUI.SetGrayWithChild(gameObject);
		}
	}

	/// <summary>
	/// For WEAPON, TOP and LEG the stTeam argument is dereferenced, so the default null only works
	/// with EMPTY.
	/// </summary>
	public void RenewalParts( Defines.E_TANK_PARTS ePartsType, Defines.STTeamData stTeam = null )
	{
		int iDevLv = 0;

		Sprite sprStars5 = AppUI.LoadSprite( "img/common/stars5" );
		_imgStar.texture = sprStars5.texture;

		switch( ePartsType )
		{
		case Defines.E_TANK_PARTS.WEAPON:
		{
				Defines.STPartsData stParts;
				TankWeaponData.Param stWeapon;

				// The owned part is looked up by the slot's serial, and the weapon id comes from
				// that record. When no record is found, the team's stored weapon id is used,
				// unless the serial is -1, which means no weapon.
				stParts = SharedData.tableMyParts.Find(stTeam.lPartsWeaponSn);

				if (null != stParts)
				{
					stWeapon = TeamDatabase.GetTankWeaponData (stParts.iPartsId);
				}
				else if((-1L) != stTeam.lPartsWeaponSn)
				{
					 stWeapon = TeamDatabase.GetTankWeaponData(stTeam.iPartsWeaponId);
				}
				else
				{
					stWeapon = null;
				}

			if ( null != stWeapon )
			{
				int iTexNum = 0;

				if(null != stParts)
				{
					iTexNum = stParts.iTextureId;
				}
				else
				{
					iTexNum = stTeam.iWeaponTextureId;
				}

				_iTextureNumber = iTexNum;

				// The dummy weapon id hides the icon, stars and rarity instead of loading an icon.
				if( stWeapon.iId != Defines.Define.WEAPON_DUMMY_ID )
				{
					AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stWeapon.strIconId, iTexNum ) );
				}
				else
				{
					AppUI.SetTransparence( _imgIcon );
					AppUI.SetTransparence( _imgStar );
					AppUI.SetTransparence( _imgRarity );
				}

				// The star strip holds five stars and is clipped to grade/5 of its width, so grade
				// 3 gives 0.6 and shows three stars.
				AppUI.SetClip( _imgStar, new Vector2( stWeapon.iGrade * 0.2f, 1f ) );
				CallAtRarity( stWeapon.eRarity );
				_txtDevLv.gameObject.SetActive( true );

				iDevLv = stWeapon.iDevelopLevel;
			}
			else
			{
				// No weapon: zero stars, rarity NONE, and the development-level text is hidden.
				AppUI.SetClip( _imgStar, new Vector2( 0f, 1f ) );
				CallAtRarity( Defines.E_PARTS_RARITY.NONE );
				_txtDevLv.gameObject.SetActive( false );
				AppUI.SetTransparence( _imgIcon );
			}

			// Keeping the owned record lets the detail view pass its serial; without it, only the
			// catalog parameter is kept.
			if (null != stParts)
			{
				_stParts = stParts;
				_stParts.iPartsId = stParts.iPartsId;
			}
			else
			{
				_stParts = null;
				_weapon = stWeapon;
			}

			_ePartsType = Defines.E_PARTS_TYPE.WEAPON;
			AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( stWeapon, null, null ) );

		} break;
		case Defines.E_TANK_PARTS.TOP:
		{
			Defines.STPartsData stParts;
			TankTopData.Param stTop;

			stParts = SharedData.tableMyParts.Find( stTeam.lPartsTopSn );

			if( null != stParts )
			{
				stTop = TeamDatabase.GetTankTopData( stParts.iPartsId );
			}
			else
			{
				// Unlike the weapon slot, there is no -1 check here; the team's stored id is
				// always tried.
				stTop = TeamDatabase.GetTankTopData( stTeam.iPartsTopId );
			}

			if( null != stTop )
			{
				int iTexNum = 0;

				if( null != stParts )
				{
					iTexNum = stParts.iTextureId;
				}
				else
				{
					iTexNum = stTeam.iTopTextureId;
				}

				_iTextureNumber = iTexNum;

				AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stTop.strIconId, iTexNum ) );

				AppUI.SetClip( _imgStar, new Vector2( stTop.iGrade * 0.2f, 1f ) );
				CallAtRarity( stTop.eRarity );
				
				iDevLv = stTop.iDevelopLevel;
			}

			if( null != stParts )
			{
				_stParts = stParts;
				_stParts.iPartsId = stParts.iPartsId;
			}
			else
			{
				_stParts = null;
				_top = stTop;
			}

			_ePartsType = Defines.E_PARTS_TYPE.TOP;
			AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, stTop, null ) );

		} break;
		case Defines.E_TANK_PARTS.LEG:
		{
			Defines.STPartsData stParts;
			TankLegData.Param stLeg;

			stParts = SharedData.tableMyParts.Find( stTeam.lPartsLegSn );

			if( null != stParts )
			{
				stLeg = TeamDatabase.GetTankLegData( stParts.iPartsId );
			}
			else
			{
				stLeg = TeamDatabase.GetTankLegData( stTeam.iPartsLegId );
			}

			if( null != stLeg )
			{
				int iTexNum = 0;

				if( null != stParts )
				{
					iTexNum = stParts.iTextureId;
				}
				else
				{
					iTexNum = stTeam.iLegTextureId;
				}

				_iTextureNumber = iTexNum;

				AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stLeg.strIconId, iTexNum ) );

				AppUI.SetClip( _imgStar, new Vector2( stLeg.iGrade * 0.2f, 1f ) );
				CallAtRarity( stLeg.eRarity );
				
				iDevLv = stLeg.iDevelopLevel;
			}
			
			if( null != stParts )
			{
				_stParts = stParts;
				_stParts.iPartsId = stParts.iPartsId;
			}
			else
			{
				_stParts = null;
				_leg = stLeg;
			}

			_ePartsType = Defines.E_PARTS_TYPE.LEG;
			AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, null, stLeg ) );

		} break;
		// EMPTY only hides the images; the level text below still shows level 0, and the listener
		// is still rebound.
		case Defines.E_TANK_PARTS.EMPTY:
		{
			AppUI.SetTransparence( _imgIcon );
			AppUI.SetTransparence( _imgStar );
			AppUI.SetTransparence( _imgRarity );

		} break;
		}

		// iDevLv stays 0 whenever no part data was found.
		AppUI.SetText( _txtDevLv, TextManager.Get( 11, TextManager.E_TYPE.TEXT ).strText + "." + iDevLv );
		// Clearing first means repeated renewals leave one code-added detail handler instead of
		// stacking them.
		GetComponent<NUIButton>().onLongPress.RemoveAllListeners();
		AddListnerDetail(OnclickDetailOfPart);
	}

	/// <summary>
	/// Picks the first non-null parameter's size and maps it to a band: [0.7, 0.85) and [0.85, 1.0)
	/// get their own texts, and everything else, including sizes below 0.7 and the 0 left when all
	/// are null, gets the third. For example, 0.9 selects the second text.
	/// </summary>
	public void CalScale( TankWeaponData.Param stWeapon = null, TankTopData.Param stTop = null, TankLegData.Param stLeg = null )
	{
		float fSize = default( float );

		if( null != stWeapon ) fSize = stWeapon.fSize;
		else if( null != stTop ) fSize = stTop.fSize;
		else if( null != stLeg ) fSize = stLeg.fSize;

		if( fSize >= 0.7f && fSize < 0.85f )
		{
			AppUI.SetText( _txtSize, TextManager.Get( 26052, TextManager.E_TYPE.TEXT ) );
		}
		else if( fSize >= 0.85f && fSize < 1.0f )
		{
			AppUI.SetText( _txtSize, TextManager.Get( 26053, TextManager.E_TYPE.TEXT ) );
		}
		else
		{
			AppUI.SetText( _txtSize, TextManager.Get( 26054, TextManager.E_TYPE.TEXT ) );
		}
	}

	/// <summary>
	/// Type, id and texture come from the caller rather than a team. The owned record is found by
	/// the set serial; if it is missing, an error is logged and _stParts keeps whatever it held
	/// before. Each case dereferences the catalog parameter, so iPartsId must exist in the table
	/// for that type.
	/// </summary>
	public void RenewalPartsForSetHagane( Defines.E_PARTS_TYPE ePartsType, int iPartsId, int iTextureId, long lPartsSetSn )
	{
		int iDevLv = 0;

		_ePartsType = ePartsType;
		_iTextureNumber = iTextureId;

		var stParts = SharedData.tableMyParts.Find( lPartsSetSn );
		if( null != stParts )
		{
			_stParts = stParts;
		}
		else
		{
			Debug.LogError( "stParts is null!" );
		}

		switch( ePartsType )
		{
		case Defines.E_PARTS_TYPE.WEAPON:
		{
			TankWeaponData.Param stParam = TeamDatabase.GetTankWeaponData( iPartsId );
			iDevLv = stParam.iDevelopLevel;
			AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stParam.strIconId, iTextureId ) );
			AppUI.SetClip( _imgStar, new Vector2( stParam.iGrade * 0.2f, 1f ) );
			CallAtRarity( stParam.eRarity );
			AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( stParam, null, null ) );
		} break;
		case Defines.E_PARTS_TYPE.TOP:
		{
			TankTopData.Param stParam = TeamDatabase.GetTankTopData( iPartsId );
			iDevLv = stParam.iDevelopLevel;
			AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stParam.strIconId, iTextureId ) );
			AppUI.SetClip( _imgStar, new Vector2( stParam.iGrade * 0.2f, 1f ) );
			CallAtRarity( stParam.eRarity );
			AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, stParam, null ) );
		} break;
		case Defines.E_PARTS_TYPE.LEG:
		{
			TankLegData.Param stParam = TeamDatabase.GetTankLegData( iPartsId );
			iDevLv = stParam.iDevelopLevel;
			AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format( "img/{0}_{1}.png", stParam.strIconId, iTextureId ) );
			AppUI.SetClip( _imgStar, new Vector2( stParam.iGrade * 0.2f, 1f ) );
			CallAtRarity( stParam.eRarity );
			AppUI.SetText( _txtSize, SharedData.Calc_PartsSize( null, null, stParam ) );
		} break;
		}

		AppUI.SetText( _txtDevLv, TextManager.Get( 11, TextManager.E_TYPE.TEXT ).strText + "." + iDevLv );

		GetComponent<NUIButton> ().onLongPress.RemoveAllListeners ();

		AddListnerDetail (OnclickDetailOfPart);
	}

	public void CallAtRarity( Defines.E_PARTS_RARITY eRarity )
	{
		// The sprite comes from SharedData by rarity, not from the static array loaded in
		// InitResources.
		Sprite sprRarity = SharedData.GetPartsRarity1( eRarity );
		AppUI.SetImage( _imgRarity, sprRarity, true );
	}

	public void OnClickButton( RectTransform rt )
	{
		// Taps are ignored while the friend detail screen is open.
		if( null != SFriendDetail._this ) return;

		Loading.ShowSpin();

		SoundOutputManager.PlaySE ( SoundOutputManager.E_SOUND.se_tap_move, false );

		Defines.E_PARTS_TYPE ePartsType = Defines.E_PARTS_TYPE.NULL;
		Defines.E_TEAMS_TYPE eTeamIndex = Defines.E_TEAMS_TYPE.TEAM1;

		int iCheckKind = 0;
		// The last character of the name is the slot: 0 is weapon, 1 is top and 2 is leg, so
		// "btnParts1" gives TOP with check kind 2. Another digit leaves type NULL and kind 0, and
		// a non-digit makes int.Parse throw FormatException.
		int iIndex = int.Parse( rt.name.Substring( rt.name.Length - 1 ) );

		switch( iIndex )
		{
		case 0: 
			iCheckKind = 1;
			ePartsType = Defines.E_PARTS_TYPE.WEAPON;			
			break;
		case 1: 
			iCheckKind = 2;
			ePartsType = Defines.E_PARTS_TYPE.TOP;			
			break;
		case 2:
			iCheckKind = 3;
			ePartsType = Defines.E_PARTS_TYPE.LEG;
			break;
		}

		if( null != SOrganize._this )
		{
			eTeamIndex = (Defines.E_TEAMS_TYPE)SOrganize._this._iTeamIdx;

			Defines.E_FIXED_TEAM_OPEN eTemp = Defines.E_FIXED_TEAM_OPEN.NONE;
			
			//Fixedがオープンしているかのチェック
			switch( eTeamIndex )
			{
			case Defines.E_TEAMS_TYPE.TEAM2:
				eTemp = TutorialLimitFunction._eFixedTeamOpen2;
				break;
			case Defines.E_TEAMS_TYPE.TEAM3:
				eTemp = TutorialLimitFunction._eFixedTeamOpen3;
				break;
			}
			
			if( eTemp == Defines.E_FIXED_TEAM_OPEN.NONE
			   ||
			   eTeamIndex == Defines.E_TEAMS_TYPE.TEAM1 )
			{
				//余裕があるかのチェック
				int iTempCount = 0;
				// Counts owned parts whose category (id / CIPHER_OF_PARTSID) matches the slot
				// kind; a set, category 4, counts for every slot. For example, one matching part
				// plus one set gives 2 and the list opens, while one matching part alone gives 1.
				var datas = SharedData.tableMyParts.GetList();
				int iCount = datas.Count;
				for ( int i = 0; i < iCount; i++ )
				{
					var data = datas[ i ];

					int iType = data.iPartsId / Defines.Define.CIPHER_OF_PARTSID;

					if( iCheckKind == iType )
					{
						iTempCount++;
					}
					else if( 4 == iType )
					{
						iTempCount++;//セットは2個分
					}
				}
				
				// With fewer than two candidates, the spinner is hidden and a popup is shown
				// instead of the list; the popup is skipped if the detail screen is open.
				if( 2 > iTempCount )
				{
					//システムダイアログ系をまとめて制御
					Loading.HideSpin();
					if( null == SPartsDetail._this )//詳細画面じゃない場合処理しない
					{
						PopupMetal.InstantiatePopup( SOrganize._this.gameObject, TextManager.Get( 42100, TextManager.E_TYPE.TEXT ).strText, null, false, Defines.E_POPUP.YES );
					}
					return ;
				}

				// The tutorial bit checked is 2 + slot, so weapon checks bit 2 and leg checks bit
				// 4; when the check returns true, nothing opens.
				if( null != SOrganize._this &&
				   TutorialManager.ReqTutorialBitCheck( 2 + iIndex ) ) 
				{
					return ;
				}

				SOrganize._this.TweenOut( false );
				// The else-if means at most one overlay is closed per tap, with the radar chart
				// taking priority over the stats frame.
				if( true == SOrganize._this._IsRadarChartOn )
				{
					SOrganize._this._IsRadarChartOn = false;
					Destroy( SOrganize._this._goChart );
				}
				else if( true == SOrganize._this._IsStatsFrameOn )
				{
					SOrganize._this._IsStatsFrameOn = false;
					Destroy( SOrganize._this._goFrame );
				}
				SOrganize._this._iParameterButtonClickCount = 0;
				
				// The slot's part type and the team are passed to the part-list sub-scene.
				App.sceneManager.AddSubScene( SOrganize._this.gameObject, "SOrganize/SOrganizeParts", true, false, ePartsType, eTeamIndex );
			}
			else
			{
				App.sceneManager.AddSubScene( SOrganize._this.gameObject, "SOrganize/FixedTeamList", true, false, ePartsType, eTeamIndex );
			}
		}
		else
		{
			Loading.HideSpin();
		}
	}
	
	public bool OnclickDetailOfPart( Defines.STPartsData stPart )
	{
		Loading.ShowSpin();

		GameObject goSetRet = null;

		long laSetPartSN = 0;

		if( null == SPartsDetail._this )
		{
			Defines.TankParts stParts = null;
			int iPartsId = 0;

			// The id is resolved from the state stored by the last fill, checked in this order:
			// owned record first, which also supplies the serial, then the weapon, top and leg
			// parameters. The serial stays 0 when the part is not owned.
			if( null != _stParts )
			{
				iPartsId = _stParts.iPartsId;
				laSetPartSN = _stParts.lPartsSn;
			}
			else if( null != _weapon )
			{
				iPartsId = _weapon.iId;
			}
			else if (null != _top )
			{
				iPartsId = _top.iId;
			}
			else if( null != _leg )
			{
				iPartsId = _leg.iId;
			}

			// The id's category picks the table, with 4 meaning a set. An id of 0 matches no case,
			// so stParts stays null and only the spinner is hidden.
			switch( iPartsId / Defines.Define.CIPHER_OF_PARTSID )
			{
			case 1: stParts = TeamDatabase.GetTankWeaponData( iPartsId ); break;
			case 2: stParts = TeamDatabase.GetTankTopData( iPartsId ); break;
			case 3: stParts = TeamDatabase.GetTankLegData( iPartsId ); break;
			case 4: stParts = TeamDatabase.GetTankSetData( iPartsId ); break;
			}

			if( null != stParts )
			{
				// The detail scene returns to whichever screen it was opened over, friend detail
				// first and then the organize screen; if neither exists, the return object stays
				// null.
				if( null != SFriendDetail._this )//フレンドussがなってしまったときの対処用(回避)
				{
					goSetRet = SFriendDetail._this.gameObject;
					SFriendDetail._this.TweenOut(true);
				}
				else if( null != SOrganize._this )
				{
					SOrganize._this._goDisplay.SetActive(false);
					goSetRet = SOrganize._this.gameObject;
					SOrganize._this.TweenOut(true);
				}
				App.sceneManager.AddSubScene( goSetRet, "SPartsDetail/SPartsDetail", true, false, stParts, _ePartsType, _iTextureNumber, laSetPartSN );
			}
			else
			{
				Loading.HideSpin();
			}
		}
		
		return true;
	}
	
	public void AddListnerDetail(Func<Defines.STPartsData, bool> func )
	{
		// The closure reads _stParts when pressed, not when bound, so it sees the state of the
		// latest fill.
		GetComponent<NUIButton> ().onLongPress.AddListener(delegate() {
			func(_stParts);
		});
	}

}
