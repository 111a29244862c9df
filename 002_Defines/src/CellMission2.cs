/*
 * Shows a story or event mission row, chosen by SMission._eMission. Enter stores the data, sets
 * the favorite checkbox, sets the clear-state icon (story only) and sets the episode title.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellMission2 : NUIObject
{
	public	Text						_txtAct;
	public	Image						_imgState;
	public	Image						_imgCheckbox;
	public	Text						_txtActiveBuff;

	[HideInInspector]
	public	bool						_IsFilterChecked;


	public	Defines.STStoryMission		_stMission;

	public	Defines.STBaseMission		_stEventMission;

	public	Defines.STBaseMission		_stActiveBuffTest;
	int				_iBuffCount;

	public		void			Enter(Defines.STBaseMission data, int iIdx)
	{

		// In STORY mode, data must be an STStoryMission. Mission kinds other than STORY and EVENT
		// store nothing and set no checkbox.
		switch(SMission._eMission)
		{
			case Defines.E_MISSION.STORY:
				_stMission						= (Defines.STStoryMission)data;
				// Both modes also store the data in _stActiveBuffTest.
				_stActiveBuffTest				= _stMission;

				SetCheckedBox(_stMission.IsFavoriteMission);
			
				break;
			case Defines.E_MISSION.EVENT:
				_stEventMission					= data;
				_stActiveBuffTest				= _stEventMission;

				SetCheckedBox(_stEventMission.IsFavoriteMission);
				break;
		}

		SetState(data);

		AppUI.SetText(_txtAct, TextManager.Get(data.iEpisodeId, TextManager.E_TYPE.EPISODE));
	}

	public		void				SetCellColor(bool IsSelect)
	{
	}

	public		void				SetState(Defines.STBaseMission data)
	{
		// Only STORY sets a state icon. EVENT leaves _imgState as it was.
		switch (SMission._eMission)
		{
			case Defines.E_MISSION.STORY:
				SMission._this._ObtainMissionState.GetMissionClearState(_stMission, _imgState, true);
				break;
			case Defines.E_MISSION.EVENT:
				break;
		}
	}

	public		void			SetCheckedBox(bool IsChecked)
	{
		// Sprite index 1 means checked and 0 means unchecked.
		int				iIndex				= IsChecked ? 1 : 0;
		Sprite			sprite				= SharedData.GetMissionBtnCheck(iIndex);
		AppUI.SetImage(_imgCheckbox, sprite);
	}
}
