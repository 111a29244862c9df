using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Cell of the SFriendSetting list. Shows its label, the lock, and the checked look of the choice in
/// use; a tap goes to the listener the list gave it.
/// </summary>
public class CellFriendSetting : MonoBehaviour
{
	public SFriendSetting.EfficientAdapter.STData _stData;
	public Text _txtName;
	public Image _imgLock;

	static Sprite[] _asprButton;

	void Awake()
	{
		// Index 0 is the unchecked look and 1 the checked one.
		_asprButton = new Sprite[2];
		_asprButton[0] = AppUI.LoadSprite("img/organize/PartyComposition/btn_ogz02_a");
		_asprButton[1] = AppUI.LoadSprite("img/organize/PartyComposition/btn_ogz02_b");
	}

	public void Enter(SFriendSetting.EfficientAdapter.STData stData)
	{
		_stData = stData;
		SetName(stData);

		// A locked cell cannot be clicked and shows the lock icon.
		GetComponent<Button>().interactable = !stData.IsLock;
		_imgLock.gameObject.SetActive(stData.IsLock);

		SetImage(stData.IsCheck);
	}

	public void SetImage(bool IsCheck)
	{
		Sprite spr = IsCheck ? _asprButton[1] : _asprButton[0];
		AppUI.SetImage(GetComponent<Image>(), spr, false);
	}

	public void AddListener(Func<RectTransform, bool> func)
	{
		GetComponent<Button>().onClick.AddListener(() => func(GetComponent<RectTransform>()));
	}

	/// <summary>
	/// The team's name, or "team n" (text 2019) for a team without one.
	/// </summary>
	private void SetName(SFriendSetting.EfficientAdapter.STData stData)
	{
		Defines.STTeamData stTeam = SharedData.FindTeam(stData.lTeamSn);
		if (null != stTeam && !string.IsNullOrEmpty(stTeam.strName))
			AppUI.SetText(_txtName, stTeam.strName);
		else
			AppUI.SetText(_txtName, string.Format(TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText, stData.iIdx + 1));
	}
}
