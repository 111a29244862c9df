/*
 * Runs the parts development screen. It reads the run count and per-run material from whichever
 * right frame is visible, checks them against a minimum, the player's material and the free part
 * slots, and asks for confirmation through popups whose answers come back in ReturnStart. After a
 * confirmed run the panels slide away, and when the girl tween ends, OnTweenGirl sends the
 * development request. ResPartsDevelop then turns the reply into sorted entries and starts the
 * production sub-scene for the first one. It also logs every part, stores the owned parts and
 * deducts the material locally. The instance is exposed through the static _this, and the
 * DevelopRightFrame and DevelopRightFrameLuxury singletons are the shared source of count,
 * material and part type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SDevelop : NUIBaseScene
{
	// Classes
	public class SortDevParts : IComparer<Defines.STDevelopPart>
	{
		/// <summary>
		/// Returns -1 when a's tankParts rarity is greater than b's, +1 when a's iRarity is less
		/// than b's, and 0 otherwise. List.Sort uses this to put higher rarities first; for
		/// example, tankParts rarities 4 and 2 give -1, so a comes before b.
		/// </summary>
		public int Compare(Defines.STDevelopPart a, Defines.STDevelopPart b)
		{                   // 내림차순
            int iNum = 0;

            if (a.tankParts.eRarity > b.tankParts.eRarity)
                iNum--;
			else if (a.iRarity < b.iRarity)
				iNum++;

            return iNum;

		}
	}

	// Enum
	public enum E_DEV_TYPE
	{
		/// <summary>
		/// Tells which right frame is shown. OnClickChangeLuxury flips it together with the frames,
		/// and OnTweenGirl reads the part type from the frame it names.
		/// </summary>
		NORMAL = 0,
		LUXURY,
	};

	public enum E_DEVELOP_PARTS
	{
		/// <summary>
		/// Cast to byte and sent as the part type in ReqPartsDevelop, and stored as an int in each
		/// log entry.
		/// </summary>
		WEAPON = 1,
		TOP_LEG = 2
	};

	public enum E_TYPE
	{
		NUM1 = 0,
		NUM10,
		NUM100,
		NUM1000,
	}

	// Objects
	public E_DEV_TYPE _eDevType = E_DEV_TYPE.NORMAL;

	public Text _txtBaseName = null;
	public Text _txtBaseLevel = null;

	public Button _btnDevelop = null;

	public DevelopTopBar _topBar = null;

	public Text _txtDevelop = null;

	/// <summary>
	/// Smallest material allowed for one run. OnClickDevelop and the PopupMetal confirmation both
	/// compare it with the per-run amount, not with the total for all runs.
	/// </summary>
	public static int MIN_MATERIAL = 200;
	
	public GameObject _goBG;
	public GameObject _goLeft;
	public GameObject _goGirl;
	public GameObject _goRight;

	public GameObject _goRightFrame;
	public GameObject _goRightFrameLuxury;

	public BackFrameEx _backFrame = null;

	public Image _imgGirl;
	public Text _textGirl;

    public Camera _Camera3D;

    public Button _btnChangeLuxury;

    public GameObject _golistViewLog;
    public Toggle _toggle1;
    public Toggle _toggle2;

    /// <summary>
    /// Base used for development. coStart copies it from the player's base, and it feeds the base
    /// texts, the girl image and every development request.
    /// </summary>
    [HideInInspector]
    public int _iSelectBase = 0;
    public Defines.E_TANK_PARTS _ePartsTypeForProduction = Defines.E_TANK_PARTS.WEAPON;
    public int _iPartsIdForProduction = 0;
    public int _iPartsGradeForProduction = 0;
    public Defines.E_PARTS_RARITY _ePartsRarityForProduction;
    public int _iEffectLevel = 0;
    public int _iSoundLevel = 0;
    public int _iTextureId = 0;

    public int _iBaseId = 0;

    /// <summary>
    /// Serials of the parts the latest ResPartsDevelop added to the player's tables; cleared at the
    /// start of each reply.
    /// </summary>
    public List<long> _ListlDevelopedPartsSn = new List<long>();

    /// <summary>
    /// Results of the latest development, sorted by SortDevParts; entry 0 drives the production
    /// sub-scene.
    /// </summary>
    [HideInInspector]
    public List<Defines.STDevelopPart> _listDevelop_l0 = new List<Defines.STDevelopPart>();

    // Log
    public Image _imgLogOpen = null;
    /// <summary>
    /// Index 0 is the log_open sprite and index 1 the log_close sprite, both loaded in Awake.
    /// </summary>
    Sprite[] _asprLogOpen = null;
    /// <summary>
    /// When true, OnClickLogOpen has moved the log list to x -107 and shows sprite 0; when false,
    /// to x -358 with sprite 1.
    /// </summary>
    bool _IsLogClose = false;

    /// <summary>
    /// Serial of the first sorted result of the latest development.
    /// </summary>
    public long _lCurrentPartsSn = 0;

    // Attrbutes
    public static SDevelop _this
    {
        get;
        private set;
    }

    // Functions
    public override bool OnPreDestroy()
    {
        _bDestroying = true;
        SoundManager.instance.StopAll();
        // LoadProductionPrefab creates ProductionCanvas without a parent, so it and the parts
        // object are looked up by name and destroyed here.
        if (GameObject.Find("ProductionCanvas") != null)
        {
            GameObject.Destroy(GameObject.Find("ProductionCanvas"));
        }
        if (GameObject.Find("parts") != null)
        {
            GameObject.Destroy(GameObject.Find("parts"));
        }
        TweenOut();
        // OnDestroy runs one second later, which gives TweenOut's 0.5 s moves and 1 s background
        // fade time to finish.
        Invoke("OnDestroy", 1.0f);
        return true;
    }

    /// <summary>
    /// Called when a sub-scene or popup returns. strLastScene names it and aParam carries its
    /// answer, so each case casts aParam by position to the shape that source sends.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        Debug.Log("ReturnStart " + strLastScene);
        // Every name containing dev_scene, such as dev_scene_production, is folded into one case.
        if (strLastScene.Contains("dev_scene"))
        {
            strLastScene = "dev_scene";
        }		

        switch (strLastScene)
        {
            case "dev_scene":
	            Debug.LogCyan("Production SKip!");
                SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.DEVELOP);
			break;
           
            case "DevelopBase":
                {
                    Loading.HideSpin();
                }
                break;
            case "PopupDevelopConfirm":
                // aParam[0] tells whether the player accepted. aParam[1] is the chosen option: 1
                // buys the part-slot increase, 2 opens the shop.
                bool bYES = (bool)aParam[0];

                if (bYES)
                {
                    int selIdx = (int)aParam[1];
                    switch (selIdx)
                    {
                        case 1:
                            {
                                Loading.ShowSpin();    
                                // The purchase reply arrives in ResShopItemBuy, which goes on to
                                // the development request.
                                ProtoHandler._this.ReqShopItemBuy(Defines.Define.SHOP_PARTS_LIMIT_INC, 1, 0, 0);
                            }
                            break;
                        case 2:
                            {
                                App.sceneManager.ChangeScene("SShop", false, new object[]{ string.Empty, true });
                            }
                            break;
                    }                
                }
                break;

            case "PopupMetal":
                {
                    bool bOK = (bool)aParam[0];

                    if (bOK)
                    {
                        // 연출
                        // 개발 횟수
                        int iDevCnt = 1;
                        int iTotalMaterial = 0;
                        // Count and per-run material are read again from the visible frame; the
                        // luxury frame is used whenever the normal one is hidden.
                        if (_goRightFrame.activeSelf)
                        {
                            iDevCnt = DevelopRightFrame._this._iDevCnt;
                            iTotalMaterial = DevelopRightFrame._this.GetTotalMaterial();
                        }
                        else
                        {
                            iDevCnt = DevelopRightFrameLuxury._this._iDevCnt;
                            iTotalMaterial = DevelopRightFrameLuxury._this.GetTotalMaterial();
                        }

                        // 부족하면 토스트 리턴
                        if (SharedData.stProperty.iMaterial < iTotalMaterial * iDevCnt)
                        {
                            // Total cost is per-run material times count. For example, 250 per run
                            // for 4 runs needs 1000, so a balance of 900 stops here.
                            AppUI.Toast(TextManager.Get(15007, TextManager.E_TYPE.TEXT).strText);
                            return;
                        }

                        // 특정이상이 아니면 토스트 리턴
                        if (MIN_MATERIAL > iTotalMaterial)
                        {
                            AppUI.Toast(string.Format(TextManager.Get(15019, TextManager.E_TYPE.TEXT).strText, MIN_MATERIAL));
                            return;
                        }

                        Loading.ShowSpin();

                        // The request is sent from OnTweenGirl once this 0.5 s tween ends; the
                        // side panels leave at the same time.
                        iTween.MoveTo(_goGirl, iTween.Hash("y", -800, "easetype", iTween.EaseType.easeInBack,
                            "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "OnTweenGirl"));
                        
                        iTween.MoveTo(_goLeft.gameObject, iTween.Hash("x", -1000, "easeType", iTween.EaseType.easeInQuart, "time", 0.5f));
                        iTween.MoveTo(_goRight, iTween.Hash("x", 800, "easeType", iTween.EaseType.easeInQuart, "time", 0.5f));
                    }
                }
                break;

			case "SPartsDetail":
                // On return from part details, the top bar is redrawn and the background shown
                // again before the panels slide back in.
                DrawTopBar();
                SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.DEVELOP);
                _goBG.SetActive(true);
				Loading.HideSpin();
            	TweenIn();
				break;
			default:
				Loading.HideSpin();
				TweenIn();
				break;
		}
	}

	// Awake
	protected override void Awake()
	{
		base.Awake();
		_this = this;

        // Stays disabled until Enable_ChangeRecruitButton runs, which also hides the loading
        // spinner.
        _btnChangeLuxury.interactable = false;

        RenderSettings.fog = false;
        RenderSettings.ambientLight = Color.white;

        // Panels start at their out positions (-680, -667, 800), and TweenIn later moves them to
        // -495, -67 and 156.
        AppUI.SetLocalPosition(_goLeft.transform, -680f, float.NaN, float.NaN);
		AppUI.SetLocalPosition(_goGirl.transform, float.NaN, -667f, float.NaN);
		AppUI.SetLocalPosition(_goRight.transform, 800f, float.NaN, float.NaN);

        _listDevelop_l0 = new List<Defines.STDevelopPart>();
        _ListlDevelopedPartsSn = new List<long>();

        // Log
        _asprLogOpen = new Sprite[2];
        // The log button swaps between these two sprites as the list opens and closes.
        _asprLogOpen[0] = AppUI.LoadSprite("img/develop/log_open_a");
        _asprLogOpen[1] = AppUI.LoadSprite("img/develop/log_close_a");
	}

	// Start
	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);
		Debug.Log("SDevelop Start!");
        AppUI.SetBG(name, _goBG);

        // Both 3D cameras stay hidden until a result arrives; LoadProductionPrefab turns
        // Camera3D_Model back on.
        _Camera3D = transform.FindChild("Camera3D").GetComponent<Camera>();
        _Camera3D.gameObject.SetActive(false);

        _this.transform.FindChild("Camera3D_Model").gameObject.SetActive(false);

        StartCoroutine(coStart());
	}

    IEnumerator coStart()
    {
        SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.DEVELOP);

        // The selected base starts as the player's current base, before SetTextBaseName reads it
        // below.
        _iSelectBase = SharedData.stPlayer.iBaseId;

        //LT 텍스트
        Text textToggle1 = _toggle1.transform.FindChild("Text").GetComponent<Text>();
        Text textToggle2 = _toggle2.transform.FindChild("Text").GetComponent<Text>();
        
        AppUI.SetText(textToggle1, TextManager.Get(15012, TextManager.E_TYPE.TEXT));
        AppUI.SetText(textToggle2, TextManager.Get(15011, TextManager.E_TYPE.TEXT));
        AppUI.SetText(_txtDevelop, TextManager.Get(1023, TextManager.E_TYPE.TEXT));

        SetTextBaseName(_iSelectBase);
        DrawTopBar();

        _toggle1.isOn = true;

        TweenIn();
        yield return null;
    }

    public void Enable_ChangeRecruitButton()
    {
        _btnChangeLuxury.interactable = true;
        Loading.HideSpin();
    }

	public void SetTextBaseName(int iBaseId)
	{
		// Base data, image and girl text use _iSelectBase, while the level lookup uses the iBaseId
		// argument; coStart passes _iSelectBase, so both agree there.
		BaseByteData.Param stBase = BasementManager.Get(_iSelectBase);
		TextManager.Data stTextManager = TextManager.Get(13108, TextManager.E_TYPE.TEXT);
		TextManager.Data stTextBaseName = TextManager.Get(stBase.iId, TextManager.E_TYPE.BASEMENT);
		AppUI.SetText(_txtBaseName, (string.Format(stTextManager.strText, stTextBaseName.strText)));

		TextManager.Data stBaseLevel = TextManager.Get(13110, TextManager.E_TYPE.TEXT);
		Defines.STBaseGrowthData stBaseGrowth = SharedData.stBaseList.listBaseId.Find(a => a.iBaseId == iBaseId);
		AppUI.SetText(_txtBaseLevel, (string.Format(stBaseLevel.strText, stBaseGrowth.iBaseLevel)));

		// For base 3 this loads img/develop3_c.png and basement text 908.
		AppUI.SetImageByLocal(_imgGirl.gameObject, string.Format("img/develop{0}_c.png", _iSelectBase));
		AppUI.SetText(_textGirl, TextManager.Get(_iSelectBase + 905, TextManager.E_TYPE.BASEMENT));
	}

	public void DrawTopBar()
	{
		// Shows material, the number of owned parts and the part slot capacity; called again after
		// each of these can change.
		_topBar.Set(SharedData.stProperty.iMaterial, SharedData.tableMyParts.GetCount(), SharedData.stPlayer.iPartsSlot);
	}

    public void OnClickLogOpen()
    {
        // Each click flips the flag; the sprite and the list's target x follow from the new value.
        _IsLogClose = !_IsLogClose;

        _imgLogOpen.sprite = _IsLogClose ? _asprLogOpen[0] : _asprLogOpen[1];

		if (_IsLogClose)
		{
			iTween.MoveTo(_golistViewLog, iTween.Hash("x", -107, "time", TWEEN_TIME));
		}
		else
		{
			iTween.MoveTo(_golistViewLog, iTween.Hash("x", -358, "time", TWEEN_TIME));
        }
    }

    public void OnClickChangeBase()
    {
        Loading.ShowSpin();
        // The DevelopBase sub-scene hides the spinner again through ReturnStart when it returns.
        App.sceneManager.AddSubScene(gameObject, "SDevelop/DevelopBase");
        return;
    }

    public void OnClickChangeLuxury()
    {
        Debug.LogCyan("OnClickChangeLuxury");
        // Only one right frame is shown at a time; _eDevType and the switch button image follow
        // whichever is visible.
        if (_goRightFrame.activeSelf)
        {
            _goRightFrame.SetActive(false);
            _goRightFrameLuxury.SetActive(true);
            _eDevType = E_DEV_TYPE.LUXURY;
            AppUI.SetImage(_btnChangeLuxury.image, "img/unitmanage/btn_switch");
        }
        else
        {
            _goRightFrame.SetActive(true);
            _goRightFrameLuxury.SetActive(false);
            _eDevType = E_DEV_TYPE.NORMAL;
            AppUI.SetImage(_btnChangeLuxury.image, "img/unitmanage/btn_switch_b");
        }

    }

    public override void OnClickBack(bool bHardwareBackButton = false)
	{
		App.sceneManager.BackScene();
	}

	public void OnClickDevelop()
	{
        // If neither frame is active, both values stay 0 and the minimum check below rejects the
        // click.
        int iDevCnt = 0;
        int iTotalMaterial = 0;

        if (_goRightFrame.activeSelf)
        {
            iDevCnt = DevelopRightFrame._this._iDevCnt;
            iTotalMaterial = DevelopRightFrame._this.GetTotalMaterial();
        }
        else if (_goRightFrameLuxury.activeSelf)
        {
            iDevCnt = DevelopRightFrameLuxury._this._iDevCnt;
            iTotalMaterial = DevelopRightFrameLuxury._this.GetTotalMaterial();
        }

        Debug.LogCyan(MIN_MATERIAL + "   " + iTotalMaterial);

        // 특정이상이 아니면 토스트 리턴
        if (MIN_MATERIAL > iTotalMaterial)
        {
            // Here the minimum is tested before the balance, the reverse of the PopupMetal path.
            // With 150 per run this toast shows 200 whatever the count.
            AppUI.Toast(string.Format(TextManager.Get(15019, TextManager.E_TYPE.TEXT).strText, MIN_MATERIAL));
            return;
        }

        // 부족하면 토스트 리턴
        if (SharedData.stProperty.iMaterial < iTotalMaterial * iDevCnt)
        {
            AppUI.Toast(TextManager.Get(15007, TextManager.E_TYPE.TEXT).strText);
            return;
        }

        //팝업
        ShopByteData.Param stParam = ShopManager.Get(Defines.Define.SHOP_PARTS_LIMIT_INC);

        // With full slots no run starts. While the slot-limit item can still be bought,
        // PopupDevelopConfirm offers to buy it or open the shop; once it is sold out, only a
        // notice is shown.
        if (stParam.IsSoldOut == false)
        {
            if (SharedData.tableMyParts.GetCount() >= SharedData.stPlayer.iPartsSlot)
            {
                PopupDevelopConfirm.ShowPopup(gameObject, false, stParam);
                return;
            }

        }
        else
        {
            if (SharedData.tableMyParts.GetCount() >= SharedData.stPlayer.iPartsSlot)
            {
                PopupMetal.InstantiatePopup(gameObject, TextManager.Get(15023, TextManager.E_TYPE.TEXT).strText, "MaxSlot", false, Defines.E_POPUP.YES);
                return;
            }
        }
        
       	// Message arguments are total cost, current balance and balance after. For example, 250 ×
       	// 4 with 3000 held gives 1000, 3000 and 2000. Accepting comes back to ReturnStart as
       	// PopupMetal.
       	string strMsg = string.Format(TextManager.Get(15100, TextManager.E_TYPE.TEXT).strText,
			iTotalMaterial * iDevCnt, SharedData.stProperty.iMaterial, SharedData.stProperty.iMaterial - iTotalMaterial * iDevCnt);
        PopupMetal popup = PopupMetal.InstantiatePopup(gameObject, strMsg, null, false, Defines.E_POPUP.YES_NO);
        if (SharedData.stProperty.iMaterial < iTotalMaterial * iDevCnt)
        {
            AppUI.Toast(TextManager.Get(15007, TextManager.E_TYPE.TEXT).strText);
            popup.OnClickNo();
            return;
        }
    }

    public void TweenIn()
    {
        // Brings the frame and top bar in, fades the background to white over 1 s and slides the
        // three panels to their shown positions in 0.5 s.
        _backFrame.TweenIn();
        _topBar.TweenIn();

        // 배경 처리
        iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", 1.0f));
        iTween.MoveTo(_goLeft, iTween.Hash("x", -495, "time", 0.5f));
        iTween.MoveTo(_goGirl, iTween.Hash("y", -67, "time", 0.5f));
        iTween.MoveTo(_goRight, iTween.Hash("x", 156, "time", 0.5f));
        Invoke("OnCompleteTweenIn", 0.5f);
    }

    void OnCompleteTweenIn()
    {
	}

    public void TweenOut()
    {
        // Reverses TweenIn. The background fades to transparent and the panels move to -680, -750
        // and 950. Used both when leaving and when a development reply arrives.
        _backFrame.TweenOut();
        _topBar.TweenOut();
        
        iTween.ColorTo(_goBG, iTween.Hash("a", 0f, "time", 1.0f));
        iTween.MoveTo(_goLeft, iTween.Hash("x", -680, "time", 0.5f));
        iTween.MoveTo(_goGirl, iTween.Hash("y", -750, "time", 0.5f));
        iTween.MoveTo(_goRight, iTween.Hash("x", 950, "time", 0.5f));
    }

	/// <summary>
	/// Sends the development request. It runs as the girl tween's oncomplete after a confirmed
	/// PopupMetal, and directly from ResShopItemBuy.
	/// </summary>
	void OnTweenGirl()
	{
		int iDevCnt = 0;
		int iTotalMaterial = 0;

		if (_goRightFrame.activeSelf)
		{
			iDevCnt = DevelopRightFrame._this._iDevCnt;
			iTotalMaterial = DevelopRightFrame._this.GetTotalMaterial();
		}
		else if (_goRightFrameLuxury.activeSelf)
		{
			iDevCnt = DevelopRightFrameLuxury._this._iDevCnt;
			iTotalMaterial = DevelopRightFrameLuxury._this.GetTotalMaterial();
		}

        E_DEVELOP_PARTS eDevPartsType = E_DEVELOP_PARTS.WEAPON;
        // Part type comes from the frame named by _eDevType; WEAPON remains only if _eDevType
        // matches neither case.
        switch (_eDevType)
        {
            case E_DEV_TYPE.NORMAL:
                eDevPartsType = DevelopRightFrame._this._eDevPartsType;
                break;
            case E_DEV_TYPE.LUXURY:
                eDevPartsType = DevelopRightFrameLuxury._this._eDevPartsType;
                break;
        }

        Debug.LogGreen("ReqPartsDevelop  " + _iSelectBase + "  " + iTotalMaterial + "  " + (byte)eDevPartsType);
        // Material is sent as a short, and part type and count as bytes. C# casts keep only the
        // low bits, so 40000 material would go out as -25536.
        ProtoHandler._this.ReqPartsDevelop(_iSelectBase, (short)iTotalMaterial, (byte)eDevPartsType, (byte)iDevCnt);
    }

	public void LoadProductionPrefab(Defines.E_PARTS_RARITY ePartsRarity, int iEffectLevel, int iTextureId, long lPartsSn)
	{
		GameObject goCanvas = null;
		// An existing ProductionCanvas is reused. Otherwise one is instantiated and renamed so
		// that later lookups, including OnPreDestroy's, find it.
		if (GameObject.Find("ProductionCanvas") == null)
		{
			GameObject go = (GameObject)Resources.Load("Prefab/Scene/SDevelop/Production/ProductionCanvas");

            goCanvas = GameObject.Instantiate(go) as GameObject;
            goCanvas.name = "ProductionCanvas";
		}
		else
		{
			goCanvas = GameObject.Find("ProductionCanvas");
		}

        _ePartsRarityForProduction = ePartsRarity;

        _this.transform.FindChild("Camera3D_Model").gameObject.SetActive(true);

        // The canvas is the only parameter handed to the production sub-scene; its return reaches
        // ReturnStart under a dev_scene name.
        App.sceneManager.AddSubScene(gameObject, "SDevelop/Production/dev_scene_production", true, false, false, new object[] {goCanvas});
	}

    /// <summary>
    /// Reply to the slot-limit purchase. Redraws the bar for the new slot count and sends the
    /// development request right away, without showing PopupMetal.
    /// </summary>
    public void ResShopItemBuy(ShopItemBuyRes res)
    {
        DrawTopBar();
        OnTweenGirl();
        Loading.HideSpin();
    }

	/// <summary>
	/// Handles the development reply. The panels slide out, the results are rebuilt from the reply,
	/// and the spinner is hidden even when res is null.
	/// </summary>
	public void ResPartsDevelop(PartsDevelopRes res)
    {
        TweenOut();

        int iDevCnt = 0;
        int iTotalMaterial = 0;

        if (_goRightFrame.activeSelf)
        {
            iDevCnt = DevelopRightFrame._this._iDevCnt;
            iTotalMaterial = DevelopRightFrame._this.GetTotalMaterial();
        }
        else if (_goRightFrameLuxury.activeSelf)
        {
            iDevCnt = DevelopRightFrameLuxury._this._iDevCnt;
            iTotalMaterial = DevelopRightFrameLuxury._this.GetTotalMaterial();
        }

		_ListlDevelopedPartsSn.Clear();
		// Both lists are emptied so they describe only this reply.
		if (_listDevelop_l0.Count > 0)
		{
		    _listDevelop_l0.Clear();
		}

		if (res != null)
        {
            // 받아온 결과 처리
            List<PartsData> listParts = res.GetParts;
            int iCount = listParts.Count;

            for (int i = 0; i < iCount; i++)
            {
                Defines.STDevelopPart devPart = new Defines.STDevelopPart(listParts[i]);
                _listDevelop_l0.Add(devPart);
            }

            // 등급 정렬
            _listDevelop_l0.Sort(new SortDevParts());

            // After sorting, index 0 is the part that the production scene shows.
            for (int i = 0; i < iCount; i++)
            {
				// Part ids carry their category in the digits from 100,000,000 up, so the quotient
				// less one is compared with E_TANK_PARTS values. For example, an id of 312345678 gives 3, LEG.
				int iPartsType = _listDevelop_l0[i].iPartsId / 100000000;
				string strDevPartsType = string.Empty;
				string strName = string.Empty;
				int iGrade = 0;
				int iLevel = 0;
				Defines.E_PARTS_RARITY eRarity = Defines.E_PARTS_RARITY.COMMON;
				Defines.E_TANK_PARTS tankParts = Defines.E_TANK_PARTS.EMPTY;
				E_DEVELOP_PARTS eDevPartsType = E_DEVELOP_PARTS.WEAPON;

                // The part type used for the log comes from whichever frame singleton still
                // exists, normal first, and not from _eDevType; with neither, it stays WEAPON.
                if (DevelopRightFrame._this)
                {
                    eDevPartsType = DevelopRightFrame._this._eDevPartsType;
                }
                else if (DevelopRightFrameLuxury._this)
                {
                    eDevPartsType = DevelopRightFrameLuxury._this._eDevPartsType;
                }

				int iPartsId = 0;
				int iLibId = 0;

				// A category that matches no case keeps the defaults: empty name, grade 0, COMMON
				// rarity and EMPTY type.
				switch (iPartsType - 1)
				{
					case (int)Defines.E_TANK_PARTS.WEAPON:
					{
						TankWeaponData.Param stWeapon = TeamDatabase.GetTankWeaponData(_listDevelop_l0[i].iPartsId);
					    
						switch (eDevPartsType)
						{
							case E_DEVELOP_PARTS.WEAPON:
								strDevPartsType = TextManager.Get(15016, TextManager.E_TYPE.TEXT).strText;
								break;
							case E_DEVELOP_PARTS.TOP_LEG:
								strDevPartsType = TextManager.Get(15017, TextManager.E_TYPE.TEXT).strText;
								break;
						}
						iPartsId = stWeapon.iId;
						iLibId = stWeapon.iLibId;
					    strName = stWeapon.GetName();
						iLevel = stWeapon.iDevelopLevel;
						iGrade = stWeapon.iGrade;
						eRarity = stWeapon.eRarity;
						tankParts = Defines.E_TANK_PARTS.WEAPON;

						break;
				    }
					case (int)Defines.E_TANK_PARTS.TOP:
					{
						TankTopData.Param stTop = TeamDatabase.GetTankTopData(_listDevelop_l0[i].iPartsId);
					    switch (eDevPartsType)
						{
							case E_DEVELOP_PARTS.WEAPON:
								strDevPartsType = TextManager.Get(15016, TextManager.E_TYPE.TEXT).strText;
								break;
							case E_DEVELOP_PARTS.TOP_LEG:
								strDevPartsType = TextManager.Get(15017, TextManager.E_TYPE.TEXT).strText;
								break;
						}
						iPartsId = stTop.iId;
						iLibId = stTop.iLibId;
					    strName = stTop.GetName();
						iLevel = stTop.iDevelopLevel;
						iGrade = stTop.iGrade;
						eRarity = stTop.eRarity;
						tankParts = Defines.E_TANK_PARTS.TOP;

						break;
				    }
				    case (int)Defines.E_TANK_PARTS.LEG:
					{
                        TankLegData.Param stLeg = TeamDatabase.GetTankLegData(_listDevelop_l0[i].iPartsId);
					    switch (eDevPartsType)
						{
							case E_DEVELOP_PARTS.WEAPON:
								strDevPartsType = TextManager.Get(15016, TextManager.E_TYPE.TEXT).strText;
								break;
							case E_DEVELOP_PARTS.TOP_LEG:
								strDevPartsType = TextManager.Get(15017, TextManager.E_TYPE.TEXT).strText;
								break;
						}
						iPartsId = stLeg.iId;
						iLibId = stLeg.iLibId;
					    strName = stLeg.GetName();
						iLevel = stLeg.iDevelopLevel;
						iGrade = stLeg.iGrade;
						eRarity = stLeg.eRarity;
						tankParts = Defines.E_TANK_PARTS.LEG;

					    break;
				    }
					case (int)Defines.E_TANK_PARTS.SET:
					{
                        TankSetData.Param stSet = TeamDatabase.GetTankSetData(_listDevelop_l0[i].iPartsId);

                        // A set uses its own id as library id. Its name and level come from the
                        // set, while grade and rarity come from the weapon part inside it.
                        iPartsId = stSet.iId;
                        iLibId = stSet.iId;
                        switch (eDevPartsType)
                        {
                            case E_DEVELOP_PARTS.WEAPON:
                                strDevPartsType = TextManager.Get(15016, TextManager.E_TYPE.TEXT).strText;
                                break;
                            case E_DEVELOP_PARTS.TOP_LEG:
                                strDevPartsType = TextManager.Get(15017, TextManager.E_TYPE.TEXT).strText;
                                break;
                        }
                        {
                            int iWeaponPartsId = 0;
                            int iTopPartsId = 0;
                            int iLegPartsId = 0;

                            TeamDatabase.GetTankPartsID_From_Set(ref iWeaponPartsId, ref iTopPartsId, ref iLegPartsId, _listDevelop_l0[i].iPartsId);

                            TankWeaponData.Param stWeapon = TeamDatabase.GetTankWeaponData(iWeaponPartsId);
                            TankTopData.Param stTop = TeamDatabase.GetTankTopData(iTopPartsId);
                            TankLegData.Param stLeg = TeamDatabase.GetTankLegData(iLegPartsId);

                            strName = stSet.GetName();
                            iLevel = stSet.iDevelopLevel;
                            iGrade = stWeapon.iGrade;
                            eRarity = stWeapon.eRarity;
                            tankParts = Defines.E_TANK_PARTS.SET;
                        }

                        break;
				    }
				}

                // Only the first sorted result sets the production fields and starts the
                // production sub-scene.
                if (i == 0)
                {
                    _iPartsIdForProduction = iPartsId;
                    _ePartsTypeForProduction = tankParts;
					_iPartsGradeForProduction = iGrade;
                    _iEffectLevel = (int)eRarity;
                    _iSoundLevel = _iEffectLevel;
                    // Effect level follows rarity, but any rarity above 3 other than HIGHLEGEND is
                    // set to 5; sound level keeps the raw rarity. Rarity value 4 gives effect 5
                    // and sound 4.
                    if ((int)eRarity > 3 && eRarity != Defines.E_PARTS_RARITY.HIGHLEGEND)
                    {
                        _iEffectLevel = 5;
                    }
                    _iTextureId = _listDevelop_l0[i].iTextureId;
                    _lCurrentPartsSn = _listDevelop_l0[i].lPartsSn;
                    LoadProductionPrefab(eRarity, _iEffectLevel, _iTextureId, _listDevelop_l0[i].lPartsSn);
                }

				STDevelopLog stLog = new STDevelopLog();

				// The log records the selected base and its level, and the per-run material rather
				// than the total.
				BaseByteData.Param stBase = BasementManager.Get(_iSelectBase);
				Defines.STBaseGrowthData stBaseGrowth = SharedData.stBaseList.listBaseId.Find(a => a.iBaseId == stBase.iId);
		
				stLog.base_iId = stBase.iId;
				stLog.base_iBaseLevel = stBaseGrowth.iBaseLevel;
				stLog.material_iMaterial = iTotalMaterial;

				string strGrade = string.Empty;
				for (int j = 0; j < iGrade; ++j)
				{
					strGrade += "★";
				}

				stLog.parts_DevPartsType = (int)eDevPartsType;
                stLog.parts_NameiLibId = iLibId;
				// The raw category quotient is logged, not the value less one that the switch
				// uses.
				stLog.parts_NameiPartsType = iPartsType;
				stLog.parts_iLevel = iLevel;
				stLog.parts_iGrade = iGrade;
				stLog.parts_iRarity = (int)eRarity;

                // The entry goes to whichever right frame is visible; with neither frame visible,
                // nothing is logged.
                if (_goRightFrame.activeSelf)
                {
                    DevelopRightFrame._this.SaveLog(stLog);
                }
				else if (_goRightFrameLuxury.activeSelf)
				{
					DevelopRightFrameLuxury._this.SaveLog(stLog);
                }

				// Only entries with a positive serial are stored; bKeep decides between the owned
				// table and the kept table.
				if (0 < _listDevelop_l0[i].lPartsSn)
				{
                    Defines.STPartsData stPartsData = _listDevelop_l0[i].stParts;
					if (stPartsData.bKeep == false)
					{
						SharedData.tableMyParts.Add(stPartsData.lPartsSn, stPartsData);
					}
					else
					{
						SharedData.tableMyPartsKeep.Add(stPartsData.lPartsSn, stPartsData);
					}

					_ListlDevelopedPartsSn.Add(_listDevelop_l0[i].lPartsSn);
				}
			}
            // Material is deducted locally as per-run cost times count, then the bar is redrawn;
            // this happens only when res is present.
            SharedData.stProperty.iMaterial -= iTotalMaterial * iDevCnt;
            DrawTopBar();
        }

        Loading.HideSpin();
    }
}
