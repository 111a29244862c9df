/*
 * Shows one line of development history as three texts. STDevelopLog holds the raw ids and numbers
 * and builds each text from TextManager templates. CellDevelopLog.Enter writes those three strings
 * into its Text fields, and Out blanks them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellDevelopLog : MonoBehaviour
{
	public Text _text1;
	public Text _text2;
	public Text _text3;

	public void Enter(STDevelopLog stData)
	{
		AppUI.SetText(_text1, stData.strBase());
		AppUI.SetText(_text2, stData.strMaterial());
		AppUI.SetText(_text3, stData.strParts());
	}

	public void Out()
	{
		AppUI.SetText(_text1, string.Empty);
		AppUI.SetText(_text2, string.Empty);
		AppUI.SetText(_text3, string.Empty);
	}
}

public class STDevelopLog {

	public int base_iId;
	public int base_iBaseLevel;

	public int material_iMaterial;

	public int parts_DevPartsType;
	public int parts_NameiLibId;
	public int parts_NameiPartsType;
	public int parts_iLevel;
	public int parts_iGrade;
	public int parts_iRarity;

	public string strBase() {
		// Template 15013 receives the base's name, looked up in the BASEMENT text table, followed
		// by its level.
		return string.Format (TextManager.Get (15013, TextManager.E_TYPE.TEXT).strText, TextManager.Get (base_iId, TextManager.E_TYPE.BASEMENT).strText, base_iBaseLevel);
	}
	public string strMaterial() {
		return string.Format (TextManager.Get (15014, TextManager.E_TYPE.TEXT).strText, material_iMaterial);
	}
	public string strParts() {
		string strPartsType = string.Empty;
		// Only types 1 and 2 have labels. Any other value leaves the type text empty.
		switch (parts_DevPartsType) {
		case 1:
			strPartsType = TextManager.Get (15016, TextManager.E_TYPE.TEXT).strText;
			break;
		case 2:
			strPartsType = TextManager.Get (15017, TextManager.E_TYPE.TEXT).strText;
			break;
		}

		string strPartsName = string.Empty;
		// Values 1 to 4 choose the text table for the part name: weapon, top, leg and set. Other
		// values give an empty name.
		switch (parts_NameiPartsType) {
		case 1:
			strPartsName = TextManager.Get (parts_NameiLibId, TextManager.E_TYPE.WEAPON).strText;
			break;
		case 2:
			strPartsName = TextManager.Get (parts_NameiLibId, TextManager.E_TYPE.TOP).strText;
			break;
		case 3:
			strPartsName = TextManager.Get (parts_NameiLibId, TextManager.E_TYPE.LEG).strText;
			break;
		case 4:
			strPartsName = TextManager.Get (parts_NameiLibId, TextManager.E_TYPE.SET_HAGANE).strText;
			break;
		}

		string strGrade = string.Empty;
		// The grade becomes that many stars, so grade 3 gives "★★★". Zero or a negative grade
		// gives an empty string.
		for (int i = 0; i < parts_iGrade; ++i) {
			strGrade += "★";
		}
		// The rarity is passed as an enum, so the enum member name is formatted. A value with no
		// named member formats as its number.
		return string.Format (TextManager.Get (15015, TextManager.E_TYPE.TEXT).strText, strPartsType, strPartsName, parts_iLevel, strGrade, (Defines.E_PARTS_RARITY)parts_iRarity);
	}
}
