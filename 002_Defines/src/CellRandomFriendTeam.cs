/*
 * Fills one selectable list cell from an STData entry. Enter keeps the entry, sets the label and
 * type icon, and then syncs the check mark. SetCheckBox can be called again later to change only
 * the check mark. AddListener wires the cell's Button so a click hands this cell's RectTransform
 * to the given callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

using Defines;

public class CellRandomFriendTeam : MonoBehaviour
{
	public SRandomFriendTeam.EfficientAdapter.STData _stData;

	public Text _txtType;
	public Image _imgType;
	
	public Image _imgCheckBox;
	public Image _imgCheck;

	public void Enter(SRandomFriendTeam.EfficientAdapter.STData stData)
	{
		_stData = stData;
		// The label text id is 46500 plus the entry index, so iIdx 3 reads text 46503.
		AppUI.SetText(_txtType, TextManager.Get(46500 + stData.iIdx, TextManager.E_TYPE.TEXT));

		switch (stData.eRandomFriendSearchType)
		{
			case eRandomFriendSearchType.eMelee:
			case eRandomFriendSearchType.eShotGun:
			case eRandomFriendSearchType.eHandgun:
			case eRandomFriendSearchType.eMachineGun:
			case eRandomFriendSearchType.eBuster:
			case eRandomFriendSearchType.eRocket:
			case eRandomFriendSearchType.eMisile:
			case eRandomFriendSearchType.eSniper:
			{
				// Weapon kinds use a one-based genre icon, so iIdx 0 loads GetGenreW(1). Any type
				// not listed keeps its previous icon.
				Sprite sprGenre = SharedData.GetGenreW(stData.iIdx + 1);
				AppUI.SetImage(_imgType, sprGenre);
				break;				
			}
			case eRandomFriendSearchType.eSearchType:
			{
				Sprite sprGenre = SharedData.GetGenreT(4);
				AppUI.SetImage(_imgType, sprGenre);
				break;
			}
			case eRandomFriendSearchType.eSupportType:
			{
				Sprite sprGenre = SharedData.GetGenreT(5);
				AppUI.SetImage(_imgType, sprGenre);
				break;
			}
		}

		SetCheckBox(stData.IsCheck);
	}

	public void SetCheckBox(bool IsCheck)
	{
		_imgCheck.gameObject.SetActive(IsCheck);
	}

	public void AddListener(Func<RectTransform, bool> func)
	{
		GetComponent<Button>().onClick.AddListener(() =>
		                                           {
			// The callback's bool result is ignored.
			func(GetComponent<RectTransform>());
		}
		);
	}
}
