/*
 * Fills one mail-box list cell from a Defines.STMailBoxData: Enter keeps the record, works out a
 * display name and an icon key from the object kind, and writes them with the mail message into
 * the bound UI parts. Out blanks the same three parts, so a cell can be reused for another record.
 * AddListener hooks the cell's button to a caller's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using ga;

public class CellMailBox : MonoBehaviour
{
    //! ボタンコンポーネント
    public Button _btnCell = null;

    //! アイコンイメージ
    public Image _imgIcon = null;

    //! タイトル
    public Text _textTitle = null;

    //! 詳細
    public Text _textDesc = null;

    //! 情報
    public Defines.STMailBoxData _stMail;

    /// <summary>
    /// 生成
    /// </summary>
    public void Enter(Defines.STMailBoxData stMail) {

        // The record is kept so that later code, such as a click handler, can read it from the
        // cell.
        _stMail = stMail;

        Defines.E_OBJECT_KIND ObjectKind = stMail.eObjectKind;
        // Kinds that no case below handles keep both strings empty, so the icon and title are set
        // from empty values.
        string icon = string.Empty;
        string name = string.Empty;

        switch(ObjectKind) {

            case Defines.E_OBJECT_KIND.TAMAHAGANE:
            case Defines.E_OBJECT_KIND.FAME:
            case Defines.E_OBJECT_KIND.MATERIAL:
            case Defines.E_OBJECT_KIND.FP:
            case Defines.E_OBJECT_KIND.EVENT_POINT:
            case Defines.E_OBJECT_KIND.GATYA_TICKET:
            case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
            // The text id is the kind's numeric value plus 20, so a kind whose value is 3 reads
            // entry 23; text entry 20 and the count are then appended, as in every counted case
            // here.
            name = TextManager.Get((int)(20+ObjectKind), TextManager.E_TYPE.TEXT).strText+TextManager.Get(20, TextManager.E_TYPE.TEXT).strText+stMail.iObjectCount;
            icon = ((int)ObjectKind).ToString();
            break;

            case Defines.E_OBJECT_KIND.ITEM:

            ItemByteData.Param item_manager_param = ga.util.Singleton<ItemManager>.instance.Get(stMail.iObjectId);

            // If the item is not found, name and icon stay empty.
            if( item_manager_param != null ) {
                name = item_manager_param.GetName();
                icon = item_manager_param.iImgId.ToString();
            }
            break;

            case Defines.E_OBJECT_KIND.UNIT:
            UnitByteData.Param unit_database_param = TeamDatabase.GetUnit(stMail.iObjectId);
            name = unit_database_param.GetName();
            icon = unit_database_param.iImgId.ToString();
            break;

            case Defines.E_OBJECT_KIND.PARTS:

            // Integer division keeps only the digits above the eighth, so an id of 212345678 gives
            // 2 and selects the top-part table.
            int parts_head = stMail.iObjectId / 100000000;
            int icon_type = stMail.iObjectParam;

            // Any param of 255 or more becomes 0, so the icon suffix is never higher than 254 from
            // a large value.
            if( icon_type >= 255 ) {
                icon_type = 0;
            }

            switch(parts_head) {
                case 1:
                TankWeaponData.Param weapon_param = TeamDatabase.GetTankWeaponData(stMail.iObjectId);
                name = weapon_param.GetName();
                icon = string.Format("{0}_{1}",weapon_param.strIconId, icon_type);
                break;

                case 2:
                TankTopData.Param top_param = TeamDatabase.GetTankTopData(stMail.iObjectId);
                name = top_param.GetName();
                icon = string.Format("{0}_{1}",top_param.strIconId, icon_type);
                break;

                case 3:
                TankLegData.Param leg_param = TeamDatabase.GetTankLegData(stMail.iObjectId);
                name = leg_param.GetName();
                icon = string.Format("{0}_{1}",leg_param.strIconId, icon_type);
                break;

                case 4:
                TankSetData.Param set_param = TeamDatabase.GetTankSetData(stMail.iObjectId);
                name = set_param.GetName();
                int parts_head_weapon = 0;
                int parts_head_top = 0;
                int parts_head_leg = 0;
                TeamDatabase.GetTankPartsID_From_Set(ref parts_head_weapon, ref parts_head_top, ref parts_head_leg, set_param.iId);
                icon = string.Format("{0}_{1}", set_param.strIconId, icon_type);
                break;
            }
            // Only part icons get the file extension; a head other than 1 to 4 leaves the key as
            // just ".png".
            icon +=  ".png";
            break;

            case Defines.E_OBJECT_KIND.TITLE_NAME:
            name = TextManager.Get(stMail.iObjectId, TextManager.E_TYPE.TITLE).strText;
            icon = "ic14.png";
            break;

            case Defines.E_OBJECT_KIND.EVENT_BUFF:
            name = TextManager.Get(stMail.iObjectId, TextManager.E_TYPE.EVENT_BUFF).strText+ TextManager.Get(20, TextManager.E_TYPE.TEXT).strText+stMail.iObjectCount;

            icon = stMail.iObjectId.ToString();
            break;

            case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
            UnverifiedGoodsByteData.Param unverified_param = UnverifiedGoodsManager.Get(stMail.iObjectId);
            name = unverified_param.strName+ TextManager.Get(20, TextManager.E_TYPE.TEXT).strText+stMail.iObjectCount;

            icon = unverified_param.iIconId.ToString();
            break;
        }

        AppUI.SetItemImage(_imgIcon, ObjectKind, icon, false );
        AppUI.SetText(_textTitle, name);
        AppUI.SetText(_textDesc, stMail.strMessage);
    }

    /// <summary>
    /// Makes the icon transparent and empties both texts rather than hiding the cell.
    /// </summary>
    public void Out() {
        AppUI.SetTransparence(_imgIcon);
        AppUI.SetText(_textTitle, string.Empty);
        AppUI.SetText(_textDesc, string.Empty);
    }

    /// <summary>
    /// ボタン用
    /// </summary>
    /// <param name="func"></param>
    public void AddListener(System.Func<RectTransform, bool> func) {
        // Each call adds one more listener, and the RectTransform is looked up when the button is
        // clicked; the callback's bool result is ignored.
        _btnCell.onClick.AddListener(() => {
            func(GetComponent<RectTransform>());
        });
    }
}
