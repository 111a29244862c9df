/*
 * Shows one raid reward row: the item image, name, count and the point total needed, plus detail
 * that depends on the reward's object kind. Units show the unit rarity image. Parts show rarity,
 * develop level and size, with the part table chosen from the id's leading digits. Other kinds
 * hide both. The claimed stamp is set only while SMission._this exists, and Out clears the row
 * until Enter runs again.
 */
using UnityEngine;
using UnityEngine.UI;


public class CellRaidReward : NUIObject
{
    public Text _txtNeedPoint;
    public Text _txtNeedPointCnt;
    public Text _txtItemName;
    public Text _txtItemCnt;
    public Image _imgItem;
    public Image _imgGet;

    public Image _imgRarityParts;
    public Text _txtSize;
    public Text _txtDeveolopLv;

    public Image _imgUnitRarity;
    public RaidRewardList.EfficientAdapter.STData _stData;

    public void Enter(RaidRewardList.EfficientAdapter.STData stData)
    {
        _stData = stData;

        // Without SMission._this the stamp keeps the active state left by the previous Enter or
        // Out.
        if (null != SMission._this)
        {
            // Meeting the requirement exactly counts: 500 event points against a 500-point reward
            // shows the stamp.
            if (SharedData.stProperty.iEventPoint >= stData.reward.iPoint)
            {
                _imgGet.gameObject.SetActive(true);
            }
            else
            {
                _imgGet.gameObject.SetActive(false);
            }
        }

        switch ((Defines.E_OBJECT_KIND)stData.reward.iObjectKind)
        {
            case Defines.E_OBJECT_KIND.UNIT:
                SetDisableForParts(false, true);

                UnitByteData.Param unit = TeamDatabase.GetUnit((stData.reward.iItemId));
                AppUI.SetImage(_imgUnitRarity, unit.GetRarityPath());
                break;
            case Defines.E_OBJECT_KIND.PARTS:
                SetDisableForParts(true);
                // Integer division by CIPHER_OF_PARTSID keeps the leading part of the id as the
                // part kind: 1 weapon, 2 top, 3 leg, 4 set; any other result sets no part detail.
                // For example, with a cipher of 1000, id 2045 gives 2 and uses the top table.
                int kind = stData.reward.iItemId / Defines.Define.CIPHER_OF_PARTSID;
                switch (kind)
                {
                    case 1:
                        TankWeaponData.Param weapon = TeamDatabase.GetTankWeaponData(stData.reward.iItemId);
                        AppUI.SetImage(_imgRarityParts, SharedData.GetPartsRarity1(weapon.eRarity));
                        AppUI.SetText(_txtDeveolopLv, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + weapon.iDevelopLevel);
                        AppUI.SetText(_txtSize, SharedData.Calc_PartsSize(weapon));
                        break;
                    case 2:
                        TankTopData.Param top = TeamDatabase.GetTankTopData(stData.reward.iItemId);
                        AppUI.SetImage(_imgRarityParts, SharedData.GetPartsRarity1(top.eRarity));
				        AppUI.SetText(_txtDeveolopLv, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + top.iDevelopLevel);
                        // Calc_PartsSize takes the part in the argument position of its kind, with
                        // null for the earlier positions.
                        AppUI.SetText(_txtSize, SharedData.Calc_PartsSize(null, top));
                        break;
                    case 3:
                        TankLegData.Param leg = TeamDatabase.GetTankLegData(stData.reward.iItemId);
                        AppUI.SetImage(_imgRarityParts, SharedData.GetPartsRarity1(leg.eRarity));
                        AppUI.SetText(_txtDeveolopLv, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + leg.iDevelopLevel);
                        AppUI.SetText(_txtSize, SharedData.Calc_PartsSize(null, null, leg));
                        break;
                    case 4:
                        TankSetData.Param set = TeamDatabase.GetTankSetData(stData.reward.iItemId);
                        AppUI.SetImage(_imgRarityParts, SharedData.GetPartsRarity1(set.eRarity));
				        AppUI.SetText(_txtDeveolopLv, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + set.iDevelopLevel);
                        break;
                }

                break;
            default:
                SetDisableForParts(false);
                break;
        }

        // Re-enables the row background that Out turns off.
        GetComponent<Image>().enabled = true;
        AppUI.SetItemImage(_imgItem, (Defines.E_OBJECT_KIND)stData.reward.iObjectKind, stData.reward.iItemId, false, stData.reward.iObjectParam);
        string strItemName = string.Empty;
        // GetObjectName writes the name into strItemName through its out parameter.
        SharedData.GetObjectName((Defines.E_OBJECT_KIND)stData.reward.iObjectKind, stData.reward.iItemId, out strItemName);
        AppUI.SetText(_txtItemName, strItemName);
        AppUI.SetText(_txtNeedPointCnt, stData.reward.iPoint.ToString());
        // The count is shown as text 20 from the text table followed by the number.
        AppUI.SetText(_txtItemCnt, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + stData.reward.iItemCount.ToString());
        AppUI.SetText(_txtNeedPoint, TextManager.Get(43017, TextManager.E_TYPE.TEXT));
    }

    /// <summary>
    /// Toggles the parts detail (rarity, size, develop level) and the unit rarity image
    /// independently; passing false alone hides both, as for kinds that are neither.
    /// </summary>
    void SetDisableForParts(bool IsParts, bool IsUnit = false)
    {
        if (IsParts)
        {
            _imgRarityParts.gameObject.SetActive(true);
            _txtSize.gameObject.SetActive(true);
            _txtDeveolopLv.gameObject.SetActive(true);
            _imgRarityParts.gameObject.SetActive(true);
        }
        else
        {
            _imgRarityParts.gameObject.SetActive(false);
            _txtSize.gameObject.SetActive(false);
            _txtDeveolopLv.gameObject.SetActive(false);
        }

        if (IsUnit)
        {
            _imgUnitRarity.gameObject.SetActive(true);
        }
        else
        {
            _imgUnitRarity.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the background, makes the item image transparent and clears the texts; size, develop
    /// level and unit rarity keep the state left by the last Enter.
    /// </summary>
    public void Out()
    {
        GetComponent<Image>().enabled = false;
        AppUI.SetTransparence(_imgItem);
        _imgGet.gameObject.SetActive(false);
        _imgRarityParts.gameObject.SetActive(false);
        AppUI.SetText(_txtItemName, string.Empty);
        AppUI.SetText(_txtNeedPointCnt, string.Empty);
        AppUI.SetText(_txtItemCnt, string.Empty);
        AppUI.SetText(_txtNeedPoint, string.Empty);
    }
}
