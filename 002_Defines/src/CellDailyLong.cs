/*
 * Fills one daily-mission list cell from an adapter data item. Awake loads the shared sprites and
 * three remaining-time format strings into static fields once. Enter relies on those statics being
 * filled: it chooses the key and card images, colors and texts from the mission state, sets the
 * icon from the genre, and sets the episode name. AddListener connects the cell's Button to a
 * callback that receives the cell's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellDailyLong : NUIObject
{
    /// <summary>
    /// Keeps the last item passed to Enter, so code holding the cell can read which mission it
    /// shows.
    /// </summary>
    public	 DailyMissionListPopup.EfficientAdapter.STData		_stData;

	// for static
	private	static	Sprite[]						_asprLock;
	private	static	Sprite[]						_asprUnlock;
	private	static	Sprite[]						_asprCell;
	private	static	string							_str13211;
	private static string							_str13212;
	private static string							_str13213;

	// for Component
	public	Image									_imgLock;
	public	Image									_imgIcon;
	public	Image									_imgUnlock;
	public	Text									_txtLock;
	public	Text									_txtUnlock;
	public	Text									_txtMissionName;

	private void Awake()
	{
		// The statics are shared by every instance, so only the first cell to wake loads them. A
		// null _asprLock means nothing is loaded yet.
		if (_asprLock == null)
		{
			_asprLock							= new Sprite[2];
			_asprLock[0]						= AppUI.LoadSprite("img/mission/DailyMission/base");
			_asprLock[1]						= AppUI.LoadSprite("img/mission/DailyMission/base2");

			_asprUnlock							= new Sprite[2];
			_asprUnlock[0]						= AppUI.LoadSprite("img/mission/DailyMission/key_lock");
			_asprUnlock[1]						= AppUI.LoadSprite("img/mission/DailyMission/key_unlock");

			_asprCell							= new Sprite[2];
			_asprCell[0]						= AppUI.LoadSprite("img/common/cell1");
			_asprCell[1]						= AppUI.LoadSprite("img/mission/fever02base");

			_str13211							= TextManager.Get(13211).strText;
			_str13212							= TextManager.Get(13212).strText;
			_str13213							= TextManager.Get(13213).strText;
		}
	}

	public		void				Enter(DailyMissionListPopup.EfficientAdapter.STData stData)
	{
		_stData							= stData;

		// stBaseMission must really be an STDailyMission, or this cast throws
		// InvalidCastException.
		Defines.STDailyMission			stDailyMission						= (Defines.STDailyMission)stData.stBaseMission;

		string							strLock								= string.Empty;
		string							strUnlock							= string.Empty;

		// Only states 0 and 1 are handled. Any other state leaves both strings empty and keeps
		// whatever images and colors a reused cell had before.
		switch (stDailyMission.iState)
		{
			case 0:	// 플레이 불가능
				AppUI.SetColor(GetComponent<Image>(), new Color32(120, 110, 110, 255));

				// 열쇠
				AppUI.SetImage(_imgLock, _asprUnlock[0]);

				// 카드
				AppUI.SetImage(_imgUnlock, _asprLock[0], false);

				strLock						= TextManager.Get(4022).strText;
				strUnlock					= TextManager.Get(4023).strText;

				break;
			case 1:
				strLock						= TextManager.Get(4025).strText;

				// 시간 설정
				System.TimeSpan tt					= new System.TimeSpan(stDailyMission.EndDate.Ticks - SharedData.lServerTimeTick);
				string			strRemainTime		= string.Empty;

				// The largest whole unit wins: 2 days 5 hours shows the day format with 2, and 0
				// days 3 hours shows the hour format with 3. After the end time, Days and Hours
				// are zero or negative, so control falls through to the minutes branch.
				if (1 <= tt.Days)
					strRemainTime					= string.Format(_str13211, tt.Days);
				else if (1 <= tt.Hours)
					strRemainTime					= string.Format(_str13212, tt.Hours);
				else
				{
					int				iTemp_Min			= tt.Minutes;
					
					// A negative span gives negative Minutes, which is clamped so an expired
					// mission shows 0.
					if (0 > iTemp_Min)
						iTemp_Min						= 0;

					strRemainTime					= string.Format(_str13213, iTemp_Min);
				}

				strUnlock					= strRemainTime;

				// 열쇠
				AppUI.SetImage(_imgLock, _asprUnlock[1]);

				// 카드
				AppUI.SetImage(_imgUnlock, _asprLock[1], false);

				// 텍스트 색상
				AppUI.SetTextColor(_txtLock, Color.red);

				// 아래 데일리 미션
				if (stDailyMission.iGenre == 2)
					AppUI.SetImage(GetComponent<Image>(), _asprCell[1], false);
				else
					AppUI.SetImage(GetComponent<Image>(), _asprCell[0], false);

				break;
		}

		// 텍스트
		AppUI.SetText(_txtLock, strLock);
		AppUI.SetText(_txtUnlock, strUnlock);

		// 아이콘 이미지
		switch ((Defines.E_EVENT_TYPE)stDailyMission.iGenre)
		{
			case Defines.E_EVENT_TYPE.eDaily:
				AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/de{0}.png", stDailyMission.iDailyId));
				break;
				
			case Defines.E_EVENT_TYPE.eEventFever:
				AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/fe{0}.png", stDailyMission.iDailyId));
				break;
		}


		
		AppUI.SetText(_txtMissionName, TextManager.Get(stDailyMission.iEpisodeId, TextManager.E_TYPE.EPISODE));

	}


	public		void				AddListener(System.Func<RectTransform, bool> func)
	{
		// Each call adds one more listener, so calling this twice runs func twice per click. The
		// bool that func returns is ignored.
		GetComponent<Button>().onClick.AddListener
		(
			delegate()
			{
				func(GetComponent<RectTransform>());
			}
		);
	}
}
