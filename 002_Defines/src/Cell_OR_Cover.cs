/*
 * Builds and fills one cell of the battle result screen for each team in the current party.
 * InstantiatePrefab clones the cell prefab under a parent and gives it a success or failed
 * background. Init then caches the team's three unit slots (commander, attacker, driver) with
 * their icon, level, exp, gauge and level-up widgets. SetData places the cell by the team's order
 * in the party and writes the unit stats. On a successful battle it also starts experience
 * animations and slides the cover open. Init must run before SetData or DrawTest, because both
 * read the arrays and the party that Init fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Cell_OR_Cover : NUIBase 
{
	/// <summary>
	/// Slot 0 is the commander, 1 the attacker and 2 the driver. Every per-slot array below uses
	/// the same index, so a slot's data and widgets line up.
	/// </summary>
	Defines.STUnitData[]	_astUnits;
	Image[]					_aimgIcon;
	Text[]					_atxtLevel;
	Image[]					_aimgGauge;
	Text[]					_atxtExp;
	Image[]					_aimgLevelUp;
	Text					_txtTeamNumber;
	int						_iIdx;


	/// <summary>
	/// The order of alTeamSn in this party decides which vertical position and team number the cell
	/// gets in SetData.
	/// </summary>
	Defines.STPartyData		_stCurrentParty;

	/// <summary>
	/// The zero-based iIdx becomes a one-based name, so iIdx 0 gives "cover1". The FAILED result
	/// uses the failed background, and any other result type uses the success one.
	/// </summary>
	public static GameObject InstantiatePrefab( GameObject goPrefab, GameObject goParent, Defines.STTeamData stAttendTeam, List<ResultUnit> listUnitValues, Defines.STPartyData stCurrentParty, Defines.E_BATTLERESULT_TYPE eResultType, bool bBattleResult, int iIdx )
	{
		GameObject goCell = (GameObject)Object.Instantiate( goPrefab );
		
		// SetParent without a second argument keeps the clone's world position rather than its
		// local one.
		goCell.transform.SetParent( goParent.transform );
		goCell.name = "cover" + ( iIdx + 1 );

		UnityEngine.UI.Image imgBG = goCell.transform.FindChild( "succescov1" ).GetComponent<UnityEngine.UI.Image>();
		switch( eResultType )
		{
			case Defines.E_BATTLERESULT_TYPE.FAILED: { AppUI.SetImage( imgBG, "img/battle/result/bg_cell_failed", true ); } break;
			default: { AppUI.SetImage( imgBG, "img/battle/result/bg_cell_success", true ); } break;
		}

		return goCell;
	}

	public void		Init( Defines.STTeamData stTeam, Defines.STPartyData stCurrentParty, int iIdx )
	{
		_iIdx = iIdx;

		// Only teams of type 0, or teams prepared as the player's own, get their arrays and
		// widgets. For any other team every field stays unset.
		if( ( stTeam.iTeamType == 0 ) || ( stTeam.IsWhenPrepared_MyTeam ) )
		{
			_stCurrentParty = stCurrentParty;

			_astUnits		= new Defines.STUnitData[3];
			_aimgIcon		= new Image[3];
			_aimgLevelUp	= new Image[3];
			_atxtLevel		= new Text[3];
			_atxtExp		= new Text[3];
			_aimgGauge		= new Image[3];

			// Each role child holds the same sub-children, apart from the icon path. This fixes
			// the slot order at commander, attacker, driver.
			var cmd = transform.FindChild( "commander" );
			var atk = transform.FindChild( "attacker" );
			var drv = transform.FindChild( "driver" );

			_aimgIcon[0]	= cmd.FindChild("mask/imgcom").GetComponent<Image>();
			_aimgIcon[1]	= atk.FindChild("mask/imgatak").GetComponent<Image>();
			_aimgIcon[2]	= drv.FindChild("mask/imgdriv").GetComponent<Image>();

			_atxtLevel[0]	= cmd.FindChild("txtlev").GetComponent<Text>();
			_atxtLevel[1]	= atk.FindChild("txtlev").GetComponent<Text>();
			_atxtLevel[2]	= drv.FindChild("txtlev").GetComponent<Text>();

			_aimgLevelUp[0]	= cmd.FindChild("levelup").GetComponent<Image>();
			_aimgLevelUp[1]	= atk.FindChild("levelup").GetComponent<Image>();
			_aimgLevelUp[2]	= drv.FindChild("levelup").GetComponent<Image>();

			_atxtExp[0]		= cmd.FindChild("ExpText").GetComponent<Text>();
			_atxtExp[1]		= atk.FindChild("ExpText").GetComponent<Text>();
			_atxtExp[2]		= drv.FindChild("ExpText").GetComponent<Text>();

			_aimgGauge[0]	= cmd.FindChild("imgGage").GetComponent<Image>();
			_aimgGauge[1]	= atk.FindChild("imgGage").GetComponent<Image>();
			_aimgGauge[2]	= drv.FindChild("imgGage").GetComponent<Image>();

			_txtTeamNumber	= transform.FindChild("txtTeam").GetComponent<Text>();
			
			// Units are resolved from SharedData by serial number, in the same slot order as the
			// widgets.
			_astUnits[0]	= SharedData.FindUnit( stTeam.lUnitCommanderSn );
			_astUnits[1]	= SharedData.FindUnit( stTeam.lUnitAttackerSn );
			_astUnits[2]	= SharedData.FindUnit( stTeam.lUnitDriverSn );
		}
	}

	/// <summary>
	/// Reads all three level texts, so it needs a prior Init on a qualifying team.
	/// </summary>
	public void		DrawTest()
	{
		Debug.LogYellow( _atxtLevel[0].text + " " + _atxtLevel[1].text + " " + _atxtLevel[2].text );
	}

	#region SetData

	public void		SetData( Defines.STTeamData stTeam, List<ResultUnit> listUnitValues, bool IsBattleSuccess )
	{
		Vector3		vPos;

		vPos		= transform.localPosition;

		// This check is stricter than Init's: a type 0 team that is a fixed open team is skipped
		// here even though Init filled it.
		if( ( stTeam.iTeamType == 0 && stTeam.IsFixedOpenTeam == false ) || ( stTeam.IsWhenPrepared_MyTeam ) )
		{
			int		iCount;

			iCount		= _stCurrentParty.alTeamSn.Length;

			// Finds this team's position in the party. That index drives both the cell's y
			// position and the team number shown.
			for( int i = 0; i < iCount; i++ )
			{
				if( stTeam.lTeamSn == _stCurrentParty.alTeamSn[i] )
				{
					// Only y changes. Index 0 gives 150, 1 gives -26 and 2 gives -202, stepping
					// 176 down per team.
					vPos.y		= 150 - ( 176 * i );
					transform.localPosition = vPos;
					
					// The first team's label gets one extra line break before the number. The
					// number itself is the one-based index i + 1.
					if( i == 0 )
						AppUI.SetText(_txtTeamNumber, TextManager.Get(117, TextManager.E_TYPE.TEXT).strText + "\n\n" + string.Format("{0}\n", (i + 1)) + TextManager.Get(118, TextManager.E_TYPE.TEXT).strText);
					else
						AppUI.SetText(_txtTeamNumber, TextManager.Get(117, TextManager.E_TYPE.TEXT).strText + "\n" + string.Format("{0}\n", (i + 1)) + TextManager.Get(118, TextManager.E_TYPE.TEXT).strText);
					
					// Writes each unit's current level and "exp/nextLevelExp" first. A successful
					// battle then overwrites the exp text of matched units.
					for( int j = 0; j < 3; j++ )
					{
						AppUI.SetItemImage( _aimgIcon[j], Defines.E_OBJECT_KIND.UNIT, _astUnits[j].GetImgId() );
						AppUI.SetText( _atxtLevel[j], _astUnits[j].iLevel.ToString() );
						AppUI.SetText( _atxtExp[j], _astUnits[j].iExp + "/" + _astUnits[j].iNextLevelExp );
					}

					if( IsBattleSuccess == true )
					{
						int count		= listUnitValues.Count;
						for( int j = 0; j < count; j++ )
						{
							// The widget slot comes from the entry's position in the list, not
							// from which serial matched. For example, entry j = 4 updates slot 1.
							int		iExperienceIndexer = j % 3;

							if( ( listUnitValues[j].UnitSn == stTeam.lUnitCommanderSn ) ||
							    ( listUnitValues[j].UnitSn == stTeam.lUnitAttackerSn ) ||
							    ( listUnitValues[j].UnitSn == stTeam.lUnitDriverSn ) )
							{
								Defines.STExperience stExperience = new Defines.STExperience( listUnitValues[j] , 110 );
								// The shown gain is after minus before exp. For example, 340
								// before and 520 after shows 180.
								int iPrintExp = stExperience.iAfterExp - stExperience.iBeforeExp;
								// At or above the level cap the gain shown is forced to 0. The cap
								// is 100 × iLevelRaise + 100, so it is 100 for iLevelRaise 0 and
								// 200 for iLevelRaise 1.
								if( stExperience.iAfterLevel >= ( 100 * _astUnits[iExperienceIndexer].iLevelRaise ) + 100 )
								{
									iPrintExp = 0;
								}

								AppUI.SetText( _atxtExp[ iExperienceIndexer ], TextManager.Get( 115, TextManager.E_TYPE.TEXT ).strText + TextManager.Get( 116, TextManager.E_TYPE.TEXT ).strText + iPrintExp );

								// One coroutine per matched unit animates that slot's gauge,
								// level-up image and level text from the before and after
								// snapshot.
								StartCoroutine( ExperienceManager.coWorkIncreaseExp( stExperience, this._aimgGauge[ iExperienceIndexer ] , this._aimgLevelUp[ iExperienceIndexer ] , this._atxtLevel[ iExperienceIndexer ] , Defines.E_EXPERIENCE_TYPE.UNIT ) );
							}
						}

						// Runs once per cell after all units are handled, and only on success. A
						// failed result leaves the cover closed.
						StartCoroutine( CoLeftCoverOpen( this.gameObject , i ) );
					}
					// Stops at the first party slot holding this team.
					break;
				}
			}
		}

	}

	/// <summary>
	/// Waits 0.2 s, then tweens the "mask/cover" child to x 440 with easeInQuart over TWEEN_TIME.
	/// </summary>
	IEnumerator	CoLeftCoverOpen( GameObject go, int iIdx )
	{
		yield return new WaitForSeconds( 0.2f );

		UnityEngine.UI.Image imgBG = go.transform.FindChild( "mask/cover" ).GetComponent<UnityEngine.UI.Image>();
		iTween.MoveTo( imgBG.gameObject, iTween.Hash("x", 440, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME, "delay", 0f) );

		yield return null;
	}
	#endregion
}
