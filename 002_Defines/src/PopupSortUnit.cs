/*
 * Runs a sort-and-filter popup for unit lists and saves the choices. PreStart passes the
 * STSortUnit given as the first scene parameter to a coroutine. The coroutine labels the controls,
 * clones extra toggles from each group's Toggle1, and sets every toggle from the struct's bit
 * masks and index. The OnToggle handlers then write each click back into that same instance. OK
 * publishes the instance to SortBar, writes it to one of three save files chosen by which scenes
 * are open, and returns it through BackScene; Cancel returns nothing. The static Save and Load
 * pairs share one byte-array manager and one field layout.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using ga.util;
using System;

public class PopupSortUnit : NUIBaseScene
{
    /// <summary>
    /// Each group has a toggle count and a first text id, and the toggle at index i shows text id
    /// base + i; for example, the third evolution toggle shows 31502.
    /// </summary>
    const int TEXT_COUNT_EVOLUTION = 4;
    const int TEXT_ID_EVOLUTION = 31500;
    const int TEXT_COUNT_BASIC = 5;
    const int TEXT_ID_BASIC = 31400;
    const int TEXT_COUNT_TOP = 9;
    const int TEXT_ID_TOP = 31450;
    /// <summary>
    /// These three save targets share one record layout. OnClickOK picks among them by which scenes
    /// are open and by SUnitManage's keep mode.
    /// </summary>
    const string FILE_SORT = "sortunit2.sav";
    const string FILE_SORT_SUCCESSION = "sortsuccession.sav";
    const string FILE_SORT_UNIT_KEEP = "sortunitkeep.sav";
    /// <summary>
    /// Holds the popup's state. eRarity and eEvolution are bit masks where bit i stands for the
    /// (i+1)th toggle of the group. iBasic is one shared choice index: 0 to 4 are the basic options
    /// and 5 to 13 the top options. iTop is only carried through save and load here, and bUpDown
    /// picks the high or low look applied by SetUpDown.
    /// </summary>
    public class STSortUnit
    {
        public Defines.E_SORT_UNIT_RARITY eRarity = Defines.E_SORT_UNIT_RARITY.ALL;
        public Defines.E_SORT_UNIT_RARITY_EVOLUTION eEvolution = Defines.E_SORT_UNIT_RARITY_EVOLUTION.ALL;
        public int iBasic;
        public int iTop;
        public bool bUpDown = true;
    };

    STSortUnit _stSortUnit;

    public Text _textLeft;
    public Text _textRight;
    public Text _textOK;
    public Text _textCancel;
    public GameObject _goRarity;
    public Text _textRarity;
    public GameObject _goEvolution;
    public Text _textEvolution;
    public GameObject _goBasic;
    public Text _textBasic;
    public GameObject _goTop;
    public Text _textTop;
    /// <summary>
    /// One static reader/writer is shared by every Save and Load method. Each Save adds the fields
    /// and then writes them to its file, and each Load reads them back in the same order.
    /// </summary>
    static ByteArrayManager _managerBA = new ByteArrayManager();

    public override bool OnPreDestroy()
    {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_window_off);
        Destroy(gameObject);

        return true;
    }

    public override void PreStart(object[] aoParam)
    {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_window_on);
        // Unity runs a coroutine synchronously up to its first yield, and this one yields only
        // once at the end, so all control setup finishes inside this call.
        StartCoroutine(CoPreStart2(aoParam));
    }

    public IEnumerator CoPreStart2(object[] aoParam)
    {
        _stSortUnit = new STSortUnit();
        // The caller's instance is used directly, so toggle changes edit the object the caller
        // passed in.
        _stSortUnit = (STSortUnit)aoParam[0];
        AppUI.SetText(_textLeft , TextManager.Get(30100));
        AppUI.SetText(_textRight, TextManager.Get(30101));
        AppUI.SetText(_textOK   , TextManager.Get(4));
        AppUI.SetText(_textCancel, TextManager.Get(5));
        AppUI.SetText(_textRarity, TextManager.Get(30102));
        AppUI.SetText(_textEvolution, TextManager.Get(30110));
        AppUI.SetText(_textBasic, TextManager.Get(30104));
        AppUI.SetText(_textTop, TextManager.Get(30105));

        // The six rarity toggles are found by name, Toggle1 to Toggle6, and Toggle(i+1) is turned
        // on when bit i of eRarity is set; for example, a mask of 5 turns on Toggle1 and Toggle3.
        for (int i = 0; i < 6; i++)
        {
            int iRarity = (int)_stSortUnit.eRarity;
            Toggle toggle = _goRarity.transform.FindChild("Toggle" + (i + 1)).GetComponent<Toggle>();
            // Listener 0 is switched off while isOn is set, so OnToggleRarity does not fire for
            // each toggle and rebuild the mask from a half-set group. It is switched back to
            // RuntimeOnly afterwards.
            toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            if ((iRarity & (1 << i)) != 0)
                toggle.isOn = true;
            else
                toggle.isOn = false;
            toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
        }

        // Only Toggle1 is looked up in the evolution group; indexes 1 and up are cloned from it.
        GameObject goToggle = _goEvolution.transform.FindChild("Toggle1").gameObject;
        for (int i = 0; i < TEXT_COUNT_EVOLUTION; i++)
        {
            GameObject goInstan = null;

            if (0 < i)
            {
                goInstan = Instantiate(goToggle) as GameObject;
                goInstan.name = "Toggle" + (i+1);
                // SetParent adds each clone after the existing children, so the child order runs
                // Toggle1, Toggle2 and onward. OnToggleEvolution's bit positions depend on this
                // order.
                goInstan.transform.SetParent(_goEvolution.transform);
                // Clones go on a grid of three columns 150 apart and rows 69 apart, starting from
                // (-465, 74); for example, i = 1 lands at (-315, 74) and i = 3 wraps to (-465, 5).
                AppUI.SetLocalPosition(goInstan.transform, -465 + (i % 3 * 150), 74 - (i / 3) * 69);
            }
            else
            {
                goInstan = goToggle;
            }
            Text text = goInstan.transform.FindChild("Text").GetComponent<Text>();
            AppUI.SetText(text, TextManager.Get(TEXT_ID_EVOLUTION + i));

            int iEvolution = (int)_stSortUnit.eEvolution;
            Toggle toggle = goInstan.GetComponent<Toggle>();
            toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            if ((iEvolution & (1 << i)) != 0)
                toggle.isOn = true;
            else
                toggle.isOn = false;
            toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);

            Debug.LogCyan(iEvolution + "   " + (1 << i));
        }

        goToggle = _goBasic.transform.FindChild("Toggle1").gameObject;
        for (int i = 0; i < TEXT_COUNT_BASIC; i++)
        {
            GameObject goInstan = null;
            if (0 < i)
            {
                goInstan = Instantiate(goToggle) as GameObject;
                goInstan.name = "Toggle" + (i + 1);
                goInstan.transform.SetParent(_goBasic.transform);
                // This grid has four columns, so i = 3 lands at (-90, 75) and i = 4 wraps to
                // (-540, 6).
                AppUI.SetLocalPosition(goInstan.transform, -540 + (i % 4 * 150), 75 - (i / 4) * 69);
            }
            else
            {
                goInstan = goToggle;
            }
            Text text = goInstan.transform.FindChild("Text").GetComponent<Text>();
            AppUI.SetText(text, TextManager.Get(TEXT_ID_BASIC + i));

            int iBasic = _stSortUnit.iBasic;
            Toggle toggle = goInstan.GetComponent<Toggle>();
            toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            // Basic toggles act as a single choice: only the one whose index equals iBasic is
            // turned on, so any iBasic of 5 or more leaves them all off.
            if (iBasic == i)
                toggle.isOn = true;
            else
                toggle.isOn = false;
            toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
        }

        // Top toggles are looked up by name, Toggle5 to Toggle13, so the number in each name
        // equals the iBasic value it stands for; OnToggleTop relies on this.
        for (int i = 0; i < TEXT_COUNT_TOP; i++)
        {
            Debug.Log("Toggle" + (i + 5));
            GameObject goTog = _goTop.transform.FindChild("Toggle" + (i + 5)).gameObject;
            Text text = goTog.transform.FindChild("Text").GetComponent<Text>();
            AppUI.SetText(text, TextManager.Get(TEXT_ID_TOP + i));

            int iBasic = _stSortUnit.iBasic;
            Toggle toggle = goTog.GetComponent<Toggle>();
            toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            if (iBasic == (5 + i))
                toggle.isOn = true;
            else
                toggle.isOn = false;
            toggle.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
        }
        yield return null;
    }

    /// <summary>
    /// Maps the shared iBasic index to its label: 0 to 4 read the basic texts, and 5 and above read
    /// the top texts offset by the basic count. For example, iBasic 7 reads 31450 + 7 - 5 = 31452.
    /// </summary>
    public static string GetTitleText(int iBasic)
    {
        string strTitle = string.Empty;
        if (TEXT_COUNT_BASIC > iBasic)
        {
            strTitle = TextManager.Get(TEXT_ID_BASIC + iBasic).strText;
        }
        else
        {
            strTitle = TextManager.Get(TEXT_ID_TOP + iBasic - TEXT_COUNT_BASIC).strText;
        }
        return strTitle;
    }

    /// <summary>
    /// A true bUpDown selects the high button image and text 30200, and false selects the low image
    /// and text 30201.
    /// </summary>
    public static void SetUpDown(Image img , Text text , bool bUpDown)
    {
        if (bUpDown)
        {
            AppUI.SetImage(img, "img/organize/btn_high");
            AppUI.SetText(text , TextManager.Get(30200));
        }
        else
        {
            AppUI.SetImage(img, "img/organize/btn_low");
            AppUI.SetText(text , TextManager.Get(30201));
        }
    }

    public void OnToggleRarity(Toggle toggle)
    {
        Debug.Log("OnToggleRarity  " + toggle.name);
        int iTog = 0;
        // The mask is rebuilt from every toggle in the group, not just the clicked one. Bit i
        // follows the toggle's position in GetComponentsInChildren order, which matches the
        // Toggle(i+1) naming used in setup only while the children stay in that order.
        Toggle[] aTog = _goRarity.GetComponentsInChildren<Toggle>();
        for (int i = 0; i < aTog.Length; i++)
        {
            if (aTog[i].isOn)
                iTog |= (1 << i);
        }
        _stSortUnit.eRarity = (Defines.E_SORT_UNIT_RARITY)iTog;
    }

    public void OnToggleEvolution(Toggle toggle)
    {
        Debug.Log("OnToggleEvolution  " + toggle.name);
        int iTog = 0;
        Toggle[] aTog = _goEvolution.GetComponentsInChildren<Toggle>();
        for (int i = 0; i < aTog.Length; i++)
        {
            if (aTog[i].isOn)
                iTog |= (1 << i);
        }
        _stSortUnit.eEvolution = (Defines.E_SORT_UNIT_RARITY_EVOLUTION)iTog;
    }

    public void OnToggleBasic(Toggle toggle)
    {
        // Switching a toggle off also calls this handler; that call is ignored, so only the newly
        // selected toggle sets the index.
        if (false == toggle.isOn)
            return;

        Debug.Log("OnToggleBasic  " + toggle.name);

        // Removes everything but digits and dots from the name and subtracts one, so Toggle3 gives
        // 2. A name with no digits would make int.Parse throw.
        int iTog = int.Parse(Regex.Replace(toggle.name, "[^0-9.]", "")) - 1;

        _stSortUnit.iBasic = iTog;
    }

    public void OnToggleTop(Toggle toggle)
    {
        if (false == toggle.isOn)
            return;

        Debug.Log("OnToggleTop  " + toggle.name+"  "+toggle.isOn);

        // No subtraction is done here, so Toggle7 gives iBasic 7, which GetTitleText reads as the
        // third top text.
        int iTog = int.Parse(Regex.Replace(toggle.name, "[^0-9.]", ""));

        _stSortUnit.iBasic = iTog;
    }

    /// <summary>
    /// With SUnitSuccession open, the settings go to SortBar._stSortSuccession and the succession
    /// file. Otherwise they go to SortBar._stSortUnit and then to the main file if SOrganizeUnit is
    /// open or SUnitManage is in DEFAULT mode, or to the keep file in KEEP mode. Any other keep
    /// mode saves nothing, and when neither scene is open SUnitManage._this must exist.
    /// </summary>
    public void OnClickOK()
    {
        Debug.Log("OnClickOK");

        if (null != SUnitSuccession._this)
        {
            SortBar._stSortSuccession = _stSortUnit;
        }
        else
            SortBar._stSortUnit = _stSortUnit;
        
        if(null != SOrganizeUnit._this)
        {
            // When the organize screen is open, its radar chart or stats frame is moved to the end
            // of its siblings so it draws on top again. The chart is chosen when both flags are
            // set.
            if (SOrganize._this._IsRadarChartOn)
                SOrganize._this._goChart.transform.SetAsLastSibling();
            else if (SOrganize._this._IsStatsFrameOn)
                SOrganize._this._goFrame.transform.SetAsLastSibling();
        }

        if (null != SUnitSuccession._this)
        {
            SaveSuccession(_stSortUnit);
        }
        else if (null == SOrganizeUnit._this)
        {
            switch (SUnitManage._this._eKeep)
            {
                case SUnitManage.E_UNIT_KEEP.DEFAULT:
                    Save(_stSortUnit);
                    break;
                case SUnitManage.E_UNIT_KEEP.KEEP:
                    SaveUnitKeep(_stSortUnit);
                    break;
            }
        }
        else
        {
            Save(_stSortUnit);
        }

        // The settings object is returned to the previous scene, while OnClickCancel calls
        // BackScene with no argument.
        App.sceneManager.BackScene(_stSortUnit);
    }

    public void OnClickCancel()
    {
        Debug.Log("OnClickCancel");

        if (null != SOrganizeUnit._this)
        {
            if (SOrganize._this._IsRadarChartOn)
                SOrganize._this._goChart.transform.SetAsLastSibling();
            else if (SOrganize._this._IsStatsFrameOn)
                SOrganize._this._goFrame.transform.SetAsLastSibling();
        }

        App.sceneManager.BackScene();
    }

    /// <summary>
    /// Rarity and evolution are cast to one byte each, so only their low eight bits are kept.
    /// iBasic and iTop follow as ints and bUpDown as a bool, and Load must read them in the same
    /// order.
    /// </summary>
    public static void Save(STSortUnit stSort)
    {
        _managerBA.AddByte((byte)stSort.eRarity);
        _managerBA.AddByte((byte)stSort.eEvolution);
        _managerBA.AddInt(stSort.iBasic);
        _managerBA.AddInt(stSort.iTop);
        _managerBA.AddBool(stSort.bUpDown);
        _managerBA.Save(FILE_SORT);
    }

    /// <summary>
    /// When the file is missing, stSort keeps whatever it already held, such as the STSortUnit
    /// defaults of ALL, ALL, 0, 0 and true.
    /// </summary>
    public static void Load(ref STSortUnit stSort)
    {
        if (_managerBA.IsExist(FILE_SORT))
        {
            _managerBA.Load(FILE_SORT);
            stSort.eRarity = (Defines.E_SORT_UNIT_RARITY)_managerBA.ReadByte();
            stSort.eEvolution = (Defines.E_SORT_UNIT_RARITY_EVOLUTION)_managerBA.ReadByte();
            stSort.iBasic = _managerBA.ReadInt();
            stSort.iTop = _managerBA.ReadInt();
            stSort.bUpDown = _managerBA.ReadBool();
        }
    }

    /// <summary>
    /// Uses the same record layout as Save but writes it to the succession file.
    /// </summary>
    public static void SaveSuccession(STSortUnit stSort)
    {
        _managerBA.AddByte((byte)stSort.eRarity);
        _managerBA.AddByte((byte)stSort.eEvolution);
        _managerBA.AddInt(stSort.iBasic);
        _managerBA.AddInt(stSort.iTop);
        _managerBA.AddBool(stSort.bUpDown);
        _managerBA.Save(FILE_SORT_SUCCESSION);
    }

    /// <summary>
    /// Reads the succession file in Save's field order and leaves stSort unchanged when that file
    /// is missing.
    /// </summary>
    public static void LoadSuccession(ref STSortUnit stSort)
    {
        if (_managerBA.IsExist(FILE_SORT_SUCCESSION))
        {
            _managerBA.Load(FILE_SORT_SUCCESSION);
            stSort.eRarity = (Defines.E_SORT_UNIT_RARITY)_managerBA.ReadByte();
            stSort.eEvolution = (Defines.E_SORT_UNIT_RARITY_EVOLUTION)_managerBA.ReadByte();
            stSort.iBasic = _managerBA.ReadInt();
            stSort.iTop = _managerBA.ReadInt();
            stSort.bUpDown = _managerBA.ReadBool();
        }
    }

    /// <summary>
    /// Uses the same record layout as Save but writes it to the keep file.
    /// </summary>
    public static void SaveUnitKeep(STSortUnit stSort)
    {
        _managerBA.AddByte((byte)stSort.eRarity);
        _managerBA.AddByte((byte)stSort.eEvolution);
        _managerBA.AddInt(stSort.iBasic);
        _managerBA.AddInt(stSort.iTop);
        _managerBA.AddBool(stSort.bUpDown);
        _managerBA.Save(FILE_SORT_UNIT_KEEP);
    }

    /// <summary>
    /// Reads the keep file in Save's field order and leaves stSort unchanged when that file is
    /// missing.
    /// </summary>
    public static void LoadUnitKeep(ref STSortUnit stSort)
    {
        if (_managerBA.IsExist(FILE_SORT_UNIT_KEEP))
        {
            _managerBA.Load(FILE_SORT_UNIT_KEEP);
            stSort.eRarity = (Defines.E_SORT_UNIT_RARITY)_managerBA.ReadByte();
            stSort.eEvolution = (Defines.E_SORT_UNIT_RARITY_EVOLUTION)_managerBA.ReadByte();
            stSort.iBasic = _managerBA.ReadInt();
            stSort.iTop = _managerBA.ReadInt();
            stSort.bUpDown = _managerBA.ReadBool();
        }
    }
}
