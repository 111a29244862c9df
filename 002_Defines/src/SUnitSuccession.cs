/*
 * Runs a screen that moves one perk from a material unit onto a slot of a base unit, optionally
 * with an item that changes the success and break rates. coStart takes the base unit and requests
 * its perk list, and coWaitForServerResponse builds the rows once ResUnitPerkList sets
 * _bResponseComplete. Picking a material card in the sliding right panel repeats this for the
 * material and pre-selects both sides. OnClickPerk and the item handlers recompute the shown
 * rates. The confirmation answer returns through ReturnStart, ResUnitSuccession applies the server
 * result, and closing the result popup reloads the base list.
 */
using System.Collections;
using System.Collections.Generic;
using ga;

public class SUnitSuccession : NUIBaseScene
{
    /// <summary>
    /// Assigned in Awake; the adapters' click lambdas and the SortData constructor call back into
    /// the scene through it.
    /// </summary>
    public static SUnitSuccession	_this;
    /// <summary>
    /// The three panels start off-screen from Awake and are slid by iTween: left along x between
    /// -436 and 0, center along y up to -20, right along x between 0 and 612 to show or hide the
    /// unit picker.
    /// </summary>
    public UnityEngine.GameObject	_goLeft;
    public UnityEngine.GameObject	_goCenter;
    public UnityEngine.GameObject	_goRight;

    public SortBar _sorbar;

    /// <summary>
    /// Bag button image, switched between the closed and open sprites of _asprSpriteBag.
    /// </summary>
    public UnityEngine.UI.Image _imgBag;

    //card
    public NUIListViewVertical _listView;
    /// <summary>
    /// Every owned unit except the base unit, with bUsed flags and no filtering; DrawList gives the
    /// adapter a filtered, sorted copy, while OnToggleSort sorts and shows this list itself.
    /// </summary>
    private List<EfficientAdapter.STData> _listData;
    /// <summary>
    /// Row data of the last tapped unit cell; OnClickCell clears its bCheck before handling a new
    /// tap.
    /// </summary>
    private EfficientAdapter.STData _stLastCellData;
    private EfficientAdapter _adapter;

    //unit perk
    public NUIListViewVertical _listBasePerkView;
    /// <summary>
    /// Base perk rows built by coWaitForServerResponse(true), led by a -1 placeholder row for an
    /// empty slot.
    /// </summary>
    private List<EfficientPerkAdapter.STData> _listBasePerkData;
    private EfficientPerkAdapter.STData _stLastBasePerkData;
    private EfficientPerkAdapter _adapterBasePerk;

    //material perk
    public NUIListViewVertical _listStuffView;
    /// <summary>
    /// Material perk rows built by coWaitForServerResponse(false) and cleared by RemoveStuffCard.
    /// </summary>
    private List<EfficientPerkAdapter.STData> _listStuffPerkData;
    private EfficientPerkAdapter.STData _stLastStuffPerkData;
    private EfficientPerkAdapter _adapterStuffPerk;

    /// <summary>
    /// _stStuffUnit is set in coRightDisAppear when a material card is picked and is taken out of
    /// SharedData.tableMyUnit by RemoveStuffCard after a success or break.
    /// </summary>
    private Defines.STUnitData _stBaseUnit = null;
    private Defines.STUnitData _stStuffUnit = null;

    /// <summary>
    /// Name of the object tapped to open the unit picker; coRightDisAppear reads it to decide
    /// whether the picked unit becomes the material.
    /// </summary>
    private string _strMaterial = null;

    //perk success data
    private UnitSuccessionData _stBaseData = null;
    private UnitSuccessionData _stStuffData = null;

    //base unit status
    public UnityEngine.UI.Image _imgAppearIcon;
    public UnityEngine.UI.Text _txtAppearName;
    public UnityEngine.UI.Text _txtAppearLevel;
    public UnityEngine.UI.Image _imgAppearGage;
    public UnityEngine.UI.Image _imgAppearRarity;

    public UnityEngine.UI.Image _imgItem;

    /// <summary>
    /// Shown by coStart as the initial success percentage.
    /// </summary>
    private int _iSuccessRate = 0;

    /// <summary>
    /// True once a material unit is chosen; OnClickPerk refuses every perk tap until then.
    /// </summary>
    private bool _bSelectStuff;

    /// <summary>
    /// Perks of the latest ReqUnitPerkList answer, keyed by perk position. Base and material
    /// requests share this map, so each answer must be read by coWaitForServerResponse before
    /// another one replaces it.
    /// </summary>
    private Dictionary<int, Defines.STPerkData> _dicPerks = new Dictionary<int, Defines.STPerkData>();
    /// <summary>
    /// Set by RemoveStuffCard; while true, OnClickCell gives the next material a fresh
    /// UnitSuccessionData instead of the one whose PerkId was zeroed.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool _bChanged;

    private Dictionary<string, bool> _dicPerkCheck = new Dictionary<string, bool>();

    /// <summary>
    /// Perk ids currently on the base unit, mapped to their first slot index; rows with these ids
    /// get bUsedPerk, which blocks them on the base side.
    /// </summary>
    private Dictionary<int, int> _dicUnitUsedPerk = new Dictionary<int, int>();

    [UnityEngine.HideInInspector]
    public bool _bItemActive;
    private Defines.E_SORT_UNIT _eSort;
    private SortFrame _sortframe;
    [UnityEngine.HideInInspector]
    public ItemByteData.Param _stItem;

    /// <summary>
    /// _bSelectPerk means a material perk is chosen, _bSelectBase a base slot; both must be true to
    /// send the request or open the item window.
    /// </summary>
    private bool _bSelectPerk;
    private bool _bSelectBase;

    /// <summary>
    /// One-based base slot index read by the SUnitUseItem rate preview as aiPerkId[_iPerkIdx - 1].
    /// </summary>
    private int _iPerkIdx = 0;
    [UnityEngine.HideInInspector]
    public bool _bSusseccion = false;

    //succestion item
    [UnityEngine.HideInInspector]
    public bool _bItemSet = false;
    private UnityEngine.GameObject _goSuccessionItem;
    [UnityEngine.HideInInspector]
    public Defines.STInventory _stCurrentSCItem = null;

    /// <summary>
    /// Percentages shown in the center panel; success is capped at 100 wherever it is computed, and
    /// the break rate is quoted in the OnClickSuccession confirmation.
    /// </summary>
    private int _iSuccessionRate;
    private int _iUnitBreakRate;

    /// <summary>
    /// True while the unit picker is shown; OnClickItem then slides it out before opening the item
    /// window.
    /// </summary>
    private bool _bIsRightActive = false;
    public UnityEngine.UI.RawImage _imgArrow;

    /// <summary>
    /// Result message built by ResUnitSuccession and shown in a popup when the result animation
    /// scene returns.
    /// </summary>
    private string _strTextPopup = null;

    /// <summary>
    /// Polled by coWaitForServerResponse; cleared before each ReqUnitPerkList and set by
    /// ResUnitPerkList.
    /// </summary>
    private bool _bResponseComplete;

    /// <summary>
    /// Slides the panels out and delays the named Invoke of OnDestroy by TWEEN_TIME so the exit
    /// tween can play first.
    /// </summary>
    public override bool OnPreDestroy()
    {
        TweenOut();
        Invoke("OnDestroy", TWEEN_TIME);
        return true;
    }

    /// <summary>
    /// Bag button sprites: index 0 closed, index 1 open, loaded per language in Awake.
    /// </summary>
    public UnityEngine.Sprite[] _asprSpriteBag;

    /// <summary>
    /// Inventory serial of the chosen item; ResUnitSuccession decrements that stack locally and
    /// then resets this to 0.
    /// </summary>
    private long _lItemSn = 0L;

    /// <summary>
    /// Outcome of the last ResUnitSuccession, read when the result popup closes (the PopupBoard
    /// case) to decide what to reset.
    /// </summary>
    private bool _IsSuccessionSuccess = false;
    private bool _IsSuccessionUnitBroken = false;

    /// <summary>
    /// Called when a sub-scene or popup closes, strLastScene naming which one; each case consumes
    /// that scene's aParam. Every path except an empty PopupSortUnit answer ends with TweenIn.
    /// </summary>
    public override void ReturnStart(string strLastScene, object[] aParam)
    {
        _bItemActive = false;

        UnityEngine.Transform trItem = _goCenter.transform.FindChild("frame/center/noitem");
        UnityEngine.UI.Text txtNoItem = trItem.GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Image imgItem = trItem.FindChild("icon").GetComponent<UnityEngine.UI.Image>();
        switch (strLastScene)
        {
            case "PopupSortUnit":
                if(0 == aParam.Length)
                    return;

                // The popup's settings become the shared succession sort before redrawing, because
                // DrawList filters and sorts by SortBar._stSortSuccession and uses its argument
                // only for the title.
                PopupSortUnit.STSortUnit stSortUnit = (PopupSortUnit.STSortUnit)aParam[0];
                SortBar._stSortSuccession = stSortUnit;
                DrawList(stSortUnit);
                Loading.HideSpin();
                break;
            case "SUnitUseItem":
                // aParam[1] carries the chosen inventory stack; it is accepted only while
                // _bItemSet is true.
                if(aParam.Length > 1 && aParam[1] != null && _bItemSet)
                {
                    Defines.STInventory stInven = (Defines.STInventory)aParam[1];
                    _stItem = stInven.GetItem();
                    _lItemSn = stInven.lInventorySn;
                    AppUI.SetText(txtNoItem, string.Empty);

                    AppUI.SetItemImage(imgItem, Defines.E_OBJECT_KIND.ITEM, _stItem.iImgId);

                    if(true == _bSelectPerk && null != _stBaseUnit)
                    {
                        // Preview uses the base unit's perk in slot _iPerkIdx - 1 plus the item
                        // bonus, without the player's iAddSuccessionRate: 40 + 30 shows 70%, 90 +
                        // 30 is capped to 100%.
                        SkillGroupData.Param skillGroupData = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(_stBaseUnit.aiPerkId[_iPerkIdx - 1]);

                        int iSuccessRate = skillGroupData.iSuccession + _stItem.iEffSuccessionProbability;
                        int iSuccessionBreakRate = _stItem.iEffSuccessionBreak;

                        UnityEngine.UI.Text txtFailedRate = _goCenter.transform.FindChild("frame/center/percentage").GetComponent<UnityEngine.UI.Text>();
                        UnityEngine.UI.Text txtSuccessionRate = _goCenter.transform.FindChild("frame/center/successionrate").GetComponent<UnityEngine.UI.Text>();
                        AppUI.SetText(txtFailedRate, iSuccessionBreakRate + "%");
                        if(iSuccessRate > 100)
                        {
                            iSuccessRate = 100;
                        }
                        AppUI.SetText(txtSuccessionRate, iSuccessRate + "%");
                    }
                }
                break;
            case "UnitManageProductions":
                SoundOutputManager.PlayBGM("SUnitManage");

                PopupBoard.InstantiatePopup(gameObject, _strTextPopup, null, false, Defines.E_POPUP.YES);
                break;
            case "SUnitDetail":
                TweenInRight();
                break;
            case "popup1":
                {
                    // Answer of the confirmation opened by OnClickSuccession; aParam[0] is true
                    // for yes, and a no answer does nothing.
                    bool bOK = (bool)aParam[0];
                    if(true == bOK)
                    {
                        if (null != _stStuffData)
                        {
                            // Checks run in order: both sides chosen, a material perk other than
                            // the -1 placeholder, then no duplicate of that perk on the base unit.
                            if (!_bSelectBase || !_bSelectPerk)
                            {
                                AppUI.Toast(TextManager.Get(18000).strText, 3, E_TOAST_TYPE.DEFAULT, true);
                            }
                            else if (_stStuffData.PerkId == -1)
                            {
                                AppUI.Toast(TextManager.Get(18001).strText, 3, E_TOAST_TYPE.DEFAULT, true);
                            }
                            else
                            {
                                // A duplicate is a perk id already in one of the base unit's slots
                                // or a base list row with that id; the second loop runs the same
                                // Find once per _dicPerks entry, so it checks only when _dicPerks
                                // is non-empty.
                                bool bIsSamePerk = false;
                                for (int iPerkCount = 0; iPerkCount < _stBaseUnit.aiPerkId.Length; iPerkCount++)
                                {
                                    if (_stBaseUnit.aiPerkId[iPerkCount] == _stStuffData.PerkId)
                                    {
                                        bIsSamePerk = true;
                                    }
                                }

                                for (int iPerkCount = _dicPerks.Count, idx = 0; idx < iPerkCount; idx++)
                                {
                                    EfficientPerkAdapter.STData stBaseData = _listBasePerkData.Find((EfficientPerkAdapter.STData item) =>
                                        {
                                            return _stStuffData.PerkId == item.iPerkId;
                                        });

                                    if (stBaseData != null)
                                    {
                                        bIsSamePerk = true;
                                    }
                                }

                                if (false == bIsSamePerk)
                                {
                                    // The item id is sent only when an item is set, otherwise -1;
                                    // _bSusseccion is raised only on the item path.
                                    if (null != _stItem)
                                    {
                                        _bSusseccion = true;
                                        ProtoHandler._this.ReqUnitSuccession(_stBaseData, _stStuffData, _stItem.iId);
                                    }
                                    else
                                    {
                                        ProtoHandler._this.ReqUnitSuccession(_stBaseData, _stStuffData, -1);
                                    }
                                    _bItemSet = false;
                                }
                                else
                                {
                                    AppUI.Toast(TextManager.Get(18009).strText, 3, E_TOAST_TYPE.DEFAULT, true);
                                }
                            }
                        }
                        else
                        {
                            AppUI.Toast(TextManager.Get(18002).strText, 3, E_TOAST_TYPE.DEFAULT, true);
                        }
                    }
                }
                break;
            case "PopupBoard": 
                {
                    Loading.ShowSpin();
                    _listBasePerkData.Clear();
                    _bResponseComplete = false;
                    ProtoHandler._this.ReqUnitPerkList(_stBaseUnit.lUnitSn);
                    bool bWaitForItem = false;
                    // After a plain failure (no success, material kept) bWaitForItem makes the
                    // reload also re-select a base slot through SetBaseAdapter; after a break or a
                    // success it does not.
                    if(_IsSuccessionSuccess == false && _IsSuccessionUnitBroken == true)
                    {
                        bWaitForItem = false;
                    }
                    else if(_IsSuccessionSuccess == false && _IsSuccessionUnitBroken == false)
                    {
                        bWaitForItem = true;
                        if(null != _stItem)
                        {
                            // The stack is looked up by item id, not serial; if it is missing or
                            // its count reached 0, OnClickSettingItem drops the item through its
                            // clearing branch, since _stItem is set, and the rates show 0%.
                            Defines.STInventory stInven = SharedData.stInventoryList.tableInven.GetList().Find((Defines.STInventory item) => 
                                {
                                    return item.iItemId == _stItem.iId;
                                });

                            if(stInven != null)
                            {
                                if(stInven.iItemCount <= 0)
                                {

                                    OnClickSettingItem();
                                    UnityEngine.UI.Text txtFailedRate = _goCenter.transform.FindChild("frame/center/percentage").GetComponent<UnityEngine.UI.Text>();
                                    UnityEngine.UI.Text txtSuccessionRate = _goCenter.transform.FindChild("frame/center/successionrate").GetComponent<UnityEngine.UI.Text>();
                                    int iSuccessionBreakRate = 0;
                                    int iSuccessRate = 0;
                                    AppUI.SetText(txtFailedRate, iSuccessionBreakRate + "%");
                                    if (iSuccessRate > 100)
                                    {
                                        iSuccessRate = 100;
                                    }
                                    AppUI.SetText(txtSuccessionRate, iSuccessRate + "%");
                                }
                            }
                            else
                            {
                                OnClickSettingItem();
                            }
                        }
                    }
                    StartCoroutine(coWaitForServerResponse(true, bWaitForItem));

                    // Success and break both consume the material unit, so its card, perk rows,
                    // picker row and owned-unit entry are removed.
                    if (true == _IsSuccessionSuccess || true == _IsSuccessionUnitBroken)
                    {
                        UnityEngine.UI.Text txtFailedRate = _goCenter.transform.FindChild("frame/center/percentage").GetComponent<UnityEngine.UI.Text>();
                        UnityEngine.UI.Text txtSuccessionRate = _goCenter.transform.FindChild("frame/center/successionrate").GetComponent<UnityEngine.UI.Text>();
                        int iSuccessionBreakRate = 0;
                        int iSuccessRate = 0;
                        AppUI.SetText(txtFailedRate, iSuccessionBreakRate + "%");
                        if (iSuccessRate > 100)
                        {
                            iSuccessRate = 100;
                        }
                        AppUI.SetText(txtSuccessionRate, iSuccessRate + "%");
                        RemoveStuffCard(_stStuffUnit, _stStuffData);
                    }

                    if(true == _IsSuccessionSuccess)
                    {
                        // The base unit's slots changed, so the used-perk map is rebuilt from
                        // aiPerkId as coStart does, keeping the first slot for repeated ids.
                        _dicUnitUsedPerk.Clear();

                        for (int iPerkCount = _stBaseUnit.aiPerkId.Length, idx = 0; idx < iPerkCount; idx++)
                        {
                            if(!_dicUnitUsedPerk.ContainsKey(_stBaseUnit.aiPerkId[idx]))
                            {
                                _dicUnitUsedPerk.Add(_stBaseUnit.aiPerkId[idx], idx);
                            }
                        }
                    }
                }
                break;
        }
        TweenIn();
    }

    protected override void Awake()
    {
        // _this is set before base.Awake; the panels are then placed at their hidden positions for
        // TweenIn to slide from.
        _this = this;
        base.Awake();

        _listData = new List<EfficientAdapter.STData>();
        _adapter = new EfficientAdapter();
        _stLastCellData = new EfficientAdapter.STData();

        AppUI.SetLocalPosition(_goLeft.transform, -436, 0, 0);
        AppUI.SetLocalPosition(_goCenter.transform, 0, -554, 0);
        AppUI.SetLocalPosition(_goRight.transform, 612, -28, 0);

        _adapter.SetScrollView(_listView);
        _adapter.SetData(_listData);

        _listBasePerkData = new List<EfficientPerkAdapter.STData>();
        _stLastBasePerkData = new EfficientPerkAdapter.STData();
        _adapterBasePerk = new EfficientPerkAdapter();

        // The base perk adapter gets its list later, in coWaitForServerResponse, after the server
        // answers.
        _adapterBasePerk.SetScrollView(_listBasePerkView);

        _listStuffPerkData = new List<EfficientPerkAdapter.STData>();
        _stLastStuffPerkData = new EfficientPerkAdapter.STData();
        _adapterStuffPerk = new EfficientPerkAdapter();

        _adapterStuffPerk.SetScrollView(_listStuffView);

        _bSelectStuff = false;

        _bSelectBase = false;
        _bItemActive = false;
        _bSelectPerk = false;
        _stBaseData = new UnitSuccessionData();
        _stStuffData = new UnitSuccessionData();
        _iSuccessRate = 0;

        // Both maps are recreated here, replacing the instances made by the field initializers.
        _dicPerkCheck = new Dictionary<string, bool>();
        _dicUnitUsedPerk = new Dictionary<int, int>();
        _bItemSet = false;

        _stCurrentSCItem = null;

        _bIsRightActive = false;

        _asprSpriteBag = new UnityEngine.Sprite[2];
        // Japanese uses the unsuffixed sprite paths; other languages append "_" plus
        // App.language.GetLowerText().
        if(Language.E_LANGUAGE.JPN == App.language.Get())
        {
            _asprSpriteBag[0] = AppUI.LoadSprite("img/unitmanage/succession/btn_itembag_close");
            _asprSpriteBag[1] = AppUI.LoadSprite("img/unitmanage/succession/btn_itembag_open");
        }
        else
        {
            _asprSpriteBag[0] = AppUI.LoadSprite(string.Format("img/unitmanage/succession/btn_itembag_close_{0}", App.language.GetLowerText()));
            _asprSpriteBag[1] = AppUI.LoadSprite(string.Format("img/unitmanage/succession/btn_itembag_open_{0}", App.language.GetLowerText()));
        }

        AppUI.SetImage(_imgBag, _asprSpriteBag[0]);
    }

    public override void Update()
    {
        // Scrolls the arrow texture by moving its UV x 0.005 per frame and wrapping past 1.0; at
        // 60 frames per second a cycle takes about 200 frames, roughly 3.3 s, so speed follows the
        // frame rate.
        UnityEngine.Rect rectTexture = _imgArrow.uvRect;
        rectTexture.x += 0.005f;
        if (rectTexture.x > 1.0f)
        {
            rectTexture.x = 0.0f;
        }
        _imgArrow.uvRect = rectTexture;
    }

    public override void PreStart(System.Object[] aoParam)
    {
        // Setup runs as a coroutine; aoParam[0] must be the base STUnitData.
        StartCoroutine(coStart(aoParam));
    }

    System.Collections.IEnumerator coStart(System.Object[] aoParam)
    {
        // Hides the parent manage screen and prepares the sort bar before the base unit is read.
        SUnitManage._this.TweenOut("SUnitSuccession");
        _sorbar.Init(gameObject, Defines.E_PARTS_TYPE.WEAPON);

        Defines.STUnitData stBaseUnit = (Defines.STUnitData)aoParam[0];
        _stBaseUnit = stBaseUnit;

        // Records each base perk id with its first slot index; repeated ids, such as several -1
        // slots, keep only the first.
        int iPerkLength = _stBaseUnit.aiPerkId.Length;
        for (int idx = 0; idx < iPerkLength; idx++)
        {
            if(!_dicUnitUsedPerk.ContainsKey(_stBaseUnit.aiPerkId[idx]))
            {
                _dicUnitUsedPerk.Add(_stBaseUnit.aiPerkId[idx], idx);
            }
        }

        UnityEngine.Transform goFrame = _goCenter.transform.FindChild("frame");
        UnityEngine.Transform goBase = goFrame.transform.FindChild("base");
        UnityEngine.Transform goCenter = goFrame.transform.FindChild("center");
        UnityEngine.Transform goStuff = goFrame.transform.FindChild("stuff");

        UnityEngine.UI.Text txtBaseTitle = goBase.transform.FindChild("material/title").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text txtFailRate = goCenter.transform.FindChild("failrate").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text txtSuccessRate = goCenter.transform.FindChild("item").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text txtNoItem = goCenter.transform.FindChild("noitem").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text txtStuffTitle = goStuff.transform.FindChild("title").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text txtTouchSelect = goStuff.transform.FindChild("touch/Text").GetComponent<UnityEngine.UI.Text>();

        UnityEngine.UI.Text txtConfirm = _goLeft.transform.FindChild("succession/btnSucc/Text").GetComponent<UnityEngine.UI.Text>();
        AppUI.SetText(txtBaseTitle, TextManager.Get(13014));
        AppUI.SetText(txtFailRate, TextManager.Get(13016));
        AppUI.SetText(txtSuccessRate, TextManager.Get(13017));
        AppUI.SetText(txtNoItem, TextManager.Get(13018));
        AppUI.SetText(txtStuffTitle, TextManager.Get(13015));
        AppUI.SetText(txtTouchSelect, TextManager.Get(18008));
        AppUI.SetText(txtConfirm, TextManager.Get(2666));

        AppUI.SetItemImage(_imgAppearIcon, Defines.E_OBJECT_KIND.UNIT, _stBaseUnit.GetImgId(), false, 0);
        AppUI.SetText(_txtAppearName, _stBaseUnit.GetName());
        AppUI.SetText(_txtAppearLevel, TextManager.Get(11).strText + _stBaseUnit.iLevel.ToString());
        AppUI.SetImage(_imgAppearRarity, _stBaseUnit.GetRarityPath());
        // Bar width in pixels out of 200: progress within the level over iNextLevelExp. For
        // example iExp 150, iCurrentMinExp 100, iNextLevelExp 200 gives 50 / 200 * 200 = 50.
        float fCal = ((float)_stBaseUnit.iExp - (float)_stBaseUnit.iCurrentMinExp) / _stBaseUnit.iNextLevelExp * 200f;
        _imgAppearGage.rectTransform.sizeDelta = new UnityEngine.Vector3(fCal, _imgAppearGage.rectTransform.sizeDelta.y);

        // The three fixed base slot buttons, perkb1 to perkb3, call OnClickPerk with their text
        // rect; aiPerkId needs at least three entries, and a -1 id is labeled with text 18004
        // instead of a skill name.
        for (int iPerkCount = 0; iPerkCount < 3; iPerkCount++)
        {
            UnityEngine.UI.Button btnPerk = goFrame.transform.FindChild(string.Format("base/perk/btnperk{0}", iPerkCount + 1)).GetComponent<UnityEngine.UI.Button>();
            UnityEngine.GameObject goPerk = btnPerk.transform.FindChild(string.Format("perkb{0}", iPerkCount + 1)).gameObject;
            UnityEngine.UI.Text txtBasePerkName = goPerk.GetComponent<UnityEngine.UI.Text>();
            UnityEngine.RectTransform rt = goPerk.GetComponent<UnityEngine.RectTransform>();

            AddListener(OnClickPerk, btnPerk, rt);

            string strSkillName = string.Empty;
            _stBaseUnit.GetSkillName(_stBaseUnit.aiPerkId[iPerkCount], ref strSkillName, false);
            AppUI.SetText(txtBasePerkName, strSkillName);
            if(_stBaseUnit.aiPerkId[iPerkCount] != -1)
            {
                AppUI.SetText(txtBasePerkName, strSkillName);
            }
            else
            {
                AppUI.SetText(txtBasePerkName, TextManager.Get(18004));
            }
        }

        UnityEngine.UI.Text txtFailedRate = goFrame.transform.FindChild("center/percentage").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text txtSuccessionRate = goFrame.transform.FindChild("center/successionrate").GetComponent<UnityEngine.UI.Text>();
        AppUI.SetText(txtFailedRate, _iUnitBreakRate + "%");
        if(_iSuccessionRate > 100)
        {
            _iSuccessionRate = 100;
        }
        AppUI.SetText(txtSuccessionRate, _iSuccessRate + "%");

        UnityEngine.UI.Text txtCharacterCount = _goRight.transform.FindChild("frame/character").GetComponent<UnityEngine.UI.Text>();
        AppUI.SetText(txtCharacterCount, TextManager.Get(13019));

        // Keys perkb1 to perkb3 for idx 0 to 2 and perks1 to perks3 for idx 3 to 5 (idx - 2);
        // Dictionary.Add throws on a repeated key, so this expects an empty map.
        for (int idx = 0; idx < 6; idx++)
        {
            if(idx < 3)
            {
                _dicPerkCheck.Add(string.Format("perkb{0}", idx + 1), false);
            }
            else
            {
                _dicPerkCheck.Add(string.Format("perks{0}", idx - 2), false);
            }
        }

        // Prefab of the item window, instantiated by OnClickItem or coWaitTweenOutRight.
        _goSuccessionItem = UnityEngine.Resources.Load("Prefab/Scene/SUnitManage/SuccessionItemUse") as UnityEngine.GameObject;

        StartCoroutine(coWaitForSortFrame());

        TweenIn();

        Loading.ShowSpin();

        // coWaitForServerResponse(true) builds the base rows once ResUnitPerkList sets
        // _bResponseComplete.
        ProtoHandler._this.ReqUnitPerkList(_stBaseUnit.lUnitSn);

        StartCoroutine(coWaitForServerResponse(true));
        yield return null;
    }

    System.Collections.IEnumerator coWaitForSortFrame()
    {
        // Polls every TWEEN_DELAY until the SortFrame has loaded, then registers OnToggleSort.
        _sortframe = _goRight.transform.FindChild("SortFrame").GetComponent<SortFrame>();
        while (!_sortframe._bLoadingComplete)
            yield return new UnityEngine.WaitForSeconds(TWEEN_DELAY);
        _sortframe.AddListener(OnToggleSort);

        yield return null;
    }

    public void OnActiveStuffFrame(bool bActive)
    {
        StartCoroutine(coActiveStuffFrame(bActive));
    }

    System.Collections.IEnumerator coActiveStuffFrame(bool bActive)
    {
        UnityEngine.GameObject goStuff = _goCenter.transform.FindChild("frame/stuff").gameObject;

        // Showing fades the material frame to full alpha over TWEEN_TIME; hiding is immediate.
        if(bActive)
        {
            goStuff.SetActive(true);
            iTween.ColorTo(goStuff, iTween.Hash("a", 1, "time", TWEEN_TIME));
        }
        else
        {
            goStuff.SetActive(false);
        }

        yield return null;
    }

    /// <summary>
    /// Restores the empty item slot text and transparent icon and forgets the item; the rates are
    /// not recomputed here.
    /// </summary>
    void RemoveItem()
    {
        UnityEngine.Transform trItem = _goCenter.transform.FindChild("frame/center/noitem");
        UnityEngine.UI.Text txtNoItem = trItem.GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Image imgItem = trItem.FindChild("icon").GetComponent<UnityEngine.UI.Image>();
        AppUI.SetText(txtNoItem, TextManager.Get(13018));
        AppUI.SetTransparence(imgItem);

        if(_stItem != null)
        {
            _stItem = null;
        }
    }

    /// <summary>
    /// Clears the material side after it was consumed: item slot, card visuals, selection flags and
    /// material perk rows, then removes the unit from the picker list and SharedData.tableMyUnit
    /// and zeroes stStuffData.PerkId.
    /// </summary>
    void RemoveStuffCard(Defines.STUnitData stUnit, UnitSuccessionData stStuffData)
    {
        RemoveItem();
        UnityEngine.Transform trFrame = _goCenter.transform.FindChild("frame");
        UnityEngine.GameObject goExistStuffMat = trFrame.transform.FindChild("stuff/ExistStuffMat").gameObject;
        UnityEngine.UI.Image imgStuffIcon = goExistStuffMat.transform.FindChild("stuffcard").GetComponent<UnityEngine.UI.Image>();
        UnityEngine.UI.Text txtStuffName = goExistStuffMat.transform.FindChild("name").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text txtStuffLevel = goExistStuffMat.transform.FindChild("level").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Image imgStuffRarity = goExistStuffMat.transform.FindChild("stuffcard/rarity").GetComponent<UnityEngine.UI.Image>();

        AppUI.SetTransparence(imgStuffIcon);
        AppUI.SetText(txtStuffName, " ");
        AppUI.SetText(txtStuffLevel, TextManager.Get(11).strText + " ");
        AppUI.SetTransparence(imgStuffRarity);

        UnityEngine.GameObject goTouch = trFrame.transform.FindChild("stuff/touch").gameObject;

        // _bChanged makes the next picked card start a new UnitSuccessionData; with _bSelectStuff
        // cleared, the check below always brings back the touch prompt.
        _bChanged = true;
        _bSelectStuff = false;
        _bSelectPerk = false;
        if(false == _bSelectStuff)
        {
            goTouch.SetActive(true);
            goExistStuffMat.SetActive(false);
        }

        //UI
        if(null != _listStuffPerkData)
        {
            _listStuffPerkData.Clear();
            _adapterStuffPerk.SetData(_listStuffPerkData);
            _adapterStuffPerk.notifyDataSetChanged();
        }

        // The row is matched through the SharedData unit object, so this lookup must come before
        // tableMyUnit.Remove; the removal uses _stStuffUnit, not the stUnit argument.
        Defines.STUnitData stDeleteUnit = SharedData.FindUnit(stUnit.lUnitSn);
        _listData.Remove(
            _listData.Find((EfficientAdapter.STData data) =>
            {
                return data.stUnit == stDeleteUnit;
            })
        );

        SharedData.tableMyUnit.Remove(_stStuffUnit.lUnitSn, _stStuffUnit);
        stStuffData.PerkId = 0;
    }


    /// <summary>
    /// Applies an inventory stack as the item: shows its icon, computes the rates and stores the
    /// item and serial; stInven must not be null despite its default. With both sides chosen and a
    /// material perk id above 0, success = iSuccession + item probability + iAddSuccessionRate,
    /// e.g. 40 + 30 + 10 = 80%; without both sides only the item probability counts.
    /// </summary>
    public IEnumerator coSetSuccessionItem(Defines.STInventory stInven = null)
    {
        UnityEngine.Transform trItem = _goCenter.transform.FindChild("frame/center/noitem");
        UnityEngine.UI.Text txtNoItem = trItem.GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Image imgItem = trItem.FindChild("icon").GetComponent<UnityEngine.UI.Image>();
        AppUI.SetText(txtNoItem, string.Empty);

        AppUI.SetItemImage(imgItem, Defines.E_OBJECT_KIND.ITEM, stInven.GetItem().iImgId);

        if(_bSelectPerk == false)
        {
            _iSuccessionRate = 0;
            _iUnitBreakRate = 0;
        }
        // When both sides are chosen but the last material perk id is not above 0,
        // _iSuccessionRate keeps its previous value.
        if(true == _bSelectBase && true == _bSelectPerk)
        {
            if(_stLastStuffPerkData.iPerkId > 0)
            {
                SkillGroupData.Param skillGroupData = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(_stLastStuffPerkData.iPerkId);
                _iSuccessionRate = skillGroupData.iSuccession + stInven.GetItem().iEffSuccessionProbability + SharedData.stPlayer.iAddSuccessionRate;
            }
        }
        else
        {
            _iSuccessionRate = stInven.GetItem().iEffSuccessionProbability;
        }
        _iUnitBreakRate = stInven.GetItem().iEffSuccessionBreak;

        UnityEngine.UI.Text txtFailedRate = _goCenter.transform.FindChild("frame/center/percentage").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text txtSuccessionRate = _goCenter.transform.FindChild("frame/center/successionrate").GetComponent<UnityEngine.UI.Text>();
        AppUI.SetText(txtFailedRate, _iUnitBreakRate + "%");
        if (_iSuccessionRate > 100)
        {
            _iSuccessionRate = 100;
        }
        AppUI.SetText(txtSuccessionRate, _iSuccessionRate + "%");

        _stItem = stInven.GetItem();
        _lItemSn = stInven.lInventorySn;

        Loading.HideSpin();
        yield return null;
    }

    //----------------------------------------------------------
    // Network Response
    //----------------------------------------------------------
    #region Network Response

    public void ResUnitPerkList(UnitPerkListRes res)
    {
        // Replaces _dicPerks with the response. A null response returns without setting
        // _bResponseComplete, so a waiting coroutine keeps waiting; a null PerkIdList completes
        // with an empty map. Add throws if two perks share a position.
        _dicPerks.Clear();
        if (null == res)
        {
            Debug.LogError("res is null");
            return;
        }
        if (null == res.PerkIdList)
        {
            Debug.LogRed("res.perkidlist is null");
            _bResponseComplete = true;
            return;
        }
        for (int i = res.PerkIdList.Count, j = 0; j < i; ++j)
        {
            Defines.STPerkData data = new Defines.STPerkData(res.PerkIdList[j]);
            _dicPerks.Add(data.iPerkPosition, data);
        }

        _bResponseComplete = true;
    }

    public void ResUnitSuccession(UnitSuccessionRes res)
    {
        // Stores the outcome flags and pushes UnitManageProductions with both units and a success
        // flag; on return ReturnStart shows _strTextPopup, and closing that popup reaches the
        // PopupBoard case. A null response changes nothing.
        if (null != res)
        {
            _IsSuccessionSuccess = res.ResultSuccession;
            _IsSuccessionUnitBroken = res.ResultDestroyUnit;
            if (true == res.ResultSuccession)
            {
                UnityEngine.Transform trFrame = _goCenter.transform.FindChild("frame");

                // On success the shared copy of the base unit takes the three perk ids returned by
                // the server.
                Defines.STUnitData stUnit = SharedData.FindUnit(res.BaseUnit.UnitSn);
                stUnit.aiPerkId[0] = res.BaseUnit.PerkId1;
                stUnit.aiPerkId[1] = res.BaseUnit.PerkId2;
                stUnit.aiPerkId[2] = res.BaseUnit.PerkId3;

                int iIdx = _stBaseData.PerkNumber;
                string strPerk = string.Empty;
                _stStuffUnit.GetSkillName(_stLastStuffPerkData.iPerkId, ref strPerk, false);
                _strTextPopup = string.Format(TextManager.Get(13040).strText, stUnit.GetName(), strPerk);

                App.sceneManager.AddSubScene(gameObject, "SUnitManage/UnitManageProductions", true, false, new object[]
                {
                    Defines.E_UNITMANAGE_SCENE_STATE.SUCCESSION,
                    _stBaseUnit,
                    _stStuffUnit,
                    true
                });

                StartCoroutine(coWaitToProduction(trFrame.gameObject, iIdx, stUnit));
            }
            else
            {
                // A broken material clears _bSelectStuff; a plain failure keeps the material
                // selected for another attempt.
                if(true == res.ResultDestroyUnit)
                {
                    _bSelectStuff = false;
                    _strTextPopup = string.Format(TextManager.Get(13041).strText, _stStuffUnit.GetName());
                }
                else
                {
                    _bSelectStuff = true;
                    _strTextPopup = TextManager.Get(13043).strText;
                }

                App.sceneManager.AddSubScene(gameObject, "SUnitManage/UnitManageProductions", true, false, new object[]
                {
                    Defines.E_UNITMANAGE_SCENE_STATE.SUCCESSION,
                    _stBaseUnit,
                    _stStuffUnit,
                    false
                });
            }
            // Local decrement of the used stack, then the serial is forgotten; for any serial
            // present in the response the loop below overwrites this count.
            if(SharedData.stInventoryList.tableInven.Find(_lItemSn) != null)
            {
                SharedData.stInventoryList.tableInven.Find(_lItemSn).iItemCount--;
            }
            _lItemSn = 0L;

            // Reconciles local inventory with the response: counts are updated for serials
            // present, rows absent are removed. idx advances only on kept rows because Remove
            // shifts later rows down: local A, B, C with response A, C keeps A (idx 1), removes B
            // (count 2), keeps C at idx 1. A repeated serial in the response makes Add throw.
            int iCount = res.Inventory.Count;
            Dictionary<long, InventoryData> dicInven = new Dictionary<long, InventoryData>();
            for (int i = 0; i < iCount; ++i)
            {
                InventoryData data = res.Inventory[i];
                dicInven.Add(data.InventorySn, data);
            }
            int iMyCount = SharedData.stInventoryList.tableInven.GetCount();
            for (int idx = 0; idx < iMyCount; )
            {
                Defines.STInventory stInven = SharedData.stInventoryList.tableInven.GetList()[idx];
                if (dicInven.ContainsKey(stInven.lInventorySn))
                {
                    stInven.iItemCount = dicInven[stInven.lInventorySn].ItemCount;
                    ++idx;
                }
                else
                {
                    SharedData.stInventoryList.tableInven.Remove(stInven.lInventorySn, stInven);
                    --iMyCount;
                }
            }
        }
    }

    IEnumerator coWaitToProduction(UnityEngine.GameObject goFrame, int iIdx, Defines.STUnitData stUnit)
    {
        // Polls every TWEEN_DELAY until the production scene reports its end.
        if (null != UnitManageProductions._this)
        {

            while (false == UnitManageProductions._this._IsProductionEnd)
                yield return new UnityEngine.WaitForSeconds(TWEEN_DELAY);
        }

        yield return null;
    }

    #endregion

    private void TweenInRight()
    {
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME));
    }

    public void TweenIn()
    {
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME));
        iTween.MoveTo(_goCenter, iTween.Hash("y", -20, "time", TWEEN_TIME));

        // After 0.4 s the spinner is hidden unless the tutorial check for bit 12 returns true.
        Invoke("OnCompleteTweenIn", 0.4f);
    }

    void OnCompleteTweenIn()
    {
        int iTutorialBit = 12;
        if(false == TutorialManager.ReqTutorialBitCheck(iTutorialBit))
            Loading.HideSpin();
    }

    public void TweenOut()
    {
        // Moves left and center panels off-screen; the center goes to y -613, lower than the -554
        // Awake start.
        iTween.MoveTo(_goLeft, iTween.Hash("x", -436, "time", TWEEN_TIME));
        iTween.MoveTo(_goCenter, iTween.Hash("y",-613, "time", TWEEN_TIME));
    }

    /// <summary>
    /// Rebuilds _listData from every owned unit except the base unit, flagging as used those in
    /// SUnitManage's used-unit map, the adjutant, the partner unit and the raid chatting unit; used
    /// rows stay listed but cannot be picked.
    /// </summary>
    public void DrawList(PopupSortUnit.STSortUnit stSortUnit)
    {
        if(0 != _listData.Count)
        {
            _listData.Clear();
        }
        for (int idx = 0; idx < SharedData.tableMyUnit.GetList().Count; idx++)
        {
            EfficientAdapter.STData stData = new EfficientAdapter.STData();
            stData.stUnit = SharedData.tableMyUnit.GetList()[idx];

            if(SUnitManage._this._dicAllUsedUnits.ContainsKey(stData.stUnit.lUnitSn))
            {
                stData.bUsed = true;
            }
            else if(stData.stUnit.lUnitSn == SharedData.stPlayer.lAdjutantUnitSn)
            {
                stData.bUsed = true;
            }

            if(null != SharedData.stPartnerUnit && stData.stUnit.lUnitSn == SharedData.stPartnerUnit.lUnitSn)
            {
                stData.bUsed = true;
            }

            if(null != SharedData.stRaidChattingUnit && stData.stUnit.lUnitSn == SharedData.stRaidChattingUnit.lUnitSn)
            {
                stData.bUsed = true;
            }

            if(stData.stUnit.lUnitSn != _stBaseUnit.lUnitSn)
                _listData.Add(stData);
        }

        List<EfficientAdapter.STData> stListDatas = new List<EfficientAdapter.STData>();
        GetSortList(ref stListDatas, SortBar._stSortSuccession, true);
        _adapter.SetData(stListDatas);
        _adapter.notifyDataSetChanged();

        // Keeps the scroll content from resting past the end after the list changes: a content y
        // below the last content position is snapped to it.
        UnityEngine.Vector2 vtLastContents = _listView.GetLastContentsPos();
        if (_listView._rtContent.localPosition.y < vtLastContents.y)
        {
            AppUI.SetLocalPosition(_listView._rtContent, vtLastContents.x, vtLastContents.y);
        }

        _sorbar.DrawTitle(stSortUnit.iBasic, Defines.E_PARTS_TYPE.WEAPON);
    }

    /// <summary>
    /// Filters by bit masks and sorts with SortUnit. The tens digit of eRarity picks a bit of
    /// stSort.eRarity and the ones digit a bit of stSort.eEvolution; values above 100 are first
    /// reduced by 100 on the unit itself. Example: 132 becomes 32, needing bit 1 &lt;&lt; (3 - 1) =
    /// 4 in eRarity and 1 &lt;&lt; 2 = 4 in eEvolution.
    /// </summary>
    private void GetSortList(ref List<EfficientAdapter.STData> listUnit, PopupSortUnit.STSortUnit stSort, bool bDestruction = false)
    {
        for (int idx = _listData.Count, i = 0; i < idx; ++i)
        {
            EfficientAdapter.STData data = _listData[i];

            if((int)data.stUnit.eRarity > 100)
            {
                Defines.STUnitData stUnit = data.stUnit;
                stUnit.eRarity = stUnit.eRarity - 100;
            }

            if (0 == (((int)stSort.eRarity) & (1 << ((int)data.stUnit.eRarity / 10 - 1))))
            {
                continue;
            }
            if (0 == (((int)stSort.eEvolution) & (1 << ((int)data.stUnit.eRarity % 10))))
            {
                continue;
            }
            listUnit.Add(data);
        }

        listUnit.Sort(new SortUnit(SortBar._stSortSuccession.iBasic, SortBar._stSortSuccession.bUpDown));
    }

    /// <summary>
    /// Opens the unit picker: redraws the list, slides it in and shows the unfiltered candidate
    /// count against iUnitSlot; with a material already chosen, the listeners on its three perk
    /// buttons are removed.
    /// </summary>
    public void TweenInRight(string strName)
    {
        DrawList(SortBar._stSortSuccession);
        StartCoroutine(coCenterProduction(strName));
        UnityEngine.UI.Text txtCount = _goRight.transform.FindChild("frame/count").GetComponent<UnityEngine.UI.Text>();
        AppUI.SetText(txtCount, _listData.Count + "/" + SharedData.stPlayer.iUnitSlot);

        UnityEngine.Transform goFrame = _goCenter.transform.FindChild("frame");
        if(null != _stStuffUnit)
        {
            for(int iIdx = 0; iIdx < 3; iIdx++)
            {
                UnityEngine.UI.Button btnTouch = goFrame.transform.FindChild(string.Format("stuff/perk/btnperk{0}/perks{0}", iIdx + 1)).GetComponent<UnityEngine.UI.Button>();
                btnTouch.onClick.RemoveAllListeners();
            }
        }
    }

    /// <summary>
    /// _strMaterial is assigned only after the slide has run for TWEEN_TIME.
    /// </summary>
    IEnumerator coCenterProduction(string strName)
    {
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME));
        yield return new UnityEngine.WaitForSeconds(TWEEN_TIME);
        _strMaterial = strName;
    }

    /// <summary>
    /// Slides the picker away without choosing a unit.
    /// </summary>
    public void TweenOutRight()
    {
        _bIsRightActive = false;
        iTween.MoveTo(_goRight, iTween.Hash("x", 612, "time", TWEEN_TIME));
    }

    /// <summary>
    /// Slides the picker away and applies the tapped unit through coRightDisAppear.
    /// </summary>
    void TweenOutRight(Defines.STUnitData stUnit)
    {
        _bIsRightActive = false;
        iTween.MoveTo(_goRight, iTween.Hash("x", 612, "time", TWEEN_TIME));
        StartCoroutine(coRightDisAppear(stUnit));
    }

    /// <summary>
    /// For the "touch", "stuffcard" and "change" openers the unit becomes the material: its card is
    /// filled and its perk list requested, and coWaitForServerResponse(false) then pre-selects a
    /// base slot and a material perk. "base" and any other name only close the panel.
    /// </summary>
    IEnumerator coRightDisAppear(Defines.STUnitData stUnit)
    {
        _goCenter.SetActive(true);
        switch (_strMaterial)
        {
            case "base":break;
            case "touch":
            case "stuffcard":
            case "change":
                {
                    _stStuffUnit = stUnit;

                    UnityEngine.Transform trFrame = _goCenter.transform.FindChild("frame");
                    UnityEngine.GameObject goTouch = trFrame.transform.FindChild("stuff/touch").gameObject;
                    UnityEngine.GameObject goExistStuffMat = trFrame.transform.FindChild("stuff/ExistStuffMat").gameObject;

                    if(false == _bSelectStuff)
                    {
                        goTouch.SetActive(false);
                        goExistStuffMat.SetActive(true);
                    }

                    UnityEngine.UI.Image imgStuffIcon = goExistStuffMat.transform.FindChild("stuffcard").GetComponent<UnityEngine.UI.Image>();
                    UnityEngine.UI.Text txtStuffName = goExistStuffMat.transform.FindChild("name").GetComponent<UnityEngine.UI.Text>();
                    UnityEngine.UI.Text txtStuffLevel = goExistStuffMat.transform.FindChild("level").GetComponent<UnityEngine.UI.Text>();
                    UnityEngine.UI.Image imgStuffRarity = goExistStuffMat.transform.FindChild("stuffcard/rarity").GetComponent<UnityEngine.UI.Image>();

                    AppUI.SetItemImage(imgStuffIcon, Defines.E_OBJECT_KIND.UNIT, _stStuffUnit.GetImgId(), false, 0);
                    AppUI.SetText(txtStuffName, _stStuffUnit.GetName());
                    AppUI.SetText(txtStuffLevel, TextManager.Get(11).strText + _stStuffUnit.iLevel);
                    AppUI.SetImage(imgStuffRarity, stUnit.GetRarityPath());

                    _bResponseComplete = false;
                    _listStuffPerkData.Clear();
                    ProtoHandler._this.ReqUnitPerkList(_stStuffUnit.lUnitSn);

                    StartCoroutine(coWaitForServerResponse(false));
                }
                break;
        }

        // These reset the choices after the perk request has started; when its response is
        // handled, SetBaseAdapter and SetStuffAdapter can set them again for the new material.
        _bSelectBase = false;
        _bSelectPerk = false;
        _bSelectStuff = true;

        // The panel is deactivated only after its slide-out tween has had time to finish.
        yield return new UnityEngine.WaitForSeconds(TWEEN_TIME);
        _goRight.SetActive(false);
    }

    /// <summary>
    /// Waits each frame for _bResponseComplete, then rebuilds the base list (bType true) or
    /// material list (false) from _dicPerks. For a material list, or a base list whose flags ask
    /// for it, a cell is then pre-selected through SetBaseAdapter or SetStuffAdapter.
    /// </summary>
    IEnumerator coWaitForServerResponse(bool bType, bool bUseBaseAdapterSetting = false, bool bUseStuffAdapterSetting = false)
    {
        while (!_bResponseComplete)
        {
            yield return new UnityEngine.WaitForEndOfFrame();
        }

        Defines.STUnitData stUnit = null;
        EfficientPerkAdapter adapter = null;
        List<EfficientPerkAdapter.STData> list = null;
        stUnit      = bType ? _stBaseUnit : _stStuffUnit;
        adapter     = bType ? _adapterBasePerk : _adapterStuffPerk;
        list        = bType ? _listBasePerkData : _listStuffPerkData;

        list.Clear();

        // Base lists start with a placeholder row, perk id -1 at position 0, standing for an empty
        // slot; with 99 or more perks it is left out.
        if(bType && _dicPerks.Count < 99)
        {
            EfficientPerkAdapter.STData _stDataBase = new EfficientPerkAdapter.STData();
            _stDataBase.stunit      = stUnit;
            _stDataBase.bType       = bType;
            _stDataBase.iPerkId     = -1;
            _stDataBase.iPosIdx     = 0;
            list.Add(_stDataBase);
        }

        // Rows are read for positions 1 to Count; a missing position gives a row with perk id 0
        // and position 0, so positions 1 and 3 yield position 1 and a blank, and position 3 is not
        // shown. Rows whose perk the base unit has get bUsedPerk.
        int iPerkCount = _dicPerks.Count;
        for (int iPosIdx = 0; iPosIdx < iPerkCount; iPosIdx++)
        {
            EfficientPerkAdapter.STData data = new EfficientPerkAdapter.STData();
            data.stunit         = stUnit;
            data.bType          = bType;

            int iPosition = iPosIdx + 1;
            if (_dicPerks.ContainsKey(iPosition))
            {
                Defines.STPerkData stPerk = null;
                _dicPerks.TryGetValue(iPosition, out stPerk);
                data.iPerkId = stPerk.iPerkId;
                data.iPosIdx = stPerk.iPerkPosition;
                if(_dicUnitUsedPerk.ContainsKey(data.iPerkId))
                {
                    data.bUsedPerk = true;
                }
            }

            list.Add(data);
        }

        adapter.SetData(list);
        adapter.notifyDataSetChanged();

        if(!bType || true == bUseBaseAdapterSetting)
        {
            SetBaseAdapter();
        }

        if(!bType || true == bUseStuffAdapterSetting)
        {
            SetStuffAdapter();
        }

        Loading.HideSpin();
        yield return null;
    }

    /// <summary>
    /// Selects the first created base cell whose perk id is 0 or below, the placeholder or a blank,
    /// stores it as the base choice and runs OnClickPerk on it. SetData empties _listCellPerks, so
    /// later scans see only cells created afterwards.
    /// </summary>
    private void SetBaseAdapter()
    {
        for(int idx = _adapterBasePerk._listCellPerks.Count, i = 0; i < idx; ++i)
        {
            if(_adapterBasePerk._listCellPerks[i]._stData.iPerkId <= 0)
            {
                _bSelectBase = true;
                _adapterBasePerk._listCellPerks[i].SetColor(true, true);
                SetBaseData(_adapterBasePerk._listCellPerks[i]._stData.iPerkId, _adapterBasePerk._listCellPerks[i]._stData.iPosIdx, _adapterBasePerk._listCellPerks[i]._stData.stunit.lUnitSn);
                OnClickPerk(_adapterBasePerk._listCellPerks[i].GetComponent<UnityEngine.RectTransform>());

                _adapterBasePerk.SetData(_listBasePerkData);
                _adapterBasePerk.notifyDataSetChanged();
                break;
            }
        }
    }

    /// <summary>
    /// Selects the first created material cell with a perk id above 0, marks material and perk as
    /// chosen, stores it and runs OnClickPerk, which toggles its check and computes rates when a
    /// base slot is chosen.
    /// </summary>
    private void SetStuffAdapter()
    {
        for(int idx = _adapterStuffPerk._listCellPerks.Count, i = 0; i < idx; ++i)
        {
            if(_adapterStuffPerk._listCellPerks[i]._stData.iPerkId > 0)
            {
                _bSelectPerk = true;
                _bSelectStuff = true;
                _adapterStuffPerk._listCellPerks[i].SetColor(true, false);
                SetStuffData(_adapterStuffPerk._listCellPerks[i]._stData.iPerkId, _adapterStuffPerk._listCellPerks[i]._stData.iPosIdx, _adapterStuffPerk._listCellPerks[i]._stData.stunit.lUnitSn);
                OnClickPerk(_adapterStuffPerk._listCellPerks[i].GetComponent<UnityEngine.RectTransform>());
                break;
            }
        }
    }

    /// <summary>
    /// PerkNumber is a byte, so positions above 255 wrap: 257 becomes 1.
    /// </summary>
    void SetBaseData(int iPerkId, int iPerkPosition, long lUnitSn)
    {
        _stBaseData.PerkId = iPerkId;
        _stBaseData.PerkNumber = (byte)iPerkPosition;
        _stBaseData.UnitSn = lUnitSn;
    }

    void SetStuffData(int iPerkId, int iPerkPosition, long lUnitSn)
    {
        _stStuffData.PerkId = iPerkId;
        _stStuffData.PerkNumber = (byte)iPerkPosition;
        _stStuffData.UnitSn = lUnitSn;
    }

    /// <summary>
    /// Slides the picker out and, after TWEEN_TIME, does what the immediate path in OnClickItem
    /// does: toggles _bItemActive, hides the material frame and opens the item window.
    /// </summary>
    System.Collections.IEnumerator coWaitTweenOutRight()
    {
        _bIsRightActive = false;
        iTween.MoveTo(_goRight, iTween.Hash("x", 612, "time", TWEEN_TIME));
        yield return new UnityEngine.WaitForSeconds(TWEEN_TIME);
        _bItemActive = !_bItemActive;
        OnActiveStuffFrame(false);
        UnityEngine.Object.Instantiate(_goSuccessionItem);

        yield return null;
    }

    /// <summary>
    /// Fades out and destroys the item window if one exists and shows the material frame again; the
    /// spinner covers the TWEEN_TIME fade.
    /// </summary>
    System.Collections.IEnumerator coDefaultdisappear()
    {
        if (null != SuccessionItemUse._this)
        {
            iTween.ColorTo(SuccessionItemUse._this.gameObject, iTween.Hash("a", 0, "time", TWEEN_TIME));
            OnActiveStuffFrame(true);
            Loading.ShowSpin();
            yield return new UnityEngine.WaitForSeconds(TWEEN_TIME);
            UnityEngine.Object.Destroy(SuccessionItemUse._this.gameObject);
            Loading.HideSpin();
        }

        yield return null;
    }

    /// <summary>
    /// Registers the bool-returning handler as a click listener bound to rt; its return value is
    /// dropped.
    /// </summary>
    public void AddListener(System.Func<UnityEngine.RectTransform, bool> func, UnityEngine.UI.Button button, UnityEngine.RectTransform rt)
    {
        button.onClick.AddListener(() => { func(rt); });
    }

    /// <summary>
    /// Bag button. With a base slot and a material perk chosen it opens the item window, sliding
    /// the picker out first if shown, or closes an open window and releases the item through
    /// OnClickSettingItem. Otherwise it toasts 18001 when only a perk is chosen and 18007 when no
    /// perk is chosen.
    /// </summary>
    public void OnClickItem()
    {
        if(_bSelectBase && _bSelectPerk)
        {
            if(null == SuccessionItemUse._this)
            {
                if(false == _bItemActive)
                {
                    Loading.ShowSpin();
                    if(_bIsRightActive)
                    {


                        StartCoroutine(coWaitTweenOutRight());
                    }
                    else
                    {
                        _bItemActive = !_bItemActive;
                        OnActiveStuffFrame(false);
                        UnityEngine.Object.Instantiate(_goSuccessionItem);
                    }

                    AppUI.SetImage(_imgBag, _asprSpriteBag[1]);
                }
            }
            else
            {
                StartCoroutine(coDefaultdisappear());

                OnClickSettingItem();
                _bItemActive = false;
            }
        }
        else if(!_bSelectBase && _bSelectPerk)
        {
            StartCoroutine(coDefaultdisappear());
            AppUI.Toast(TextManager.Get(18001).strText, 3, E_TOAST_TYPE.DEFAULT, true);
            _bItemActive = false;
        }
        else
        {
            AppUI.Toast(TextManager.Get(18007).strText, 3, E_TOAST_TYPE.DEFAULT, true);
        }
    }

    /// <summary>
    /// With an item set, removes it and resets the rates to no-item values: success = last material
    /// perk iSuccession + iAddSuccessionRate, e.g. 40 + 10 = 50%, break 100%. Without an item it
    /// goes to OnClickItem to choose one.
    /// </summary>
    public void OnClickSettingItem()
    {
        if (null != _stItem)
        {
            UnityEngine.UI.Text txtFailedRate = _goCenter.transform.FindChild("frame/center/percentage").GetComponent<UnityEngine.UI.Text>();
            UnityEngine.UI.Text txtSuccessionRate = _goCenter.transform.FindChild("frame/center/successionrate").GetComponent<UnityEngine.UI.Text>();
            SkillGroupData.Param skillGroupData = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(_stLastStuffPerkData.iPerkId);
            _iSuccessionRate = skillGroupData.iSuccession + SharedData.stPlayer.iAddSuccessionRate;

            if(true == _bSelectPerk)
            {
                if(skillGroupData != null)
                    _iUnitBreakRate = 100;
            }
            else
            {
                _iUnitBreakRate = 100;
            }

            AppUI.SetText(txtFailedRate, _iUnitBreakRate + "%");
            if(_iSuccessionRate > 100)
            {
                _iSuccessionRate = 100;
            }
            AppUI.SetText(txtSuccessionRate, _iSuccessionRate + "%");

            _stItem = null;
            UnityEngine.Transform trItem = _goCenter.transform.FindChild("frame/center/noitem");
            UnityEngine.UI.Text txtNoItem = trItem.GetComponent<UnityEngine.UI.Text>();
            UnityEngine.UI.Image imgItem = trItem.FindChild("icon").GetComponent<UnityEngine.UI.Image>();
            AppUI.SetText(txtNoItem, TextManager.Get(13018));
            AppUI.SetTransparence(imgItem);
        }
        else
        {
            OnClickItem();
        }
    }

    /// <summary>
    /// The confirmation is named "popup1" so its answer comes back through that case of
    /// ReturnStart; the text quotes the current break rate.
    /// </summary>
    public void OnClickSuccession()
    {
        string strText = string.Format(TextManager.Get(13039).strText, _iUnitBreakRate);

        PopupBoard popupBoard = PopupBoard.InstantiatePopup(gameObject, strText, null, false, Defines.E_POPUP.YES_NO);
        popupBoard.name = "popup1";
    }

    public void OnClickMaterial(UnityEngine.RectTransform rt)
    {
        // The tapped object's name is passed on to coRightDisAppear, which decides from it how a
        // picked unit is used.
        string strName = rt.name;
        _bIsRightActive = true;
        _goRight.SetActive(true);
        TweenInRight(strName);
    }

    public void OnClickChange()
    {
        TweenOutRight();
    }

    /// <summary>
    /// Tapping the active toggle does nothing. Another toggle turned on is read by the last
    /// character of its name as an E_SORT_UNIT value, so one digit 0 to 9, sorts _listData and
    /// shows it in place of the filtered list DrawList gave the adapter.
    /// </summary>
    public bool OnToggleSort(UnityEngine.UI.Toggle toggle)
    {
        if (_sortframe._toggleCur == toggle)
        {
        }
        else if (toggle.isOn)
        {
			int iIdx = int.Parse(toggle.name.Substring(toggle.name.Length - 1));
            _listData.Sort(new SortData(Defines.E_UNITMANAGE_SCENE_STATE.SUCCESSION, (Defines.E_SORT_UNIT)iIdx));
            _adapter.SetData(_listData);
            _adapter.notifyDataSetChanged();
            _eSort = (Defines.E_SORT_UNIT)iIdx;
        }
        return true;
    }

    /// <summary>
    /// Clears the previous check, then accepts the unit as material only if it is neither used nor
    /// locked; locked units get toast 13050, used ones 13005. An accepted tap gets a fresh
    /// _stStuffData when _bChanged is set and closes the picker with the unit.
    /// </summary>
    public void OnClickCell(UnityEngine.RectTransform rtCell)
    {
        if (_stLastCellData != null)
        {
            _stLastCellData.bCheck = false;
        }
        // Only cells currently instantiated under the content are repainted; the row data was
        // already unchecked above.
        for (int i = 0; i < _listView._rtContent.transform.childCount; ++i)
        {
            UnityEngine.Transform trCell = _listView._rtContent.transform.GetChild(i);
            CellSCUnit cell = trCell.GetComponent<CellSCUnit>();
            if (cell._stData == _stLastCellData)
            {
                cell.SetColor(cell._stData.bCheck);
            }
        }
        CellSCUnit current = rtCell.GetComponent<CellSCUnit>();
        if (false == current._stData.bUsed && false == current._stData.stUnit.bLock)
        {
            current._stData.bCheck = !current._stData.bCheck;
            current.SetColor(current._stData.bCheck);
            _stLastCellData = current._stData;
            
            if(_bChanged)
            {
                _stStuffData = new UnitSuccessionData();
            }

            TweenOutRight(current._stData.stUnit);
        }
        else if(current._stData.stUnit.bLock)
        {
            AppUI.Toast(TextManager.Get(13050).strText, 3, E_TOAST_TYPE.DEFAULT, true);
        }
        else
        {
            AppUI.Toast(TextManager.Get(13005).strText, 3, E_TOAST_TYPE.DEFAULT, true);
        }
    }

    /// <summary>
    /// Same as the other AddListener, with the button as first argument.
    /// </summary>
    public void AddListener(UnityEngine.UI.Button button, System.Func<UnityEngine.RectTransform, bool> func, UnityEngine.RectTransform rt)
    {
        button.onClick.AddListener(() => { func(rt); });
    }

    /// <summary>
    /// Unchecks and repaints the visible perk cell bound to stLastCellData, if one is shown.
    /// </summary>
    void CheckCell(NUIBaseListView listview, EfficientPerkAdapter.STData stLastCellData, bool bType)
    {
        for (int i = listview._rtContent.transform.childCount, j = 0; j < i; ++j)
        {
            UnityEngine.Transform trCell = listview._rtContent.transform.GetChild(j);
            CellPerks cell = trCell.GetComponent<CellPerks>();
            if (cell._stData == stLastCellData)
            {
                cell._stData.bCheck = false;
                cell.SetColor(cell._stData.bCheck, bType);
            }
        }
    }

    /// <summary>
    /// Handles a tap on a perk cell of either list, bType on the row telling base (true) from
    /// material. Nothing is chosen before a material is selected (toast 18000), and a rect without
    /// CellPerks returns false. Base taps toggle the base choice, material taps accept only perk
    /// ids above 0, and rates are recomputed when the other side is chosen.
    /// </summary>
    public bool OnClickPerk(UnityEngine.RectTransform rt)
    {
        int iIdx = int.Parse(rt.name.Substring(rt.name.Length - 1));
        UnityEngine.UI.Image imgFrame = rt.parent.GetComponent<UnityEngine.UI.Image>();

        if (false == _bSelectStuff)
        {
            AppUI.Toast(TextManager.Get(18000).strText, 3, E_TOAST_TYPE.DEFAULT, true);
        }
        else
        {
            UnityEngine.UI.Text txtFailRate = _goCenter.transform.FindChild("frame/center/percentage").GetComponent<UnityEngine.UI.Text>();
            UnityEngine.UI.Text txtSuccessRate = _goCenter.transform.FindChild("frame/center/successionrate").GetComponent<UnityEngine.UI.Text>();

            CellPerks cell = rt.GetComponent<CellPerks>();
            if(null == cell)
            {
                return false;
            }
            NUIListViewVertical listview = ((true == cell._stData.bType) ? _listBasePerkView : _listStuffView);
            EfficientPerkAdapter.STData stLastCell = (true == cell._stData.bType) ? _stLastBasePerkData : _stLastStuffPerkData;

            if(true == cell._stData.bType)
            {
                // Base rows flagged bUsedPerk are refused with toast 47106 and leave the choice
                // unchanged.
                if(cell._stData.bUsedPerk)
                {
                    AppUI.Toast(TextManager.Get(47106).strText, 3, E_TOAST_TYPE.DARK, true);
                    return true;
                }
                stLastCell.bCheck = false;
                CheckCell(listview, stLastCell, true);

                cell._stData.bCheck = !cell._stData.bCheck;
                cell.SetColor(cell._stData.bCheck, cell._stData.bType);

                // Checking stores the slot; unchecking zeroes _stBaseData but leaves _bSelectBase
                // true.
                if (cell._stData.bCheck == true)
                {
                    _stBaseData.PerkId      = cell._stData.iPerkId;
                    _stBaseData.PerkNumber  = (byte)cell._stData.iPosIdx;
                    _stBaseData.UnitSn      = _stBaseUnit.lUnitSn;
                    _bSelectBase = true;
                }
                else
                {
                    _stBaseData.PerkId      = 0;
                    _stBaseData.PerkNumber  = (byte)0;
                    _stBaseData.UnitSn      = 0;
                }

                _stLastBasePerkData = cell._stData;

                if(_bSelectPerk)
                {
                    // The material perk comes from whichever material cell is checked, 0 if none.
                    int iStuffPerkCount = _adapterStuffPerk._listCellPerks.Count;
                    int iStuffPerkId = 0;
                    for (int iIdx2 = 0; iIdx2 < iStuffPerkCount; iIdx2++)
                    {
                        if(_adapterStuffPerk._listCellPerks[iIdx2]._stData.bCheck == true)
                        {
                            iStuffPerkId = _adapterStuffPerk._listCellPerks[iIdx2]._stData.iPerkId;
                            break;
                        }
                    }
                    SkillGroupData.Param skillGroupData = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(iStuffPerkId);
                    _iUnitBreakRate = 0;

                    int iSuccessRate = 0;
                    if(true == _bSelectPerk && true == _bSelectBase)
                    {
                        int iItemSkill = 0;
                        int iItemBreakRate = 0;
                        if (null != _stItem)
                        {
                            iItemSkill = _stItem.iEffSuccessionProbability;
                            iItemBreakRate = _stItem.iEffSuccessionBreak; 
                        }

                        // Break rate is the item's when an item with a non-negative value is set,
                        // else 100%. Success = material iSuccession + item probability +
                        // iAddSuccessionRate, capped: 50 + 20 + 10 = 80%, while 80 + 20 + 10 = 110
                        // shows 100%.
                        if(_stItem != null && iItemBreakRate >= 0)
                            _iUnitBreakRate = iItemBreakRate;
                        else
                            _iUnitBreakRate = 100;
                        
                        iSuccessRate = skillGroupData.iSuccession + iItemSkill;
                    }
                    else
                    {
                        if(_stItem != null)
                        {
                            _iUnitBreakRate = _stItem.iEffSuccessionBreak;
                            iSuccessRate = _stItem.iEffSuccessionProbability;
                        }
                        else
                        {
                            _iUnitBreakRate = 0;
                            iSuccessRate = 0;
                        }
                    }

                    AppUI.SetText(txtFailRate, _iUnitBreakRate + "%");
                    iSuccessRate = iSuccessRate + SharedData.stPlayer.iAddSuccessionRate;
                    if(iSuccessRate > 100)
                    {
                        iSuccessRate = 100;
                    }
                    AppUI.SetText(txtSuccessRate, iSuccessRate + "%");
                    _iSuccessionRate = iSuccessRate;
                }
            }
            else
            {
                if (cell._stData.iPerkId > 0)
                {
                    // Unchecks the previous material row first, so one material perk is checked at
                    // a time.
                    stLastCell.bCheck = false;
                    CheckCell(listview, stLastCell, true);

                    _stStuffData.PerkId = cell._stData.iPerkId;
                    _stStuffData.PerkNumber = (byte)cell._stData.iPosIdx;
                    _stStuffData.UnitSn = _stStuffUnit.lUnitSn;
                    _bSelectPerk = true;

                    cell._stData.bCheck = !cell._stData.bCheck;
                    cell.SetColor(cell._stData.bCheck, cell._stData.bType);
                    _stLastStuffPerkData = cell._stData;
                }
                else
                {
                    AppUI.Toast(TextManager.Get(18003).strText, 3, E_TOAST_TYPE.DEFAULT, true);
                    return false;
                }

                if(_bSelectBase)
                {
                    int iSuccessRate = 0;
                    SkillGroupData.Param skillGroupData = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(cell._stData.iPerkId);

                    // Same rules as the base branch, using the tapped perk; when the tap unchecked
                    // it, only the item's values or 0, plus iAddSuccessionRate, are shown.
                    if (cell._stData.bCheck == true)
                    {
                        int iItemSkill = 0;
                        int iItemBreakRate = 0;
                        if (null != _stItem)
                        {
                            iItemSkill = _stItem.iEffSuccessionProbability;
                            iItemBreakRate = _stItem.iEffSuccessionBreak; 
                        }

                        if(_stItem != null && iItemBreakRate >= 0)
                            _iUnitBreakRate = iItemBreakRate;
                        else
                            _iUnitBreakRate = 100;
                        
                        iSuccessRate = skillGroupData.iSuccession + iItemSkill;
                    }
                    else
                    {
                        if(_stItem != null)
                        {
                            _iUnitBreakRate = _stItem.iEffSuccessionBreak;
                            iSuccessRate = _stItem.iEffSuccessionProbability;
                        }
                        else
                        {
                            _iUnitBreakRate = 0;
                            iSuccessRate = 0;
                        }
                    }
                    AppUI.SetText(txtFailRate, _iUnitBreakRate + "%");
                    iSuccessRate = iSuccessRate + SharedData.stPlayer.iAddSuccessionRate;
                    if(iSuccessRate > 100)
                    {
                        iSuccessRate = 100;
                    }
                    AppUI.SetText(txtSuccessRate, iSuccessRate + "%");
                    _iSuccessionRate = iSuccessRate;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Comparer for OnToggleSort; constructing it writes the sort kind into the scene's _eSort
    /// through _this. Compare adds 10000 when a is used and subtracts 10000 when b is used, so the
    /// two cancel when both are, and hands that priority to CompareUnit.
    /// </summary>
    public class SortData : Defines.BaseSort, System.Collections.Generic.IComparer<EfficientAdapter.STData>
    {
        public SortData(Defines.E_UNITMANAGE_SCENE_STATE eState, Defines.E_SORT_UNIT eSortUnit)
        {
            _eSortUnit   = eSortUnit;
            SUnitSuccession._this._eSort = eSortUnit;
        }
        public int Compare(EfficientAdapter.STData a2, EfficientAdapter.STData b2)
        {
            Defines.STUnitData a = a2.stUnit;
            Defines.STUnitData b = b2.stUnit;

            int iPriority = 0;

            if (a2.bUsed)
            {
                iPriority += 10000;
            }
            if (b2.bUsed)
            {
                iPriority += -10000;
            }

            return CompareUnit(a, b, iPriority);
        }
    }

    /// <summary>
    /// Shuttle adapter for the unit picker: rows 115 wide, views cloned from the CellSCUnit prefab
    /// loaded once into rtProto, named "c" plus the shuttle index and wired to OnClickCell. SetData
    /// keeps the caller's list reference, so notifyDataSetChanged is needed to show changes.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        private List<STData> _listData = new List<STData>();

        public EfficientAdapter()
        {

        }

        public void SetData(List<STData> listData)
        {
            _listData = listData;
        }

        public override int getCount()
        {
            return _listData.Count;
        }
        public override int getShuttleCount()
        {
            return _listData.Count;
        }

        public override float getShuttleWidth()
        {
            return 115;
        }

        public override UnityEngine.RectTransform getPrefab(ref UnityEngine.RectTransform rtProto)
        {
            if (null == rtProto)
                rtProto = (UnityEngine.Resources.Load("Prefab/Scene/SUnitManage/CellSCUnit") as UnityEngine.GameObject).GetComponent<UnityEngine.RectTransform>();

            return rtProto;
        }

        public override UnityEngine.RectTransform getShuttleView(ref UnityEngine.RectTransform rtProto, int iShuttleIdx)
        {
            UnityEngine.RectTransform rtCell = UnityEngine.Object.Instantiate(rtProto);
            rtCell.name = "c" + iShuttleIdx;

            rtCell.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { SUnitSuccession._this.OnClickCell(rtCell); } );
            return rtCell;
        }

        public override System.Collections.IEnumerator EnterShuttle(UnityEngine.RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellSCUnit cell = rtCell.GetComponent<CellSCUnit>();
            // Binds the row at iPosition of the current list to the reused cell.
            cell.Enter(_listData[iPosition]);
            yield return null;
        }

        public override System.Collections.IEnumerator OutShuttle(UnityEngine.RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellSCUnit cell = rtCell.GetComponent<CellSCUnit>();
            cell.Leave();
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
        }

        /// <summary>
        /// bCheck marks the row as the tapped material; bUsed marks a unit in use elsewhere, which
        /// OnClickCell refuses.
        /// </summary>
        public class STData
        {
            public bool bCheck;
            public Defines.STUnitData stUnit;
            public bool bUsed;
        }
    }

    /// <summary>
    /// Same pattern for perk rows: 81 wide from the CellPerks prefab, clicks going to OnClickPerk.
    /// Each created cell is kept in _listCellPerks for SetBaseAdapter and SetStuffAdapter to scan,
    /// and SetData empties that list.
    /// </summary>
    public class EfficientPerkAdapter : NUIShuttleAdapter
    {
        private List<STData> _listPerkData = new List<STData>();
        public List<CellPerks> _listCellPerks = new List<CellPerks>();

        public EfficientPerkAdapter()
        {

        }

        public void SetData(List<STData> listData)
        {
            _listPerkData = listData;
            _listCellPerks.Clear();
        }

        public override int getCount()
        {
            return _listPerkData.Count;
        }
        public override int getShuttleCount()
        {
            return _listPerkData.Count;
        }

        public override float getShuttleWidth()
        {
            return 81;
        }

        public override UnityEngine.RectTransform getPrefab(ref UnityEngine.RectTransform rtProto)
        {
            if (null == rtProto)
                rtProto = (UnityEngine.Resources.Load("Prefab/Scene/SUnitManage/CellPerks") as UnityEngine.GameObject).GetComponent<UnityEngine.RectTransform>();

            return rtProto;
        }

        public override UnityEngine.RectTransform getShuttleView(ref UnityEngine.RectTransform rtProto, int iShuttleIdx)
        {
            UnityEngine.RectTransform rtCell = UnityEngine.Object.Instantiate(rtProto);
            CellPerks cell = rtCell.GetComponent<CellPerks>();
            rtCell.name = "c" + iShuttleIdx;
            rtCell.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { SUnitSuccession._this.OnClickPerk(rtCell); });
            _listCellPerks.Add(cell);
            return rtCell;
        }

        public override System.Collections.IEnumerator EnterShuttle(UnityEngine.RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellPerks cell = rtCell.GetComponent<CellPerks>();
            cell.Enter(_listPerkData[iPosition]);
            yield return null;
        }

        public override System.Collections.IEnumerator OutShuttle(UnityEngine.RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellPerks cell = rtCell.GetComponent<CellPerks>();
            cell.Leave();
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
        }

        /// <summary>
        /// bType is true for base rows; iPerkId -1 is the base placeholder and 0 a blank position;
        /// iPosIdx is the position sent as PerkNumber; bUsedPerk marks a perk the base unit already
        /// has.
        /// </summary>
        public class STData
        {
            public Defines.STUnitData stunit;
            public bool bCheck;
            public int iPerkId;
            public int iPosIdx;
            public bool bType;
            public bool bUsedPerk;
        }
    }
    /// <summary>
    /// Comparer used by GetSortList; _iSign is 1 for bUpDown and -1 otherwise. Used and locked each
    /// add 1000 for a and subtract 1000 for b, so a used, locked a against a plain b gives 2000 and
    /// equal flags cancel; CompareUnit receives the sign and priority.
    /// </summary>
    public class SortUnit : Defines.BaseUnitSort, System.Collections.Generic.IComparer<EfficientAdapter.STData>
    {
        int _iSign = 0;
        public SortUnit(int iSort, bool bUpDown)
        {
            _eSort = (Defines.E_SORT_UNIT_NEW)iSort;
            if (bUpDown)
            {
                _iSign = 1;
            }
            else
            {
                _iSign = -1;
            }
        }
        public int Compare(EfficientAdapter.STData a2, EfficientAdapter.STData b2)
        {
            int iPriority = 0;
            Defines.STUnitData a = a2.stUnit;
            Defines.STUnitData b = b2.stUnit;

            if (a2.bUsed)
            {
                iPriority -= -1000;
            }
            if (b2.bUsed)
            {
                iPriority -= 1000;
            }
            if (a2.stUnit.bLock)
            {
                iPriority -= -1000;
            }
            if (b2.stUnit.bLock)
            {
                iPriority -= 1000;
            }

            return CompareUnit(a, b, _iSign, iPriority);
        }
    }
}
