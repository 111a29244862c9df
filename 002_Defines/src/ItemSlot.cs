/*
 * Drives one battle item slot button. InstantiatePrefab creates and stacks slot objects, and Init
 * draws a slot from its bag state using sprites cached in a static array shared by all slots.
 * OnClickEachSlots consumes one use: ProcessItemUse fires the item's skill on the selected tank,
 * then the count, text and visuals update.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSlot : MonoBehaviour
{
    public Button _btnSlot;
    public Image _imgItemIcon;
    public Text _txtExpain;
    public Text _txtCount;

    /// <summary>
    /// Loaded once by the first Init and indexed by E_BUTTON_STATE.
    /// </summary>
    private static Sprite[] _asprCell;
    private enum E_BUTTON_STATE
    {
        ACTIVE,
        INACTIVE,
        LOCK,
        NO_ITEM,
    }

    /// <summary>
    /// Cached size-19 label of text 119, built on first use and prefixed to the remaining count.
    /// </summary>
    private static string _str119;

    public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent, int iIdx)
    {
        GameObject goInstantiate = Instantiate(goPrefab);
        // The name ends in the index that OnClickEachSlots reads back.
        goInstantiate.name = "Slots" + iIdx;
        goInstantiate.transform.SetParent(goParent.transform);

        AppUI.SetLocalScale(goInstantiate.transform, 1.0f, 1.0f);
        // Slots stack downward 80 units apart: index 0 at y 159, index 2 at y -1.
        AppUI.SetAnchoredPos(goInstantiate.GetComponent<RectTransform>(), -9.0f, 159.0f - (80 * iIdx));

        return goInstantiate;
    }

    public void Init(ItemManager.BattleBagSlotInfo bagInfo)
    {
        if (_asprCell == null)
        {
            _asprCell = new Sprite[4];
            _asprCell[(int)E_BUTTON_STATE.ACTIVE] = AppUI.LoadSprite("img/battle/cell_active_item");
            _asprCell[(int)E_BUTTON_STATE.INACTIVE] = AppUI.LoadSprite("img/battle/cell_inactive_item");
            _asprCell[(int)E_BUTTON_STATE.LOCK] = AppUI.LoadSprite("img/battle/cell_lock_item");
            _asprCell[(int)E_BUTTON_STATE.NO_ITEM] = AppUI.LoadSprite("img/battle/cell_noitem");
        }


        // Useable is the only state left interactable; locked and empty show their sprites, used
        // only disables the button, and auto-use shows the item but cannot be clicked.
        switch (bagInfo.curState)
        {
            case ItemManager.BattleBagSlotInfo.E_BagSlotState.eUseable:
                AppUI.SetImage(_btnSlot.image, _asprCell[(int)E_BUTTON_STATE.ACTIVE]);
                AppUI.SetText(_txtExpain, bagInfo.itemData.GetName() + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + bagInfo.iCurRemainingCount);
                SetTextRemainCount(bagInfo.iCurRemainingCount);
                AppUI.SetItemImage(_imgItemIcon, Defines.E_OBJECT_KIND.ITEM, bagInfo.itemData.iImgId);
                _btnSlot.interactable = true;
                break;
            case ItemManager.BattleBagSlotInfo.E_BagSlotState.eLocked:
                AppUI.SetImage(_btnSlot.image, _asprCell[(int)E_BUTTON_STATE.LOCK], true);
                _btnSlot.interactable = false;
                break;
            case ItemManager.BattleBagSlotInfo.E_BagSlotState.eEmpty:
                AppUI.SetImage(_btnSlot.image, _asprCell[(int)E_BUTTON_STATE.NO_ITEM], true);
                _btnSlot.interactable = false;
                break;
            case ItemManager.BattleBagSlotInfo.E_BagSlotState.eUsed:
                _btnSlot.interactable = false;
                break;
            case ItemManager.BattleBagSlotInfo.E_BagSlotState.eAutoUse:
                AppUI.SetImage(_btnSlot.image, _asprCell[(int)E_BUTTON_STATE.ACTIVE], true);
                AppUI.SetText(_txtExpain, bagInfo.itemData.GetName());
                SetTextRemainCount(bagInfo.iCurRemainingCount);
                AppUI.SetItemImage(_imgItemIcon, Defines.E_OBJECT_KIND.ITEM, bagInfo.itemData.iImgId);
                _btnSlot.interactable = false;
                break;
        }
    }

    /// <summary>
    /// 이벤트가 발생된 SlotItem UI 처리
    /// </summary>
    /// <param name="rt"></param>
    public void OnClickEachSlots(RectTransform rt)
    {
        ItemManager itemMgr = ga.util.Singleton<ItemManager>.instance;

        // Only the last character of the name is parsed, so this relies on slot indices 0 to 9.
        int iSlotIndex = int.Parse(rt.name.Substring(rt.name.Length - 1));
        ItemManager.BattleBagSlotInfo bagInfo = itemMgr.GetBattleBagSlotInfo(iSlotIndex);

        // Clicks on empty or exhausted slots do nothing.
        if (bagInfo != null && bagInfo.itemData != null && bagInfo.iCurRemainingCount > 0)
        {
            ProcessItemUse(iSlotIndex, true);
            itemMgr.AddSlotItem_Using(iSlotIndex);

            // bagInfo is a reference (it is compared with null above), so the lowered count is
            // seen by later lookups of this slot.
            bagInfo.iCurRemainingCount--;
            AppUI.SetText(_txtExpain, bagInfo.itemData.GetName() + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + bagInfo.iCurRemainingCount);
            SetTextRemainCount(bagInfo.iCurRemainingCount);

            // At zero the slot is marked used, disabled and grayed so it cannot be used again.
            if (bagInfo.iCurRemainingCount <= 0)
            {
                bagInfo.curState = ItemManager.BattleBagSlotInfo.E_BagSlotState.eUsed;
                _btnSlot.interactable = false;
                AppUI.SetImage(_btnSlot.image, _asprCell[(int)E_BUTTON_STATE.INACTIVE]);
                AppUI.SetMaterial(_imgItemIcon, "Shader/UI/GrayScale");
            }
        }
    }

    private void SetTextRemainCount(int iCount)
    {
        if (string.IsNullOrEmpty(_str119) == true)
            _str119 = string.Format("<size=19>{0}</size>", TextManager.Get(119, TextManager.E_TYPE.TEXT).strText);

        AppUI.SetText(_txtCount, _str119 + iCount);
    }

    /// <summary>
    /// Applies the item's effect only; counts and slot visuals are left to the caller. Does nothing
    /// when the slot has no bag info.
    /// </summary>
    public void ProcessItemUse(int iSlotIndex, bool bUsingDirect)
    {
        ItemManager itemMgr = ga.util.Singleton<ItemManager>.instance;

        ItemManager.BattleBagSlotInfo bagInfo = itemMgr.GetBattleBagSlotInfo(iSlotIndex);

        if (bagInfo == null)
            return;

        SBattle._this._SelectTank.GetSkillPerk().OnUsingIteme(bagInfo.itemData.iSkillID, iSlotIndex);

        SequenceManager sequenceMgr = ga.util.Singleton<SequenceManager>.instance;

        // Records the item's data index as used when a SequenceManager instance exists.
        if (sequenceMgr != null)
            sequenceMgr.SetUsedItem(bagInfo.iItemDataIndex);
    }
}
