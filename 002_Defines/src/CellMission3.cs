/*
 * Shows one difficulty row for a mission. One Enter overload takes adapter data; the other takes a
 * base mission and an index 0 to 2, which maps to difficulty iIdx+1. Awake loads four difficulty
 * sprites into a static array once. Each Enter sets the lock and grey state, a rank stamp or
 * difficulty icon, level, fuel and reward icon, and turns on SMission3's no-reward image. In the
 * mission overload, a row whose difficulty has no level hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellMission3 : NUIObject
{
	public	 SMission3.Mission3Adapter.STData		_stData;

	public	Text						_txtDifficult;
	public	Text						_txtFuel;
	public	Text						_txtLevel;
	public	Text						_txtRecommned;

	public	Image						_imgDifficult;

	public	Image						_imgRewardIcon;
	public	Image						_imgDiffIcon;
	public	Image						_imgGet;

	public	Button						_btnRewardDetail;

	public	Image						_imgLock;
	public	Image						_imgFuel;

	public	EpisodeData.STReward		_stReward;
	public	EpisodeData.STReward		_stRewardSRank;

	public	int							_iRank;


	// for static
	private	static	Sprite[]						_asprDifficult;
	


	private void Awake()
	{
		if (null == _asprDifficult)
		{
			string			strPath		= "img/mission/";

			// Four sprites, indexed 0 to 3: by the eDifficulty value in the first overload and by
			// iIdx in the second.
			_asprDifficult					= new Sprite[4];

			for (int i = 0; i < 4; ++i)
			{
				_asprDifficult[i]			= AppUI.LoadSprite(strPath + string.Format("difficulty{0}", i));
			}
		}
	}


	public		void			Enter(SMission3.Mission3Adapter.STData stData, int iIdx)
	{
		_stData							= stData;

		Sprite					sprite		= null;

		// Locks and greys the row when this difficulty is not active.
		if (false == stData.bActiveDifficulty)
		{
			_imgLock.gameObject.SetActive(true);
			AppUI.SetGrayColor(GetComponent<Image>());
			AppUI.SetGrayColor(_imgDiffIcon);
			AppUI.SetGrayColor(_imgRewardIcon);
			AppUI.SetGrayColor(_imgFuel);
		}

		// A positive rank shows the rank stamp instead of the difficulty icon and enables _imgGet.
		if (0< stData.iRank)
		{
			sprite						= SharedData.GetMissionRankStamp(stData.iRank);

			AppUI.SetImage(_imgDiffIcon, sprite);
			_imgGet.enabled				= true;
		}
		else
		{
			AppUI.SetImage(_imgDiffIcon, _asprDifficult[(int)stData.eDifficulty]);

			_imgGet.enabled				= false;
		}

		// The text id is 47108 plus the difficulty value, so a value of 2 looks up 47110.
		AppUI.SetText(_txtDifficult, TextManager.Get(47108 + (int)stData.eDifficulty));
		AppUI.SetText(_txtLevel, TextManager.Get(11).strText + "." + stData.iDevLevel);
		AppUI.SetText(_txtFuel, stData.iConsumefuel.ToString());
		AppUI.SetText(_txtRecommned, TextManager.Get(47112));


		// Shows the normal reward when it has a count, and the S-rank reward otherwise.
		if (0 < stData.stReward.iCount)
		{
			AppUI.SetItemImage(_imgRewardIcon, (Defines.E_OBJECT_KIND)stData.stReward.iKind, stData.stReward.iId, true, stData.stReward.iObjectParam);
		}
		else
		{
			AppUI.SetItemImage(_imgRewardIcon, (Defines.E_OBJECT_KIND)stData.stRewardSRank.iKind, stData.stRewardSRank.iId, true, stData.stRewardSRank.iObjectParam);
		}

		SMission3._this._imgNoReward.gameObject.SetActive(true);
	}

	public			void		Enter(Defines.STBaseMission stBaseMission, int iIdx)
	{
		EpisodeData.Param		param				= ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(stBaseMission.iEpisodeId);
		// iIdx 0 gives enum value 1, iIdx 1 gives 2, and so on.
		Defines.E_DIFFICULTY	eDifficulty			= (Defines.E_DIFFICULTY)(iIdx+1);
		Sprite					sprite				= null;

		int						iLevel				= 0;
		int						iFuel				= 0;

		if (null != param)
		{
			// The two reward objects are created once per cell and refilled through Copy on each
			// Enter.
			if (null == _stReward)
			{
				_stReward				= new EpisodeData.STReward();
				_stRewardSRank			= new EpisodeData.STReward();
			}
			
			switch(eDifficulty)
			{
				case Defines.E_DIFFICULTY.NORMAL:
					iLevel					= param.iMissionLevel_Normal;
					break;
				case Defines.E_DIFFICULTY.HARD:
					iLevel					= param.iMissionLevel_Hard;
					break;
				case Defines.E_DIFFICULTY.HELL:
					iLevel					= param.iMissionLevel_VeryHard;
					break;
			}

			// iLevel stays 0 when the episode data gives no level or the difficulty is not one of
			// the three cases. The row is then hidden.
			if (0 < iLevel)
			{
				_stReward.Copy(param.aReward[iIdx]);
				_stRewardSRank.Copy(param.aSReward[iIdx]);

				int					iNeedHard			= 0;

				switch(SMission._eMission)
				{
					case Defines.E_MISSION.EVENT:
						// For non-daily event episodes, the difficulty that opens the episode
						// comes from the event mission data's iOpenDiff.
						if (param.eEpisodeType != Defines.E_EPISODE_TYPE.DAILY)
						{
							Defines.STEventMission		stEvent			= (Defines.STEventMission)stBaseMission;
							
							EventMissionByteData.Param	param2			= EventMissionDataManager.getEventMissionData(stBaseMission.iEpisodeId);
							iNeedHard									= param2.iOpenDiff;
						}

						
						break;
				}

   				// The clear-based locks apply only in story mode (enum value 0) or when no opening
   				// difficulty is set. HARD needs index 0 cleared; HELL needs indexes 0 and 1
   				// cleared and bVeryHardFlag set.
   				if (0 == (int)SMission._eMission	// 스토리
					|| 0 == iNeedHard				// 디프 오픈 없음
					)
				{
					switch(eDifficulty)
					{
						case Defines.E_DIFFICULTY.HARD:
							if(false == stBaseMission.listClearState[0])
							{
								_imgLock.gameObject.SetActive(true);
								AppUI.SetGrayColor(GetComponent<Image>());
								AppUI.SetGrayColor(_imgDiffIcon);
								AppUI.SetGrayColor(_imgRewardIcon);
								AppUI.SetGrayColor(_imgFuel);
							}

							break;
						case Defines.E_DIFFICULTY.HELL:
							if (false == stBaseMission.listClearState[0]
								|| false == stBaseMission.listClearState[1]
								|| false == SharedData.bVeryHardFlag
								)
							{
								_imgLock.gameObject.SetActive(true);
								AppUI.SetGrayColor(GetComponent<Image>());
								AppUI.SetGrayColor(_imgDiffIcon);
								AppUI.SetGrayColor(_imgRewardIcon);
								AppUI.SetGrayColor(_imgFuel);
							}


							break;
					}
				}

				// The rank is shown only when this difficulty has been cleared. Otherwise it is 0
				// and the difficulty sprite is shown.
				if (stBaseMission.listClearState[iIdx])
				{
					_iRank					= stBaseMission.listRanks[iIdx];
				}
				else
				{
					_iRank					= 0;
				}

				// 리스트에서 소비연료를 가져옴
				bool					bIsNeedFuelUsing	= false;
				int						iNeedFuelCount		= 0;

				// ListNeedFuel is used when listConsumeFuel is non-empty and ListNeedFuel is
				// non-null and non-empty. For example, with ListNeedFuel empty, iIdx 1 reads
				// listConsumeFuel[1].
				if ( 0 < stBaseMission.listConsumeFuel.Count && null != stBaseMission.ListNeedFuel )
				{
					iNeedFuelCount					= stBaseMission.ListNeedFuel.Count;
					if ( 0 < iNeedFuelCount )
					{
						bIsNeedFuelUsing				= true;
					}
				}

				iFuel									= (bIsNeedFuelUsing) ? stBaseMission.ListNeedFuel[iIdx] : stBaseMission.listConsumeFuel[iIdx];

				if (0< _iRank)
				{
					sprite						= SharedData.GetMissionRankStamp(_iRank);

					AppUI.SetImage(_imgDiffIcon, sprite);
					_imgGet.enabled				= true;
				}
				else
				{

					AppUI.SetImage(_imgDiffIcon, _asprDifficult[iIdx]);
					_imgGet.enabled				= false;
				}

				// The text id is 4008 plus iIdx.
				AppUI.SetText(_txtDifficult, TextManager.Get(4008 + iIdx));
				AppUI.SetText(_txtLevel, TextManager.Get(11).strText + "." + iLevel);
				AppUI.SetText(_txtFuel, iFuel.ToString());

				if (0 < _stReward.iCount)
				{
					AppUI.SetItemImage(_imgRewardIcon, (Defines.E_OBJECT_KIND)_stReward.iKind, _stReward.iId, true, _stReward.iObjectParam);
				}
				else
				{
					AppUI.SetItemImage(_imgRewardIcon, (Defines.E_OBJECT_KIND)_stRewardSRank.iKind, _stRewardSRank.iId, true, _stRewardSRank.iObjectParam);
				}
				SMission3._this._imgNoReward.gameObject.SetActive(true);

			}
			else
			{
				SMission3._this._imgNoReward.gameObject.SetActive(true);
				gameObject.SetActive(false);
			}
		}
	}

	public		void				SetCellColor(bool IsSelect)
	{
	}
}
