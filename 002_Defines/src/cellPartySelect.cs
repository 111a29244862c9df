/*
 * Shows one party row in a selection list: Enter sets the party number and composition label,
 * SetImage sets the lock state and SetCellColor sets the checked sprite. AddListener forwards
 * clicks with the row's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using static MaskScrollParty.EfficientAdapter;

public class cellPartySelect : MonoBehaviour {


	public STData _stData;
	public Text _txtParty;
	public Text _txtPartyType;
	public Image _imgLock;

	/// <summary>
	/// Static and shared by all cells; each cell's Awake reloads the sprites and replaces the
	/// array.
	/// </summary>
	static Sprite[] _asprButton;

	void Awake()
	{
		_asprButton = new Sprite[2];
		_asprButton[0] = AppUI.LoadSprite("img/organize/PartyComposition/btn_ogz02_a");
		_asprButton[1] = AppUI.LoadSprite("img/organize/PartyComposition/btn_ogz02_b");
	}

	public void Enter(STData stData)
	{
		_stData = stData;
		AppUI.SetText(_txtParty, string.Format(TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText, stData.iPartyIdx + 1));

		if(stData.eComposition != Defines.E_MISSION_COMPOSITION.NONE)
		{
			int i = (int)stData.eComposition;

			// Values above 100 are shifted down by 95 before the 2700 + i text lookup, so 103 uses
			// 2708 and 5 uses 2705.
			if(i > 100)
			{
				i -= 95;
			}

			AppUI.SetText(_txtPartyType, "[" + TextManager.Get(2700 + i, TextManager.E_TYPE.TEXT).strText + "]");

		}
		else
		{
			AppUI.SetText(_txtPartyType, string.Empty);
		}


		SetImage(stData.IsLock);
		SetCellColor(stData.IsCheck);
	}			 

	public void SetImage(bool IsLock)
	{
		Button btn = GetComponent<Button>();
		// A locked row disables the button, shows the lock icon and grays the text; unlocking
		// restores the text material.
		btn.interactable = !IsLock;

		_imgLock.gameObject.SetActive(IsLock);
		if(IsLock)
		{
			AppUI.SetGrayColor(_txtParty);
		}
		else
		{
			AppUI.SetMaterial(_txtParty);
		}
	}

	public void SetCellColor(bool IsCheck)
	{
		// Checked rows use the second sprite, unchecked rows the first.
		Sprite spr = IsCheck == true ? _asprButton[1] : _asprButton[0];
		AppUI.SetImage(GetComponent<Image>(), spr, false);
	}

	public void AddListener(Func<RectTransform, bool> func)
	{
		GetComponent<Button>().onClick.AddListener(
			()=>
			{
				func(GetComponent<RectTransform>());
			}
			);
	}
}
