/*
 * Shows a chapter row: Enter sets the title text and then refreshes the clear-state icon from the
 * shared mission-state object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellMission1 : NUIObject
{
	public	Text						_txtAct;
	public	Image						_imgState;
	public	Image						_imgNewMission;
	public	Text						_txtActiveBuff;

	[HideInInspector]
	public	bool						_IsFilterCheck;

	public	Defines.STChapter			_stChapter;
	int				_iBuffCount;

	public		void			Enter(Defines.STChapter stChapter)
	{
		// The text id is iChapter plus CHAPTER_EPISODE_INDEX, looked up in the EPISODE table.
		AppUI.SetText(_txtAct, TextManager.Get(stChapter.iChapter + Defines.Define.CHAPTER_EPISODE_INDEX, TextManager.E_TYPE.EPISODE));

		_stChapter						= stChapter;
		CheckChapterState();
	}



	public		void				SetCellColor(bool IsSelect)
	{
	}

	public		void			CheckChapterState()
	{
		Sprite				sprite		= null;

		int				iState			= SMission._this._ObtainMissionState.GetChapterClearState(_stChapter);
		sprite							= SharedData.GetMissionState(iState);

		// State 5 draws on _imgNewMission and every other state draws on _imgState, so only one of
		// the two images is updated per call.
		if(iState != 5)
			AppUI.SetImage(_imgState, sprite);
		else
			AppUI.SetImage(_imgNewMission, sprite);

	}


}
