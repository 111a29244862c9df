/*
 * Drives one crew seat button of a team (commander, attacker or driver). InstantiatePrefab makes
 * the button under a parent and labels its seat type; InitResources must run next to cache the
 * icon, rarity and level children that RenewalUnits writes. RenewalUnits fills those children from
 * the player's own unit when the team carries a serial, or from the unit table otherwise.
 * OnClickButton reads the seat from the clicked button's name and opens the unit picker as a sub
 * scene of the organize screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class btnUnit : NUIObject
{
	Image			_imgIcon;
	Image			_imgRarity;
	Text			_txtLv;

	public static GameObject InstantiatePrefab( GameObject goPrefab, GameObject goParent, Defines.E_UNIT_TYPE eUnitType )
	{
		GameObject goUnitPrefab = ( GameObject )GameObject.Instantiate( goPrefab );
		// The name ends in the seat number, the form OnClickButton parses back from the last
		// character.
		goUnitPrefab.name = "btnUnit" + ( int )eUnitType;
		// SetParent with one argument keeps the world position, not the prefab's local one.
		goUnitPrefab.transform.SetParent( goParent.transform );

		Text _txtType = goUnitPrefab.transform.FindChild ("type").GetComponent<Text>();

		// Any other type leaves the label as the prefab has it.
		switch ( eUnitType )
		{
		case Defines.E_UNIT_TYPE.COMMANDER: AppUI.SetText( _txtType, TextManager.Get( 2013, TextManager.E_TYPE.TEXT ) ); break;
		case Defines.E_UNIT_TYPE.ATTACKER: AppUI.SetText( _txtType, TextManager.Get( 2014, TextManager.E_TYPE.TEXT ) ); break;
		case Defines.E_UNIT_TYPE.DRIVER: AppUI.SetText( _txtType, TextManager.Get( 2015, TextManager.E_TYPE.TEXT ) ); break;
		}

		return goUnitPrefab;
	}

	public void InitResources()
	{
		// The fields stay null until this runs, so RenewalUnits must not be called before it.
		_imgIcon		= transform.FindChild( "icon" ).GetComponent<Image>();
		_imgRarity		= transform.FindChild( "rarity" ).GetComponent<Image>();
		_txtLv			= transform.FindChild( "lv" ).GetComponent<Text>();
	}

	/// <summary>
	/// A team of the player gives the crew by serial; a friend's team (no serials) gives the unit id
	/// and level. NONE or no team empties the button.
	/// </summary>
	public void RenewalUnits( Defines.E_UNIT_TYPE eUnitType, Defines.STTeamData stTeam )
	{
		long lUnitSn = 0;
		int iUnitId = 0;
		int iLevel = 0;

		if( null != stTeam )
		{
			switch( eUnitType )
			{
			case Defines.E_UNIT_TYPE.COMMANDER: lUnitSn = stTeam.lUnitCommanderSn; iUnitId = stTeam.iUnitCommanderId; iLevel = stTeam.iCommanderLevel; break;
			case Defines.E_UNIT_TYPE.ATTACKER: lUnitSn = stTeam.lUnitAttackerSn; iUnitId = stTeam.iUnitAttackerId; iLevel = stTeam.iAttackerLevel; break;
			case Defines.E_UNIT_TYPE.DRIVER: lUnitSn = stTeam.lUnitDriverSn; iUnitId = stTeam.iUnitDriverId; iLevel = stTeam.iDriverLevel; break;
			}
		}

		// Only a positive serial looks up an owned unit; a friend's team has no serials and goes
		// by id.
		Defines.STUnitData stUnit = ( 0 < lUnitSn ) ? SharedData.FindUnit( lUnitSn ) : null;
		UnitByteData.Param stUnitByte = null;
		int iImgId = 0;

		if( null != stUnit )
		{
			// The owned unit serves as its own table row, and its level replaces the team's level
			// below.
			stUnitByte = stUnit;
			iImgId = stUnit.GetImgId();
			iLevel = stUnit.iLevel;
		}
		else if( 0 < iUnitId )
		{
			stUnitByte = TeamDatabase.GetUnit( iUnitId );
			if( null != stUnitByte ) iImgId = stUnitByte.iImgId;
		}

		if( null != stUnitByte )
		{
			AppUI.SetItemImage( _imgIcon, Defines.E_OBJECT_KIND.UNIT, iImgId, true );
			AppUI.SetImage( _imgRarity, stUnitByte.GetRarityPath(), true );
			// The level reads as text 11, a dot and the number, for example "<text 11>.25".
			AppUI.SetText( _txtLv, TextManager.Get( 11, TextManager.E_TYPE.TEXT ).strText + "." + iLevel );
		}
		else
		{
			AppUI.SetTransparence( _imgIcon );
			AppUI.SetTransparence( _imgRarity );
			AppUI.SetText( _txtLv, string.Empty );
		}
	}

	/// <summary>
	/// Opens the unit picker on this slot's crew seat, as btnParts opens the parts picker: the last
	/// character of the button name is the E_UNIT_TYPE (1 commander, 2 attacker, 3 driver).
	/// </summary>
	public void OnClickButton( RectTransform rt )
	{
		// Nothing happens while the friend detail is open, before any spinner or sound starts.
		if( null != SFriendDetail._this ) return;

		Loading.ShowSpin();

		SoundOutputManager.PlaySE ( SoundOutputManager.E_SOUND.se_tap_move, false );

		// A name ending in "2" gives 2, the attacker; a name not ending in a digit makes int.Parse
		// throw.
		Defines.E_UNIT_TYPE eUnitType = ( Defines.E_UNIT_TYPE )int.Parse( rt.name.Substring( rt.name.Length - 1 ) );

		if( null != SOrganize._this )
		{
			SOrganize._this.TweenOut( false );
			// Only one of the radar chart and the stats frame is closed per click, the chart
			// first.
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

			App.sceneManager.AddSubScene( SOrganize._this.gameObject, "SOrganize/SOrganizeUnit", true, false, eUnitType, ( Defines.E_TEAMS_TYPE )SOrganize._this._iTeamIdx );
		}
		else
		{
			// No sub scene opens without the organize screen, so the spinner shown above is hidden
			// again here.
			Loading.HideSpin();
		}
	}
}
