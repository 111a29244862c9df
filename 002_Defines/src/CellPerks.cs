/*
 * Draws one perk button on the succession screen. Enter shows the perk name, or text 47107 for ids
 * of zero or below. The lock appears only for typed entries whose perk is used. SetColor then
 * picks the background sprite and size.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[SerializeField]
public class CellPerks : NUIObject
{
	public SUnitSuccession.EfficientPerkAdapter.STData _stData;
	public GameObject _goLock;
	public Text _txtPerkName;

	/// <summary>
	/// Loaded once by the first Awake and shared by all cells.
	/// </summary>
	static Sprite[] _asprCell;

	void Awake()
	{
		if (_asprCell == null)
		{
			_asprCell = new Sprite[3];
			_asprCell[0] = AppUI.LoadSprite("img/unitmanage/succession/btn_01");
			_asprCell[1] = AppUI.LoadSprite("img/unitmanage/succession/btn_02");
			_asprCell[2] = AppUI.LoadSprite("img/unitmanage/succession/btn_03");
		}
	}

	public void Enter(SUnitSuccession.EfficientPerkAdapter.STData stData)
	{
		_stData = stData;
		string strPerkName = string.Empty;

		if (stData.iPerkId <= 0)
		{
			AppUI.SetText(_txtPerkName, TextManager.Get(47107));
		}
		else
		{
			stData.stunit.GetSkillName(stData.iPerkId, ref strPerkName);
			AppUI.SetText(_txtPerkName, strPerkName);
		}

		if (stData.bType)
			_goLock.SetActive(stData.bUsedPerk);
		else
			_goLock.SetActive(false);

		SetColor(stData.bCheck, stData.bType);
	}

	public void Leave()
	{

	}

	public void AddListener(Func<RectTransform, bool> func)
	{
		GetComponent<Button>().onClick.AddListener(() => func(GetComponent<RectTransform>()));
	}

	/// <summary>
	/// Unchecked cells always use btn_01 at size 308. Checked cells use btn_02 when bType is true,
	/// otherwise btn_03, at size 351.
	/// </summary>
	public void SetColor(bool bChecked, bool bType)
	{
		Sprite sprCellCore = bType ? _asprCell[1] : _asprCell[2];
		Sprite sprCell = bChecked ? sprCellCore : _asprCell[0];

		AppUI.SetImage(GetComponent<Image>(), sprCell);

		if (bChecked)
			AppUI.SetSizeDelta(GetComponent<RectTransform>(), 351);
		else
			AppUI.SetSizeDelta(GetComponent<RectTransform>(), 308);
	}
}
