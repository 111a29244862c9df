/*
 * Shows one day of an event login bonus. Enter takes an STData from the EventLoginBonus adapter,
 * passes its bonus reward to SetItem for the count text and icon, writes the day label, and sets
 * the received marks. A received day that is today shows the blink object; a received earlier day
 * shows the last-get object. Out does nothing, and AddListener sends clicks to a caller's
 * callback.
 */
using ga;
using UnityEngine;
using static EventLoginBonus.EfficientAdapter;
using UnityEngine.UI;

public class cellEventLoginBonus : MonoBehaviour
{
    public STData _stData = null;
    public Text _txtDay = null;
    public Text _txtCount = null;
    public Image _imgItemIcon = null;
    public Image _imgGet = null;
    public Image _imgFrame = null;
    public GameObject _goLastGet = null;
    public GameObject _goBlink = null;

    public void Enter(STData stData)
    {
        _stData = stData;
        SetItem((Defines.E_OBJECT_KIND)stData.stBonusData.iObjectKind, stData.stBonusData.iObjectId, stData.stBonusData.iObjectCount, stData.stBonusData.iObjectParam);
        // Text entry 47300 is used as a format string, and the day index fills its {0}
        // placeholder.
        AppUI.SetText(_txtDay, string.Format(TextManager.Get(47300, TextManager.E_TYPE.TEXT).strText, stData.iIndex));
        // Only the get mark is changed for a day not yet received; _goLastGet and _goBlink keep
        // whatever state they had.
        if (stData.IsGet == false) {
            _imgGet.gameObject.SetActive(false);
        }
        else {
            _imgGet.gameObject.SetActive(true);
            if (stData.IsToday == false) {
                _goLastGet.SetActive(true);
                _goBlink.SetActive(false);
            }
            else {
                _goLastGet.SetActive(false);
                _goBlink.SetActive(true);
            }
        }
    }
    public void Out()
    {
    }

    /// <summary>
    /// ボタン用
    /// </summary>
    /// <param name="func"></param>
    public void AddListener(System.Func<RectTransform, bool> func)
    {
        // The Button is found on this GameObject at the time of the call, and each call adds
        // another listener.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            func(GetComponent<RectTransform>());
        });
    }

    /// <summary>
    /// Shows the reward count and icon for one object kind; unlike the mail cell, FREE is handled
    /// and no count is added to the name.
    /// </summary>
    private void SetItem(Defines.E_OBJECT_KIND ObjectKind, int ObjectId, int iCnt, int iObjectParam)
    {
        string _name = string.Empty;
        string icon = string.Empty;
        int parts_head = 0;

        switch(ObjectKind) {
            case Defines.E_OBJECT_KIND.FREE:
            case Defines.E_OBJECT_KIND.TAMAHAGANE:
            case Defines.E_OBJECT_KIND.FAME:
            case Defines.E_OBJECT_KIND.MATERIAL:
            case Defines.E_OBJECT_KIND.FP:
            case Defines.E_OBJECT_KIND.EVENT_POINT:
            case Defines.E_OBJECT_KIND.GATYA_TICKET:
            case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:

            // Same id rule as the mail cell: kind value plus 20.
            _name = TextManager.Get((int)(20+ObjectKind), TextManager.E_TYPE.TEXT).strText;
            icon = ((int)ObjectKind).ToString();
            break;

            case Defines.E_OBJECT_KIND.ITEM:
            ItemByteData.Param item_manager_param = ga.util.Singleton<ItemManager>.instance.Get(ObjectId);
            _name = item_manager_param.GetName();
            icon = item_manager_param.iImgId.ToString();
            break;

            case Defines.E_OBJECT_KIND.UNIT:
            UnitByteData.Param unit_database_param = TeamDatabase.GetUnit(ObjectId);
            // The unit's name comes from the UNIT text table, keyed by its iLibId rather than by
            // the object id.
            TextManager.Data _data = TextManager.Get(unit_database_param.iLibId, TextManager.E_TYPE.UNIT);

            _name = _data.strText;
            icon = unit_database_param.iImgId.ToString();
            break;

            case Defines.E_OBJECT_KIND.PARTS:
            // The digits above the eighth select the part table; 312345678 gives 3, the leg table.
            parts_head = ObjectId / 100000000;

            switch(parts_head) {
                case 1:
                TankWeaponData.Param weapon_param = TeamDatabase.GetTankWeaponData(ObjectId);
                _name = weapon_param.GetName();
                // The param is used as the suffix as it is, with no 255 limit and no file
                // extension added.
                icon = weapon_param.strIconId+string.Format("_{0}", iObjectParam);
                break;

                case 2:
                TankTopData.Param top_param = TeamDatabase.GetTankTopData(ObjectId);
                _name = top_param.GetName();
                icon = top_param.strIconId + string.Format("_{0}", iObjectParam);
                break;

                case 3:
                TankLegData.Param leg_param = TeamDatabase.GetTankLegData(ObjectId);
                _name = leg_param.GetName();
                icon = leg_param.strIconId + string.Format("_{0}", iObjectParam);
                break;

                case 4:
                TankSetData.Param set_param = TeamDatabase.GetTankSetData(ObjectId);
                _name = set_param.GetName();
                // Set icons take the icon id alone, with no suffix.
                icon = set_param.strIconId;
                break;
            }
            break;

            case Defines.E_OBJECT_KIND.EVENT_BUFF:
            EventBuffByteData.Param param = EventBuffManager.Get(ObjectId);
            // The name and icon use the id stored in the looked-up record, not the ObjectId passed
            // in.
            _name = TextManager.Get(param.iId, TextManager.E_TYPE.EVENT_BUFF).strText;
            icon = param.iId.ToString();
            break;

            case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
            UnverifiedGoodsByteData.Param unverified_param = UnverifiedGoodsManager.Get(ObjectId);
            _name = unverified_param.strName;
            icon = unverified_param.iIconId.ToString();
            break;
        }

        // The count text is always text entry 20 followed by the count, whatever the kind.
        AppUI.SetText(_txtCount, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText+iCnt);
        AppUI.SetItemImage(_imgItemIcon, ObjectKind, icon );
    }
}
