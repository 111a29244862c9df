using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Popup of a mission's first-time reward after a clear. Of the four flags the first one set picks
/// the reward: first clear and first S rank take the entry of the current difficulty, the
/// all-difficulties clears take the last entry of the same lists. Yes closes it, and the result
/// screen opens the next one while flags remain.
/// </summary>
public class PopupReward : NUIPopupScene
{
	public static PopupReward _this;

	public Button _btnYes;
	public Text _txtTitle;
	public Image _imgIcon;
	public Text _txtReward;

	public static PopupReward InstantiatePopup(GameObject goParent, string strText, Defines.STBaseMission stMission,
		bool bFirstClear, bool bFirstSRankClear, bool bEntireClear, bool bEntireClear_S,
		string strGoName = null, bool bIgnoreBackbutton = false, Defines.E_POPUP ePopup = Defines.E_POPUP.YES)
	{
		return App.sceneManager.AddPopup(goParent, "PopupReward", strGoName, bIgnoreBackbutton,
			ePopup, strText, stMission, bFirstClear, bFirstSRankClear, bEntireClear, bEntireClear_S).GetComponent<PopupReward>();
	}

	public override bool OnPreDestroy()
	{
		DestroyImmediate(gameObject);
		return true;
	}

	public override void PreStart(object[] aoParam)
	{
		_this = this;
		base.PreStart(aoParam);

		string strText = (string)aoParam[1];
		Defines.STBaseMission stMission = (Defines.STBaseMission)aoParam[2];
		bool bFirstClear = (bool)aoParam[3];
		bool bFirstSRankClear = (bool)aoParam[4];
		bool bEntireClear = (bool)aoParam[5];

		int iDifficulty = SharedData.iDifficultyCurrentmission;
		EpisodeData.STReward stReward;
		if (bFirstClear)
			stReward = stMission.listRewardObject[iDifficulty];
		else if (bFirstSRankClear)
			stReward = stMission.listRewardObjectSRank[iDifficulty];
		else if (bEntireClear)
			stReward = stMission.listRewardObject[stMission.listRewardObject.Count - 1];
		else
			stReward = stMission.listRewardObjectSRank[stMission.listRewardObjectSRank.Count - 1];

		AppUI.SetText(_btnYes.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME));
		AppUI.SetText(_txtTitle, strText);

		Defines.E_OBJECT_KIND eKind = (Defines.E_OBJECT_KIND)stReward.iKind;
		switch (eKind)
		{
			case Defines.E_OBJECT_KIND.UNIT:
				AppUI.SetItemImage(_imgIcon, eKind, TeamDatabase.GetUnit(stReward.iId).iImgId);
				break;
			case Defines.E_OBJECT_KIND.PARTS:
				AppUI.SetItemImage(_imgIcon, eKind, stReward.iId + string.Format("_{0}", stReward.iObjectParam));
				break;
			default:
				AppUI.SetItemImage(_imgIcon, eKind, stReward.iId);
				break;
		}

		string strName;
		SharedData.GetObjectName(eKind, stReward.iId, out strName);
		AppUI.SetText(_txtReward, string.Format("{0} {1} {2}", strName, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText, stReward.iCount));
	}

	public virtual void OnClickYes()
	{
		App.sceneManager.BackScene();
	}
}
