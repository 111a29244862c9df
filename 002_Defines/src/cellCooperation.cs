/*
 * List cell for a raid cooperation candidate: Enter binds an STData entry and shows its icon,
 * name, title, level, rarity, time since last login, and a red tint when it is checked.
 * AddListener and AddListenerDetail wire the cell's own button and the detail button to callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CellCooperation : NUIObject
{
	public RaidCooperationList.EfficientAdapter.STData _stData;

	public Image			_imgIcon;			/// <summary>
	/// 이름 Label
	/// </summary>
	public Text				_txtName;

	public Text				_txtLevel;
	public Text				_txtLastPlay;
	public Text				_txtTitle;
	public Image			_imgRarity;
	public Button			_btnDetail;

	public void Enter ( RaidCooperationList.EfficientAdapter.STData stData )
	{
		_stData = stData;
		AppUI.SetItemImage( _imgIcon, Defines.E_OBJECT_KIND.UNIT, stData.stRaidFriendData.iCommanderImageId, true );
		AppUI.SetText( _txtName, stData.stRaidFriendData.strName );
		AppUI.SetText( _txtTitle, TextManager.Get( stData.stRaidFriendData.iTitleId, TextManager.E_TYPE.TITLE ) );
		AppUI.SetText( _txtLevel, "Lv." + stData.stRaidFriendData.iLevel.ToString() );
		// Same rarity fold as the reward rows: 23 gives 23 - 2*6 - 4 = 7; here the image is set
		// for any result.
		int iRarity = (int)((int)stData.stRaidFriendData.eRarity - (int)(((int)stData.stRaidFriendData.eRarity / 10)) * 6 - 4);
		AppUI.SetImage( _imgRarity,
		               Defines.Define.strUnitRarity + Defines.Define.UNIT_RARITY_ARRAY(iRarity), true );

		DateTime dtInit = stData.stRaidFriendData.LastLoginDate;
		DateTime dtCurrent = DateTime.Now;
		// Measured against local DateTime.Now; a login time in the future gives negative parts and
		// falls through to the last branch.
		TimeSpan timeCal = dtCurrent - dtInit;
		int iDays = timeCal.Days;
		int iHours = timeCal.Hours;
		int iMinutes = timeCal.Minutes;
		int iSeconds = timeCal.Seconds;
		TimeCal(iDays, iHours, iMinutes, iSeconds);

		SetColor(stData.bChecked);

	}

	private void TimeCal ( int iDays, int iHours, int iMinutes, int iSeconds )
	{
		// The largest nonzero unit wins: 2 days 5 hours shows 2 with text 12018, 3 hours 40
		// minutes shows 3 with text 12017; exactly 365 days still shows days.
		if ( iDays > 365 )
		{
			AppUI.SetText ( _txtLastPlay, TextManager.Get ( 12015, TextManager.E_TYPE.TEXT ).strText + ": 1"
			               + TextManager.Get ( 12019, TextManager.E_TYPE.TEXT ).strText );
			return;
		}
		else if ( iDays >= 1 )
		{
			AppUI.SetText ( _txtLastPlay, TextManager.Get ( 12015, TextManager.E_TYPE.TEXT ).strText + ": " + iDays
			               + TextManager.Get ( 12018, TextManager.E_TYPE.TEXT ).strText );
		}
		else if ( iHours >= 1 )
		{
			AppUI.SetText ( _txtLastPlay, TextManager.Get ( 12015, TextManager.E_TYPE.TEXT ).strText + ": " + iHours
			               + TextManager.Get ( 12017, TextManager.E_TYPE.TEXT ).strText );
		}
		else if ( iMinutes >= 1 )
		{
			AppUI.SetText ( _txtLastPlay, TextManager.Get ( 12015, TextManager.E_TYPE.TEXT ).strText + ": " + iMinutes
			               + TextManager.Get ( 12016, TextManager.E_TYPE.TEXT ).strText );
		}
		else
		{
			// Under one minute still shows 1 with the same text as the minutes case.
			AppUI.SetText ( _txtLastPlay, TextManager.Get ( 12015, TextManager.E_TYPE.TEXT ).strText + ": " + 1
			               + TextManager.Get ( 12016, TextManager.E_TYPE.TEXT ).strText );
		}

	}

	public void Out ()
	{
	}

	public void AddListener ( Func<RectTransform, bool> func )
	{
		// The callback's return value is ignored, and each call adds one more listener.
		this.GetComponent<Button>()
			.onClick.AddListener( () => { func(this.GetComponent<RectTransform>()); } );
	}

	public void AddListenerDetail ( Func<RaidCooperationList.EfficientAdapter.STData, bool> func )
	{
		// Reads _stData at click time, so the entry bound by the latest Enter is passed.
		_btnDetail
			.onClick.AddListener( () => { func(_stData); } );
	}

	public void SetColor ( bool bChecked )
	{
		Color color;
		color = bChecked ? Color.red : Color.white;
		AppUI.SetColor ( GetComponent<Image>(), color );

	}
}
