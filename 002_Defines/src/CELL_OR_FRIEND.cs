/*
 * Fills one friend-list row from a friend entry. Enter keeps the entry, relabels the row's accept
 * and delete buttons for the list type, and sets the commander unit's icon and rarity image, the
 * name, title and level. TimeCal then shows the time since last login in the largest unit that is
 * at least one.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;

public class CELL_OR_FRIEND : NUIObject
{
	public SFriend.EfficientAdapter.STData _stData;
	public Image 	_imgIcon;
	public Text		_txtName;
	public Image 	_imgRarity;
	public Text		_txtLastLogin;
    public Text     _txtTitleId;
    public Button   _btnAccept;				// 승낙(초대인)
	public Text		_txtLevel;

	public void Enter(SFriend.E_SFRIEND_TYPE eType, SFriend.EfficientAdapter.STData stData)
	{	
		_stData = stData;

		// text		
		Transform traCell = this.transform.FindChild("cell");
		// These paths must exist under the "cell" child. A missing one makes FindChild return
		// null, and the GetComponent call then throws.
		Text txtConfirm = traCell.FindChild("accept/Text").GetComponent<Text>();
		Text txtCancel = traCell.FindChild("delete/Text").GetComponent<Text>();

		// This only hides the button. For CONFIRM_WAIT the button keeps whatever active state it
		// already had.
		if (eType != SFriend.E_SFRIEND_TYPE.CONFIRM_WAIT) _btnAccept.gameObject.SetActive(false);

		// For a type not listed here, both labels keep their existing text.
		switch (eType)
		{
			case SFriend.E_SFRIEND_TYPE.APPLICATION:
				AppUI.SetText(txtCancel, TextManager.Get(15, TextManager.E_TYPE.TEXT));
				break;			
			case SFriend.E_SFRIEND_TYPE.CONFIRM_WAIT:
				AppUI.SetText(txtConfirm, TextManager.Get(16, TextManager.E_TYPE.TEXT));
				AppUI.SetText(txtCancel, TextManager.Get(17, TextManager.E_TYPE.TEXT));
				break;			
			case SFriend.E_SFRIEND_TYPE.APPLICATION_SUMMARY:
				AppUI.SetText(txtCancel, TextManager.Get(18, TextManager.E_TYPE.TEXT));
				break;			
			case SFriend.E_SFRIEND_TYPE.FRIEND_SUMMARY:
				AppUI.SetText(txtCancel, TextManager.Get(17, TextManager.E_TYPE.TEXT));
				break;			
			default:
				break;
		}

		// image
		UnitByteData.Param unitParam = TeamDatabase.GetUnit(stData.friend.iCommanderUnitId);
		AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.UNIT, unitParam.iImgId);
		AppUI.SetImage(_imgRarity, unitParam.GetRarityPath());
		AppUI.SetText(_txtName, stData.friend.strName);

		System.DateTime lastlogin = stData.friend.LastLoginDate; 
		System.DateTime NowTime =  System.DateTime.Now;
		// A last login later than now gives a negative span. It then falls through to TimeCal's
		// final branch.
		System.TimeSpan ts3 = NowTime - lastlogin;

		int days = ts3.Days;		
		int hours = ts3.Hours;
		int minutes = ts3.Minutes;		
		int seconds = ts3.Seconds;

		TimeCal(days, hours, minutes, seconds);

        AppUI.SetText(_txtTitleId, TextManager.Get(12014, TextManager.E_TYPE.TEXT).strText + ": " + TextManager.Get(stData.friend.iTitleId, TextManager.E_TYPE.TITLE).strText);

		AppUI.SetText(_txtLevel, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + stData.friend.iLevel);
	}

	/// <summary>
	/// This picks the first unit that qualifies. For example, 2 days 5 hours gives the day branch
	/// with value 2, and 0 days 3 hours gives the hour branch with value 3.
	/// </summary>
	private void TimeCal(int iDays, int iHours, int iMinutes, int iSeconds)
	{
		// Any gap over 365 days, such as 400 days, shows a fixed "1" with text 12019.
		if (iDays > 365)
		{
			AppUI.SetText(_txtLastLogin, TextManager.Get(12015, TextManager.E_TYPE.TEXT).strText + ": 1" + TextManager.Get(12019, TextManager.E_TYPE.TEXT).strText);

		}
		else if (iDays >= 1)
		{
			AppUI.SetText(_txtLastLogin, TextManager.Get(12015, TextManager.E_TYPE.TEXT).strText + ": " + iDays + TextManager.Get(12018, TextManager.E_TYPE.TEXT).strText);
		}
		else if (iHours >= 1)
		{
			AppUI.SetText(_txtLastLogin, TextManager.Get(12015, TextManager.E_TYPE.TEXT).strText + ": " + iHours + TextManager.Get(12017, TextManager.E_TYPE.TEXT).strText);
		}
		else if (iMinutes >= 1)
		{
			AppUI.SetText(_txtLastLogin, TextManager.Get(12015, TextManager.E_TYPE.TEXT).strText + ": " + iMinutes + TextManager.Get(12016, TextManager.E_TYPE.TEXT).strText);

		}
		else
		{
			// Under a minute still shows 1, with the same text 12016 used for minutes.
			AppUI.SetText(_txtLastLogin, TextManager.Get(12015, TextManager.E_TYPE.TEXT).strText + ": " + 1 + TextManager.Get(12016, TextManager.E_TYPE.TEXT).strText);

		}
	}

}
