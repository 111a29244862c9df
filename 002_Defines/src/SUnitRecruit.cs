/*
 * Runs the recruit (gacha) screen. After patching and the "Gatya" sound preload finish, it
 * requests gacha settings. It then builds a top list from the shared settings table, filtered and
 * tagged by the server's open, event and unlock flags. Picking a top cell fills the single-entry
 * recruit list and the pickup card view. Purchase and unlock choices go through popups whose
 * results come back in ReturnStart, which sends the matching request. The Res methods write the
 * replies into the table's Param objects and SharedData, then refresh both adapters. _res stays
 * null until ResGetGatyaSetting2 runs, and OnClickHelp and OnClickLiberlation read it.
 */
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class SUnitRecruit : NUIBaseScene
{
	/// <summary>
	/// Orders by iOrderId descending: a with order 5 and b with order 2 gives -1, so a comes first.
	/// Equal orders give 0, and List.Sort does not keep their previous relative order.
	/// </summary>
	public class SortListTop : System.Collections.Generic.IComparer<GatyaSettingByteData.Param>
	{
		public int Compare(GatyaSettingByteData.Param a, GatyaSettingByteData.Param b)
		{
			int result = 0;

			if (a.iOrderId > b.iOrderId)
				result--;
			else if (a.iOrderId < b.iOrderId)
				result++;
			
			return result;
		}
	}

	public enum E_TOGGLE_TYPE
	{
		TYPE1	= 1,
		TYPE2	= 2,
		TYPE3	= 3,
	}
		
	/// <summary>
	/// Holds the purchase being confirmed: the gatya id, the payment type, and the cost and round
	/// count for that payment. OnClickGatya fills it, and ReturnStart reads an STGatyaSetting back
	/// from aParam[1] of the confirm popup's result.
	/// </summary>
	public class STGatyaSetting
	{
		public int iGatyaId;
		public PaymentType ePaymentType;
		public bool bRealMoneyTH;
		public int iRound;
		public int iCost;
		public Defines.E_OBJECT_KIND eObjectKind;
	}

	/// <summary>
	/// Set in Awake, so it points at the most recently awakened instance.
	/// </summary>
	public static SUnitRecruit _this;
	
	//---
	public System.Collections.Generic.List<GatyaSettingByteData.Param> _listDataTop;
	/// <summary>
	/// Holds only the selected top entry; SetPickupCard clears it and adds one item, and
	/// Check2MoreCard reads index 0.
	/// </summary>
	public System.Collections.Generic.List<GatyaSettingByteData.Param> _listDataRecruit;
	
	public NUIListViewVertical _lvTop;
	AdapterRecruitTop _adapterTop;
	
	public NUIListViewRecruit _lvRecruit;
	AdapterRecruit _adapterRecruit;

	//---루트
	public GameObject _goProductionCamera;
	public GameObject _goBG;
	public GameObject _goLeft;
	public GameObject _goRight;

	public PickupCardRecruit _PickupCard;
	public GameObject _goCardLeft;
	public GameObject _goCardRight;

	//---UI
	public GameObject _goListTop;
	public GameObject _goListRecruit;
	public UnitManageTopBar _topBar;
	public BackFrameEx _backFrame;

	public GameObject _goLiberlation;
	public Button _btnLiberlation;

	public PopupHelp _popupHelp;
	public Text _textReprintCnt;
	public Text _textHelp;

	/// <summary>
	/// When false, SetList keeps the current _iCardPos; coLoadSound sets it from
	/// res.GatyaUpdateFlag before the settings are re-requested.
	/// </summary>
	[HideInInspector]
	bool _bUpdateListPos = true;

	Defines.E_GACHA_CATEGORY _eCategory = Defines.E_GACHA_CATEGORY.NORMAL;
	
	Transform _rtList = null;

	/// <summary>
	/// Description: \ 의 다국어 처리 형태.
	/// </summary>
	[HideInInspector]
	public string _strMultiple = null;
	
	/// <summary>
	/// Index into _stGatya's pickup list; OnClickCardArrow clamps it to 0..count-1.
	/// </summary>
	int _iCardPos = 0;

	[HideInInspector]
	public bool _bOnce = false;

	//---
	GatyaSettingByteData.Param _stGatya = null;
	STGatyaSetting _stGatyaSelected = new STGatyaSetting();
	/// <summary>
	/// Null until ResGetGatyaSetting2 stores the reply; OnClickHelp and OnClickLiberlation
	/// dereference it.
	/// </summary>
	GetGatyaSetting2Res _res = null;

	[HideInInspector]
	public System.Collections.Generic.List<Defines.STUnitData> _listUnit;

	//---
	#region CALLBACK
	public override bool OnPreDestroy()
	{
		// Marks the scene as destroying and slides the panels out over 0.5s; OnDestroy is invoked
		// after 1s, so the tween can finish first.
		_bDestroying = true;
		TweenOut();
		Invoke("OnDestroy", 1f);
		
		return true;
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		Debug.Log("resturnstart  "+strLastScene);
		
		// Dispatches on the name of the scene or popup that just closed; aParam's layout differs
		// per case.
		switch(strLastScene)
		{
		case "SUnitDetail":
		{
			// ProductionLock is switched on by CreateProductionCanvas during the recruit
			// production and is switched off again when the detail or production scene returns.
			GameObject goProductionLock = transform.FindChild("ProductionLock").gameObject;
			goProductionLock.SetActive(false);
			SoundOutputManager.PlayBGM(name);
			Loading.HideSpin();
		}
			break;
		case "gacha_scene":
		{
			GameObject goProductionLock = transform.FindChild("ProductionLock").gameObject;
			goProductionLock.SetActive(false);
			SoundOutputManager.PlayBGM(name);
			Loading.HideSpin();
		}
			break;
		case "PopupRecruitPeruse":
			Loading.HideSpin();
			break;
		case "PopupBanner":
			
			break;
		case "PopupRecruitConfirm":
		{
			// aParam[0] is the confirm result; with three or more parameters the popup asks for
			// the shop's "Notice" page instead of a purchase.
			bool bOK = (bool)aParam[0];
			
			if (bOK)
			{
				if (3 <= aParam.Length)
				{
					App.sceneManager.ChangeScene("SShop", false, new object[]{"Notice", 1});
				}
				else
				{
					Loading.ShowSpin();
					
					// The two-parameter form carries the STGatyaSetting to buy; the spinner stays
					// up until the paid reply handler hides it.
					STGatyaSetting stGatya = (STGatyaSetting)aParam[1];
					ProtoHandler._this.ReqUnitRecruitPaid2(stGatya.iGatyaId, stGatya.ePaymentType);
					Debug.Log("ReqUnitRecruitPaid2 "+stGatya.iGatyaId + "  " + stGatya.ePaymentType);
				}
			}
		}
			break;
		case "PopupRecruitLiberlation":
		{
			// This popup's layout differs: the OK flag is at aParam[1] and the gatya id at
			// aParam[2].
			bool bOK = (bool)aParam[1];
			
			if (bOK)
			{
				Loading.ShowSpin();

				int iGatyaId = (int)aParam[2];
				ProtoHandler._this.ReqUnitRecruitPaidUnlock(iGatyaId);
			}	
		}
			break;
		case "SGacha":
			SoundOutputManager.PlayBGM(name);
			Loading.HideSpin();
			break;
		}
	}
	
	protected override void Awake()
	{
		_this = this;
		
		base.Awake();

		//---
		// left
		Vector3 v3Left = _goLeft.transform.localPosition;
		v3Left.x = -167;
		v3Left.y = _goLeft.transform.localPosition.y;
		v3Left.z = _goLeft.transform.localPosition.z;
		_goLeft.transform.localPosition = v3Left;
		//right
		Vector3 v3Right = _goRight.transform.localPosition;
		v3Right.x = -v3Right.x;
		v3Right.y = -604;
		v3Right.z = _goRight.transform.localPosition.z;
		_goRight.transform.localPosition = v3Right;
		
		_stGatyaSelected = new STGatyaSetting();
		
		_listDataTop = new System.Collections.Generic.List<GatyaSettingByteData.Param>();
		_listDataRecruit = new System.Collections.Generic.List<GatyaSettingByteData.Param>();
	}

	public override void PreStart(params object[] aoParam)
	{
		if (null != SUnitManage._this)
		{
			SUnitManage._this.TweenOut("SUnitRecruit");
		}

		// Background is loaded asynchronously; OnLoadedBG fades it in.
		AppUI.SetBG(name, _goBG, OnLoadedBG);

		_rtList = _goRight.transform.FindChild("list");

		// Both adapters must exist before coStart's settings request, because the reply handler
		// feeds them data.
		_adapterTop = new AdapterRecruitTop();
		_adapterTop.SetScrollView(_lvTop);		
		_adapterRecruit = new AdapterRecruit();
		_adapterRecruit.SetScrollView(_lvRecruit);
		
		// Kept hidden until a top cell is chosen; OnClickBack hides it again.
		_goListRecruit.SetActive(false);
		
		StartCoroutine(coStart());
	}

	/// <summary>
	/// Polls for patch completion every TWEEN_DELAY, initialises the unit table, then waits frame
	/// by frame for the "Gatya" sounds to preload. The settings request goes out only after both
	/// waits finish.
	/// </summary>
	IEnumerator coStart()
	{
		while (!GamePatchManager._bComplete)
		{			
			yield return new WaitForSeconds(TWEEN_DELAY);
		}

		GatyaUnitByteManager.Init();

		SoundOutputManager.PlayBGM(name);
		AppUI.SetText(_textHelp, TextManager.Get(13222, TextManager.E_TYPE.TEXT).strText, -1);

		Debug.LogBlue("Gatya Sound Preload!");
		ga.util.SingletonMono<SoundManager>.instance.PreLoadList("Gatya");

		while (!ga.util.SingletonMono<SoundManager>.instance.IsPreLoaded())
		{
			yield return new WaitForEndOfFrame();
		}

		Debug.LogBlue("Preload end!");
		
		// GameObject.Find searches the whole scene by this path; GetComponent fails if no such
		// object exists.
		AppUI.SetText(GameObject.Find("btnLiberation/Text").GetComponent<Text>(), TextManager.Get(13208, TextManager.E_TYPE.TEXT).strText, -1);
		
		// Multilingual text id 20, kept as a public field for other code.
		_strMultiple = TextManager.Get(20, TextManager.E_TYPE.TEXT).strText;		
		_topBar.SetProperty();
		
		ProtoHandler._this.ReqGetGatyaSetting2();

		StartCoroutine(coHide());
		
		yield return null;
	}

	void OnLoadedBG(GameObject go)
	{
		// Sets alpha to 0, then tweens to opaque white over one second.
		AppUI.SetColor(_goBG, float.NaN, float.NaN, float.NaN, 0);
		
		iTween.ColorTo(_goBG, iTween.Hash(
			"color",	Color.white,
			"time",		1f));		
	}

	IEnumerator coHide()
	{
		// After the slide-in time, the spinner is hidden unless the tutorial bit check for
		// position 17 returns true.
		yield return new WaitForSeconds(TWEEN_TIME);
		int iBitPos = 17;

		if (!TutorialManager.ReqTutorialBitCheck(iBitPos))
		{
			Loading.HideSpin();
		}
		yield return null;
	}

	void TweenIn()
	{
		iTween.MoveTo(_goLeft, iTween.Hash(
			"x", -4,
			"time", TWEEN_TIME));
		
		iTween.MoveTo(_goRight, iTween.Hash(
			"x",		86,
			"y", 		0,
			"time",		TWEEN_TIME));		
		
		_topBar.TweenIn();
		_backFrame.TweenIn();		
	}
	
	void TweenOut()
	{
		iTween.MoveTo(_goLeft, iTween.Hash(
			"x", -250,
			"time", 0.5f));
		
		iTween.MoveTo(_goRight, iTween.Hash(
			"x",		1200,
			"y", 		0,
			"time",		0.5f));
		
		_topBar.TweenOut();
		_backFrame.TweenOut();
	}
	#endregion

	/// <summary>
	/// With the default true, the card position resets to the first pickup. Both arrows are hidden,
	/// then Check2MoreCard shows the right arrow again when the selected entry has more than one
	/// pickup. Finally the top list is reordered and pushed to its adapter.
	/// </summary>
	public void SetList(bool bUpdateListPos = true)
	{
		if (bUpdateListPos)
		{
			_iCardPos = 0;
		}
		
		_goCardLeft.SetActive(false);
		_goCardRight.SetActive(false);
		
		Check2MoreCard();
			
		SetSortListTop();
		_adapterTop.SetData(_listDataTop);
		_adapterTop.notifyDataSetChanged(true);
	}
	
	/// <summary>
	/// Splits the top list in two. NORMAL or unlocked entries are sorted by descending order id.
	/// Locked entries follow in their previous order. Example: A (NORMAL, order 3), B (REPRINT
	/// locked, order 9), C (REPRINT unlocked, order 5) becomes C, A, B.
	/// </summary>
	void SetSortListTop()
	{
		System.Collections.Generic.List<GatyaSettingByteData.Param> listTop = new System.Collections.Generic.List<GatyaSettingByteData.Param>();
		System.Collections.Generic.List<GatyaSettingByteData.Param> listBottom = new System.Collections.Generic.List<GatyaSettingByteData.Param>();

		for (int i = 0; i < _listDataTop.Count; ++i)
		{
			GatyaSettingByteData.Param stParam = _listDataTop[i];

			if ((stParam.eCategory == Defines.E_GACHA_CATEGORY.NORMAL) || stParam.bUnLock)
			{
				listTop.Add(stParam);
			}
			else
			{
				listBottom.Add(stParam);
			}
		}

		listTop.Sort(new SortListTop());
		
		_listDataTop.Clear();
		_listDataTop.AddRange(listTop);
		_listDataTop.AddRange(listBottom);
	}

	/// <summary>
	/// While the recruit list is open, back closes it and moves the top list back to y 0 from the y
	/// 2000 that OnClickCellTop set. The unlock panel is shown again only for REPRINT. With the
	/// list closed, back leaves the scene.
	/// </summary>
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		if (_goListRecruit.activeSelf)
		{
			_goListRecruit.SetActive(false);
			AppUI.SetLocalPosition(_goListTop.transform, float.NaN, 0, float.NaN);

			switch (_eCategory)
			{
			case Defines.E_GACHA_CATEGORY.NORMAL:
				_goLiberlation.SetActive(false);
				break;
			case Defines.E_GACHA_CATEGORY.REPRINT:
				_goLiberlation.SetActive(true);
				break;
			}
			
			_textReprintCnt.transform.parent.gameObject.SetActive(true);
			_textHelp.transform.parent.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			App.sceneManager.BackScene();
		}
	}
	
	/// <summary>
	/// Toggles between the help popup and the pickup card; opening help needs _res for the unlock
	/// limit.
	/// </summary>
	public void OnClickHelp()
	{
		bool bActive = _popupHelp.gameObject.activeSelf;
		
		if (bActive)
		{
			_PickupCard.gameObject.SetActive(true);
			_popupHelp.gameObject.SetActive(false);
		}
		else
		{
			_PickupCard.gameObject.SetActive(false);

			_popupHelp.Set(_res.UnlockSetting.MaxCount);
			_popupHelp.gameObject.SetActive(true);
		}
	}
	
	public void OnClickCaution()
	{
		App.sceneManager.AddSubScene(gameObject, "SUnitRecruit/PopupRecruitCaution", true, false);
	}
	
	//---
	public void OnClickCardArrow(Button button)
	{
		// Both arrows are shown first, so stepping away from one end brings back the arrow for the
		// other end.
		_goCardLeft.SetActive(true);
		_goCardRight.SetActive(true);
		
		int iGatyaId = _stGatya.iGatyaId;
		
		switch (button.name)
		{
		case "btnLeft":
			// Left stops at 0 and hides the left arrow there.
			_iCardPos--;
			
			if (_iCardPos <= 0)
			{
				_iCardPos = 0;
				_goCardLeft.SetActive(false);
			}
			break;
		case "btnRight":
			// Right stops at the last pickup: with 3 pickups and position 1, one click gives 2,
			// and 3-1 <= 2 clamps it to 2 and hides the right arrow.
			_iCardPos++;
			
			GatyaSettingByteData.Param stParam = _stGatya;
			int iListCnt = _stGatya.GetPickupList().listPickup.Count;
			
			if (iListCnt-1 <= _iCardPos)
			{
				_iCardPos = iListCnt-1;
				_goCardRight.SetActive(false);
			}
			break;
			
		}
		
		_PickupCard.Set(_stGatya, _iCardPos);
	}

	//---
	public void OnClickCellBanner()
	{
		Debug.LogCyan("OnClickCellBanner");
		
		// Opens a YES_NO popup whose result returns under "PopupBanner", a case ReturnStart leaves
		// empty.
		PopupBoard.InstantiatePopup(gameObject, TextManager.Get(13209, TextManager.E_TYPE.TEXT).strText, "PopupBanner", false, Defines.E_POPUP.YES_NO);
	}
	
	/// <summary>
	/// Shows the selected entry's pickup card first. NORMAL and unlocked REPRINT entries then move
	/// the top list off-screen to y 2000 and show the recruit list. A locked REPRINT entry keeps
	/// the top list and shows an enabled unlock button instead.
	/// </summary>
	public void OnClickCellTop(CellRecruitTop cell)
	{
		Debug.LogGreen("OnClickCellTop " + cell._stData.iGatyaId + "  " + cell._stData.iOrderId);
		
		_popupHelp.gameObject.SetActive(false);
		
		SetPickupCard(cell);

		_eCategory = cell._stData.eCategory;

		switch (_eCategory)
		{
		case Defines.E_GACHA_CATEGORY.NORMAL:
			AppUI.SetLocalPosition(_goListTop.transform, float.NaN, 2000, float.NaN);

			_goListRecruit.SetActive(true);
			
			_goLiberlation.SetActive(false);
			
			_textReprintCnt.transform.parent.gameObject.SetActive(false);
			_textHelp.transform.parent.transform.parent.gameObject.SetActive(false);

            _adapterRecruit.SetData(_listDataRecruit);
			_adapterRecruit.notifyDataSetChanged();
			
			break;
		case Defines.E_GACHA_CATEGORY.REPRINT:
			if (cell._stData.bUnLock)
			{
				AppUI.SetLocalPosition(_goListTop.transform, float.NaN, 2000, float.NaN);
				_goListRecruit.SetActive(true);
				
				AppUI.SetImage(_btnLiberlation.image, "img/unitmanage/recruit/btn_release_off");
				_btnLiberlation.interactable = false;
				
				_goLiberlation.SetActive(false);
				
				_textReprintCnt.transform.parent.gameObject.SetActive(false);
				_textHelp.transform.parent.transform.parent.gameObject.SetActive(false);
				
				_adapterRecruit.SetData(_listDataRecruit);
				_adapterRecruit.notifyDataSetChanged();
			}
			else
			{
				_goLiberlation.SetActive(true);
				
				AppUI.SetImage(_btnLiberlation.image, "img/unitmanage/recruit/btn_release_on");
				_btnLiberlation.interactable = true;
				
				_textReprintCnt.transform.parent.gameObject.SetActive(true);
				_textHelp.transform.parent.transform.parent.gameObject.SetActive(true);
			}
			
			break;
		}
	}
	
	public void OnClickTopUnitList(GameObject go)
	{
		Loading.ShowSpin();
		
		CellRecruitTop cell = go.GetComponent<CellRecruitTop>();

		// The spinner is left up here; the PopupRecruitUnitList return is not handled in
		// ReturnStart.
		App.sceneManager.AddSubScene(gameObject, "SUnitRecruit/PopupRecruitUnitList", true, false, cell._stData);
	}
	
	public void OnClickUnitList(GameObject go)
	{
		Loading.ShowSpin();
		App.sceneManager.AddSubScene(gameObject, "SUnitRecruit/PopupRecruitUnitList", true, false, _stGatya);
	}
	
	public void OnClickGatya(Button button)
	{
		Debug.Log("OnClickGatya   " + button.name);
		
		// Every character except digits and dots is removed from the button name, so "btnGatya3"
		// gives 3. Names must contain a number, or int.Parse throws. Values 1 to 5 choose the
		// payment type and the matching cost and round fields.
		int index = int.Parse(Regex.Replace(button.name, "[^0-9.]", string.Empty));
		GatyaSettingByteData.Param stGatya = button.transform.parent.GetComponent<CellRecruit>()._stData;
		
		_stGatyaSelected.iGatyaId = stGatya.iGatyaId;
		
		switch (index)
		{
		case 1:
			_stGatyaSelected.ePaymentType = PaymentType.TAMAHAGANE_ONE_PC;
			_stGatyaSelected.iCost = stGatya.iTamahaganeCost;		
			_stGatyaSelected.iRound = stGatya.iTamahaganeRound;
			_stGatyaSelected.bRealMoneyTH = stGatya.bRealMoneyTH;
			break;
		case 2:
			_stGatyaSelected.ePaymentType = PaymentType.TAMAHAGANE_TEN_PC;		
			_stGatyaSelected.iCost = stGatya.iTamahaganesCost;
			_stGatyaSelected.iRound = stGatya.iTamahaganesRound;
			_stGatyaSelected.bRealMoneyTH = stGatya.bRealMoneyTH;
			break;
		case 3:
			_stGatyaSelected.ePaymentType = PaymentType.RECRUIT_TICKET_ONE_PC;		
			_stGatyaSelected.iCost = stGatya.iTicketCost;
			_stGatyaSelected.iRound = stGatya.iTicketRound;
			break;
		case 4:
			_stGatyaSelected.ePaymentType = PaymentType.FRIEND_POINT_ONE_PC;		
			_stGatyaSelected.iCost = stGatya.iFpCost;
			_stGatyaSelected.iRound = stGatya.iFpRound;
			break;
		case 5:
			_stGatyaSelected.ePaymentType = PaymentType.SPECIAL_TICKET_ONE_PC;		
			_stGatyaSelected.iCost = stGatya.iSSRticketCost;
			_stGatyaSelected.iRound = stGatya.iSSRticketRound;
			break;
		}
		
		// The filled _stGatyaSelected is passed on, and the confirm result is handled in
		// ReturnStart.
		PopupRecruitConfirm.ShowPopup(gameObject, false, _stGatyaSelected);
	}
	
	//---
	public void OnClickLiberlation()
	{
		GatyaSettingByteData.Param stGatya = _stGatya;
		TextManager.Data name = TextManager.Get(stGatya.iGatyaId, TextManager.E_TYPE.GATYA_SETTING);
		// Passes the server's remaining unlock count and the gatya's localized name to the unlock
		// popup.
		PopupRecruitLiberlation.ShowPopup(gameObject, false, stGatya.iGatyaId, (int)_res.UnlockSetting.RemainCount, name.strText);
	}
	
	/// <summary>
	/// Sets _stGatya to the first recruit entry and shows the right arrow only when it has two or
	/// more pickups. With an empty list, _stGatya keeps its previous value.
	/// </summary>
	void Check2MoreCard()
	{
		bool bMore = false;
		
		if (0 < _listDataRecruit.Count)
		{
			_stGatya = _listDataRecruit[0];
			int iPickCntGatya = _stGatya.GetPickupList().listPickup.Count;
			
			if (1 < iPickCntGatya)
			{
				bMore = true;
			}
		}
		
		_goCardLeft.SetActive(false);
		_goCardRight.SetActive(bMore);
	}
	
	/// <summary>
	/// Resets the card position, makes the clicked cell the only recruit entry and marks it
	/// selected, then shows its first pickup card.
	/// </summary>
	public void SetPickupCard(CellRecruitTop cell)
	{
		_iCardPos = 0;

		_listDataRecruit.Clear();
		_listDataRecruit.Add(cell._stData);

		cell.SelectCell();
		
		Check2MoreCard();
		
		_PickupCard.gameObject.SetActive(true);

		if (_stGatya != null)
		{
			_PickupCard.Set(_stGatya, 0);
		}
	}
	
	//---
	public void ResGetGatyaSetting2(GetGatyaSetting2Res res)
	{
		Debug.LogCyan("Get gatya setting!");

		_res = res;
		
		// Remaining unlock count shown through format text 13207.
		AppUI.SetText(_textReprintCnt, string.Format(TextManager.Get(13207, TextManager.E_TYPE.TEXT).strText, res.UnlockSetting.RemainCount), -1);
		
		_listDataTop.Clear();
		
		//---일반 갸챠
		System.Collections.Generic.List<GatyaSettingByteData.Param> listParamGatya = GatyaSettingByteManager.gatyaData.param.GetList();

		//이때는 전부 NORMAL
		if (null != res.OpenFlag)
		{
			// SSR counts are copied for every table entry that has a flag, before the type filter.
			// NORMAL-type entries on sale get category NORMAL. Those only inside their unlock
			// window get REPRINT. Entries in neither window are left out.
			foreach (GatyaSettingByteData.Param item in listParamGatya)
			{
				GatyaSettingByteData.Param param = item;

				GatyaUnlockFlag flag = res.OpenFlag.Find(delegate(GatyaUnlockFlag a) { return a.GatyaId == param.iGatyaId; });
				
				if (null != flag)
				{
					param.iSSRCount = flag.SSRCount;
				}

				if (param.eGachaType != Defines.E_GACHA_TYPE.NORMAL)
				{
					continue;
				}

				if (param.IsSaleOnTime())
				{
					param.eCategory = Defines.E_GACHA_CATEGORY.NORMAL;
					_listDataTop.Add(param);
					Debug.LogGreen("OpenFlag " + param.iGatyaId);
				}
				else if (param.IsUnlockOnTime())
				{
					param.eCategory = Defines.E_GACHA_CATEGORY.REPRINT;
					_listDataTop.Add(param);
					Debug.LogGreen("OpenFlag REPRINT " + param.iGatyaId);
				}
			}
		}
		else
		{
			Debug.LogError("res.OpenFlag is null");
		}
		
		//---이벤트 가챠
		if (null != res.EventFlag)
		{
			// Indexes event flags by gatya id; Dictionary.Add throws if two flags share an id.
			System.Collections.Generic.Dictionary<int, GatyaUnlockFlag> dicFlag = new System.Collections.Generic.Dictionary<int, GatyaUnlockFlag>();
			
			if (null != res.EventFlag)
			{
				foreach (GatyaUnlockFlag item in res.EventFlag)
				{
					dicFlag.Add(item.GatyaId, item);
					Debug.LogGreen(item.GatyaId + "  " + item.BuyCount);
				}
			}
			
			foreach (GatyaSettingByteData.Param paramGatya in listParamGatya)
			{
				// Only TIME_LIMIT entries with an event flag get the buy count and expiry and are
				// shown. Those without a flag are marked hidden and skipped, and shown entries are
				// listed only while IsLimitOnTime holds.
				if (paramGatya.eGachaType != Defines.E_GACHA_TYPE.TIME_LIMIT)
				{
					continue;
				}

				if (dicFlag.ContainsKey(paramGatya.iGatyaId))
				{
					GatyaUnlockFlag flag = dicFlag[paramGatya.iGatyaId];

					paramGatya.iBuyCnt = flag.BuyCount;
					paramGatya.dtCellUnlockEnd = flag.ExpireDate;
					paramGatya.bShowForLimit = true;
				}
				else
				{
					paramGatya.bShowForLimit = false;
					continue;
				}
				
				if (paramGatya.IsLimitOnTime())
				{
					paramGatya.eCategory = Defines.E_GACHA_CATEGORY.NORMAL;
					_listDataTop.Add(paramGatya);
					Debug.LogGreen("EventFlag " + paramGatya.iGatyaId + "  " + paramGatya.bTicket + "  " + paramGatya.bFp);
				}
			}
		}
		else
		{
			Debug.LogError("res.EventFlag is null");
		}


		// An entry is marked unlocked when its expiry tick is later than the server time tick.
		// This pass only sets bUnLock to true and never clears it.
		if (null != res.UnlockFlag)
		{
			for (int i = res.UnlockFlag.Count, j = 0; j < i; j++)
			{
				GatyaUnlockFlag flag = res.UnlockFlag[j];
				GatyaSettingByteData.Param paramGatya = GatyaSettingByteManager.gatyaData.param.Find(flag.GatyaId);

				paramGatya.dtCellUnlockEnd = flag.ExpireDate;
				paramGatya.iSSRCount = flag.SSRCount;
				
				if (paramGatya.dtCellUnlockEnd.Ticks > SharedData.lServerTimeTick)
				{
					paramGatya.bUnLock = true;
					Debug.LogGreen("UnLock " + paramGatya.iGatyaId + "  " + paramGatya.dtCellUnlockEnd);
				}
			}
		}
		
		
		// Runs after all three passes so the partition and sort see the final categories and
		// unlock flags.
		SetList(_bUpdateListPos);
		
		TweenIn();
		
		Loading.HideSpin();
	}
	
	/// <summary>
	/// The unlock button is disabled and the count text uses the server's RemainedCount, while the
	/// cached _res count is decremented for later popups. Errors while updating the entry show an
	/// error popup on "overlay". The re-sort then moves a newly unlocked entry into the upper
	/// group.
	/// </summary>
	public void ResUnitRecruitPaidUnlock(UnitRecruitPaidUnlockRes res)
	{
		Debug.LogCyan("ResUnitRecruitPaidUnlock " + res.UnlockFlag.GatyaId + "  " + res.UnlockFlag.ExpireDate);

		Loading.HideSpin();
		
		AppUI.SetImage(_btnLiberlation.image, "img/unitmanage/recruit/btn_release_off");
		_btnLiberlation.interactable = false;
		
		AppUI.SetText(_textReprintCnt, string.Format(TextManager.Get(13207, TextManager.E_TYPE.TEXT).strText, res.RemainedCount), -1);
		_res.UnlockSetting.RemainCount--;
		
		try
		{
			GatyaSettingByteData.Param paramGatya = GatyaSettingByteManager.gatyaData.param.Find(res.UnlockFlag.GatyaId);
			
			paramGatya.dtCellUnlockEnd = res.UnlockFlag.ExpireDate;
			
			if (paramGatya.dtCellUnlockEnd.Ticks > SharedData.lServerTimeTick)
			{
				paramGatya.bUnLock = true;
				paramGatya.iSSRCount = res.UnlockFlag.SSRCount;
			}
		}
		catch (System.Exception e)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "ResUnitRecruitPaidUnlock " + e.ToString());
		}
		
		SetSortListTop();
		_adapterTop.SetData(_listDataTop);
		_adapterTop.notifyDataSetChanged();
	}
	
	/// <summary>
	/// Builds _listUnit from the reply. Units with a nonzero serial go into the normal or the keep
	/// table, depending on bKeep. Units with serial 0 stay only in _listUnit.
	/// </summary>
	public void ResUnitRecruitPaid2(UnitRecruitPaid2Res res)
	{
		Debug.LogGreen("ResUnitRecruitPaid  " + res.GetUnits.Count);
		
		_listUnit = new System.Collections.Generic.List<Defines.STUnitData>();
		
		for (int i = res.GetUnits.Count, j = 0; j < i; j++)
		{
			Defines.STUnitData data = new Defines.STUnitData(res.GetUnits[j]);

			data.iLevel = res.GetUnits[j].Level;
			data.iUnitId = res.GetUnits[j].UnitId;
			data.lUnitSn = res.GetUnits[j].UnitSn;
			
			_listUnit.Add(data);
			
			if (data.lUnitSn != 0)
			{
				if (!data.bKeep)
				{
					SharedData.tableMyUnit.Add(data.lUnitSn, data);
				}
				else
				{
					SharedData.tableMyUnitKeep.Add(data.lUnitSn, data);
				}
			}
		}
		
		StartCoroutine(coLoadSound(_listUnit, res));
		
		Loading.HideSpin();
	}
	
	/// <summary>
	/// Locks the screen with the production canvas and starts loading the gacha_scene bundle
	/// without waiting for it. After 0.5s it copies the new currency totals and counts from the
	/// reply. A sold-out TIME_LIMIT entry is removed from the top list, and a true GatyaUpdateFlag
	/// re-requests all settings.
	/// </summary>
	IEnumerator coLoadSound(System.Collections.Generic.List<Defines.STUnitData> listUnit, UnitRecruitPaid2Res res)
	{
		CreateProductionCanvas();
		
		int iListCnt = listUnit.Count;

		if (1 < iListCnt)
		{
			// The card change effect is preloaded only for multi-unit results.
			ga.util.SingletonMono<EffectManager>.instance.PreLoadEffectResource("card_change_effect");			
		}
		
		StartCoroutine(coLoadAssetBundleGacha());
		
		yield return new WaitForSeconds(0.5f);
		
		SharedData.stProperty.iFp = res.CurrentFP;
		SharedData.stProperty.iGachaTicket = res.CurrentGatyaTicket;
		SharedData.stProperty.iSSRGachaTicket = res.CurrentSSRGatyaTicket;
		SharedData.stProperty.iTamahaganeFree = res.CurrentFreeTamahagane;
		SharedData.stProperty.iTamahaganePaid = res.CurrentPaidTamahagane;
		SharedData.stProperty.iFame = res.CurrentFame;
		
		_topBar.SetProperty();

		GatyaSettingByteData.Param param = GatyaSettingByteManager.gatyaData.param.Find(res.GatyaId);

		if (null != param)
		{
			param.iSSRCount = res.SSRCount;
			param.iBuyCnt = res.BuyCount;
            Debug.Log(res.SSRCount + "  " + res.BuyCount + "  " + param.eGachaType);
        }

		bool isListDataUpdate = false;

		// If the Find above returned null, the switch is skipped and the adapter refresh below
		// still runs.
		if (null != param)
		switch (param.eGachaType)
		{
		case Defines.E_GACHA_TYPE.TIME_LIMIT:
		{
			if (param.iRemainBuyCnt == 0)
			{
				isListDataUpdate = true;
				_listDataTop.Remove(param);
			}

			// A true flag makes the settings reply reset the card position, and a false flag keeps
			// it.
			_bUpdateListPos = res.GatyaUpdateFlag;

			if (res.GatyaUpdateFlag)
			{
				Loading.ShowSpin();
				ProtoHandler._this.ReqGetGatyaSetting2();
			}
		}
			break;
		}

		_adapterRecruit.SetData(_listDataRecruit);
		_adapterRecruit.notifyDataSetChanged();
		
		_adapterTop.SetData(_listDataTop);
		// Passes true only when an entry was removed from the top list.
		_adapterTop.notifyDataSetChanged(isListDataUpdate);
		
		yield return null;
	}
	
	IEnumerator coLoadAssetBundleGacha()
	{
		string strPath = string.Format ("file:///{0}/effect/{1}.{2}",
			Application.persistentDataPath,
			"gacha_scene",
			App.GetOS());

		WWW www = new WWW(strPath);	
		
		while (!www.isDone)
		{
			yield return null;
		}
		
		GameObject goPrefab = (GameObject)www.assetBundle.LoadAsset("gacha_scene", typeof(GameObject));
		
		// A missing prefab hides the spinner and ends here, leaving the ProductionLock active.
		if (null == goPrefab)
		{	
			Loading.HideSpin();			
			Debug.LogError("Gacha_scene 이 없습니다");				
			yield break;
		}
		
		// Unload(false) releases the bundle but keeps the loaded prefab usable for Instantiate.
		www.assetBundle.Unload(false);
		www.Dispose();
		www = null;
		
		GameObject go = (GameObject)Instantiate(goPrefab);
		go.name = "gacha_scene";

		Text txtToisei = go.transform.FindChild("root/gacha_scene_0_ani/70/balloon__gacha/tousei_text").GetComponent<Text>();
		txtToisei.font = (Font)Resources.Load("Font/custom");
		
		// Turning the instance off and on runs its OnDisable and OnEnable again.
		go.SetActive(false);
		go.SetActive(true);
		
		yield return null;
	}
	
	/// <summary>
	/// Instantiates the production canvas and activates ProductionLock, which ReturnStart hides
	/// when "SUnitDetail" or "gacha_scene" returns.
	/// </summary>
	private void CreateProductionCanvas()
	{
		//ProductionCanvas
		GameObject goResource = (GameObject)Resources.Load("Prefab/Scene/SDevelop/Production/ProductionCanvas");
		GameObject goProductionCanvas = (GameObject)Instantiate(goResource);
		goProductionCanvas.name = "ProductionCanvas";
		
		GameObject goProductionLock = transform.FindChild("ProductionLock").gameObject;
		goProductionLock.SetActive(true);
	}
}
