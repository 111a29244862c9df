/*
 * Shows one perk row in a unit perk-setting list. Enter stores the row data and fills the labels
 * and overlays through SetUI. SetCell and WhenClickSortCell update only the used marker, its index
 * label or the gray overlay, and SetCellForSort also redraws the whole row.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellUnitPerkSetting : NUIObject
{
    public SUnitPerkSetting.EfficientPerkAdapter.STData _stData;

    public Text _txtPerks;
    public Text _txtPerksExplain;
    public Image _imgUsedPerk;
    public Text _txtUsedPerkIdx;
    public Image _imgGray;

    public void Enter(SUnitPerkSetting.EfficientPerkAdapter.STData stData)
    {
        this._stData = stData;
        SetUI(stData);
    }

    public void Leave()
    {
    }

    private void SetUI(SUnitPerkSetting.EfficientPerkAdapter.STData stData)
    {
        string strPerkName = string.Empty;
        string strPerkExplain = string.Empty;
        // A perk id of zero or below shows only a fixed placeholder name, so the explain and index
        // labels keep their previous text.
        if (stData.iPerkId <= 0)
        {
            AppUI.SetText(_txtPerks, TextManager.Get(18004, TextManager.E_TYPE.TEXT));
        }
        else
        {
            stData.stunit.GetSkillName(stData.iPerkId, ref strPerkName, false);
            stData.stunit.GetSkillName(stData.iPerkId, ref strPerkExplain, true);
            AppUI.SetText(_txtPerks, strPerkName);
            AppUI.SetText(_txtPerksExplain, strPerkExplain);
            // The shown index is one-based, so array index 0 displays as the label followed by 1.
            AppUI.SetText(_txtUsedPerkIdx, TextManager.Get(25003, TextManager.E_TYPE.TEXT).strText + (stData.iPerkArrayIdx + 1));
        }
        _imgGray.gameObject.SetActive(stData.bGray);
        _imgUsedPerk.gameObject.SetActive(stData.bUsed);
    }

    public void SetCell(SUnitPerkSetting.EfficientPerkAdapter.STData stData, int iPerkPosition = 0)
    {
        _imgUsedPerk.gameObject.SetActive(stData.bUsed);
        // A position of zero or less leaves the index label unchanged.
        if(iPerkPosition > 0)
        {
            AppUI.SetText(_txtUsedPerkIdx, TextManager.Get(25003, TextManager.E_TYPE.TEXT).strText + iPerkPosition);
        }
    }

    public void SetCellForSort(SUnitPerkSetting.EfficientPerkAdapter.STData stData, int iPosIdx)
    {
        // Writes the position into the stored _stData, while SetUI draws from the passed stData.
        _stData.iPosIdx = iPosIdx;
        SetUI(stData);
    }

    public void WhenClickSortCell(bool bGray)
    {
        _imgGray.gameObject.SetActive(bGray);
    }

}
