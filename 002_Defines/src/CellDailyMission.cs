/*
 * Fills a mission list cell in one of three modes chosen by Enter's arguments. A null mission with
 * index 0 gives an all-view cell showing the event-fever remaining count. A null mission with
 * index 1 gives a tutorial cell showing its own remaining count. Any other call shows a real
 * mission: an iEventState of 0 is read as an event mission with a lock or new mark, and any other
 * value as a daily mission with a remaining-time label. Awake caches two background sprites and
 * three time format strings statically, and fixes the cell size.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CellDailyMission : NUIObject
{
	/// <summary>
	/// Null for the two special cells.
	/// </summary>
	[HideInInspector]
	public	 Defines.STBaseMission		_stBase;

	// for static
	private	static	Sprite[]						_asprCell; // 배경

	// for Component
	private			Image							_imgThisCell;
	public	 		Image							_imgNew;
	public	 		Image							_imgUnderLine;
	public	 		Text							_txtMissionName;
	public	 		Text							_txtRemainDate;

	public	 		Text							_txtLock;
	public	 		Text							_txtMissionSelect;
	public	 		Text							_txtRemainCount;
	public	 		Text							_txtRemainCount_MissionFever;

	public	int										_iIdx;

	public	 		Image							_imgLock;


	// for static
	private static string							_str13211;
	private static string							_str13212;
	private static string							_str13213;


	private void Awake()
	{
		// The statics are loaded once for all cells. The per-instance setup below runs in every
		// Awake.
		if (null == _asprCell)
		{
			_asprCell							= new Sprite[2];
			_asprCell[0]						= AppUI.LoadSprite("img/common/cell1");
			_asprCell[1]						= AppUI.LoadSprite("img/mission/DailyMission/paper01");
			
			
			_str13211							= TextManager.Get(13211).strText;
			_str13212							= TextManager.Get(13212).strText;
			_str13213							= TextManager.Get(13213).strText;


		}

		// Cached per cell, because each instance has its own background Image.
		_imgThisCell					= GetComponent<Image>();

		// Every cell is forced to 510 x 106, whatever size the prefab has.
		AppUI.SetSizeDelta(GetComponent<RectTransform>(), 510.0f, 106.0f);

	}
	
	public		void				Enter(Defines.STBaseMission stBaseMission, int iIdx)
	{
		_stBase							= stBaseMission;
		_iIdx							= iIdx;


		// stBaseMission may be null only when iIdx is 0 or 1. Otherwise it is dereferenced on the
		// normal path below.
		if ( null == stBaseMission && 0 == iIdx ) //전체보기.
		{
			// The background image path includes the lowercase language code.
			AppUI.SetImageByLocal(_imgThisCell.gameObject, string.Format("img/fever_{0}.png", App.language.GetLowerText()));

			_imgNew			.gameObject.SetActive(false);
			_txtMissionName	.gameObject.SetActive(false);
			_txtRemainDate	.gameObject.SetActive(false);
			_imgUnderLine	.gameObject.SetActive(false);

			_txtMissionSelect.gameObject.SetActive(false);
			_txtRemainCount	.gameObject.SetActive(false);
			_txtLock		.gameObject.SetActive(false);
			_txtRemainCount_MissionFever.gameObject.SetActive(true);

			int iRemainCount = 0;
			AppUI.SetText(_txtLock, TextManager.Get(4022));

			// The cell is greyed when the event-fever list is empty. This step is skipped when the
			// list is null.
			if (null != SMission._this._listEventFever)
			{
				int iTotalCount = SMission._this._listEventFever.Count;

				if (1 > iTotalCount)
				{
					AppUI.SetGrayColor(GetComponent<Image>());
				}
				else
				{
					AppUI.SetDefaultColor(GetComponent<Image>());
				}
			}


			// This check runs after the list check, so its result wins: with 3 fever entries but
			// iRemianCount 0, the cell ends up grey. A key that maps to null also greys the cell.
			if (null != SMission._this._dicUnlockSetting && SMission._this._dicUnlockSetting.ContainsKey(2))
			{
				Defines.STUnlockSetting outValue = null;

				SMission._this._dicUnlockSetting.TryGetValue(2, out outValue);

				if (null != outValue)
				{
					iRemainCount = outValue.iRemianCount;

					if ( 0 < iRemainCount)
					{
						AppUI.SetDefaultColor(GetComponent<Image>());
					}
					else
					{
						AppUI.SetGrayColor(GetComponent<Image>());
					}
				}
				else
				{
					AppUI.SetGrayColor(GetComponent<Image>());
				}
			}
			// iRemainCount stays 0 when there is no key 2 entry, so the label then shows 0.
			AppUI.SetText(_txtRemainCount_MissionFever, string.Format(TextManager.Get(4030).strText, iRemainCount));


			AppUI.SetText(_txtMissionSelect, TextManager.Get(4021));


			// Returning here skips CheckChapterState and the normal mission setup.
			return;
		}
		else if ( null == stBaseMission && 1 == iIdx ) //튜토리얼존.
		{
			AppUI.SetImage(_imgThisCell, _asprCell[1], false);

			_imgNew			.gameObject.SetActive(false);
			_txtMissionName	.gameObject.SetActive(false);
			_txtRemainDate	.gameObject.SetActive(false);
			_imgUnderLine	.gameObject.SetActive(false);
			
			_txtMissionSelect.gameObject.SetActive(true);
			_txtRemainCount	.gameObject.SetActive(true);
			_txtLock		.gameObject.SetActive(true);
			_txtRemainCount_MissionFever.gameObject.SetActive(false);

			AppUI.SetText(_txtLock			, TextManager.Get(4022));

			int iRemainCount = 0;
			AppUI.SetText(_txtLock, TextManager.Get(4022));

			// The tutorial cell reads key 1 and changes no colors, only the count text.
			if (null != SMission._this._dicUnlockSetting && SMission._this._dicUnlockSetting.ContainsKey(1))
			{
				Defines.STUnlockSetting outValue = null;

				SMission._this._dicUnlockSetting.TryGetValue(1, out outValue);

				if (null != outValue)
				{
					iRemainCount = outValue.iRemianCount;
				}
			}
			AppUI.SetText(_txtRemainCount, string.Format(TextManager.Get(4024).strText, iRemainCount));


			AppUI.SetText(_txtMissionSelect	, TextManager.Get(4021));

			return;
		}


		// CheckChapterState reads _stBase, so the assignment at the top of Enter must come first.
		CheckChapterState();

		AppUI.SetImage	(_imgThisCell	, _asprCell[0], false);
		Defines.E_EPISODE_TYPE	eEpisodeType;
		// iEventState 0 casts the mission to STEventMission and any other value casts it to
		// STDailyMission. A mismatched object throws InvalidCastException.
		if (stBaseMission.iEventState == 0)
		{
			_txtRemainDate.gameObject.SetActive(false);
			_imgUnderLine.gameObject.SetActive(false);

			eEpisodeType					= stBaseMission.eEpisodeType;
			switch (eEpisodeType)
			{
				// For character stories this branch sets only the name. It does not touch _imgLock
				// or the background color itself.
				case Defines.E_EPISODE_TYPE.CHARACTER_STORY:
				{
					Defines.STEventMission	stEvent;
					stEvent						= (Defines.STEventMission)stBaseMission;

					AppUI.SetText(_txtMissionName, TextManager.Get(stEvent.iEpisodeId, TextManager.E_TYPE.EPISODE));
				}
				break;
				default:
				{
					Defines.STEventMission	stEvent;
					stEvent						= (Defines.STEventMission)stBaseMission;
					// When bOpenFlag is false, the lock shows, the new mark is hidden and the cell
					// is greyed.
					if (stEvent.bOpenFlag == false) // 서버 오픈 시간이지만 에피소드 오픈 조건에 맞지 않는 경우
					{
						_imgLock.gameObject.SetActive(true);
						_imgNew.gameObject.SetActive(false);
						AppUI.SetGrayColor(GetComponent<Image>());
					}
					else
					{
						_imgLock.gameObject.SetActive(false);
						_imgNew.gameObject.SetActive(true);
						AppUI.SetDefaultColor(GetComponent<Image>());
					}

					AppUI.SetText(_txtMissionName, TextManager.Get(stEvent.iEpisodeId, TextManager.E_TYPE.EPISODE));
				}
				break;
			}
		}
		else
		{
			_txtRemainDate.gameObject.SetActive(true);
			_imgUnderLine.gameObject.SetActive(true);
			Defines.STDailyMission	stDaily;
			stDaily						= (Defines.STDailyMission)stBaseMission;
			
			AppUI.SetText(_txtMissionName, TextManager.Get(stBaseMission.iEpisodeId, TextManager.E_TYPE.EPISODE));
			// Uses the same largest-unit rule as CellDailyLong.Enter, with negative minutes
			// clamped to 0 after the end time.
			System.TimeSpan timeDiff		= new System.TimeSpan(stDaily.EndDate.Ticks - SharedData.lServerTimeTick);
			string			strRemian		= string.Empty;
				

			if (1 <= timeDiff.Days)
				strRemian					= string.Format(_str13211, timeDiff.Days);
			else if (1 <= timeDiff.Hours)
				strRemian					= string.Format(_str13212, timeDiff.Hours);
			else
			{
				int				iTemp_Min	=	timeDiff.Minutes;
				if (0 > iTemp_Min)
					iTemp_Min				= 0;

				strRemian					= string.Format(_str13213, iTemp_Min);
			}

			AppUI.SetText(_txtRemainDate, strRemian);
		}
	}

	public		void			CheckChapterState()
	{

		
		// Hands this cell's mission and its _imgNew image to the shared mission-state object.
		// Enter calls this before setting the background, and the method is public so a cell can
		// be refreshed later.
		SMission._this._ObtainMissionState.GetMissionClearState(_stBase, _imgNew, false);

	}
}
