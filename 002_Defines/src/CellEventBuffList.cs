/*
 * Fills one row of an event buff list. Enter stores the buff and shows its skill name and icon. It
 * then writes the time left until the buff's end date, using one of three format texts that Awake
 * caches.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class CellEventBuffList : MonoBehaviour
{
	static string _str13211;
	static string _str13212;
	static string _str13213;
	public Text _txtBuffName;
	public Text _txtBuffExplain;

	public Image _imgBuffIcon;
	public STEventBuffData _buffData;

	void Awake()
	{
		_str13211 = TextManager.Get(13211, TextManager.E_TYPE.TEXT).strText;
		_str13212 = TextManager.Get(13212, TextManager.E_TYPE.TEXT).strText;
		_str13213 = TextManager.Get(13213, TextManager.E_TYPE.TEXT).strText;
	}

	public void Enter(Defines.STEventBuffData buffData)
	{
		_buffData = buffData;

		AppUI.SetText(_txtBuffName, TextManager.GetUnitSkillText(buffData.iSkillGroupId).strFullName);

		AppUI.SetImageByLocal(_imgBuffIcon.gameObject, string.Format("img/{0}.png",
		                                                             TextManager.GetEventBuffSkillIconName(buffData.iSkillGroupId).strSkillIcon));
		// 시간 뿌려주기
		System.TimeSpan tsTerm = new System.TimeSpan(buffData.dtEndDate.Ticks - SharedData.lServerTimeTick);

		string strLeftTime = string.Empty;

		// Time left is the end date's ticks minus the server ticks, and the largest nonzero unit
		// picks the format. With 1 day 3 hours left, the hour format gets "1", text 50 and "3"
		// joined; 4 hours gives the hour format with 4; 25 minutes gives the minute format with
		// 25.
		if(1 <= tsTerm.Days)
		{
			strLeftTime = string.Format(_str13211, tsTerm.Days);
			if(1 <= tsTerm.Hours)
			{
				strLeftTime = string.Format(_str13212, tsTerm.Days + TextManager.Get(50, TextManager.E_TYPE.TEXT).strText + tsTerm.Hours);
			}
		}
		else if(1 <= tsTerm.Hours)
		{
			strLeftTime = string.Format(_str13212, tsTerm.Hours);
		}
		else
		{
			int iMinute = tsTerm.Minutes;
			// An expired buff gives a negative span that falls through to this branch, so minutes
			// are clamped to 0.
			if(0 > iMinute)
			{
				iMinute = 0;
			}
			strLeftTime = string.Format(_str13213, iMinute);
		}		

		AppUI.SetText(_txtBuffExplain, strLeftTime);
	}


}
