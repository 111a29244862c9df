/*
 * Shows one skill row. Enter stores the record and fills cost, name and description from the skill
 * tables, then SetCellImage picks the background and the used marker from the record's check type.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class CellSkill : MonoBehaviour
{
    public Text _txtCategory = null;
    public Text _txtName = null;
    public Text _txtExplain = null;
    public Text _txtCost = null;
    public GameObject _goUsed = null;

    [HideInInspector]
    public ListSkill.UnitSkillData _stUnitSkillData = null;
    [HideInInspector]
    public ListSkill.EfficientAdapter.STData _stData  = null;

    Sprite[] _asprCell = null;

    //==============================================================================
    void Awake()
    {
        // Each instance loads its own three backgrounds, indexed normal 0, selected 1 and equipped
        // 2 to match the check types.
        _asprCell = new Sprite[3];
        _asprCell[0] = AppUI.LoadSprite("img/organize/cell_setskill_nomal");
        _asprCell[1] = AppUI.LoadSprite("img/organize/cell_setskill_select");
        _asprCell[2] = AppUI.LoadSprite("img/organize/cell_setskill_equiped");
    }

    public void Enter(ListSkill.EfficientAdapter.STData stData)
    {
        // Both the record and its skill data are kept, so GetCellSkillData can return the skill
        // alone.
        _stUnitSkillData = stData.stUnitSkilldat;
        _stData = stData;

        SkillGroupData.Param skType = stData.stUnitSkilldat.GetSkillData();

        AppUI.SetText(_txtCost, skType.iCost.ToString());
        AppUI.SetText(_txtName, TextManager.GetUnitSkillText(stData.stUnitSkilldat.iSkillId).strFullName);
        string strText = TextManager.GetUnitSkillText(stData.stUnitSkilldat.iSkillId).strDesc;
        AppUI.SetText(_txtExplain, strText);

        int iCheckType = stData.GetCheckType();
        SetCellImage(iCheckType);
    }

    public ListSkill.UnitSkillData GetCellSkillData()
    {
        return _stUnitSkillData;
    }

    public void SetCellImage(int iCheckType)
    {
        // Type 0 hides the used marker and types 1 and 2 show it; any other value leaves the
        // background and marker unchanged.
        switch (iCheckType)
        {
            case 0:
                AppUI.SetImage(GetComponent<Image>(), _asprCell[0], false);
                _goUsed.SetActive(false);
                break;
            case 1:
                AppUI.SetImage(GetComponent<Image>(), _asprCell[1], false);
                _goUsed.SetActive(true);
                break;
            case 2:
                AppUI.SetImage(GetComponent<Image>(), _asprCell[2], false);
                _goUsed.SetActive(true);
                break;
        }
    }

    //===================================================================================
    /// <summary>
    /// 버튼에 메소스를 추가시킨다.
    /// </summary>
    /// <param name="func"></param>
    public void AddListener(System.Func<RectTransform, bool> func)
    {
        // Each call adds one more click listener; the callback's result is ignored.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            func(GetComponent<RectTransform>());
        });
    }
}
