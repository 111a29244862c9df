/*
 * Runs the shop scene: a three-level menu (main tab, then sub tab, then item list) on top of a
 * scrolling item list, plus the results of purchases and server replies. The navigation state
 * lives in curMainType and the three curTab*SubType fields. After each change, refreshTweenMove,
 * refreshShopUIs and refreshBtns rebuild the panel positions, the title and the visible button
 * group from that state. Item lists come from processChangeMainTab or SetItemCategoty, which
 * filter ShopManager entries and hand the result to EfficientAdapter. PreStart places the panels
 * and starts CoPreStart2, which waits for patching, applies any entry parameters and then tweens
 * everything in. ReturnStart and the Res* methods update shared data and rebuild the list when
 * popups close or server responses arrive.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using ga.util;

public class SShop : NUIBaseScene
{
	/// <summary>
	/// Scene instance set in Awake; the nested adapters reach the scene's tab state and click
	/// handlers through it, so they only work while a scene instance exists.
	/// </summary>
	public static SShop		_this { get; private set; }

	/////////////////////

	public GameObject _goLaw;
	public GameObject _goExplainTama;
	public GameObject _goRight;
	public GameObject _goBG;

	public BackFrameEx _backFrame;								// BackFrame
	public ShopNpc _shopNpc;
	public ShopTopbar _topbar;									// Topbar

	public GameObject _goBirthdayVerificationLock;
	public GameObject _goBonusEventLock;
	public GameObject _goCPShopImgLock;

	public Text		_textNoTamahagane;

	public GameObject _goEventBuffListView;
	public GameObject _goCPShopImgView;
	public GameObject _goItemIntroduce;

	public ShopChangeItem _changeItem;

	public GameObject _goShopMain;
	public GameObject _goShopSub;

	/// <summary>
	/// Y the right panel tweens to in TweenIn, taken from the value AppUI.SetLocalPosition returns
	/// in PreStart.
	/// </summary>
	private float	_fOriginRightY;
	private float	_fOriginLawY;
	private float	_fOriginExplainY;
	/// <summary>
	/// Y the NPC tweens to in TweenIn, captured the same way as _fOriginRightY.
	/// </summary>
	private float	_fOriginNpcY;

	private bool	_bParamIgnoreForTutorial;

	/// <summary>
	/// Used only by ResTotalChargedBonus to read and write the last bonus id in the
	/// SHOP_CHARGE_BONUS_SAV file.
	/// </summary>
	private ByteArrayManager		_managerBA;
	private ShopTopByteData.Param	_paramShopTop;
	/// <summary>
	/// Number of bonus entries in the last TotalChargedBonus response; the PopupChargeBonus chain
	/// only continues while this is above 1.
	/// </summary>
	private int _iBonusItemCount;
	/// <summary>
	/// Index of the next bonus item to show in the PopupChargeBonus chain. ResTotalChargedBonus
	/// raises it by one because the first item is already on screen.
	/// </summary>
	private int _iBonusPopupCounter;
	/// <summary>
	/// Highest bonus id seen so far. It is loaded from the save file, raised to a newer
	/// res.BonusID, and written back on every TotalChargedBonus response.
	/// </summary>
	[HideInInspector]				public int _iCurrentBonusId;
	/// <summary>
	/// Bonus items from the last TotalChargedBonus response that carried any; it stays null until
	/// such a response arrives.
	/// </summary>
	private List<Defines.STInventory>				_listItem;

	/// <summary>
	/// Total from res.TotalUsedCash; each shop voice call passes it to PlayShopVoice.
	/// </summary>
	public int						_iTotalUsedTamahagane;

	/// <summary>
	/// Current shop category. The nested adapters read it for cell width and for hiding the
	/// spinner, and ResShopItemBuy reads it to decide whether to close the purchase popup.
	/// </summary>
	private Defines.E_SHOP_TAB		_eShopTab = Defines.E_SHOP_TAB.ITEM;

	/// <summary>
	/// Navigation state. Main None is the top menu. A main type with its sub type None shows that
	/// main type's sub-tab buttons. A sub type that is set shows the item list. OnClickBack steps
	/// one level back through these.
	/// </summary>
	private ShopTabMainType		curMainType;
	private ShopTab1_SubType	curTab1SubType = ShopTab1_SubType.Type1Sub1;
	private ShopTab2_SubType	curTab2SubType;
	private ShopTab3_SubType	curTab3SubType;

	/// <summary>
	/// Sets the singleton before base setup and creates the byte-array manager for the bonus save
	/// file.
	/// </summary>
	protected override void Awake()
	{
		_this = this;

		base.Awake();
		_managerBA = new ByteArrayManager();
	}

	/// <summary>
	/// Handles results from popups, keyed by the popup's scene name; the layout of aParam differs
	/// for each popup, as the cases below show.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		switch (strLastScene)
		{
		// aParam is [bought flag, GatyaBonusByteData.Param, pickup id]. A buy sends a count of 1,
		// and the spinner stays up until ResShopItemBuy hides it.
		case "PopupShopGatya":
			{
				bool bBuy = (bool)aParam[0];
				if (bBuy == true)
				{
					//iBanner,iGroup,iPickUp
					Loading.ShowSpin(false);
					GatyaBonusByteData.Param param = (GatyaBonusByteData.Param)aParam[1];
					int iPickupId = (int)aParam[2];
					ProtoHandler._this.ReqShopItemBuy(param.stShop.strMarketId, 1, param.iGatyaBonusId, iPickupId);

					Debug.Log("ReqShopItemBuy " + param.stShop.strMarketId + " " + 1 + " " + param.iGatyaBonusId + " " + iPickupId);
				}
			}
			break;

		// aParam[0] true means aParam[1] holds the confirmed birth date, and ResBillingBirth later
		// removes the lock. Otherwise aParam[1] is the tab as an int; the lock is removed at once
		// and the TAMAHAGANE tab shows text 8047.
		case "PopupAgeVerification":
			{
				bool bClose = (bool)aParam[0];
				if (bClose == true)
				{
					System.DateTime dtBirth = (DateTime)aParam[1];
					Debug.LogBlue("birth : " + dtBirth);
					ProtoHandler._this.ReqBillingBirth(dtBirth);				// 원래 이거는 아래 BirthdayVerificationLock False된 이후에 처리해줬는데, 1시간안에 여러번 불리는 것을 막기 위해 조금 위로 올렸다.
				}
				else
				{
					_eShopTab = (Defines.E_SHOP_TAB)((int)aParam[1]);
					_goBirthdayVerificationLock.SetActive(false);
					if (_eShopTab == Defines.E_SHOP_TAB.TAMAHAGANE)	// 그냥 빠져나올때는 아이템이 보이도록 수정
					{
						_textNoTamahagane.gameObject.SetActive(true);
						AppUI.SetText(_textNoTamahagane, TextManager.Get(8047, TextManager.E_TYPE.TEXT));
					}
				}
			}
			break;

		// Chains the bonus popups one item at a time. For example, with 3 items the counter starts
		// at 1: the first return shows item 1 (counter becomes 2), the next shows item 2 (counter
		// becomes 3), and the third fails 3 <= 2 and removes the lock. With a single item the lock
		// is removed on the first return.
		case "PopupChargeBonus":
			{
				if (1 < _iBonusItemCount && _iBonusPopupCounter <= _listItem.Count - 1)
				{
					string strFrom = "PopupChargeBonus";
					PopupChargeBonus.InstantiatePopup(_this.gameObject, strFrom, string.Empty, _listItem[_iBonusPopupCounter], false, Defines.E_POPUP.YES_NO);
					++_iBonusPopupCounter;
				}
				else
				{
					_goBonusEventLock.SetActive(false);
				}
			}
			break;

		// Needs at least two params, with aParam[1] the bought ShopByteData.Param. Text 8023 is
		// formatted with the name of the price currency; price types not listed below show
		// nothing.
		case "PopupShop":
			{
				if (2 <= aParam.Length)
				{
					ShopByteData.Param param = (ShopByteData.Param)aParam[1];
					switch (param.ePriceType)
					{
					case Defines.E_OBJECT_KIND.TAMAHAGANE_PAID:	// 타마하가네(유료) 구매
						{
							string strContents = string.Format(TextManager.Get(8023, TextManager.E_TYPE.TEXT).strText, TextManager.Get(37, TextManager.E_TYPE.TEXT).strText);
							PopupBoard.InstantiatePopup(base.gameObject, strContents, null, false, Defines.E_POPUP.YES);
						}
						break;

					case Defines.E_OBJECT_KIND.TAMAHAGANE:		// 태마하가네(무료) 구매
						{
							string strContents = string.Format(TextManager.Get(8023, TextManager.E_TYPE.TEXT).strText, TextManager.Get(21, TextManager.E_TYPE.TEXT).strText);
							PopupBoard.InstantiatePopup(base.gameObject, strContents, null, false, Defines.E_POPUP.YES);
						}
						break;
					case Defines.E_OBJECT_KIND.FP:			// FP 구매
						{
							string strContents = string.Format(TextManager.Get(8023, TextManager.E_TYPE.TEXT).strText, TextManager.Get(24, TextManager.E_TYPE.TEXT).strText);
							PopupBoard.InstantiatePopup(base.gameObject, strContents, null, false, Defines.E_POPUP.YES);
						}
						break;
					
					// For item-priced goods, the name comes from the item referenced by
					// iPriceItemID rather than from a fixed text id.
					case Defines.E_OBJECT_KIND.ITEM:			// 아이템 구매
						{
							string strName = ItemManager.instance.Get(param.iPriceItemID).GetName();
							string strContents = string.Format(TextManager.Get(8023, TextManager.E_TYPE.TEXT).strText, strName);
							PopupBoard.InstantiatePopup(base.gameObject, strContents, null, false, Defines.E_POPUP.YES);
						}
						break;
					}
				}
			}
			break;

		// PlayShopVoice fills in the line index and pitch through out parameters, and the NPC then
		// speaks that line.
		case "PopupBoard":
			{
				if (aParam != null && 0 < aParam.Length)
				{
					bool bYes = (bool)aParam[0];
					if (bYes == true)
					{
						// '예'버튼 눌렸음. -> 구매성공, 멘트하나 추가되었음,

						int			_iIndex;
						float		_fPitchValue;
						bool		_bFromLocal = false;

						SoundOutputManager.PlayShopVoice(SoundOutputManager.E_SHOP_VOICE.PLAY_BUY, out _iIndex, out _fPitchValue, ref _bFromLocal, _iTotalUsedTamahagane);			// 사용하트 양 상관없이 0:0 :false는 못들음
						_shopNpc.StartText(_iIndex, _fPitchValue, ShopNpc.E_TEXT_TYPE.DEFAULT, false);
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Places the right panel at local Y 650 and the NPC at Y -950, keeping the returned Y values
	/// as TweenIn targets. It registers the purchase callback, binds EfficientAdapter to _list and
	/// resets navigation to the top menu. CoPreStart2 does the rest once patching is done.
	/// </summary>
	public override void PreStart(object[] aoParam)
	{
		AppUI.SetBG(name, _goBG, null);
		_textNoTamahagane.gameObject.SetActive(false);

		_fOriginRightY		= AppUI.SetLocalPosition(_goRight.transform, float.NaN, 650, float.NaN).y;
		_fOriginNpcY		= AppUI.SetLocalPosition(_shopNpc.transform, float.NaN, -950, float.NaN).y;

		Loading.ShowSpin(false);
		// OnPurchaseSucceededEvent is wired here, so it only fires while this scene has been
		// pre-started.
		LocalIAPMgr._delegatePurchaseSuccedEvent = OnPurchaseSucceededEvent;

		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_list);

		curMainType = ShopTabMainType.None;
		curTab1SubType = ShopTab1_SubType.Type1Sub1;
		curTab2SubType = ShopTab2_SubType.None;
		curTab3SubType = ShopTab3_SubType.None;

		_changeItem.gameObject.SetActive(false);
		StartCoroutine(CoPreStart2(aoParam));
	}

	/// <summary>
	/// Polls every 0.01 s until GamePatchManager reports completion, then requests the charged
	/// bonus (answered in ResTotalChargedBonus), starts the BGM and fills the static texts.
	/// </summary>
	IEnumerator CoPreStart2(object[] aoParam)
	{
		while (GamePatchManager._bComplete == false)
			yield return new WaitForSeconds(0.01f);

		ProtoHandler._this.ReqTotalChargedBonus();
		SoundOutputManager.PlayBGM(name);

		Text txtEventBuffListView = _goEventBuffListView.transform.FindChild("Text").GetComponent<Text>();
		AppUI.SetText(txtEventBuffListView, TextManager.Get(8050, TextManager.E_TYPE.TEXT));
		Text txtCPExchange = _goCPShopImgView.transform.FindChild("Text").GetComponent<Text>();
		AppUI.SetText(txtCPExchange, TextManager.Get(8049, TextManager.E_TYPE.TEXT));

		AppUI.SetText(_goLaw.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(8025, TextManager.E_TYPE.TEXT));
		AppUI.SetText(_goExplainTama.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(8014, TextManager.E_TYPE.TEXT));
		Text txtItemIntroduce = _goItemIntroduce.transform.FindChild("Text").GetComponent<Text>();
		AppUI.SetText(txtItemIntroduce, TextManager.Get(8048, TextManager.E_TYPE.TEXT));

		_textNoTamahagane.gameObject.SetActive(false);
		Loading.HideSpin(false);

		// Entry parameters are applied only when there are at least two: aoParam[0] names the
		// caller and aoParam[1] is the tab as an int. Any other caller name, or fewer params,
		// leaves the top menu showing. TweenIn runs in every case.
		if (aoParam != null && 2 <= aoParam.Length)
			{
		string strName = (string)aoParam[0];
		if (strName.CompareTo("Notice") == 0)
		{

			_eShopTab = (Defines.E_SHOP_TAB)((int)aoParam[1]);
			// TAMAHAGANE jumps straight to Type1/Type1Sub1 and lists iTabType 101. EVENT_POINT
			// goes to Type3/Type3Sub1 with 301.
			if (_eShopTab == Defines.E_SHOP_TAB.TAMAHAGANE)	// 공지에서는 프리스 강화 타마하가네 구매로 바로 간다.
			{
				curMainType = ShopTabMainType.Type1;
				curTab1SubType = ShopTab1_SubType.Type1Sub1;
				curTab2SubType = ShopTab2_SubType.None;
				curTab3SubType = ShopTab3_SubType.None;

				processChangeMainTab(101, 0);
				refreshTweenMove();
				refreshShopUIs();
				refreshBtns();
			}
			else if (_eShopTab == Defines.E_SHOP_TAB.EVENT_POINT)
			{
				curMainType = ShopTabMainType.Type3;
				curTab1SubType = ShopTab1_SubType.None;
				curTab2SubType = ShopTab2_SubType.None;
				curTab3SubType = ShopTab3_SubType.Type3Sub1;

				processChangeMainTab(301, 0);
				refreshTweenMove();
				refreshShopUIs();
				refreshBtns();
			}
			else
			{
				// Other tabs select a list target. GATYA_BONUS builds ShopGatyaTab2 under the
				// right panel the first time and requests its groups, which ResBonusGatyaGroupList
				// fills. Every other tab uses the right panel's "List" child.
				switch (_eShopTab)
				{
				case Defines.E_SHOP_TAB.GATYA_BONUS:	// 보너스 뽑기 ShopGatyaTab2 생성
					{
						if (null == _shopGatyaTab2)
						{
							GameObject goPrefab = Resources.Load("Prefab/Scene/SShop/ShopGatyaTab2") as GameObject;
							GameObject goGatyaTab2 = Instantiate(goPrefab) as GameObject;
							goGatyaTab2.transform.SetParent(_goRight.transform);
							goGatyaTab2.name = "GatyaTab2";
							_shopGatyaTab2 = goGatyaTab2.GetComponent<ShopGatyaTab2>();
						}

						_goList = _shopGatyaTab2.gameObject;
						Loading.ShowSpin(false);

						ProtoHandler._this.ReqBonusGatyaGroupList();
					}
					break;

				default:
					{
						_goList = _goRight.transform.FindChild("List").gameObject;
						SetItemCategoty(_eShopTab);
						refreshTweenMove();
					}
					break;
				}
				
				// The change-item panel is shown only when the matching top entry has pop-ups and
				// the player holds something to exchange. That count comes from the
				// unverified-goods table for UNVERIFIED_GOODS and from the inventory's change
				// items otherwise.
				_paramShopTop = ShopTopManager.GetList().Find(a => { return (a.eShopTab == _eShopTab); });

				if (_paramShopTop != null && 0 < _paramShopTop.listShopPop.Count)
				{
					int iCnt = 0;
					switch (_paramShopTop.eObjectKind)
					{
					case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
						{
							iCnt = SharedData.tableUnverifiedGoods.GetCount();
						}
						break;
					default:
						{
							var listChangeItem = SharedData.stInventoryList.GetChangeItem();
							iCnt = listChangeItem.Count;
						}
						break;
					}

					if (0 < iCnt)
					{
						_changeItem.gameObject.SetActive(true);
						_changeItem.SetChangeItem(_paramShopTop);
					}
					else
						_changeItem.gameObject.SetActive(false);

				}
			}
		}
		else if (strName.CompareTo("BoxFuel") == 0)
		{
			_eShopTab = Defines.E_SHOP_TAB.ITEM;
			curMainType = ShopTabMainType.Type2;
			curTab1SubType = ShopTab1_SubType.None;
			curTab2SubType = ShopTab2_SubType.Type2Sub3;
			curTab3SubType = ShopTab3_SubType.None;

			processChangeMainTab(203, 1);
			refreshTweenMove();
			refreshShopUIs();
			refreshBtns();
		}
		}
		TweenIn();
	}

	/// <summary>
	/// Fades the background to white over 1 s, slides the three side views to x -487, and moves the
	/// NPC and the right panel to the Y values stored in PreStart.
	/// </summary>
	private void TweenIn()
	{
		_topbar.TweenIn();
		iTween.ColorTo(_goBG, iTween.Hash(
		"color", Color.white,
		"time", 1.0f));

		iTween.MoveTo(_goEventBuffListView, iTween.Hash(
		"x", -487,
		"easeType", iTween.EaseType.easeInQuart,
		"time", TWEEN_TIME_08));

		iTween.MoveTo(_goCPShopImgView, iTween.Hash(
		"x", -487,
		"easeType", iTween.EaseType.easeInQuart,
		"time", TWEEN_TIME_08));

		iTween.MoveTo(_goItemIntroduce, iTween.Hash(
		"x", -487,
		"easeType", iTween.EaseType.easeInQuart,
		"time", TWEEN_TIME_08));

		iTween.MoveTo(_shopNpc.gameObject, iTween.Hash(
		"y", _fOriginNpcY,
		"easeType", iTween.EaseType.easeInQuart,
		"time", TWEEN_TIME_08));

		iTween.MoveTo(_goRight, iTween.Hash(
		"y", _fOriginRightY,
		"easeType", iTween.EaseType.easeInQuart,
		"time", TWEEN_TIME_08));

	}

	/// <summary>
	/// OnAfterDestroy is invoked by name after 1 s, so renaming it silently stops the scene from
	/// going back.
	/// </summary>
	private void TweenOut()
	{
		_backFrame.TweenOut();
		Invoke("OnAfterDestroy", 1.0f);
	}

	void OnAfterDestroy()
	{
		App.sceneManager.BackScene();
	}

	/// <summary>
	/// At the top menu, plays the exit voice, shows the NPC line and leaves the scene. Otherwise it
	/// clears the sub type, or the main type if the sub type is already None, then moves the panels
	/// and buttons to match.
	/// </summary>
	public override void OnClickBack(bool bHardwareBackButton = false) {
		if (curMainType == ShopTabMainType.None) {
			Loading.ShowSpin(false);

			int iIndex = 0; float fPitchValue =0; bool bFromLocal = false;
			SoundOutputManager.PlayShopVoice(SoundOutputManager.E_SHOP_VOICE.PLAY_EXIT, out iIndex, out fPitchValue, ref bFromLocal, _iTotalUsedTamahagane);
			_shopNpc.StartText(iIndex, fPitchValue, ShopNpc.E_TEXT_TYPE.DEFAULT, false);

			TweenOut();
		} else {
			if (curMainType == ShopTabMainType.Type1) {
				if (curTab1SubType == ShopTab1_SubType.None) {
					curMainType = ShopTabMainType.None;
					curTab1SubType = ShopTab1_SubType.None;
					curTab2SubType = ShopTab2_SubType.None;
					curTab3SubType = ShopTab3_SubType.None;
				} else {
					curTab1SubType = ShopTab1_SubType.None;
				}
			} else if (curMainType == ShopTabMainType.Type2) {
				if (curTab2SubType == ShopTab2_SubType.None) {
					curMainType = ShopTabMainType.None;
					curTab1SubType = ShopTab1_SubType.None;
					curTab2SubType = ShopTab2_SubType.None;
					curTab3SubType = ShopTab3_SubType.None;
				} else {
					curTab2SubType = ShopTab2_SubType.None;
				}
			} else if (curMainType == ShopTabMainType.Type3) {
				if (curTab3SubType == ShopTab3_SubType.None) {
					curMainType = ShopTabMainType.None;
					curTab1SubType = ShopTab1_SubType.None;
					curTab2SubType = ShopTab2_SubType.None;
					curTab3SubType = ShopTab3_SubType.None;
				} else {
					curTab3SubType = ShopTab3_SubType.None;
				}
			}

			refreshTweenMove();
			refreshBtns();
		}
	}

	public void OnClickShowTamahagane() {
		// 마켓으로 이동
		PopupTamahagane.ShowPopup(gameObject, false);
	}

	/// <summary>
	/// Shows the spinner and the lock, then creates the CPShopImageView prefab. OnClickExit removes
	/// both by finding the object named "CPShopImageView".
	/// </summary>
	public void OnClickCPShopImgView()
	{
		Loading.ShowSpin(false);

		_goCPShopImgLock.SetActive(true);

		GameObject prefab = Resources.Load("Prefab/Scene/SShop/CPShopImageView") as GameObject;

		CPShopImageView.InstantiatePrefab(prefab, gameObject);
	}

	public void OnClickItemIntroduce()
	{
	}

	public void OnClickExit()
	{
		if (null != GameObject.Find("CPShopImageView"))
		{
			DestroyObject(GameObject.Find("CPShopImageView"));
		}
		_goCPShopImgLock.SetActive(false);
	}

	/// <summary>
	/// Toggles the EventBuffList view. It creates the view when no object of that name exists,
	/// otherwise destroys it; the spinner is hidden here only on the destroy path.
	/// </summary>
	public void OnClickEventBuffList()
	{
		Loading.ShowSpin(false);

		if (null == GameObject.Find("EventBuffList"))
		{
			GameObject prefab = Resources.Load("Prefab/Scene/SShop/EventBuffList") as GameObject;

			EventBuffList.InstantiatePrefab(prefab, gameObject);
		}
		else
		{
			DestroyObject(GameObject.Find("EventBuffList"));
			Loading.HideSpin(false);
		}
	}

	public void OnClickLaw()
	{
		// 해외 상법 변경으로 팝업 삭제 화면 상단 아이템 리스트 삭제
	}

	public void OnClickBackTop()
	{
	}

	/// <summary>
	/// Click handler that EfficientAdapterTop attaches to each banner cell. It follows the same tab
	/// and change-item steps as the Notice path in CoPreStart2, but looks up the top entry by
	/// banner id and repositions the list. It returns true in every case.
	/// </summary>
	public bool OnClickCellTop(RectTransform rt)
	{
		CellShopTop cell = rt.GetComponent<CellShopTop>();
		if (null != cell)
		{
			_eShopTab = cell._stShopTop.eShopTab;

			switch (_eShopTab)
			{
			case Defines.E_SHOP_TAB.GATYA_BONUS:
				{
					if (null == _shopGatyaTab2)
					{
						GameObject goPrefab = Resources.Load("Prefab/Scene/SShop/ShopGatyaTab2") as GameObject;
						GameObject goGatyaTab2 = Instantiate(goPrefab) as GameObject;
						goGatyaTab2.transform.SetParent(_goRight.transform);
						goGatyaTab2.name = "GatyaTab2List";
						_shopGatyaTab2 = goGatyaTab2.GetComponent<ShopGatyaTab2>();
					}

					_goList = _shopGatyaTab2.gameObject;
					Loading.ShowSpin(false);

					ProtoHandler._this.ReqBonusGatyaGroupList();
				}
				break;

			default:
				{
					_goList = _goRight.transform.FindChild("List").gameObject;
					SetItemCategoty(_eShopTab, true);
					refreshTweenMove();
				}
				break;
			}

			_paramShopTop = ShopTopManager.Get(cell._stShopTop.iBannerId);

			if (0 < _paramShopTop.listShopPop.Count)
			{
				int iCnt = 0;
				switch (_paramShopTop.eObjectKind)
				{
				case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
					{
						iCnt = SharedData.tableUnverifiedGoods.GetCount();
					}
					break;
				default:
					{
						var listChangeItem = SharedData.stInventoryList.GetChangeItem();
						iCnt = listChangeItem.Count;
					}
					break;
				}

				if (0 < iCnt)
				{
					_changeItem.gameObject.SetActive(true);
					_changeItem.SetChangeItem(_paramShopTop);
				}
				else
					_changeItem.gameObject.SetActive(false);
			}
		}

		return true;
	}

	////////////////// 상단 4/4 배너 리스트 //////////////////

	public class EfficientAdapterTop : NUIShuttleAdapter
	{
		private List<ShopTopByteData.Param>		_listData = new List<ShopTopByteData.Param>();

		public EfficientAdapterTop()
		{}

		/// <summary>
		/// Keeps only entries whose start &lt;= server time &lt; end, with the start inclusive and
		/// the end exclusive. Matches are appended to whatever _listData already holds.
		/// </summary>
		public void SetData(List<ShopTopByteData.Param> listData)
		{
			for (int i = 0; i < listData.Count; i++)
			{
				ShopTopByteData.Param param = listData[i];

				if (SharedData.lServerTimeTick >= param.dtStart.Ticks && SharedData.lServerTimeTick < param.dtEnd.Ticks)
				{
					_listData.Add(listData[i]);
				}
			}
		}

		override public int getCount()
		{
			return _listData.Count;
		}

		override public int getShuttleCount()
		{
			return (7);			// 화면에 보이는 갯수 + Max(1,3) = 4 + 3 = 7
		}

		override public float getShuttleWidth()				// 아이템 폭
		{
			return (136f);
		}

		/// <summary>
		/// Loads the cell prototype on first use and caches it through the ref parameter, so later
		/// calls skip Resources.Load.
		/// </summary>
		override public RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
				rtProto = (Resources.Load("Prefab/Scene/SShop/CellShopTop") as GameObject).GetComponent<RectTransform>();
			return rtProto;
		}

		/// <summary>
		/// Each pooled cell is named "c" plus its pool index and wired to the scene's
		/// OnClickCellTop.
		/// </summary>
		override public RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = Instantiate<RectTransform>(rtProto);
			rt.name = "c" + iShuttleIdx;

			CellShopTop cs = rt.GetComponent<CellShopTop>();
			cs.AddListener22(SShop._this.OnClickCellTop);
			return (rt);
		}

		override public IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellShopTop cell = rtCell.GetComponent<CellShopTop>();
			cell.Enter(_listData[iPosition]);

			yield return (null);
		}

		override public IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellShopTop cell = rtCell.GetComponent<CellShopTop>();
			cell.Out();

			yield return (null);
		}

		/// <summary>
		/// On any tab other than ITEM the spinner is hidden at once. On ITEM it is hidden only when
		/// the tutorial bit check for flag 18 returns false.
		/// </summary>
		override public void OnCompleteDataSetChanged()
		{
			if (SShop._this._eShopTab != Defines.E_SHOP_TAB.ITEM)	// 타마하가네, 보너스 뽑기, 이벤트 선전, 프리미엄 계정같은 경우 리스트 상단에 있는 4/4 부분이 같이 로딩되기 때문에 일찍 로딩 꺼줬음.
			{
				Loading.HideSpin(false);
				return;
			}
			int iTutorialBitFlag = 18;
			if (TutorialManager.ReqTutorialBitCheck(iTutorialBitFlag) == false)
			{
				Loading.HideSpin(false);
			}
		}
	}

	////////////////// 핫 아이템, 아이템 소개 등 //////////////////

	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<ShopByteData.Param>		_listData;

		public EfficientAdapter()
		{}

		public void SetData(List<ShopByteData.Param> listData)
		{
			_listData = listData;
		}

		public List<ShopByteData.Param> GetData()
		{
			return _listData;
		}

		override public int getCount()
		{
			return _listData.Count;
		}

		override public int getShuttleCount()
		{
			return (6);
		}

		/// <summary>
		/// Premium-account cells are 270 wide; every other tab uses 102.
		/// </summary>
		override public float getShuttleWidth()
		{
			if (SShop._this._eShopTab == Defines.E_SHOP_TAB.PREMIUM_ACCOUNT)
			{
				return (270f);
			}
			return (102f);
		}

		override public RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
				rtProto = (Resources.Load("Prefab/Scene/SShop/CellShop") as GameObject).GetComponent<RectTransform>();
			return (rtProto);
		}

		override public RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = Instantiate<RectTransform>(rtProto);
			rt.name = "c" + iShuttleIdx;

			CellShop cs = rt.GetComponent<CellShop>();
			cs.AddListener(SShop._this.OnClickCell);

			return (rt);
		}

		override public IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellShop cell = rtCell.GetComponent<CellShop>();
			cell.Enter(_listData[iPosition]);

			yield return (null);
		}

		override public IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellShop cell = rtCell.GetComponent<CellShop>();
			cell.Out();

			yield return (null);
		}

		override public void OnCompleteDataSetChanged()
		{}
	}

	/// <summary>
	/// Shows at most one of the six button groups. With no main type, all are hidden. A main type
	/// with sub None shows btnsSubTypeN. A chosen sub type shows btnsListTypeN with its toggle set
	/// to the sub's position; for example, Type2Sub3 shows btnsListType2 with toggle 3.
	/// </summary>
	private void refreshBtns() {
		if (curMainType == ShopTabMainType.None)
		{
			btnsListType1.SetActive(false);
			btnsListType2.SetActive(false);
			btnsListType3.SetActive(false);
			btnsSubType1.SetActive(false);
			btnsSubType2.SetActive(false);
			btnsSubType3.SetActive(false);
		} else if (curMainType == ShopTabMainType.Type1) {
			if (curTab1SubType == ShopTab1_SubType.None) {
				btnsListType1.SetActive(false);
				btnsListType2.SetActive(false);
				btnsListType3.SetActive(false);
				btnsSubType1.SetActive(true);
				btnsSubType2.SetActive(false);
				btnsSubType3.SetActive(false);
			} else {
				int btnNo = 1;
				switch (curTab1SubType) {
				case ShopTab1_SubType.Type1Sub1:
					btnNo = 1;
					break;
				case ShopTab1_SubType.Type1Sub2:
					btnNo = 2;
					break;
				case ShopTab1_SubType.Type1Sub3:
					btnNo = 3;
					break;
				case ShopTab1_SubType.Type1Sub4:
					btnNo = 4;
					break;
				case ShopTab1_SubType.Type1Sub5:
					btnNo = 5;
					break;
				}

				btnsListType1.SetActive(true);
				btnsListType2.SetActive(false);
				btnsListType3.SetActive(false);

				btnsListType1.GetComponent<UI_ToggleGroup>().setToggleBtn(btnNo);

				btnsSubType1.SetActive(false);
				btnsSubType2.SetActive(false);
				btnsSubType3.SetActive(false);
			}

		} else if (curMainType == ShopTabMainType.Type2) {
			if (curTab2SubType == ShopTab2_SubType.None) {
				btnsListType1.SetActive(false);
				btnsListType2.SetActive(false);
				btnsListType3.SetActive(false);
				btnsSubType1.SetActive(false);
				btnsSubType2.SetActive(true);
				btnsSubType3.SetActive(false);
			} else {
				int btnNo = 1;
				switch (curTab2SubType) {
				case ShopTab2_SubType.Type2Sub1:
					btnNo = 1;
					break;
				case ShopTab2_SubType.Type2Sub2:
					btnNo = 2;
					break;
				case ShopTab2_SubType.Type2Sub3:
					btnNo = 3;
					break;
				case ShopTab2_SubType.Type2Sub4:
					btnNo = 4;
					break;
				case ShopTab2_SubType.Type2Sub5:
					btnNo = 5;
					break;
				case ShopTab2_SubType.Type2Sub6:
					btnNo = 6;
					break;
				}

				btnsListType1.SetActive(false);
				btnsListType2.SetActive(true);
				btnsListType3.SetActive(false);

				btnsListType2.GetComponent<UI_ToggleGroup>().setToggleBtn(btnNo);

				btnsSubType1.SetActive(false);
				btnsSubType2.SetActive(false);
				btnsSubType3.SetActive(false);
			}

		} else if (curMainType == ShopTabMainType.Type3) {
			if (curTab3SubType == ShopTab3_SubType.None) {
				btnsListType1.SetActive(false);
				btnsListType2.SetActive(false);
				btnsListType3.SetActive(false);
				btnsSubType1.SetActive(false);
				btnsSubType2.SetActive(false);
				btnsSubType3.SetActive(true);
			} else {
				int btnNo = 1;
				switch (curTab3SubType) {
				case ShopTab3_SubType.Type3Sub1:
					btnNo = 1;
					break;
				case ShopTab3_SubType.Type3Sub2:
					btnNo = 2;
					break;
				}

				btnsListType1.SetActive(false);
				btnsListType2.SetActive(false);
				btnsListType3.SetActive(true);

				btnsListType3.GetComponent<UI_ToggleGroup>().setToggleBtn(btnNo);

				btnsSubType1.SetActive(false);
				btnsSubType2.SetActive(false);
				btnsSubType3.SetActive(false);
			}

		}
	}

	/// <summary>
	/// Maps navigation depth to three positions, the same for all main types. Top menu: main at x
	/// 272, sub at x 872, list at y 700. Main chosen with sub None: main 872, sub 272, list 700.
	/// Sub chosen: main 872, sub 872, list -19.
	/// </summary>
	public void		refreshTweenMove() {
		if (curMainType == ShopTabMainType.None) {
			iTween.MoveTo(_goShopMain, iTween.Hash(
			"x", 272,
			"easeType", iTween.EaseType.easeInQuart,
			"time", TWEEN_TIME));
			iTween.MoveTo(_goShopSub, iTween.Hash(
			"x", 872,
			"easeType", iTween.EaseType.easeInQuart,
			"time", TWEEN_TIME));
			iTween.MoveTo(_goList, iTween.Hash(
			"y", 700,
			"easeType", iTween.EaseType.easeInQuart,
			"time", TWEEN_TIME));
		} else if (curMainType == ShopTabMainType.Type1) {
			if (curTab1SubType == ShopTab1_SubType.None) {
				iTween.MoveTo(_goShopMain, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goShopSub, iTween.Hash(
				"x", 272,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goList, iTween.Hash(
				"y", 700,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
			} else {
				iTween.MoveTo(_goShopMain, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goShopSub, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goList, iTween.Hash(
				"y", -19,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
			}
		} else if (curMainType == ShopTabMainType.Type2) {
			if (curTab2SubType == ShopTab2_SubType.None) {
				iTween.MoveTo(_goShopMain, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goShopSub, iTween.Hash(
				"x", 272,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goList, iTween.Hash(
				"y", 700,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
			} else {
				iTween.MoveTo(_goShopMain, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goShopSub, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goList, iTween.Hash(
				"y", -19,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
			}
		} else if (curMainType == ShopTabMainType.Type3) {
			if (curTab3SubType == ShopTab3_SubType.None) {
				iTween.MoveTo(_goShopMain, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goShopSub, iTween.Hash(
				"x", 272,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goList, iTween.Hash(
				"y", 700,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
			} else {
				iTween.MoveTo(_goShopMain, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goShopSub, iTween.Hash(
				"x", 872,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
				iTween.MoveTo(_goList, iTween.Hash(
				"y", -19,
				"easeType", iTween.EaseType.easeInQuart,
				"time", TWEEN_TIME));
			}
		}
	}

	/// <summary>
	/// Title text id starts at 101 for the top menu. A main type uses 102, 103 or 104, and a chosen
	/// sub type overrides it: Type1 subs use 113–117, Type2 subs 105–110 and Type3 subs 111–112.
	/// For example, Type2Sub3 gives 107.
	/// </summary>
	private void refreshShopUIs() {

		string shopTitle = TextManager.GetNewAddText(101).strText;
		if (curMainType == ShopTabMainType.Type1) {
			shopTitle = TextManager.GetNewAddText(102).strText;
			switch (curTab1SubType) {
			case ShopTab1_SubType.Type1Sub1:
				shopTitle = TextManager.GetNewAddText(113).strText;
				break;
			case ShopTab1_SubType.Type1Sub2:
				shopTitle = TextManager.GetNewAddText(114).strText;
				break;
			case ShopTab1_SubType.Type1Sub3:
				shopTitle = TextManager.GetNewAddText(115).strText;
				break;
			case ShopTab1_SubType.Type1Sub4:
				shopTitle = TextManager.GetNewAddText(116).strText;
				break;
			case ShopTab1_SubType.Type1Sub5:
				shopTitle = TextManager.GetNewAddText(117).strText;
				break;
			}
		} else if (curMainType == ShopTabMainType.Type2) {
			shopTitle = TextManager.GetNewAddText(103).strText;
			switch (curTab2SubType) {
			case ShopTab2_SubType.Type2Sub1:
				shopTitle = TextManager.GetNewAddText(105).strText;
				break;
			case ShopTab2_SubType.Type2Sub2:
				shopTitle = TextManager.GetNewAddText(106).strText;
				break;
			case ShopTab2_SubType.Type2Sub3:
				shopTitle = TextManager.GetNewAddText(107).strText;
				break;
			case ShopTab2_SubType.Type2Sub4:
				shopTitle = TextManager.GetNewAddText(108).strText;
				break;
			case ShopTab2_SubType.Type2Sub5:
				shopTitle = TextManager.GetNewAddText(109).strText;
				break;
			case ShopTab2_SubType.Type2Sub6:
				shopTitle = TextManager.GetNewAddText(110).strText;
				break;
			}
		} else if (curMainType == ShopTabMainType.Type3) {
			shopTitle = TextManager.GetNewAddText(104).strText;
			switch (curTab3SubType) {
			case ShopTab3_SubType.Type3Sub1:
				shopTitle = TextManager.GetNewAddText(111).strText;
				break;
			case ShopTab3_SubType.Type3Sub2:
				shopTitle = TextManager.GetNewAddText(112).strText;
				break;
			}
		}

		AppUI.SetText(_textShop, shopTitle);
	}

	/// <summary>
	/// Adds premium flags not yet in tablePremiumInfo. Each newly added flag sets the succession
	/// rate and adds res.FriendSlot once, so two new flags with FriendSlot 5 add 10 slots. The list
	/// is then rebuilt with its position reset.
	/// </summary>
	public void ResRepeatBaseInfo(GetRepeatBaseInfoRes res)
	{
		if (res.PremiumInfo != null)
		{
			List<PremiumFlag> listFlag = res.PremiumInfo;
			for (int i = 0, count = listFlag.Count; i < count; ++i)
			{
				Defines.STPremiumFlag stFlag = new Defines.STPremiumFlag(listFlag[i]);
				if (SharedData.tablePremiumInfo.GetDictionary().ContainsKey(stFlag.iPremiumId) == false)
				{
					SharedData.tablePremiumInfo.Add(stFlag.iPremiumId, stFlag);

					SharedData.stPlayer.iAddSuccessionRate = res.UnitSuccessionRate;
					SharedData.stPlayer.iFriendSlot += res.FriendSlot;
				}
			}
		}

		SetItemCategoty(_eShopTab, true);
	}

	

	public void ResBillingCharge_OccurEvent(List<Defines.STInventory> listItem, int iBonusId, int iTotalBonus)
	{
		_goBonusEventLock.SetActive(true);

		_shopNpc.SetNpcEvent(listItem, iBonusId, iTotalBonus);
		_shopNpc.StartText(0, 0, ShopNpc.E_TEXT_TYPE.DEFAULT, false);
	}

	/// <summary>
	/// Reads the saved bonus id if the file exists; on a read error the file is deleted and the
	/// previous id is kept. Bonus entries are applied to SharedData and their ObjectCount values
	/// summed, so counts of 100 and 50 report 150. The current id is saved on every call, bonus or
	/// not, and the enter voice plays last.
	/// </summary>
	public void ResTotalChargedBonus(TotalChargedBonusRes res)
	{
		if (_managerBA.IsExist(Defines.Define.SHOP_CHARGE_BONUS_SAV) == true)
		{
			_managerBA.Load(Defines.Define.SHOP_CHARGE_BONUS_SAV);
			try
			{
				_iCurrentBonusId = _managerBA.ReadInt();
			}
			catch
			{
				_managerBA.DeleteFile(Defines.Define.SHOP_CHARGE_BONUS_SAV);
			}
		}

		if (null != res.Bonus && 0 < res.Bonus.Length)
		{
			_listItem = new List<Defines.STInventory>();
			_goBonusEventLock.SetActive(true);
			int iPropertyCount = res.Bonus.Length;
			_iBonusItemCount = res.Bonus.Length;
			int iTotalBonus = 0;

			for (int i = 0; i < iPropertyCount; i++)
			{
				Defines.STInventory StItem = new Defines.STInventory(res.Bonus[i]);
				_listItem.Add(StItem);

				SharedData.SetProperty(res.Bonus[i]);
				iTotalBonus += res.Bonus[i].ObjectCount;
			}
			++_iBonusPopupCounter;		// 이미 화면에 하나 뜨는 것을 고려해서 UI를 하나 늘려준다.	// 일반, 이벤트의 경우이다.

			ResBillingCharge_OccurEvent(_listItem, res.BonusID, iTotalBonus);
			if (_iCurrentBonusId < res.BonusID)
				_iCurrentBonusId = res.BonusID;
		}

		_iTotalUsedTamahagane = res.TotalUsedCash;

		_managerBA.AddInt(_iCurrentBonusId);
		_managerBA.Save(Defines.Define.SHOP_CHARGE_BONUS_SAV);

		int iIndex = 0; float fPitchValue =0; bool bFromLocal = false;
		SoundOutputManager.PlayShopVoice(SoundOutputManager.E_SHOP_VOICE.PLAY_ENTER, out iIndex, out fPitchValue, ref bFromLocal, _iTotalUsedTamahagane);
		_shopNpc.StartText(iIndex, fPitchValue, ShopNpc.E_TEXT_TYPE.DEFAULT, false);
	}

	/// <summary>
	/// Hides the spinner on every callback; a null sku stops before the topbar refresh.
	/// </summary>
	public void OnPurchaseSucceededEvent(string strSku)
	{
		Loading.HideSpin(false);

		if (strSku == null)
			return;

		_topbar.SetProperty();
	}

	/// <summary>
	/// Relies on _shopGatyaTab2 existing; both request paths create it before sending
	/// ReqBonusGatyaGroupList.
	/// </summary>
	public void ResBonusGatyaGroupList(BonusGatyaGroupListRes res)
	{
		_shopGatyaTab2.SetItemCategoty(res, false);
		Loading.HideSpin(false);
	}

	/// <summary>
	/// Bonus gatya purchases skip the popup close and stock update and go straight to the success
	/// message. Other purchases need _cellShop from OnClickCell. The player's buy count is iBuyCnt
	/// minus RemainBuyCount, so a limit of 3 with 1 remaining gives 2. RemainBuyCount 0 marks the
	/// item sold out, and any positive value or -1 restocks it.
	/// </summary>
	public void ResShopItemBuy(ShopItemBuyRes res)
	{
		Loading.HideSpin(false);

		// 보너스 뽑기면 팝업 닫기를 하지 않는다.
		if (_eShopTab != Defines.E_SHOP_TAB.GATYA_BONUS)
		{
			PopupShop.ClosePopup();

			ShopByteData.Param paramCell = _cellShop._stShopData;
			ShopByteData.Param param = ShopManager.Get(paramCell.iId.ToString());

			param.iPlayerBuyCnt = param.iBuyCnt - res.RemainBuyCount;

			if (res.EventBuff != null)
			{
				for (int i = 0, count = res.EventBuff.Count; i < count; i++)
				{
					if (res.EventBuff != null)
					{
						// An event buff already in the table only gets its end date updated. A new
						// one is added, then attached to the clicked cell's data, and an open
						// EventBuffList is refreshed.
						Defines.STEventBuffData eventBuff = SharedData.tableEventBuff.Find(res.EventBuff[i].EventBuffId);

						if (null == eventBuff)
						{
							eventBuff = new Defines.STEventBuffData(res.EventBuff[i]);
							SharedData.tableEventBuff.Add(eventBuff.iEventBuffId, eventBuff);
						}
						else
						{
							eventBuff.dtEndDate = res.EventBuff[i].EndDate;
						}

						paramCell.stEventBuff = eventBuff;

						var listGo = GameObject.Find("EventBuffList");

						if (null != listGo)
						{
							var list = listGo.GetComponent<EventBuffList>();
							list.Refresh();
						}
					}
				}
			}

			if (res.RemainBuyCount == 0)
				SoldOut();
			else if (0 < res.RemainBuyCount)
				ReStock();
			else if (-1 == res.RemainBuyCount)
				ReStock();
		}

		PopupBoard.InstantiatePopup(base.gameObject, TextManager.Get(8024, TextManager.E_TYPE.TEXT).strText, null, false, Defines.E_POPUP.YES);

		
		_topbar.SetProperty();

		Debug.LogCyan(SharedData.stProperty.iFp + "  " + SharedData.stProperty.iTamahaganeFree + "  " + SharedData.stProperty.iTamahaganePaid + "  " + SharedData.stProperty.iTamahagane);
	}

	/// <summary>
	/// Marks both the clicked cell's data and the ShopManager entry as sold out, then relists
	/// without moving the scroll position.
	/// </summary>
	public void SoldOut()
	{
		Debug.LogCyan("SoldOut");
		_cellShop._stShopData.IsSoldOut = true;
		ShopByteData.Param param = ShopManager.Get(_cellShop._stShopData.iId.ToString());
		param.IsSoldOut = true;
		SetItemCategoty(_eShopTab);

		Loading.HideSpin(false);
	}

	/// <summary>
	/// Clears the sold-out flag only on the clicked cell's data, then relists.
	/// </summary>
	public void ReStock()
	{
		Debug.LogCyan("ReStock");
		_cellShop._stShopData.IsSoldOut = false;
		SetItemCategoty(_eShopTab);

		Loading.HideSpin(false);
	}

	/// <summary>
	/// Removes the birthday lock, stores the birth value from the server and rebuilds the list with
	/// its position reset.
	/// </summary>
	public void ResBillingBirth(BillingBirthRes res)
	{
		_goBirthdayVerificationLock.SetActive(false);
		SharedData.iBirth = res.Birth;
		SetItemCategoty(_eShopTab, true);
	}

	///////////////////////////////////////////////

	[HideInInspector]
	public ShopGatyaTab2 _shopGatyaTab2;

	/// <summary>
	/// -1 until processChangeMainTab first runs; after that, SetItemCategoty filters by this
	/// iTabType instead of by eShopTab.
	/// </summary>
	private int prevTabIndex = -1;

	/// <summary>
	/// Builds the item list for one iTabType and remembers it in prevTabIndex. Entries with
	/// iTabType 0, with another tab, or not on sale are skipped. SharedData.iBirth is set to 10
	/// first, so the TAMAHAGANE age check compares iAgeLimit against 10.
	/// </summary>
	public void processChangeMainTab(int tabType, int exSort) {
		prevTabIndex = tabType;

		SharedData.iBirth = 10;
		_textNoTamahagane.gameObject.SetActive(false);
		refreshShopUIs();

		string lower = App.language.GetLowerText();
		AppUI.SetImageByLocal(_imgBtnChangeShop.gameObject, string.Format("img/btn_backlist_{0}.png", lower), true, null);

		List<ShopByteData.Param> listParam = ShopManager.GetList();
		List<ShopByteData.Param> listParamParam = new List<ShopByteData.Param>();
		List<ShopByteData.Param> listSellOut = new List<ShopByteData.Param>();

		for (int i = 0, count = listParam.Count; i < count; i++)
		{
			ShopByteData.Param param = listParam[i];
			if (param.iTabType == 0)
			{
				continue;
			}
			
			if (tabType != param.iTabType)
			{
				continue;
			}

			if (false == param.bOnSale)
				continue;

			if (param.eObjectKind == Defines.E_OBJECT_KIND.PREMIUM_ACCOUNT)
			{
				Dictionary<int, Defines.STPremiumFlag> dict = SharedData.tablePremiumInfo.GetDictionary();
				if (dict.ContainsKey(param.iObjectId))
				{
					param.IsUsingPremium = true;
				}
			}

			switch (param.eTabType)
			{
			case Defines.E_SHOP_TAB.TAMAHAGANE:
				if (SharedData.iBirth < param.iAgeLimit)
					continue;
				break;
			
			case Defines.E_SHOP_TAB.EVENT_BUFF:
				{
					Dictionary<int, Defines.STEventBuffData> dictEventBuff = new Dictionary<int, Defines.STEventBuffData>();
					{
						List<Defines.STEventBuffData> srcValueList = SharedData.tableEventBuff.GetList();
						// Dictionary.Add throws if tableEventBuff holds two buffs with the same
						// iEventBuffId.
						for (int j = srcValueList.Count, l = 0; l < j; l++)
						{
							Defines.STEventBuffData srcValue = srcValueList[l];
							dictEventBuff.Add(srcValue.iEventBuffId, srcValue);
						}
					}

					if (dictEventBuff.ContainsKey(param.iObjectId))
					{
						param.stEventBuff = dictEventBuff[param.iObjectId];
					}
				}
				break;
			
			}

			// Items with a buy limit and nothing remaining move to the end of the list. Their
			// linked items get bShow set, which only affects entries checked later in this loop or
			// in the next rebuild.
			if (0 < param.iBuyCnt && param.iRemainCnt == 0)
			{
				listSellOut.Add(param);
				if (ShopManager.GetLinkItems().ContainsKey(param.iId))
				{
					List<int> linkList = ShopManager.GetLinkItems()[param.iId].listLink;
					for (int l = 0; l < linkList.Count; l++)
					{
						int linkId = linkList[l];
						ShopByteData.Param p = ShopManager.Get(linkId.ToString());
						p.bShow = true;
					}
				}
			}
			else
			{
				if (param.bShow)
				{
				// With exSort 1, the entry with id 1000 is put first; every other visible entry
				// keeps ShopManager order.
				if (exSort == 1 && param.iId == 1000) {
					listParamParam.Insert(0, param);
				} else {
					listParamParam.Add(param);
				}
				}
			}
		}
		
		listParamParam.AddRange(listSellOut);

		_adapter.SetData(listParamParam);
		_adapter.notifyDataSetChanged(true);
	}

	/// <summary>
	/// Same filtering as processChangeMainTab, except the tab match uses prevTabIndex once it is
	/// set (eShopTab before that), iTabType 0 is not skipped, and there is no exSort.
	/// bUpdateListPos is passed on to notifyDataSetChanged.
	/// </summary>
	private void SetItemCategoty(Defines.E_SHOP_TAB eShopTab, bool bUpdateListPos = false)
	{
		SharedData.iBirth = 10;
		_textNoTamahagane.gameObject.SetActive(false);
		refreshShopUIs();
		
		string lower = App.language.GetLowerText();
		AppUI.SetImageByLocal(_imgBtnChangeShop.gameObject, string.Format("img/btn_backlist_{0}.png", lower), true, null);

		List<ShopByteData.Param> listParam = ShopManager.GetList();
		List<ShopByteData.Param> listParamParam = new List<ShopByteData.Param>();
		List<ShopByteData.Param> listSellOut = new List<ShopByteData.Param>();

		for (int i = 0, count = listParam.Count; i < count; i++)
		{
			ShopByteData.Param param = listParam[i];
			if (prevTabIndex != -1) {
				if (prevTabIndex != param.iTabType) {
					continue;
				}
			} else {
				if (eShopTab != param.eTabType)
				{
					continue;
				}
			}
			
			if (false == param.bOnSale)
				continue;

			if (param.eObjectKind == Defines.E_OBJECT_KIND.PREMIUM_ACCOUNT)
			{
				Dictionary<int, Defines.STPremiumFlag> dict = SharedData.tablePremiumInfo.GetDictionary();
				if (dict.ContainsKey(param.iObjectId))
				{
					param.IsUsingPremium = true;
				}
			}

			switch (param.eTabType)
			{
			case Defines.E_SHOP_TAB.TAMAHAGANE:
				if (SharedData.iBirth < param.iAgeLimit)
					continue;
				break;

			case Defines.E_SHOP_TAB.EVENT_BUFF:
				{
					Dictionary<int, Defines.STEventBuffData> dictEventBuff = new Dictionary<int, Defines.STEventBuffData>();
					{
						List<Defines.STEventBuffData> srcValueList = SharedData.tableEventBuff.GetList();
						for (int j = srcValueList.Count, l = 0; l < j; l++)
						{
							Defines.STEventBuffData srcValue = srcValueList[l];
							dictEventBuff.Add(srcValue.iEventBuffId, srcValue);
						}
					}

					if (dictEventBuff.ContainsKey(param.iObjectId))
					{
						param.stEventBuff = dictEventBuff[param.iObjectId];
					}
				}
				break;

			}

			if (0 < param.iBuyCnt && param.iRemainCnt == 0)
			{
				listSellOut.Add(param);
				if (ShopManager.GetLinkItems().ContainsKey(param.iId))
				{
					List<int> linkList = ShopManager.GetLinkItems()[param.iId].listLink;
					for (int l = 0; l < linkList.Count; l++)
					{
						int linkId = linkList[l];
						ShopByteData.Param p = ShopManager.Get(linkId.ToString());
						p.bShow = true;
					}
				}
			}
			else
			{
				if (param.bShow)
					listParamParam.Add(param);
			}
		}

		listParamParam.AddRange(listSellOut);
		
		_adapter.SetData(listParamParam);
		_adapter.notifyDataSetChanged(bUpdateListPos);

	}

	/// <summary>
	/// Click handler for item cells. CASH-priced items start a billing check at once. Otherwise an
	/// EVENT_BUFF item whose skill group already has an active buff, or a BUFFPACKAGE whose data
	/// already carries a buff, shows message 8026; everything else opens the purchase popup. It
	/// returns false in every case.
	/// </summary>
	public bool OnClickCell(RectTransform rt)
	{
		_cellShop = rt.GetComponent<CellShop>();
		_eShopTab = _cellShop._stShopData.eTabType;

		switch (_cellShop._stShopData.ePriceType)
		{
		case Defines.E_OBJECT_KIND.CASH:					// 현금 결재
			{
				Loading.ShowSpin(false);
				Debug.Log("OnClickCell E_OBJECT_KIND.CASH " + _cellShop._stShopData.strMarketId + "  " + _cellShop._stShopData.fPrice);
				ProtoHandler._this.ReqBillingCheck(_cellShop._stShopData.strMarketId, _cellShop._stShopData.fPrice);
				return false;
			}

		}

		Debug.LogGreen(_cellShop._stShopData.iId);

		if (_cellShop._stShopData.eObjectKind != Defines.E_OBJECT_KIND.BUFFPACKAGE)
		{
			EventBuffByteData.Param buff = null;
			Defines.STEventBuffData stEventBuff = null;

			if (_cellShop._stShopData.eObjectKind == Defines.E_OBJECT_KIND.EVENT_BUFF)
			{
				buff = EventBuffManager.Get(_cellShop._stShopData.iObjectId);
			}

			if (null != buff)
			{
				stEventBuff = SharedData.tableEventBuff.GetList().Find(listbuff =>
				{
					return (listbuff.iSkillGroupId == buff.iSkillID);
				});
			}

			if (null == buff || null == stEventBuff)
			{
				PopupShop.ShowPopup(gameObject, _cellShop._stShopData, false);
			}
			else
			{
				PopupBoard.InstantiatePopup(base.gameObject, TextManager.Get(8026, TextManager.E_TYPE.TEXT).strText, null, false, Defines.E_POPUP.YES);
			}
		}
		else
		{
			if (null != _cellShop._stShopData.stEventBuff)
			{
				PopupBoard.InstantiatePopup(base.gameObject, TextManager.Get(8026, TextManager.E_TYPE.TEXT).strText, null, false, Defines.E_POPUP.YES);
			}
			else
			{
				PopupShop.ShowPopup(gameObject, _cellShop._stShopData, false);
			}
		}
		
		return false;
	}

	////////////////////

	public GameObject		btnsListType1, btnsListType2, btnsListType3;
	public GameObject		btnsSubType1, btnsSubType2, btnsSubType3;

	/// <summary>
	/// Resets all navigation, then picks main type 1–3; any other value leaves the top menu. The
	/// item list is not rebuilt here, and the list slides away because the sub type is None.
	/// </summary>
	public void OnClick_Main(int type) {
		curMainType = ShopTabMainType.None;
		curTab1SubType = ShopTab1_SubType.None;
		curTab2SubType = ShopTab2_SubType.None;
		curTab3SubType = ShopTab3_SubType.None;

		switch (type) {
		case 1:
			curMainType = ShopTabMainType.Type1;
			break;
		case 2:
			curMainType = ShopTabMainType.Type2;
			break;
		case 3:
			curMainType = ShopTabMainType.Type3;
			break;
		}

		refreshTweenMove();
		refreshShopUIs();
		refreshBtns();
	}

	/// <summary>
	/// The int is both cast to E_SHOP_TAB_NewType to pick the sub type and passed unchanged to
	/// processChangeMainTab as the iTabType filter. curMainType is not changed here.
	/// </summary>
	public void OnClick_SubType(int type) {

		Defines.E_SHOP_TAB_NewType shopType = (Defines.E_SHOP_TAB_NewType)type;

		switch (shopType) {
		case Defines.E_SHOP_TAB_NewType.T1_TAMAHAGANE:
			curTab1SubType = ShopTab1_SubType.Type1Sub1;
			break;
		case Defines.E_SHOP_TAB_NewType.T1_TeamItem:
			curTab1SubType = ShopTab1_SubType.Type1Sub2;
			break;
		case Defines.E_SHOP_TAB_NewType.T1_HaganeParts:
			curTab1SubType = ShopTab1_SubType.Type1Sub3;
			break;
		case Defines.E_SHOP_TAB_NewType.T1_SPItem:
			curTab1SubType = ShopTab1_SubType.Type1Sub4;
			break;
		case Defines.E_SHOP_TAB_NewType.T1_SPEffect:
			curTab1SubType = ShopTab1_SubType.Type1Sub5;
			break;

		case Defines.E_SHOP_TAB_NewType.T2_TeamItem:
			curTab2SubType = ShopTab2_SubType.Type2Sub1;
			break;
		case Defines.E_SHOP_TAB_NewType.T2_TeamRecruit:
			curTab2SubType = ShopTab2_SubType.Type2Sub2;
			break;
		case Defines.E_SHOP_TAB_NewType.T2_HaganeItem:
			curTab2SubType = ShopTab2_SubType.Type2Sub3;
			break;
		case Defines.E_SHOP_TAB_NewType.T2_SPEffect:
			curTab2SubType = ShopTab2_SubType.Type2Sub4;
			break;
		case Defines.E_SHOP_TAB_NewType.T2_Resource:
			curTab2SubType = ShopTab2_SubType.Type2Sub5;
			break;
		case Defines.E_SHOP_TAB_NewType.T2_Battle:
			curTab2SubType = ShopTab2_SubType.Type2Sub6;
			break;

		case Defines.E_SHOP_TAB_NewType.T3_Resource:
			curTab3SubType = ShopTab3_SubType.Type3Sub1;
			break;
		case Defines.E_SHOP_TAB_NewType.T3_Present:
			curTab3SubType = ShopTab3_SubType.Type3Sub2;
			break;

		}

		processChangeMainTab(type, 0);
		refreshShopUIs();
		refreshTweenMove();
		refreshBtns();
	}

	/// <summary>
	/// None (0) means nothing is chosen at that level; every refresh method and OnClickBack branch
	/// on it.
	/// </summary>
	public enum ShopTabMainType {
		None = 0,
		Type1,
		Type2,
		Type3
	}

	public enum ShopTab1_SubType {
		None = 0,
		Type1Sub1,
		Type1Sub2,
		Type1Sub3,
		Type1Sub4,
		Type1Sub5
	}

	public enum ShopTab2_SubType {
		None = 0,
		Type2Sub1,
		Type2Sub2,
		Type2Sub3,
		Type2Sub4,
		Type2Sub5,
		Type2Sub6
	}

	public enum ShopTab3_SubType {
		None = 0,
		Type3Sub1,
		Type3Sub2
	}


	public enum E_VOICE_TYPE
	{
		ENTER = 1,
		BUY,
		SELECT,
		EXIT,
		TOUCH,
	}


	/// <summary>
	/// Title text written by refreshShopUIs.
	/// </summary>
	public Text		_textShop;
	/// <summary>
	/// Its image is replaced with "img/btn_backlist_" plus the lower-case language text on every
	/// list rebuild.
	/// </summary>
	public Image	_imgBtnChangeShop;

	/// <summary>
	/// Last item cell clicked. ResShopItemBuy, SoldOut and ReStock read its shop data.
	/// </summary>
	private CellShop _cellShop;

	/// <summary>
	/// Object that refreshTweenMove slides vertically; it is switched between the right panel's
	/// "List" child and the gatya tab.
	/// </summary>
	public GameObject				_goList;
	private EfficientAdapter	_adapter;
	public NUIListViewVertical	_list;

	public NUIListViewVertical		_listTop;
	private EfficientAdapterTop		_adapterTop;
}
