/*
 * Fills one row of the raid attendance list for one participant. Awake loads two background
 * sprites once into a static array that every row shares. Enter writes the name, title and level,
 * and marks the player's own row with black text and the second background. It then shows either
 * the contribution split into MVP and discovery bonuses, or total damage, depending on the open
 * scene. The commander icon is drawn after a delay by coImage. AddListener wires the row's button
 * to pass its RectTransform to a callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using Defines;
using System.Collections.Generic;

public class cellRaidAttend : MonoBehaviour 
{
	public	RaidAttendList.EfficientAdapter.STData		_stData;

	public	GameObject	_goMvp_Discover;


	public	Text		_txtContributionPnt;
	public	Text		_txtMVPPnt;
	public	Text		_txtDiscoverPnt;

	public	Image		_imgIcon;
	public	Image		_imgCell;

	public	Text		_txtName;
	public	Text		_txtTitle;
	public	Text		_txtLevel;
	public	Text		_txtPoint;

	/// <summary>
	/// Static, so it is shared by all rows. Index 0 is used for other players and 1 for the
	/// player's own row.
	/// </summary>
	static Sprite[]		_asprCell;
	//--------------------------------------------------------------------------------------------------------------------------//
	void Awake()
	{
		// Only the first Awake loads the sprites. Later rows reuse them.
		if( null == _asprCell )
		{
			_asprCell		= new Sprite[2];
			_asprCell[0]	= AppUI.LoadSprite( "img/mission/RaidMission/base1" );
			_asprCell[1]	= AppUI.LoadSprite( "img/mission/RaidMission/base2" );
		}
	}
	//--------------------------------------------------------------------------------------------------------------------------//
	public void Enter( RaidAttendList.EfficientAdapter.STData stData )
	{
		_stData = stData;

		AppUI.SetText( _txtName, TextManager.Get( 31401, TextManager.E_TYPE.TEXT ).strText + "  " + stData.stRaidFriend.strName );
		AppUI.SetText( _txtTitle, TextManager.Get( 1100, TextManager.E_TYPE.TEXT ).strText + "  " + TextManager.Get( stData.stRaidFriend.iTitleId, TextManager.E_TYPE.TITLE ).strText );
		AppUI.SetText( _txtLevel, TextManager.Get( 11, TextManager.E_TYPE.TEXT ).strText + "." + stData.stRaidFriend.iLevel );

		// The own row is found by matching lSuid against the current player.
		if( stData.stRaidFriend.lSuid == SharedData.stPlayer.lSuid )
		{
			AppUI.SetTextColor( _txtName, Color.black );
			AppUI.SetTextColor( _txtTitle, Color.black );
			AppUI.SetTextColor( _txtLevel, Color.black );
			AppUI.SetTextColor( _txtPoint, Color.black );
			AppUI.SetImage( _imgCell, _asprCell[1] );
		}
		else
		{
			AppUI.SetTextColor( _txtName, Color.white );
			AppUI.SetTextColor( _txtTitle, Color.white );
			AppUI.SetTextColor( _txtLevel, Color.white );
			AppUI.SetTextColor( _txtPoint, Color.white );
			AppUI.SetImage( _imgCell, _asprCell[0] );
		}

		// The bonus breakdown is used only when SMission is present and SRaidMission2 is not.
		// Otherwise the row shows total damage.
		if( null == SRaidMission2._this && null != SMission._this )
		{
			_goMvp_Discover.SetActive( true );

			// Bonus amounts come from the settings of the raid currently clicked in SMission, not
			// from the participant's data.
			Defines.STRaidMission stCurrentRaid = SMission._this._stCurrentClickRaid;
			RaidSettingData.Param RaidSettingParam = RaidSettingDataManager.Get( stCurrentRaid.iRaidMissionId );

			// When neither flag is set, the bonus texts are hidden and the point label shows the
			// contribution.
			if( stData.stRaidFriend.IsMvp && stData.stRaidFriend.IsDicovery )
			{
				int iMvpPnt = RaidSettingParam.iMvpBonusPoint;
				int iDiscoverPnt = RaidSettingParam.iDiscoverPoint;
				// The contribution shown excludes both bonuses, and nothing clamps it. For
				// example, a total of 1500 with MVP 300 and discovery 200 shows 1000, and a total
				// below the bonuses shows a negative number.
				int iContributionPnt = stData.stRaidFriend.iContributionPoint - ( iMvpPnt + iDiscoverPnt );


				( _txtMVPPnt.gameObject ).SetActive( true );
				( _txtDiscoverPnt.gameObject ).SetActive( true );
				( _txtContributionPnt.gameObject ).SetActive( true );
				( _txtPoint.gameObject ).SetActive( false );

				// With both bonuses, the MVP text sits at x 321 and the bonus group at (-8, -71).
				// Single-bonus cases move the group to (111, -71).
				AppUI.SetLocalPosition( _txtMVPPnt.transform, 321, _txtMVPPnt.transform.localPosition.y );
				AppUI.SetLocalPosition( _goMvp_Discover.transform, -8, -71 );
				


				AppUI.SetText( _txtMVPPnt, TextManager.Get(43023, TextManager.E_TYPE.TEXT).strText + " : " + iMvpPnt );
				AppUI.SetText( _txtDiscoverPnt, TextManager.Get(43024, TextManager.E_TYPE.TEXT).strText + " : " + iDiscoverPnt );
				AppUI.SetText( _txtContributionPnt, TextManager.Get(43007, TextManager.E_TYPE.TEXT).strText + " : " + iContributionPnt );
			}
			else if( stData.stRaidFriend.IsMvp && !stData.stRaidFriend.IsDicovery )
			{
				int iMvpPnt = RaidSettingParam.iMvpBonusPoint;
				int iContributionPnt = stData.stRaidFriend.iContributionPoint - iMvpPnt;

				( _txtMVPPnt.gameObject ).SetActive( true );
				( _txtContributionPnt.gameObject ).SetActive( true );
				( _txtDiscoverPnt.gameObject ).SetActive( false );
				( _txtPoint.gameObject ).SetActive( false );

				// With MVP only, the MVP text moves to x 178 and fills the spot the discovery text
				// would use.
				AppUI.SetLocalPosition( _txtMVPPnt.transform, 178, _txtMVPPnt.transform.localPosition.y );
				AppUI.SetLocalPosition( _goMvp_Discover.transform, 111, -71 );
				AppUI.SetText( _txtMVPPnt, TextManager.Get(43023, TextManager.E_TYPE.TEXT).strText + " : " + iMvpPnt );
				AppUI.SetText( _txtContributionPnt, TextManager.Get(43007, TextManager.E_TYPE.TEXT).strText + " : " + iContributionPnt );				
			}
			else if( !stData.stRaidFriend.IsMvp && stData.stRaidFriend.IsDicovery )
			{
				int iDiscoverPnt = RaidSettingParam.iDiscoverPoint;
				int iContributionPnt = stData.stRaidFriend.iContributionPoint - iDiscoverPnt;

				( _txtContributionPnt.gameObject ).SetActive( true );
				( _txtDiscoverPnt.gameObject ).SetActive( true );
				( _txtMVPPnt.gameObject ).SetActive( false );
				( _txtPoint.gameObject ).SetActive( false );

				// The MVP text is hidden here but is still reset to x 321, so a reused row does
				// not keep the 178 position.
				AppUI.SetLocalPosition( _txtMVPPnt.transform, 321, _txtMVPPnt.transform.localPosition.y );
				AppUI.SetLocalPosition( _goMvp_Discover.transform, 111, -71 );
				AppUI.SetText( _txtDiscoverPnt, TextManager.Get(43024, TextManager.E_TYPE.TEXT).strText + " : " + iDiscoverPnt );
				AppUI.SetText( _txtContributionPnt, TextManager.Get(43007, TextManager.E_TYPE.TEXT).strText + " : " + iContributionPnt );
			}
			else
			{
				( _txtMVPPnt.gameObject ).SetActive( false );
				( _txtDiscoverPnt.gameObject ).SetActive( false );
				( _txtContributionPnt.gameObject ).SetActive( false );
				( _txtPoint.gameObject ).SetActive( true );

				AppUI.SetText( _txtPoint, TextManager.Get(43007, TextManager.E_TYPE.TEXT).strText + " : " + stData.stRaidFriend.iContributionPoint );
			}
		}
		else
		{
			// Outside the breakdown case, the point label shows the participant's total damage
			// instead of contribution.
			_goMvp_Discover.SetActive( false );
			AppUI.SetText( _txtPoint, TextManager.Get(43028, TextManager.E_TYPE.TEXT).strText + " : " + stData.stRaidFriend.iTotalDamage.ToString() );
		}



		// The icon is loaded after a delay rather than immediately in Enter.
		StartCoroutine( coImage() );
	}
	//--------------------------------------------------------------------------------------------------------------------------//
	IEnumerator		coImage()
	{
		// The icon stays as it was until this delay ends, then it is enabled and given the
		// commander image from the stored data.
		yield return new WaitForSeconds( Defines.Define.DRAW_ICON_TIME_IN_LIST );

		_imgIcon.enabled = true;
		AppUI.SetItemImage( _imgIcon, E_OBJECT_KIND.UNIT, _stData.stRaidFriend.iCommanderImageId );

		yield return null;
	}

	//--------------------------------------------------------------------------------------------------------------------------//
	public void AddListener( Func<RectTransform,bool> func )
	{
		// The callback's return value is ignored. Each call adds another listener, so calling this
		// twice runs func twice per click.
		this.GetComponent<Button>().onClick.AddListener( () => { func( this.GetComponent<RectTransform>() ); } );
	}
	//--------------------------------------------------------------------------------------------------------------------------//
	public void	Out()
	{
	}
	//--------------------------------------------------------------------------------------------------------------------------//
}
