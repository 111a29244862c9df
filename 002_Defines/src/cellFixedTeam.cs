using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Cell of the FixedTeamList: one preset team, shown with its level; the preset in use carries the
/// check mark, a tap goes to the listener the list gave it.
/// </summary>
public class cellFixedTeam : MonoBehaviour
{
	public FixedTeamList.EfficientAdapter.STData _stData;
	public Text _txtLv;
	public Image _imgCheck;

	public void Enter(FixedTeamList.EfficientAdapter.STData stData)
	{
		_stData = stData;

		AppUI.SetText(_txtLv, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + stData.stPreparedData.iBasicLv);
		GetComponent<Button>().interactable = !stData.IsLock;

		SetImage(stData.IsCheck);
	}

	public void SetImage(bool IsCheck)
	{
		_imgCheck.gameObject.SetActive(IsCheck);
	}

	public void AddListener(Func<RectTransform, bool> func)
	{
		GetComponent<Button>().onClick.AddListener(() => func(GetComponent<RectTransform>()));
	}
}
