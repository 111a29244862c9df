/*
 * Two small row components that set a bar sprite and gatya-setting texts. CellRecruitUnitBar1
 * derives two text ids from the gatya id and rank, while CellRecruitUnitBar2 takes its id
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellRecruitUnitBar1 : MonoBehaviour 
{
	public UnityEngine.UI.Image _imgBar;
	public UnityEngine.UI.Text _text1;
	public UnityEngine.UI.Text _text2;

	public void Set(int iGatyaId, Sprite sprBar, int iRank)
	{
		AppUI.SetImage(_imgBar, sprBar);
		// The id is iGatyaId*100 + 1 + (5-iRank)*5. Gatya 3 at rank 5 gives 301 and 302, and at
		// rank 4 gives 306 and 307.
		AppUI.SetText(_text1, TextManager.Get(iGatyaId * 100 + 1 + (5-iRank) * 5, TextManager.E_TYPE.GATYA_SETTING));
		AppUI.SetText(_text2, TextManager.Get(iGatyaId * 100 + 2 + (5-iRank) * 5, TextManager.E_TYPE.GATYA_SETTING));
	}
}

public class CellRecruitUnitBar2 : MonoBehaviour 
{
	public UnityEngine.UI.Image _imgBar;
	public UnityEngine.UI.Text _text1;

	public void Set(int iTextId, Sprite sprBar)
	{
		AppUI.SetImage(_imgBar, sprBar);
		AppUI.SetText(_text1, TextManager.Get(iTextId, TextManager.E_TYPE.GATYA_SETTING));
	}
}
