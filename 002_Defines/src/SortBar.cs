/*
 * Drives a sort bar shared by several unit and parts list screens. Init reads which screen owns
 * the bar from the parent GameObject's name, loads that screen's stored sort settings into static
 * structs, and then shows the sort title and the ascending/descending button. The sort button
 * opens a sort popup sub-scene. The up/down button flips the order flag, has the owning screen
 * redraw, and stores the setting. The change-scene button moves between the organize views. Every
 * SortBar instance reads and writes the same static structs, and Init must run before DrawTitle or
 * the click handlers because they all switch on _goParent.
 */
using System.Collections.Generic;
using Defines;
using UnityEngine;
using UnityEngine.UI;

public class SortBar : NUIBase {
    public Button _btnSort;
    public Button _btnUpDown;
    public Button _btnChangeScene;

    /// <summary>
    /// The owning screen. Its name selects every branch below, so the case strings must match the
    /// screen GameObject names exactly; any other name falls through every switch and nothing is
    /// loaded, toggled or opened.
    /// </summary>
    private GameObject _goParent;
    /// <summary>
    /// The part tab currently in use (weapon, top or leg). DrawTitle updates it when the tab
    /// changes, so the up/down button, the toggle and the parts popup follow the shown tab.
    /// </summary>
    private E_PARTS_TYPE _eParts;
    /// <summary>
    /// These are static, so the sort state outlives any single bar and is shared by all of them.
    /// _stSortSuccession is a separate struct, so the succession screen loads and stores its own
    /// unit sort rather than the one the other unit screens use.
    /// </summary>
    public static PopupSortUnit.STSortUnit _stSortUnit;
    public static PopupSortUnit.STSortUnit _stSortSuccession;
    public static PopupSortParts.STSortWeapon _stSortWeapon;
    public static PopupSortParts.STSortTop _stSortTop;
    public static PopupSortParts.STSortLeg _stSortLeg;

    private static Dictionary<string, int> GRADE = new Dictionary<string, int> {
        { "N",0 },
        { "R",1 },
        { "SR",2 },
        { "SSR",3 },
        { "UR",4 },
        { "LR",5 },
    };

    private static Dictionary<string, int> DATEADD = new Dictionary<string, int> {
        { "new",0 },
        { "old",1 },
    };

    private static Dictionary<string, int> CLASSATTACK = new Dictionary<string, int> {
        { "blow",1 },
        { "hold",1 },
        { "shooting",1 },
    };

    private static Dictionary<string, int> ISEXCHANGE = new Dictionary<string, int> {
        { "trad",0 },
        { "fusion",0 },
    };

    private static Dictionary<string, int> DESIGN = new Dictionary<string, int> {
        { "standard",1 },
        { "allrange",1 },
        { "long_distance",1 },
        { "defence",1 },
        { "shooting",1 },
    };

    private static Dictionary<string, int> SEX = new Dictionary<string, int> {
        { "male",1 },
        { "female",0 },
    };

    /// <summary>
    /// The shared structs are allocated only once. The null check on _stSortUnit covers all five
    /// because they are created together, so later bars reuse the existing objects instead of
    /// resetting them.
    /// </summary>
    public override void Awake() {
        if (_stSortUnit == null) {
            _stSortUnit = new PopupSortUnit.STSortUnit();
            _stSortSuccession = new PopupSortUnit.STSortUnit();
            _stSortWeapon = new PopupSortParts.STSortWeapon();
            _stSortTop = new PopupSortParts.STSortTop();
            _stSortLeg = new PopupSortParts.STSortLeg();
        }
    }

    /// <summary>
    /// Loads the settings for the owning screen. iSort collects the stored basic sort index to pass
    /// to DrawTitle, and it stays 0 when the name or the keep mode matches no case.
    /// </summary>
    public void Init(GameObject goParent, E_PARTS_TYPE eParts = E_PARTS_TYPE.WEAPON) {
        _goParent = goParent;
        _eParts = eParts;

        int iSort = 0;

        switch (_goParent.name) {
            case "SUnitManage":
                // Keep mode reads a separately stored setting, so the default list and the keep
                // list each remember their own sort.
                switch (SUnitManage._this._eKeep) {
                    case SUnitManage.E_UNIT_KEEP.DEFAULT:
                        PopupSortUnit.Load(ref _stSortUnit);
                        iSort = _stSortUnit.iBasic;
                        break;
                    case SUnitManage.E_UNIT_KEEP.KEEP:
                        PopupSortUnit.LoadUnitKeep(ref _stSortUnit);
                        iSort = _stSortUnit.iBasic;
                        break;
                }
                break;
            case "SRaidMissionChatting":
                PopupSortUnit.Load(ref _stSortUnit);
                iSort = _stSortUnit.iBasic;
                break;
            case "SPartsManage":
                // All three part structs are loaded even though only one tab is shown, so
                // DrawTitle can switch tabs later without loading again.
                switch (SPartsManage._this._eKeep) {
                    case E_PARTS_KEEP.DEFAULT:
                        PopupSortParts.Load(ref _stSortWeapon);
                        PopupSortParts.Load(ref _stSortTop);
                        PopupSortParts.Load(ref _stSortLeg);
                        break;
                    case E_PARTS_KEEP.ALL_KEEP:
                        PopupSortParts.LoadKeep(ref _stSortWeapon);
                        PopupSortParts.LoadKeep(ref _stSortTop);
                        PopupSortParts.LoadKeep(ref _stSortLeg);
                        break;
                }

                // Picks the index for the tab passed to Init; for example, E_PARTS_TYPE.TOP gives
                // _stSortTop.iBasic.
                switch (_eParts) {
                    case E_PARTS_TYPE.WEAPON:
                        iSort = _stSortWeapon.iBasic;
                        break;
                    case E_PARTS_TYPE.TOP:
                        iSort = _stSortTop.iBasic;
                        break;
                    case E_PARTS_TYPE.LEG:
                        iSort = _stSortLeg.iBasic;
                        break;
                }
                break;
            case "SOrganizeUnit":
                PopupSortUnit.Load(ref _stSortUnit);
                iSort = _stSortUnit.iBasic;
                // The change-scene button image differs by screen: the unit view offers a switch
                // to parts, and the parts view offers a switch to units.
                AppUI.SetImage(_btnChangeScene.image, "img/Organize/btn_switch_ToPart", false);
                break;
            case "SUnitSuccession":
                PopupSortUnit.LoadSuccession(ref _stSortSuccession);
                iSort = _stSortSuccession.iBasic;
                break;
            case "SOrganizeParts":
                PopupSortParts.Load(ref _stSortWeapon);
                PopupSortParts.Load(ref _stSortTop);
                PopupSortParts.Load(ref _stSortLeg);

                switch (_eParts) {
                    case E_PARTS_TYPE.WEAPON:
                        iSort = _stSortWeapon.iBasic;
                        break;
                    case E_PARTS_TYPE.TOP:
                        iSort = _stSortTop.iBasic;
                        break;
                    case E_PARTS_TYPE.LEG:
                        iSort = _stSortLeg.iBasic;
                        break;
                }
                AppUI.SetImage(_btnChangeScene.image, "img/Organize/btn_switch_ToUnit", false);

                break;
        }
        // Sets the title first and the up/down button second. For parts screens, DrawTitle also
        // calls SetBtnUpDown, so the button is set twice with the same result.
        DrawTitle(iSort, eParts);
        SetBtnUpDown();
    }

    //parts는 무기, 상의,하의 합쳐서 뿌려줌
    public void DrawTitle(int iSort, E_PARTS_TYPE eParts = E_PARTS_TYPE.WEAPON) {
        // The iSort argument is used as given only for the three grouped unit screens. SUnitManage
        // rereads it from _stSortUnit, and the parts screens reread it from the struct of the
        // chosen tab, so for those screens the argument has no effect.
        switch (_goParent.name) {
            case "SUnitManage":
                iSort = _stSortUnit.iBasic;
                string strTitle = PopupSortUnit.GetTitleText(iSort);
                AppUI.SetText(_btnSort.transform.GetChild(0).GetComponent<Text>(), strTitle);
                break;
            case "SOrganizeUnit":
            case "SRaidMissionChatting":
            case "SUnitSuccession":
                string title = PopupSortUnit.GetTitleText(iSort);
                AppUI.SetText(_btnSort.transform.GetChild(0).GetComponent<Text>(), title);
                break;
            case "SPartsManage":
            case "SOrganizeParts":
                // Storing the new tab here is what makes SetBtnUpDown, OnClickSort and
                // OnClickUpDown act on the tab being shown.
                _eParts = eParts;

                switch (eParts) {
                    case E_PARTS_TYPE.WEAPON:
                        iSort = _stSortWeapon.iBasic;
                        break;
                    case E_PARTS_TYPE.TOP:
                        iSort = _stSortTop.iBasic;
                        break;
                    case E_PARTS_TYPE.LEG:
                        iSort = _stSortLeg.iBasic;
                        break;
                }

                string strTitleParts = PopupSortParts.GetTitleText(_eParts, iSort);
                AppUI.SetText(_btnSort.transform.GetChild(0).GetComponent<Text>(), strTitleParts);

                // Switching tabs also changes which bUpDown applies, so the button is refreshed
                // together with the title.
                SetBtnUpDown();
                break;
        }
    }

    /// <summary>
    /// Reads the order flag from the struct that matches the owning screen and tab. Unknown names
    /// keep the default true, which shows the high state.
    /// </summary>
    public void SetBtnUpDown() {
        Text text = _btnUpDown.transform.GetChild(0).GetComponent<Text>();

        bool bUpDown = true;
        switch (_goParent.name) {
            case "SUnitManage":
                bUpDown = _stSortUnit.bUpDown;
                break;
            case "SRaidMissionChatting":
            case "SOrganizeUnit":
                bUpDown = _stSortUnit.bUpDown;
                break;
            case "SUnitSuccession":
                bUpDown = _stSortSuccession.bUpDown;
                break;
            case "SPartsManage":
            case "SOrganizeParts":
                switch (_eParts) {
                    case E_PARTS_TYPE.WEAPON:
                        bUpDown = _stSortWeapon.bUpDown;
                        break;
                    case E_PARTS_TYPE.TOP:
                        bUpDown = _stSortTop.bUpDown;
                        break;
                    case E_PARTS_TYPE.LEG:
                        bUpDown = _stSortLeg.bUpDown;
                        break;
                }
                break;
        }
        SetUpDown(_btnUpDown.image, text, bUpDown);
    }

    /// <summary>
    /// true shows the btn_high image with text 30200, and false shows btn_low with text 30201. For
    /// example, after one toggle of a flag that was true, the button shows btn_low.
    /// </summary>
    private void SetUpDown(Image img, Text text, bool bUpDown) {
        if (bUpDown) {
            AppUI.SetImage(img, "img/organize/btn_high", false);
            AppUI.SetText(text, TextManager.Get(30200));
        } else {
            AppUI.SetImage(img, "img/organize/btn_low", false);
            AppUI.SetText(text, TextManager.Get(30201));
        }
    }

    /// <summary>
    /// Each branch first moves the owning screen to the last sibling position so it draws above its
    /// siblings, then opens the popup as a sub-scene under it.
    /// </summary>
    public void OnClickSort() {
        Debug.LogCyan("OnClickSort " + _eParts);

        switch (_goParent.name) {
            case "SRaidMissionChatting":
                SRaidMissionChatting._this.transform.SetAsLastSibling();
                // Unit popups receive the settings struct itself, while parts popups receive only
                // the tab type; the succession screen passes its own struct.
                App.sceneManager.AddSubScene(_goParent, "Sort/PopupSortUnit", true, false, _stSortUnit);
                break;
            case "SUnitManage":
                SUnitManage._this.transform.SetAsLastSibling();
                App.sceneManager.AddSubScene(_goParent, "Sort/PopupSortUnit", true, false, _stSortUnit);
                break;
            case "SOrganizeUnit":
                SOrganizeUnit._this.transform.SetAsLastSibling();
                App.sceneManager.AddSubScene(_goParent, "Sort/PopupSortUnit", true, false, _stSortUnit);
                break;
            case "SPartsManage":
                SPartsManage._this.transform.SetAsLastSibling();
                App.sceneManager.AddSubScene(_goParent, "Sort/PopupSortParts", true, false, _eParts);
                break;
            case "SOrganizeParts":
                SOrganizeParts._this.transform.SetAsLastSibling();
                App.sceneManager.AddSubScene(_goParent, "Sort/PopupSortParts", true, false, _eParts);
                break;
            case "SUnitSuccession":
                SUnitSuccession._this.transform.SetAsLastSibling();
                App.sceneManager.AddSubScene(_goParent, "Sort/PopupSortUnit", true, false, _stSortSuccession);
                break;
        }
    }

    public void OnClickChangeScene() {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_fix);
        // The tap sound plays for any owner, but only the four listed names change scene. Both
        // manage screens move to the organize scene with SOrganize._bSkipBGM set, while the two
        // organize views go back to each other by name.
        switch (_goParent.name) {
            case "SPartsManage":
                Loading.ShowSpin(false);
                SOrganize._bSkipBGM = true;
                App.sceneManager.ChangeScene("SOrganize", false);
                break;
            case "SUnitManage":
                Loading.ShowSpin(false);
                SOrganize._bSkipBGM = true;
                App.sceneManager.ChangeScene("SOrganize", false);
                break;
            case "SOrganizeUnit":
                Loading.ShowSpin(false);
                App.sceneManager.BackScene("SOrganizeParts");
                break;
            case "SOrganizeParts":
                Loading.ShowSpin(false);
                App.sceneManager.BackScene("SOrganizeUnit");
                break;
        }
    }

    /// <summary>
    /// Each branch flips the flag, asks the owning screen to redraw, and stores the result where
    /// shown. SetBtnUpDown at the end updates the button for whichever branch ran.
    /// </summary>
    public void OnClickUpDown() {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_fix);
        switch (_goParent.name) {
            case "SUnitManage":

                switch (SUnitManage._this._eKeep) {
                    case SUnitManage.E_UNIT_KEEP.DEFAULT:
                        // For example, a bUpDown of true becomes false, RedrawList receives the
                        // struct carrying the new flag, and only then is it stored, so the list is
                        // drawn in the reversed order before the setting is saved.
                        _stSortUnit.bUpDown = !_stSortUnit.bUpDown;
                        SUnitManage._this.RedrawList(_stSortUnit);

                        PopupSortUnit.Save(_stSortUnit);
                        break;
                    case SUnitManage.E_UNIT_KEEP.KEEP:
                        _stSortUnit.bUpDown = !_stSortUnit.bUpDown;
                        SUnitManage._this.RedrawList(_stSortUnit);

                        PopupSortUnit.SaveUnitKeep(_stSortUnit);
                        break;
                }

                break;
            case "SRaidMissionChatting":
                _stSortUnit.bUpDown = !_stSortUnit.bUpDown;
                // This screen redraws through its character-setting handler rather than through a
                // RedrawList call.
                SRaidMissionChatting._this.OnClickCharacterSetting();
                PopupSortUnit.Save(_stSortUnit);
                break;
            case "SPartsManage":
                switch (_eParts) {
                    case E_PARTS_TYPE.WEAPON:
                        _stSortWeapon.bUpDown = !_stSortWeapon.bUpDown;

                        // The save follows SPartsManage's keep mode, matching the Load or LoadKeep
                        // choice made in Init.
                        switch (SPartsManage._this._eKeep) {
                            case E_PARTS_KEEP.DEFAULT:
                                PopupSortParts.Save(_stSortWeapon);
                                break;
                            case E_PARTS_KEEP.ALL_KEEP:
                                PopupSortParts.SaveKeep(_stSortWeapon);
                                break;
                        }

                        break;
                    case E_PARTS_TYPE.TOP:
                        _stSortTop.bUpDown = !_stSortTop.bUpDown;

                        switch (SPartsManage._this._eKeep) {
                            case E_PARTS_KEEP.DEFAULT:
                                PopupSortParts.Save(_stSortTop);
                                break;
                            case E_PARTS_KEEP.ALL_KEEP:
                                PopupSortParts.SaveKeep(_stSortTop);
                                break;
                        }

                        break;
                    case E_PARTS_TYPE.LEG:
                        _stSortLeg.bUpDown = !_stSortLeg.bUpDown;

                        switch (SPartsManage._this._eKeep) {
                            case E_PARTS_KEEP.DEFAULT:
                                PopupSortParts.Save(_stSortLeg);
                                break;
                            case E_PARTS_KEEP.ALL_KEEP:
                                PopupSortParts.SaveKeep(_stSortLeg);
                                break;
                        }

                        break;
                }
                // The redraw runs once after the per-tab switch, using the tab whose flag was just
                // flipped.
                SPartsManage._this.RedrawList(_eParts);
                break;
            case "SOrganizeUnit":
                _stSortUnit.bUpDown = !_stSortUnit.bUpDown;
                SOrganizeUnit._this.RedrawList(_stSortUnit);
                PopupSortUnit.Save(_stSortUnit);
                break;
            case "SUnitSuccession":
                // Succession uses DrawList and the separate succession save, which keeps it apart
                // from _stSortUnit.
                _stSortSuccession.bUpDown = !_stSortSuccession.bUpDown;
                SUnitSuccession._this.DrawList(_stSortSuccession);
                PopupSortUnit.SaveSuccession(_stSortSuccession);
                break;
            case "SOrganizeParts":
                // Here only the flag of the shown tab changes before SOrganizeParts redraws that
                // tab's list.
                switch (_eParts) {
                    case E_PARTS_TYPE.WEAPON:
                        _stSortWeapon.bUpDown = !_stSortWeapon.bUpDown;
                        break;
                    case E_PARTS_TYPE.TOP:
                        _stSortTop.bUpDown = !_stSortTop.bUpDown;
                        break;
                    case E_PARTS_TYPE.LEG:
                        _stSortLeg.bUpDown = !_stSortLeg.bUpDown;
                        break;
                }
                SOrganizeParts._this.RedrawList(_eParts);
                break;
        }
        SetBtnUpDown();
    }
}
