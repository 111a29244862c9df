/*
 * Fills one friend row from its STData. It sets three unit slots (commander, attacker, driver),
 * each with an icon and a rarity frame, then the comment, name, level, three genre icons, an
 * optional title and a category label, and finally tints the row by its checked flag. AddListener
 * and AddListenerDetail hook the row button and the detail button. Out clears only the name, level
 * and title texts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class CellFriends : NUIObject
{
    //==========================[value]========================//
    //======instanceValue======//
    public FriendList.EfficientAdapter.STData _stData;

    public Image _imgIcon;
    public Image _imgRarity;
    public Image _imgIcon1;
    public Image _imgRarity1;
    public Image _imgIcon2;
    public Image _imgRarity2;
    public Text _txtLabel1;
    public Text _txtLabel2;
    public Text _txtLabel3;
    public Text _txtName;
    public Text _txtLevel;
    public Text _txtLastPlay;

    public Text _txtDes;
    public Text _txtTitle;
    public Button _btnDetail;
    public Text _txtDetail;
    public Text _txtCategory;

    public Image _imgGenre1;
    public Image _imgGenre2;
    public Image _imgGenre3;


    //==========================[function]========================//
    //======instanceFunc======//
    //public
    public void Enter(FriendList.EfficientAdapter.STData stData)
    {
        _stData = stData;
        // Each slot uses two IDs: the image ID picks the icon, and the unit ID is looked up in
        // TeamDatabase to build an STUnitData whose rarity path sets the frame.
        AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.UNIT, stData.stBattleFriend.iCommanderImageId);
        UnitByteData.Param tempData = TeamDatabase.GetUnit(stData.stBattleFriend.iCommanderId);
        Defines.STUnitData stTemp = new Defines.STUnitData(tempData);
        AppUI.SetImage(_imgRarity, stTemp.GetRarityPath(), true);

        AppUI.SetItemImage(_imgIcon1, Defines.E_OBJECT_KIND.UNIT, stData.stBattleFriend.iAttackerImageId);
        UnitByteData.Param tempData1 = TeamDatabase.GetUnit(stData.stBattleFriend.iAttackerId);
        Defines.STUnitData stTemp1 = new Defines.STUnitData(tempData1);
        AppUI.SetImage(_imgRarity1, stTemp1.GetRarityPath(), true);

        AppUI.SetItemImage(_imgIcon2, Defines.E_OBJECT_KIND.UNIT, stData.stBattleFriend.iDriverImageId);
        UnitByteData.Param tempData2 = TeamDatabase.GetUnit(stData.stBattleFriend.iDriverId);
        Defines.STUnitData stTemp2 = new Defines.STUnitData(tempData2);
        AppUI.SetImage(_imgRarity2, stTemp2.GetRarityPath(), true);


        AppUI.SetText(_txtDes, stData.stBattleFriend.strComment);
        AppUI.SetText(_txtLabel1, TextManager.Get((int)(Constant_DB.TEXT.PARTY_COMMANDER_COMMANDER_TEXT), TextManager.E_TYPE.TEXT));
        AppUI.SetText(_txtLabel2, TextManager.Get((int)(Constant_DB.TEXT.PARTY_COMMANDER_ATTACKER_TEXT), TextManager.E_TYPE.TEXT));
        AppUI.SetText(_txtLabel3, TextManager.Get((int)(Constant_DB.TEXT.PARTY_COMMANDER_DRIVER_TEXT), TextManager.E_TYPE.TEXT));

        AppUI.SetText(_txtName, stData.stBattleFriend.strName);
        // A level of 25 shows as "Lv.25".
        AppUI.SetText(_txtLevel, "Lv." + stData.stBattleFriend.iLevel);
        Sprite sprGenreT = SharedData.GetGenreT(stData.stBattleFriend.TopData.iGenre);
        Sprite sprGenreW = SharedData.GetGenreW(stData.stBattleFriend.WeaponData.iGenre);
        Sprite sprGenreL = SharedData.GetGenreL(stData.stBattleFriend.LegData.iGenre);
        AppUI.SetImage(_imgGenre1, sprGenreT);
        // For these two top genres the weapon-genre icon is made transparent instead of showing
        // sprGenreW; any other top genre shows it.
        if (stData.stBattleFriend.TopData.iGenre == (int)(Defines.E_UNIT_GENRE_TOP.TOP_STRARKER) ||
            stData.stBattleFriend.TopData.iGenre == (int)(Defines.E_UNIT_GENRE_TOP.TOP_DEALLER))
        {
            AppUI.SetTransparence(_imgGenre2);
        }
        else
        {
            AppUI.SetImage(_imgGenre2, sprGenreW);
        }
        AppUI.SetImage(_imgGenre3, sprGenreL);

        // A title ID of 0 means no title and clears the text; any other value is looked up in the
        // TITLE text table.
        if (stData.stBattleFriend.iTitleId != 0)
        {
            AppUI.SetText(_txtTitle, TextManager.Get(stData.stBattleFriend.iTitleId, TextManager.E_TYPE.TITLE));
        }
        else
        {
            AppUI.SetText(_txtTitle, string.Empty);
        }

        AppUI.SetText(_txtDetail, TextManager.Get(3018, TextManager.E_TYPE.TEXT));
        //참구 멤버일 경우
        if (stData.stBattleFriend.bFriendFlag == true)
        {
            // A row whose bFriendFlag is false gets an empty category label, so a row filled again
            // without the flag does not keep the earlier label.
            AppUI.SetText(_txtCategory, TextManager.Get(12000, TextManager.E_TYPE.TEXT));
        }
        else
        {
            AppUI.SetText(_txtCategory, string.Empty);
        }

        SetColor(stData.bChecked);
    }

    public void AddListener(Func<RectTransform, bool> func)
    {
        GetComponent<Button>().onClick.AddListener(() => func(GetComponent<RectTransform>()));
    }

    public void AddListenerDetail(Func<FriendList.EfficientAdapter.STData, bool> func)
    {
        // The lambda reads _stData when the button is clicked, not when the listener is added, so
        // it passes whatever data the latest Enter stored.
        _btnDetail.onClick.AddListener(() =>
            func(_stData));
    }

    /// <summary>
    /// Only the three texts below are cleared; icons, genre images, comment and labels keep their
    /// last values until the next Enter.
    /// </summary>
    public void Out()
    {
        AppUI.SetText(_txtName, string.Empty);
        AppUI.SetText(_txtLevel, string.Empty);
        AppUI.SetText(_txtTitle, string.Empty);
    }

    /// <summary>
    /// Tints the row's own Image red when checked and white otherwise; Enter calls this last so the
    /// tint matches the new data.
    /// </summary>
    public void SetColor(bool bChecked)
    {
        Color color;
        if (bChecked == true)
        {
            color = Color.red;
        }
        else
        {
            color = Color.white;
        }
        AppUI.SetColor(GetComponent<Image>(), color);
    }

}
