/*
 * Shows one selectable unit cell in the raid-mission chat screen. Enter activates the cell, stores
 * the row data and draws level, icon and rarity, then RedrawCellColor and SetEquipedType draw the
 * selection background, the lock or partner badge and the equipped label. Out deactivates and
 * blanks the cell. The lock sprites, cell backgrounds and level prefix are static and loaded by
 * the first Awake, so all cells share them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CellRaidCharacter : MonoBehaviour
{
    //==========================[object]========================//
    //======instanceObject======//
    //public
    public SRaidMissionChatting.EfficientAdapter_Character.STData _stData;
    public Image _imgIcon;
    public Image _imgLock;
    public Image _imgRarity;
    public Text _txtLv;
    public Text _txtEquip;

    //==========================[value]========================//
    //======staticValue======//
    //private
    private static Sprite[] _sprBtnImage;

    //==========================[function]========================//
    //======instanceFunc======//
    //public
    public void Enter(SRaidMissionChatting.EfficientAdapter_Character.STData stData)
    {
        gameObject.SetActive(true);

        _stData = stData;
        Defines.STUnitData stUnitData = stData.stUnit;

        // The level text is the shared prefix, a dot and the level, e.g. level 12 gives _str11 +
        // ".12".
        AppUI.SetText(_txtLv, _str11 + "." + stUnitData.iLevel);
        AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.UNIT, stData.stUnit.GetImgId(), false);
        AppUI.SetImage(_imgRarity, stData.stUnit.GetRarityPath(), true);

        // The background Image is enabled again here because Out disables it.
        GetComponent<Image>().enabled = true;

        RedrawCellColor();
        SetEquipedType();
    }

    public void Out()
    {
        gameObject.SetActive(false);

        GetComponent<Image>().enabled = false;
        AppUI.SetTransparence(_imgIcon);
        AppUI.SetTransparence(_imgRarity);
        AppUI.SetTransparence(_imgLock);

        AppUI.SetText(_txtEquip, string.Empty);
        AppUI.SetText(_txtLv, string.Empty);
    }

    public void RedrawCellColor()
    {
        SetColor(_stData.bChecked);

        // A partner flag of 1 takes priority over the lock state and shows the partner sprite.
        if (_stData.stUnit.iPartnerFlag == 1)
        {
            AppUI.SetImage(_imgLock, _sprLock[(int)(Defines.E_UNIT_LOCK.PARTNER)]);
        }
        else
        {
            // Otherwise index 0 is used when bLock is true and index 1 when it is false.
            AppUI.SetImage(_imgLock, _sprLock[(_stData.stUnit.bLock == true) ? 0 : 1], true);
        }

    }

    public void RedrawIcon()
    {
        AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.UNIT, _stData.stUnit.GetImgId(), true);
        // Besides this cell, the icon at "imgFrame/imgIcon" under the chat scene's character
        // object gets the same image, so SRaidMissionChatting._this and that child must exist when
        // this runs.
        Image icon = SRaidMissionChatting._this._goCharacter.transform.FindChild("imgFrame/imgIcon").GetComponent<Image>();
        AppUI.SetItemImage(icon, Defines.E_OBJECT_KIND.UNIT, _stData.stUnit.GetImgId(), false);
    }

    public void SetColor(bool bChecked)
    {
        // Nothing is drawn when the button has no target image.
        if (null != GetComponent<Button>().image)
        {
            Sprite sprColor = (bChecked == true) ? _sprBtnImage[(int)(Defines.E_UNIT_CELL.SELECTED)] : _sprBtnImage[(int)(Defines.E_UNIT_CELL.NORMAL)];

            AppUI.SetImage(GetComponent<Button>().image, sprColor);
        }
    }

    public void SetEquipedType()
    {
        // The equipped text is shown only when bUsed is true; otherwise the label is cleared.
        string strEquip = _stData.bUsed == true ? TextManager.Get((int)(Constant_DB.TEXT.ORGANIZE_EQUIPED), TextManager.E_TYPE.TEXT).strText : string.Empty;

        AppUI.SetText(_txtEquip, strEquip);
    }

    public void AddListener(Func<RectTransform, bool> func)
    {
        GetComponent<Button>().onClick.AddListener(() => func(GetComponent<RectTransform>()));
    }

    //private
    void Awake()
    {
        // _sprLock serves as the loaded-once check: later Awakes skip the block, so _str11 and
        // _sprBtnImage are filled only on that first pass.
        if (_sprLock == null)
        {
            _str11 = TextManager.Get((int)(Constant_DB.TEXT.UNIT_MANAGMENT_TEXT_11), TextManager.E_TYPE.TEXT).strText;

            _sprLock = new Sprite[3];
            _sprLock[(int)(Defines.E_UNIT_LOCK.LOCKED)] = AppUI.LoadSprite("img/organize/locked");
            _sprLock[(int)(Defines.E_UNIT_LOCK.UNLOCKED)] = AppUI.LoadSprite("img/organize/unlocked");
            _sprLock[(int)(Defines.E_UNIT_LOCK.PARTNER)] = AppUI.LoadSprite("img/unitmanage/Friendship/heartx2_color");

            _sprBtnImage = new Sprite[3];
            _sprBtnImage[(int)(Defines.E_UNIT_CELL.NORMAL)] = AppUI.LoadSprite("img/organize/cell_unit 1");
            _sprBtnImage[(int)(Defines.E_UNIT_CELL.SELECTED)] = AppUI.LoadSprite("img/organize/cell_unit_select");
            _sprBtnImage[(int)(Defines.E_UNIT_CELL.USED)] = AppUI.LoadSprite("img/organize/cell_unit_equiped");
        }
    }

    //==========================[object]========================//
    //======staticObject======//
    private static Sprite[] _sprLock;
    //==========================[value]========================//
    //======staticValue======//
    private static string _str11;
}
