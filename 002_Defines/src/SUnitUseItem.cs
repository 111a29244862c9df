/*
 * Shows a picker of inventory items that can be applied to one unit, previews the effect on a deep
 * copy of that unit, and then sends the use request and plays the result. coStart reads the unit
 * and the previous scene name and fills the scrolling list through EfficientAdapter. ShowFrame or
 * ShowRingFrame opens a picker for the chosen item. OnClickPlus and OnClickMinus move items
 * between the inventory count and _iBaseCount while updating _stVirtualUnit and the preview
 * gauges. OnClickYes sends ReqUseItemUnit2, and ResUseItemUnit2 rebuilds the list and starts the
 * experience or friendship production. OnClickNo restores the inventory count from the snapshot
 * taken when the picker opened.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using Defines;
using ProtoBuf;
using System.Collections.Generic;

public class SUnitUseItem : NUIGameScene {

	/// <summary>
	/// Set to the newest instance in Awake and never cleared here, so it keeps pointing at this
	/// screen after it is destroyed.
	/// </summary>
	public static SUnitUseItem _this;

	public NUIListViewVertical _listview;

	/// <summary>
	/// Rebuilt by coStart and ResUseItemUnit2. The same list object is handed to the adapter with
	/// SetData, so the adapter reads it directly instead of keeping its own copy.
	/// </summary>
	List<EfficientAdapter.STData> 		_listData;

	[HideInInspector]
	public EfficientAdapter 			_adapter;

	public GameObject _goRight;
	public GameObject _goLeft;
	public GameObject _goItemFrame;
	public GameObject _goSkipProduction;
	public GameObject _goRingFrame;
	public GameObject _goAikataPossiblePopup;

	public Text _txtTitle;
	public Text _txtItemName;
	public Text _txtItemCount;
	public Text _txtExplanation;
	public Text _txtYes;
	public Text _txtNo;
	public Text _txtGainExp;

	public Image _imgGage;
	public Image _imgFrameGage;
	public Image _imgVirtualGage;
	public Image _imgFrameVirtualGage;
	public Image _imgLevelUp;

	public NUIButton _btnYes;

	[HideInInspector]
	public STUnitData 		_stBaseUnit;

	/// <summary>
	/// Number of items picked for the next request. The Yes button is interactable only while it is
	/// above 0. Its initial value of 1 is what enables Yes when coStart finishes, before any picker
	/// has opened.
	/// </summary>
	int 					_iBaseCount = 1;

	CardFrameMgr 			_cardFrame;

	STInventory				_stInven;

	ItemByteData.Param 		_stItem;

	/// <summary>
	/// Holds the experience production coroutine started in ResUseItemUnit2. OnClickSkipProduction
	/// and VirtualProductNextExp stop it when it is non-null.
	/// </summary>
	Coroutine 				_routine;
    /// <summary>
    /// Holds the CoDirectEnd coroutine started with the experience production.
    /// OnClickSkipProduction starts CoDirectEnd only when this is null, and then clears it.
    /// </summary>
    Coroutine _routineDirectEnd;
	E_SCENETYPE				_eType;
	E_BUTTONSTATE 			_eButtonState;

	ExpByteData.Param 	    _expData;

	/// <summary>
	/// Deep copy of _stBaseUnit used only for the preview. ShowFrame creates it only when it is
	/// null, so Plus and Minus accumulate on the same copy until OnClickNo or ResUseItemUnit2 sets
	/// it back to null.
	/// </summary>
	STUnitData 				_stVirtualUnit;

    /// <summary>
    /// Experience of the virtual unit when it was copied. The preview target is always this value
    /// plus the item's experience times _iBaseCount, so repeated clicks do not compound.
    /// </summary>
    int                     _iFixedVirtualExp;

    /// <summary>
    /// Set by Yes for a partner key. ReturnStart checks it when control comes back from PopupBoard,
    /// and ResUseItemUnit2 clears it.
    /// </summary>
    bool                    _bRequestFriendshipItem = false;

	/// <summary>
	/// Inventory count when the picker opened. OnClickNo writes it back into _stInven, undoing
	/// every decrement made by Plus or ShowRingFrame.
	/// </summary>
	int 					_iItemCount;

	int 					_iItemType;

	Friendship				_Friendship;

	/// <summary>
	/// Points actually added by the last friendship item whose points ran past the cap.
	/// OnClickMinus subtracts this once instead of the item's full value, then resets it to 0.
	/// </summary>
	int 					_iLossValue;

	Coroutine 				_ctVirtualProduction;

	STExperience 			_stExp;

	/// <summary>
	/// Values are compared against the int item type passed into ShowFrame and ShowRingFrame. Any
	/// other value falls through every switch below.
	/// </summary>
	enum eItemType
	{
        eExperience  = 1,       //경험치 상승
        eFriendShip  = 5,       //친밀도
        ePartnerKey  = 6,       //파트너 허가
	}
	/// <summary>
	/// Set by Plus and Minus. VirtualProductNextExp reads it to choose the rising or the falling
	/// gauge coroutine.
	/// </summary>
	enum E_BUTTONSTATE
	{
        PLUS,
        MINUS,
    }

    /// <summary>
    /// Response kept for CoDirectEnd, which reads the new level from it after the production ends.
    /// </summary>
    UseItemUnit2Res _res;
    /// <summary>
    /// While true, Update advances the card frame's friendship production every frame. It is set
    /// for friendship responses and cleared by OnClickBack.
    /// </summary>
    bool _IsResponseSuccess;
    /// <summary>
    /// Level of the base unit just before the response replaced it; CoDirectEnd shows it as the old
    /// level.
    /// </summary>
    int _iPrevLevel;

    /// <summary>
    /// SUCCESSION is the zero value, so _eType stays SUCCESSION unless coStart recognises the
    /// previous scene as SUnitManage.
    /// </summary>
    enum E_SCENETYPE
    {
        SUCCESSION,
        USEITEM,
        NONE,
    }

    /// <summary>
    /// Plays the tween-out and defers the actual OnDestroy call by TWEEN_TIME so the animation can
    /// finish.
    /// </summary>
    public override bool OnPreDestroy()
    {
        TweenOut();
        Invoke("OnDestroy", TWEEN_TIME);
        return true;
    }

	/// <summary>
	/// Builds the adapter before PreStart fills it. It also parks the right panel at x 854 and
	/// collapses the level text to scale 0, the start points TweenIn animates from.
	/// </summary>
	protected override void Awake()
	{
		_this = this;

		_listData = new List<SUnitUseItem.EfficientAdapter.STData>();
		_adapter  = new EfficientAdapter();
		_adapter.SetScrollView(_listview);


		_goRight.transform.localPosition = new Vector3(854f, 0f, 0f);
		_goLeft.transform.FindChild("Text").localScale = new Vector3(0f, 0f, 1f);
		_imgLevelUp.gameObject.SetActive(false);
		_goItemFrame.SetActive(false);
		_goRingFrame.SetActive(false);
		_goAikataPossiblePopup.SetActive(false);

		_stVirtualUnit = null;
        _iFixedVirtualExp = 0;
	}
    
    /// <summary>
    /// Only friendship responses set the flag. The card frame receives the frame's delta time to
    /// drive its own animation.
    /// </summary>
    public override void Update()
    {
        if (_IsResponseSuccess)
        {
            _cardFrame.StartFriendShipProduction(Time.deltaTime);
        }
    }

    /// <summary>
    /// After the partner-key Yes, a PopupBoard answer returns here. aParam[0] must be a bool; true
    /// re-sends the same unit, inventory serial and count, and false clears the pending flag.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        switch (strLastScene)
        {
            case "PopupBoard":
                if(_bRequestFriendshipItem == true)
                {
                    Debug.LogBlue("파트너 팝업 정상 동작");
                    bool bAlram = (bool)aParam[0];
                    _bRequestFriendshipItem = bAlram;

                    if (bAlram)
                        ProtoHandler._this.ReqUseItemUnit2(_stBaseUnit.lUnitSn, _stInven.lInventorySn, _iBaseCount);
                }
                break;
        }
    }

	/// <summary>
	/// Dereferences SUnitManage._this, so that scene must already exist when this one starts.
	/// </summary>
	public override void PreStart(object[] aoParam)
	{
		_cardFrame = SUnitManage._this._goCardFrame.transform.FindChild("cardframe").GetComponent<CardFrameMgr>();

		// 기본 캐릭터 정보 - 레벨/경험치 등등의 정보를 참조하기 위한 역?참조.
		StartCoroutine(coStart(aoParam));
	}

	/// <summary>
	/// aoParam[0] must be an STUnitData and aoParam[1] a string or null. Coming from SUnitManage,
	/// it first waits TWEEN_TIME so the previous scene's tween can run before the list is built.
	/// </summary>
	IEnumerator coStart(object[] aoParam)
	{
		_stBaseUnit  = (STUnitData)aoParam[0];
        string strLastScene = string.Empty;

		if (null != aoParam[1])
		{
			strLastScene = (string)aoParam[1];
			if (0 == strLastScene.CompareTo("SUnitSuccession"))
			{
				_eType = E_SCENETYPE.SUCCESSION;
				_goLeft.SetActive(false);
			}
			else if (0 == strLastScene.CompareTo("SUnitManage"))
			{
				_eType = E_SCENETYPE.USEITEM;
				_goLeft.SetActive(true);

				if (null != SUnitManage._this)
				{
                    yield return new WaitForSeconds(TWEEN_TIME);
				}
			}
		}

		// The scene type selects the item category to list: 3 for SUCCESSION and 4 for USEITEM.
		// Entries whose count is 0 or below are skipped.
		int iCategory = 0;
		switch (_eType)
		{
			case E_SCENETYPE.SUCCESSION:
				iCategory = 3;
				break;
			case E_SCENETYPE.USEITEM:
				iCategory = 4;
				break;
		}

		int iItemCount = SharedData.stInventoryList.tableInven.GetCount();
		List<STInventory> listInven = SharedData.stInventoryList.tableInven.GetList();

		for (int i = 0; i < iItemCount; i++)
		{
			if (listInven[i].GetItem().itemCategory == (ItemByteData.ItemCategory)iCategory)
			{
				EfficientAdapter.STData stData = new EfficientAdapter.STData();
				stData.stInventory = listInven[i];
				if (0 >= stData.stInventory.iItemCount)
					continue;

				_listData.Add(stData);
			}
		}

		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged(true);

		Text txtLevel = _goLeft.transform.FindChild("Text").GetComponent<Text>();
		// The level label is taken from SUnitManage's last selected cell rather than from
		// _stBaseUnit.
		string strLevel = SUnitManage._this._stLastCellData.stUnit.iLevel.ToString();
		AppUI.SetText(txtLevel, TextManager.Get(11).strText + strLevel);

		ExpByteData.Param expData = ExpManager.Get(_stBaseUnit.iLevel);
		
		// Fill ratio within the current level's band. For example, min 100, max 200 and exp 150
		// give (150-100)/(200-100) = 0.5.
		float fCal = (float)(_stBaseUnit.iExp - expData.iMinExp) / (float)(expData.iMaxExp - expData.iMinExp);
		iTween.FillAmount(_imgGage.gameObject, iTween.Hash("from", 0, "to", fCal, "time", 0.2f));

		AppUI.SetText(_txtTitle, TextManager.Get(20002));
		AppUI.SetText(_txtYes, TextManager.Get(20000));
		AppUI.SetText(_txtNo, TextManager.Get(20001));

        // _iBaseCount is still its initial 1 here, so Yes starts out interactable.
        _btnYes.interactable = 0 < _iBaseCount ? true : false;

		TweenIn();

		yield return null;
	}

	/// <summary>
	/// Shrinks and raises the card, slides the right panel from its parked x to 0, and scales the
	/// level text up to 1. After 0.4 s the spinner is hidden unless the tutorial bit check returns
	/// true.
	/// </summary>
	void TweenIn()
	{
        _cardFrame.SetCardSize(new Vector3(0.85f, 0.85f), true);
        _cardFrame.SetCardFramePosition(new Vector3(0f, 15f));
		iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
		iTween.ScaleTo(_goLeft.transform.FindChild("Text").gameObject, iTween.Hash("x", 1, "y", 1, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
        Invoke("OnCompleteTweenIn", 0.4f);
    }

    void OnCompleteTweenIn()
    {
        int iTutorialBitData = (int)TutorialManager.E_TUTORIALBIT.SUNITMANAGE;
        if (!TutorialManager.ReqTutorialBitCheck(iTutorialBitData))
            Loading.HideSpin(false);
    }
	/// <summary>
	/// Reverses TweenIn by restoring the card size and position and moving the right panel to x
	/// 600. The level text shrink uses TWEEN_DELAY as both its duration and its delay.
	/// </summary>
	void TweenOut()
	{
        _cardFrame.SetCardSize(new Vector3(0.95f, 0.95f), true);
        _cardFrame.SetCardFramePosition(new Vector3(0f, 0f));
        iTween.MoveTo(_goRight, iTween.Hash("x", 600 , "time", TWEEN_TIME, "delay", TWEEN_DELAY));
		iTween.ScaleTo(_goLeft.transform.FindChild("Text").gameObject, iTween.Hash("x", 0, "y", 0, "time", TWEEN_DELAY, "delay", TWEEN_DELAY));
	}

	/// <summary>
	/// Fills the popup's texts each time it is shown. The unit name is wrapped in a yellow
	/// rich-text color tag before it is formatted into text 1231.
	/// </summary>
	public void ShowAiKataPossiblePopup()
	{
		//아이카타 가능 팝업 노출
		_goAikataPossiblePopup.SetActive(true);
		Text txtExplain1 = _goAikataPossiblePopup.transform.FindChild("txtExplain1").GetComponent<Text>();
		Text txtExplain2 = _goAikataPossiblePopup.transform.FindChild("txtExplain2").GetComponent<Text>();
		Text txtConfirm = _goAikataPossiblePopup.transform.FindChild("btnConfirm/Text").GetComponent<Text>();

		AppUI.SetText(txtExplain1, string.Format(TextManager.Get(1231).strText, "<color=#ffff00ff>" + _stBaseUnit.GetName() + "</color>"));
		AppUI.SetText(txtExplain2, TextManager.Get(1232));
		AppUI.SetText(txtConfirm, TextManager.Get(4));
	}

	//아이템 팔찌
	public void ShowRingFrame(STInventory stInven, int iItemType)
	{
		_iItemType 	= iItemType;
		_stInven 	= stInven;
		_stItem 	= stInven.GetItem();
		_iItemCount = _stInven.iItemCount;
		_iBaseCount = 0;
		_goRingFrame.SetActive(true);

		//가장 위에 그려지도록
		transform.SetAsLastSibling();

		Transform transImgItemIcon	= _goRingFrame.transform.FindChild("imgItemIcon");
		Text txtExplain 			= _goRingFrame.transform.FindChild("txtExplain").GetComponent<Text>();
		Text txtItemName 			= transImgItemIcon.transform.FindChild("txtItemName").GetComponent<Text>();
		Text txtUseCount 			= transImgItemIcon.transform.FindChild("txtUseCount").GetComponent<Text>();
		Text txtChangeCount 		= transImgItemIcon.transform.FindChild("txtUseCnt").GetComponent<Text>();
		Image imgItemIcon 			= transImgItemIcon.GetComponent<Image>();
		Text txtBtnYes				= _goRingFrame.transform.FindChild("btnYes/Text").GetComponent<Text>();
		Text txtBtnNo				= _goRingFrame.transform.FindChild("btnNo/Text").GetComponent<Text>();

		AppUI.SetText(txtExplain, TextManager.Get(1213));
		AppUI.SetText(txtItemName, stInven.GetItem().GetName());
		AppUI.SetText(txtUseCount, TextManager.Get(8020));
		int iCount = stInven.iItemCount;
		AppUI.SetText(txtChangeCount, iCount.ToString() + " ⇒ " + (iCount - 1).ToString());
		AppUI.SetItemImage(imgItemIcon, Defines.E_OBJECT_KIND.ITEM, stInven.iItemId);
		AppUI.SetText(txtBtnYes, TextManager.Get(20000));
		AppUI.SetText(txtBtnNo, TextManager.Get(20001));

		_iBaseCount++;
		_stInven.iItemCount--;
	}

	//경험치
	public void ShowFrame(STInventory stInven, int iItemType)
	{
		//가장 위에 그려지도록
		transform.SetAsLastSibling();

		_iItemType 	= iItemType;
		_stInven 	= stInven;
		_stItem 	= stInven.GetItem();
		_iItemCount = _stInven.iItemCount;


		Text txtComment 			= _goItemFrame.transform.FindChild("count").GetComponent<Text>();
		Text txtTitle 				= _goItemFrame.transform.FindChild("txtUnitName").GetComponent<Text>();
		Text txtExplain 			= _goItemFrame.transform.FindChild("txtLevelChange").GetComponent<Text>();
		Image itemIcon 				= _goItemFrame.transform.FindChild("itemicon").GetComponent<Image>();
		Image characterIcon 		= _goItemFrame.transform.FindChild("icon").GetComponent<Image>();
		GameObject goFriendship 	= _goItemFrame.transform.FindChild("Friendship").gameObject;
		GameObject goExp 			= _goItemFrame.transform.FindChild("Exp").gameObject;
		NUIButton btnPlus 			= _goItemFrame.transform.FindChild("plus").GetComponent<NUIButton>();
		NUIButton btnMinus 			= _goItemFrame.transform.FindChild("minus").GetComponent<NUIButton>();
		// Listeners are cleared first because this method runs each time an item is opened;
		// otherwise each opening would add another Plus and Minus handler.
		btnPlus.onClick.RemoveAllListeners();
		btnMinus.onClick.RemoveAllListeners();
		btnPlus.onClick.AddListener(() => { OnClickPlus(); });
		btnMinus.onClick.AddListener(() => { OnClickMinus(); });

		// A long press repeats Plus or Minus through UpdateLongTabPlus and UpdateLongTabMinus,
		// with TWEEN_DELAY passed as the timing value.
		OperateWhenLongTab operPlus = btnPlus.GetComponent<OperateWhenLongTab>();
		operPlus.SetButtonOperation(btnPlus, UpdateLongTabPlus, TWEEN_DELAY);
		OperateWhenLongTab operMinus = btnMinus.GetComponent<OperateWhenLongTab>();
		operMinus.SetButtonOperation(btnMinus, UpdateLongTabMinus, TWEEN_DELAY);

		_Friendship = goFriendship.GetComponent<Friendship>();

		_goItemFrame.SetActive(true);
		if (null == _stVirtualUnit)
		{
			_stVirtualUnit = _stBaseUnit.DeepCopy<STUnitData>();
            _iFixedVirtualExp = _stVirtualUnit.iExp;
		}
		switch ((eItemType)iItemType)
		{
			case eItemType.eExperience:
				_imgVirtualGage.gameObject.SetActive(true);
				goExp.SetActive(true);
				goFriendship.SetActive(false);
				txtExplain.gameObject.SetActive(true);

				// The level cap is iLevelRaise * 100 + 100, so 0 gives 100 and 1 gives 200. That
				// level's iMinExp is the experience at which OnClickPlus stops adding items.
				_expData 		= ExpManager.Get(_stVirtualUnit.iLevelRaise * 100 + 100);
				switch (_eType)
				{
					case E_SCENETYPE.SUCCESSION:
					case E_SCENETYPE.USEITEM:
						_iBaseCount = 0;
						break;
				}
				AppUI.SetText(_txtGainExp, TextManager.Get(20004).strText + "       0");
				break;

			case eItemType.eFriendShip:
				switch (_eType)
				{
					case E_SCENETYPE.SUCCESSION:
					case E_SCENETYPE.USEITEM:
						_iBaseCount = 0;
						break;
				}
				goExp.SetActive(false);
				goFriendship.SetActive(true);
				txtExplain.gameObject.SetActive(false);
				_Friendship.Execute(_stVirtualUnit, false, false);
				break;

			// Unlike the friendship case, this case leaves goFriendship's active state untouched.
			case eItemType.ePartnerKey:
				Debug.LogYellow("Key");
				_Friendship.Execute(_stVirtualUnit, false, false);
				goExp.SetActive(false);
				txtExplain.gameObject.SetActive(false);
                _iBaseCount = 0;
				break;
		}

		AppUI.SetItemImage(itemIcon, Defines.E_OBJECT_KIND.ITEM, _stItem.iImgId);
		AppUI.SetItemImage(characterIcon, Defines.E_OBJECT_KIND.UNIT, _stBaseUnit.iImgId);
		AppUI.SetText(txtComment, _iBaseCount.ToString());
		AppUI.SetText(txtTitle, _stVirtualUnit.GetName());

		// Shows the base level followed by the virtual unit's level, which differ once Plus has
		// raised the preview.
		AppUI.SetText(txtExplain, "<size=23><color=black>" + TextManager.Get(41).strText + "  " + _stBaseUnit.iLevel + " -> </color><color=red>" + _stVirtualUnit.iLevel + "</color></size>");

		AppUI.SetText(_txtItemName, _stItem.GetName());
		AppUI.SetText(_txtItemCount, TextManager.Get(20).strText + _stInven.iItemCount.ToString());
		AppUI.SetText(_txtExplanation, _stItem.GetDesc());
	}
	public void UpdateLongTabPlus()
	{
		OnClickPlus();
	}
	public void UpdateLongTabMinus()
	{
		OnClickMinus();
	}
	/// <summary>
	/// Adds one item of the current type to the pick and updates the virtual unit. It refreshes the
	/// Yes state, count label and inventory label at the end, even when nothing was added.
	/// </summary>
	public void OnClickPlus()
	{
		switch ((eItemType)_iItemType)
		{
			case eItemType.eExperience:
				{
					// When the base unit is already at its level cap, only a toast and a full
					// preview gauge are shown, and no item is taken.
					if(_stBaseUnit.iLevel == (_stBaseUnit.iLevelRaise * 100 + 100))
					{
						AppUI.Toast(TextManager.Get(20003).strText, 3, E_TOAST_TYPE.DEFAULT);
						_imgVirtualGage.fillAmount = 1.0f;
						_imgFrameVirtualGage.fillAmount = 1.0f;
					}
					else
					{
						_imgGage.gameObject.SetActive(false);
						_eButtonState = E_BUTTONSTATE.PLUS;

						// 인벤 계산
						if (0 < _stInven.iItemCount)
						{
							if (null != _stVirtualUnit)
							{
								// 아이템 소모 로직.. 
								if (_iFixedVirtualExp + (_stItem.iEffGetExperience * _iBaseCount) >= _expData.iMinExp)
								{
									//레벨 마스터 이상이 될 수 없음.
									int iAfterExp = _stBaseUnit.iExp + (_stItem.iEffGetExperience * _iBaseCount);
									// The preview is recomputed at the unchanged count, so the
									// gauge and labels still reflect the capped state.
									VirtualProductNextExp(_stVirtualUnit.iExp, iAfterExp, _expData.iMinExp);

									AppUI.Toast(TextManager.Get(20003).strText, 3, E_TOAST_TYPE.DEFAULT);
									_imgVirtualGage.fillAmount = 1.0f;
									_imgFrameVirtualGage.fillAmount = 1.0f;
								}
								else
								{
									// Taking the item from the inventory count here keeps the
									// picker and the item count label in step; Minus gives it
									// back.
									_iBaseCount++;
									_stInven.iItemCount--;

									int iAfterExp = _stBaseUnit.iExp + (_stItem.iEffGetExperience * _iBaseCount);
									VirtualProductNextExp(_stVirtualUnit.iExp, iAfterExp, _expData.iMinExp);
								}
							}
						}

						AppUI.SetText(_txtGainExp, TextManager.Get(20004).strText + "      " + (_stItem.iEffGetExperience * _iBaseCount));
					}
				}
				break;

			case eItemType.eFriendShip:
				{
					if (0 < _stInven.iItemCount)
					{
                        // The cap depends on the virtual unit's partner flag: weakness uses
                        // BEFORE_AI_KATTA_MAX and best uses AI_KATTA_MAX. For any other flag the
                        // cap stays 0, so a unit with 0 or more points gets no item.
                        int       iMaxFriendShip = 0;
                        if (_stVirtualUnit.iPartnerFlag == (int)USER_PARTY_STATE.weakness)
                        {
                            iMaxFriendShip = Define.BEFORE_AI_KATTA_MAX;
                        }
                        else if (_stVirtualUnit.iPartnerFlag == (int)USER_PARTY_STATE.best)
                        {
                            iMaxFriendShip = Define.AI_KATTA_MAX;
                        }

                        int       iRemainPoint = 0;       //숫자 ui전용
                        if(_stVirtualUnit.iFriendshipPnt < iMaxFriendShip)
                        {
                            _iBaseCount++;
                            _stInven.iItemCount--;

                            //아이템 효과 및 포인트 늘림
                            if (_stItem.iFriendShipType == _stVirtualUnit.iDataFriendshipType1)
                            {
                                iRemainPoint = _stItem.iEffGetFriendShipPoint1;
                            }
                            else if (_stItem.iFriendShipType == _stVirtualUnit.iDataFriendshipType2)
                            {
                                iRemainPoint = _stItem.iEffGetFriendShipPoint2;
                            }
                            else if (_stItem.iFriendShipType == Define.COMMON_ITEM_TYPE_ITEMUSE)
                            {
                                //공통타입이면은 무조건 2로 +
                                iRemainPoint = _stItem.iEffGetFriendShipPoint2;
                            }

                            // On overflow, only the part up to the cap is remembered. With cap
                            // 100, 90 points and a 20-point item, _iLossValue becomes 10 and the
                            // points become 110, and the check below then clamps them to 100.
                            if ( (_stVirtualUnit.iFriendshipPnt + iRemainPoint) > iMaxFriendShip && _stVirtualUnit.iFriendshipPnt <= iMaxFriendShip)
                            {
                                _iLossValue = iMaxFriendShip - _stVirtualUnit.iFriendshipPnt;
                            }
                            _stVirtualUnit.iFriendshipPnt += iRemainPoint;

                            _Friendship.Execute(_stVirtualUnit, false, false);
                        }

                        if (_stVirtualUnit.iFriendshipPnt >= iMaxFriendShip)
                        {
                            _stVirtualUnit.iFriendshipPnt = iMaxFriendShip;
                        }
					}
				}
				break;

			case eItemType.ePartnerKey:
				{
                    // Only one key can be picked. It sets the virtual unit's partner flag to none,
                    // and Minus sets it back to weakness.
                    if (_iBaseCount == 0)
                    {
                        _iBaseCount++;
                        _stVirtualUnit.iPartnerFlag = (int)USER_PARTY_STATE.none;
                        _Friendship.Execute(_stVirtualUnit, false, false);

                        _stInven.iItemCount--;
                    }
				}
				break;
		}

        _btnYes.interactable = 0 < _iBaseCount ? true : false;

		Text txtComment = _goItemFrame.transform.FindChild("count").GetComponent<Text>();
		AppUI.SetText(txtComment, _iBaseCount.ToString());
		AppUI.SetText(_txtItemCount, TextManager.Get(20).strText + _stInven.iItemCount.ToString());
	}

	/// <summary>
	/// Computes the target level for the virtual unit and starts the matching gauge animation. The
	/// target experience is _iFixedVirtualExp plus the item's experience times _iBaseCount. Levels
	/// are scanned from 1 up to the first whose [iMinExp, iMaxExp) band holds it, stopping at
	/// GetUnitMaxLevel. With bands 1 [0,100) and 2 [100,250), a target of 180 gives level 2.
	/// </summary>
	void VirtualProductNextExp(float fCurrentExp, float fNextExp, float fMaxExp)
	{
        // Any experience production still running from a previous response is stopped so it does
        // not drive the gauge during the preview.
        if (null != _routine)
        {
            StopCoroutine(_routine);
            _routine = null;
        }
		if (null != _stVirtualUnit)
		{
			STExperience stExp = new STExperience();

			int iNextLevel = 1;
			bool bBreak = false;
			while (false == bBreak)
			{
				ExpByteData.Param expData = ExpManager.Get(iNextLevel);
                stExp.iAfterExp = (_stItem.iEffGetExperience * _iBaseCount) + _iFixedVirtualExp;
				if (stExp.iAfterExp >= expData.iMinExp && stExp.iAfterExp < expData.iMaxExp)
				{
					iNextLevel = expData.iLevel;

					stExp.iAfterLevel = iNextLevel;
					stExp.iAfterLevelMaxExp = expData.iMaxExp;
					stExp.iAfterLevelMinExp = expData.iMinExp;

					bBreak = true;
				}
				else
				{
					iNextLevel++;
					if (ExpManager.GetUnitMaxLevel() <= iNextLevel)
					{
						iNextLevel = ExpManager.GetUnitMaxLevel();

						ExpByteData.Param maxExpData = ExpManager.Get(iNextLevel);
                        stExp.iAfterExp		  = (_stItem.iEffGetExperience * _iBaseCount) + _iFixedVirtualExp;
						bBreak = true;

						stExp.iAfterLevel = iNextLevel;
						stExp.iAfterLevelMaxExp = maxExpData.iMaxExp;
						stExp.iAfterLevelMinExp = maxExpData.iMinExp;
					}
				}
			}

			Text txtExplain = _goItemFrame.transform.FindChild("txtLevelChange").GetComponent<Text>();
            // This label uses the virtual unit's level from before this step; the coroutine
            // started below overwrites it with the new level.
            AppUI.SetText(txtExplain, string.Format("<size=23><color=black>{0}  {1} -> </color><color=red>{2}</color></size>",
                TextManager.Get(41).strText,
                _stBaseUnit.iLevel,
                _stVirtualUnit.iLevel));

            //기존 경험치량
            stExp.iBarLength = 126;
			// The before-values come from the virtual unit's current level and experience, so each
			// animation starts where the previous click left the gauge.
			stExp.iBeforeExp = _stVirtualUnit.iExp;
			stExp.iBeforeLevel = _stVirtualUnit.iLevel;

			ExpByteData.Param beforeData = ExpManager.Get(_stVirtualUnit.iLevel);
			stExp.iBeforeLevelMaxExp = beforeData.iMaxExp;
			stExp.iBeforeLevelMinExp = beforeData.iMinExp;

			stExp.lUnitSn = _stVirtualUnit.lUnitSn;

			Text txtShowLevel = _goLeft.transform.FindChild("Text").GetComponent<Text>();

            // The previous preview animation is stopped so two coroutines do not tween the same
            // gauges at once.
            if (null != _ctVirtualProduction)
            {
                StopCoroutine(_ctVirtualProduction);
                _routine = null;
            }

            switch (_eButtonState)
            {
                case E_BUTTONSTATE.PLUS:
                    _ctVirtualProduction = StartCoroutine(coProductionVirtualExp(stExp, txtShowLevel, txtExplain));
                    break;
                case E_BUTTONSTATE.MINUS:
                    _ctVirtualProduction = StartCoroutine(coProductionVirtualExpMinus(stExp, txtShowLevel, txtExplain));
                    break;
            }
		}
		else
		{
			AppUI.Toast("Error!!: Virtual unit was null!", 3, E_TOAST_TYPE.DEFAULT);
		}

		_btnYes.interactable = 0 < _iBaseCount ? true : false;
	}
    

	/// <summary>
	/// Moves the preview gauges up to the target and writes the new level and experience into the
	/// virtual unit. All the work happens before the single yield, within the frame it is started.
	/// </summary>
	IEnumerator coProductionVirtualExp(STExperience stExp, Text txtLevel, Text txtLevelDiff)
	{
		string strLevel = TextManager.Get(11).strText;

		if (null != _routine)
		{
			stExp = _stExp;
			_routine = null;
		}

		//기존 경험치량
		float fBeforeExpRatio = (float)(stExp.iBeforeExp - stExp.iBeforeLevelMinExp) / (float)(stExp.iBeforeLevelMaxExp - stExp.iBeforeLevelMinExp);
		_imgVirtualGage.fillAmount = fBeforeExpRatio;
		_imgFrameVirtualGage.fillAmount = fBeforeExpRatio;

		// When the level changes, the bar restarts from 0 and fills to the position inside the new
		// level's band, and the level label turns red.
		if (stExp.iBeforeLevel != stExp.iAfterLevel)
		{
			_imgVirtualGage.fillAmount = 0f;
			_imgFrameVirtualGage.fillAmount = 0f;

			AppUI.SetTextColor(txtLevel, Color.red);
			AppUI.SetText(txtLevel, strLevel + stExp.iAfterLevel);
			AppUI.SetText(txtLevelDiff, string.Format("<size=23><color=black>{0}  {1} -> </color><color=red>{2}</color></size>",
                TextManager.Get(41).strText,
                _stBaseUnit.iLevel, stExp.iAfterLevel));


            //종착점 표시
            float fAddExp   = (float)(stExp.iAfterExp - stExp.iAfterLevelMinExp) / (float)(stExp.iAfterLevelMaxExp - stExp.iAfterLevelMinExp);
            iTween.FillAmount(_imgVirtualGage.gameObject, iTween.Hash(
                "from", 0,
                "to", fAddExp,
                "speed", (1f / fAddExp),
                "time", 0.2f));

            iTween.FillAmount(_imgFrameVirtualGage.gameObject, iTween.Hash(
                "from", 0,
                "to", fAddExp,
                "speed", (1f / fAddExp),
                "time", 0.2f));

            // The fill amounts are also set to the end value directly, right after the tweens are
            // started.
            _imgVirtualGage.fillAmount = fAddExp;
            _imgFrameVirtualGage.fillAmount = fAddExp;

			_stVirtualUnit.iLevel = stExp.iAfterLevel;
			_stVirtualUnit.iExp = stExp.iAfterExp;
		}
		else
		{
			float fAddExp   = (float)(stExp.iAfterExp - stExp.iAfterLevelMinExp) / (float)(stExp.iAfterLevelMaxExp - stExp.iAfterLevelMinExp);

            iTween.FillAmount(_imgVirtualGage.gameObject, iTween.Hash(
				"from", fBeforeExpRatio,
                "to", fAddExp,
                "time", 0.2f));

            iTween.FillAmount(_imgFrameVirtualGage.gameObject, iTween.Hash(
                "from", fBeforeExpRatio,
                "to", fAddExp,
                "time", 0.2f));
			
			_stVirtualUnit.iExp = stExp.iAfterExp;
		}
        // When the target level reaches the cap, the labels show the cap level and both gauges
        // tween to full instead.
        if (stExp.iAfterLevel >= _stBaseUnit.iLevelRaise * 100 + 100)
        {
            AppUI.SetText(txtLevel, strLevel + (_stBaseUnit.iLevelRaise * 100 + 100));
            AppUI.SetText(txtLevelDiff, string.Format("<size=23><color=black>{0}  {1} -> </color><color=red>{2}</color></size>", TextManager.Get(41).strText, _stBaseUnit.iLevel, _stBaseUnit.iLevelRaise * 100 + 100));
            iTween.FillAmount(_imgVirtualGage.gameObject, iTween.Hash(
                "from", 0,
                "to", 1,
                "speed", 1.0f,
                "time", 0.2f));

            iTween.FillAmount(_imgFrameVirtualGage.gameObject, iTween.Hash(
                "from", 0,
                "to", 1,
                "speed", 1.0f,
                "time", 0.2f));
         }

		yield return null;
	}
	
	/// <summary>
	/// Moves the preview gauges down after a Minus and writes the target level and experience into
	/// the virtual unit.
	/// </summary>
	IEnumerator coProductionVirtualExpMinus(STExperience stExp, Text txtLevel, Text txtLevelDiff)
	{
		string strLevel = TextManager.Get(11).strText;

		if (null != _routine)
		{
			stExp = _stExp;
			_routine = null;
		}

		//기존 경험치량
		float fBeforeExpRatio = (float)(stExp.iBeforeExp - stExp.iBeforeLevelMinExp) / (float)(stExp.iBeforeLevelMaxExp - stExp.iBeforeLevelMinExp);
		_imgVirtualGage.fillAmount = fBeforeExpRatio;
		_imgFrameVirtualGage.fillAmount = fBeforeExpRatio;
		if (stExp.iAfterLevel != stExp.iBeforeLevel)
		{
			int iDownLevel = stExp.iBeforeLevel - stExp.iAfterLevel;
			iTween.FillAmount(_imgVirtualGage.gameObject, iTween.Hash(
				"from", _imgVirtualGage.fillAmount,
				"to", 0f,
				"time", 0.2f));

			iTween.FillAmount(_imgFrameVirtualGage.gameObject, iTween.Hash(
				"from", _imgFrameVirtualGage.fillAmount,
				"to", 0f,
				"time", 0.2f));
			// The 0.2 s pause happens only for a drop of exactly one level; larger drops go
			// straight on to the final tween.
			if (iDownLevel == 1)
				yield return new WaitForSeconds(0.2f);

            //종착점 표시
            float fRemoveExp = (float)(stExp.iAfterExp - stExp.iAfterLevelMinExp) / (float)(stExp.iAfterLevelMaxExp - stExp.iAfterLevelMinExp);
            iTween.FillAmount(_imgVirtualGage.gameObject, iTween.Hash(
                "from", 1,
                "to", fRemoveExp,
                "speed", (1f / fRemoveExp),
                "time", 0.2f));

            iTween.FillAmount(_imgFrameVirtualGage.gameObject, iTween.Hash(
				"from", 1,
				"to", fRemoveExp,
                "speed", (1f / fRemoveExp),
                        "time", 0.2f));

            _stVirtualUnit.iLevel = stExp.iAfterLevel;
			_stVirtualUnit.iExp = stExp.iAfterExp;

			AppUI.SetTextColor(txtLevel, Color.red);
			AppUI.SetText(txtLevel, strLevel + stExp.iAfterLevel);
			AppUI.SetText(txtLevelDiff, string.Format("<size=23><color=black>{0}  {1} -> </color><color=red>{2}</color></size>",
                TextManager.Get(41).strText,  _stBaseUnit.iLevel, stExp.iAfterLevel));
		}
		else
		{
			float fRemoveExp = (float)(stExp.iAfterExp - stExp.iAfterLevelMinExp) / (float)(stExp.iAfterLevelMaxExp - stExp.iAfterLevelMinExp);

			iTween.FillAmount(_imgVirtualGage.gameObject, iTween.Hash(
				"from", fBeforeExpRatio,
                "to", fRemoveExp,
                "time", 0.2f));

			iTween.FillAmount(_imgFrameVirtualGage.gameObject, iTween.Hash(
                "from", fBeforeExpRatio,
                "to", fRemoveExp,
                "time", 0.2f));

			_stVirtualUnit.iExp = stExp.iAfterExp;
		}

		yield return null;
	}

	/// <summary>
	/// Returns one picked item to the inventory count and undoes its effect on the preview. It does
	/// nothing but refresh the labels when the count is already 0.
	/// </summary>
	public void OnClickMinus()
	{
		_eButtonState = E_BUTTONSTATE.MINUS;

		Text txtComment = _goItemFrame.transform.FindChild("count").GetComponent<Text>();
		if (0 < _iBaseCount)
		{
			_iBaseCount--;
			_stInven.iItemCount++;
			switch ((eItemType)_iItemType)
			{
				case eItemType.eExperience:
                {
                    // The preview again ends at _iFixedVirtualExp plus the item's experience times
                    // the reduced count; the values computed here do not change that.
                    int iAfterExp = _stBaseUnit.iExp + (_stItem.iEffGetExperience * _iBaseCount);
					VirtualProductNextExp(_stBaseUnit.iExp, iAfterExp, _expData.iMinExp);

					AppUI.SetText(_txtGainExp, TextManager.Get(20004).strText + "      " + (_stItem.iEffGetExperience * _iBaseCount));
				}
				break;
				case eItemType.eFriendShip:
					{
						if (0 < _stInven.iItemCount)
						{
							int iRemainPoint = 0;
							if (_stItem.iFriendShipType == _stVirtualUnit.iDataFriendshipType1)
							{
                                iRemainPoint = _stItem.iEffGetFriendShipPoint1;
							}
							else if (_stItem.iFriendShipType == _stVirtualUnit.iDataFriendshipType2)
							{
								iRemainPoint = _stItem.iEffGetFriendShipPoint2;
							}
                            else if (_stItem.iFriendShipType == Define.COMMON_ITEM_TYPE_ITEMUSE)
                            {
                                iRemainPoint = _stItem.iEffGetFriendShipPoint2;
                            }

                            // If the last Plus was clamped at the cap, only the points it really
                            // added are removed, and then the stored amount is cleared.
                            if(_iLossValue > 0)
                            {
                                iRemainPoint = _iLossValue;
                                _iLossValue = 0;
                            }

							_stVirtualUnit.iFriendshipPnt -= iRemainPoint;
						}

						_Friendship.Execute(_stVirtualUnit, false, false);
					}
					break;

				case eItemType.ePartnerKey:
					{
						_stVirtualUnit.iPartnerFlag = (int)USER_PARTY_STATE.weakness;
                        _Friendship.Execute(_stVirtualUnit, false, false);
					}
					break;
			}
		}

		AppUI.SetText(txtComment, _iBaseCount.ToString());
		AppUI.SetText(_txtItemCount, TextManager.Get(20).strText + _stInven.iItemCount.ToString());
	}

	public void OnClickAikataPossiblePopupYes()
	{
		_goAikataPossiblePopup.SetActive(false);
	}

	/// <summary>
	/// Closes the picker and shows the real gauge again. A request is sent only in USEITEM with a
	/// count above 0. The inventory count lowered while picking is not restored here.
	/// </summary>
	public void OnClickYes()
	{
		_goItemFrame.SetActive(false);
		_imgGage.gameObject.SetActive(true);
        _imgVirtualGage.gameObject.SetActive(false);
		switch (_eType)
		{
            case E_SCENETYPE.SUCCESSION:
                break;
            case E_SCENETYPE.USEITEM:
            {
				if (0 < _iBaseCount)
				{
					switch ((eItemType)_iItemType)
					{
						case eItemType.eExperience:
							ProtoHandler._this.ReqUseItemUnit2(_stBaseUnit.lUnitSn, _stInven.lInventorySn, _iBaseCount);
							_iBaseCount = 0;
							break;

						case eItemType.eFriendShip:
							ProtoHandler._this.ReqUseItemUnit2(_stBaseUnit.lUnitSn, _stInven.lInventorySn, _iBaseCount);
							_iBaseCount = 0;
							break;
					
						// Unlike the other types, _iBaseCount is kept so ReturnStart can re-send
						// the same count after the popup.
						case eItemType.ePartnerKey:
						    _bRequestFriendshipItem = true;
						    ProtoHandler._this.ReqUseItemUnit2(_stBaseUnit.lUnitSn, _stInven.lInventorySn, _iBaseCount);
						    break;
					}
				}
				else
				{
					// With nothing picked, the level label is reset to white and the spinner is
					// hidden.
					Text txtBaseCount = _goLeft.transform.FindChild("Text").GetComponent<Text>();
					AppUI.SetTextColor(txtBaseCount, Color.white);
					_iBaseCount = 0;
					Loading.HideSpin(false);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Ends the experience production early. If it is still running, it is stopped and
	/// coLastProduction jumps to the final state. CoDirectEnd is then started only if no reference
	/// to one is held, and the reference is cleared either way.
	/// </summary>
	public void OnClickSkipProduction()
	{
        Loading.ShowSpin(false);
		if (null != _routine)
		{
			StopCoroutine(_routine);
			_routine = null;
			StartCoroutine(coLastProduction());
		}
        if(null == _routineDirectEnd)
            StartCoroutine(CoDirectEnd());
        _routineDirectEnd = null;
    }

	/// <summary>
	/// Snaps the gauges to the final state. For a final level of 5, it shows level 4 with a full
	/// bar, then after 0.2 s level 5 filled to its real ratio. Hiding _goSkipProduction at the end
	/// releases CoDirectEnd's wait loop.
	/// </summary>
	IEnumerator coLastProduction()
	{
		string strLevel = TextManager.Get(11).strText;
		Text txtLevel = _goLeft.transform.FindChild("Text").GetComponent<Text>();
		AppUI.SetTextColor(txtLevel, Color.white);

		AppUI.SetText(txtLevel, strLevel + (_stBaseUnit.iLevel - 1));
		_imgGage.fillAmount = 0.0f;
        iTween.FillAmount(_imgGage.gameObject, iTween.Hash(
            "from", 0,
            "to", 1,
            "time", 0.2f));

        yield return new WaitForSeconds(0.2f);
		ExpByteData.Param expData = ExpManager.Get(_stBaseUnit.iLevel);
		float fAddExp = (float)(_stBaseUnit.iExp - expData.iMinExp) / (float)(expData.iMaxExp - expData.iMinExp);
		_imgGage.fillAmount = 0f;

        iTween.FillAmount(_imgGage.gameObject, iTween.Hash(
            "from", 0,
            "to", fAddExp,
            "time", 0.2f));
		
		AppUI.SetText(txtLevel, strLevel + _stBaseUnit.iLevel);
		_imgLevelUp.gameObject.SetActive(false);

		_goSkipProduction.SetActive(false);

		yield return null;
	}

    /// <summary>
    /// Waits until the skip overlay is inactive, then shows the result popup with the unit name,
    /// the previous level and the response level. It depends on _res and _iPrevLevel being set by
    /// ResUseItemUnit2 first.
    /// </summary>
    IEnumerator CoDirectEnd()
    {
        while (_goSkipProduction.activeSelf)
            yield return null;
        string strContent = string.Format(TextManager.Get(13038).strText, _stBaseUnit.GetName(),_iPrevLevel,_res.UnitData.Level);
        PopupBoard.InstantiatePopup(gameObject, strContent, "PopupOK", false, Defines.E_POPUP.YES);
        Loading.HideSpin(false);
    }

    /// <summary>
    /// Handles the server's answer to ReqUseItemUnit2. It replaces the base unit with the returned
    /// data, rebuilds the item list, and starts the production for the used item type.
    /// </summary>
    public void ResUseItemUnit2(UseItemUnit2Res res)
    {
        _res = res;
        _bRequestFriendshipItem = false;
        STExperience stExp = new STExperience();
        STUnitData stAfterUnit = new STUnitData(res.UnitData);

        _iPrevLevel = _stBaseUnit.iLevel;
		// The production data is built from the old and new unit before _stBaseUnit is replaced,
		// because the old unit is read here.
		SharedData.SetExperienceData(ref stExp, _stBaseUnit, stAfterUnit, 126);
		STUnitData stBeforeUnit = _stBaseUnit;

        _stBaseUnit = stAfterUnit;

		if (null != SUnitManage._this)
		{
            // SUnitManage's selected cell is pointed at the new unit object, so that scene shows
            // the updated level and points.
            if(SUnitManage._this._stLastCellData != null)
                SUnitManage._this._stLastCellData.stUnit = _stBaseUnit;
		}

        // The two popup flags are carried over from the previous unit object to the new one
        // created from the response.
        _stBaseUnit.IsActiveSkillLvUpPopup_1 = stBeforeUnit.IsActiveSkillLvUpPopup_1;
        _stBaseUnit.IsActiveSkillLvUpPopup_2 = stBeforeUnit.IsActiveSkillLvUpPopup_2;

        Text txtBaseCount = null;

		int iCategory = 0;
		switch (_eType)
		{
			case E_SCENETYPE.SUCCESSION:
				iCategory = 3;
				break;
			case E_SCENETYPE.USEITEM:
				iCategory = 4;
				break;
		}
		// The list is rebuilt from SharedData instead of from the picker's counts.
		// notifyDataSetChanged receives false here, while coStart passes true.
		_listData.Clear();
		int iItemCount = SharedData.stInventoryList.tableInven.GetCount();
		List<STInventory> listInven = SharedData.stInventoryList.tableInven.GetList();

		for (int i = 0; i < iItemCount; i++)
		{
			if (listInven[i].GetItem().itemCategory == (ItemByteData.ItemCategory)iCategory)
			{
				EfficientAdapter.STData stData = new EfficientAdapter.STData();
				stData.stInventory = listInven[i];
				if (0 >= stData.stInventory.iItemCount)
					continue;

				_listData.Add(stData);
			}
		}

		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged(false);

		switch ((eItemType)_iItemType)
		{
			case eItemType.eExperience:
				txtBaseCount = _goLeft.transform.FindChild("Text").GetComponent<Text>();
				AppUI.SetTextColor(txtBaseCount, Color.white);
				// The skip overlay is shown while coWorkIncreaseExp animates the real gauge.
				// CoDirectEnd starts alongside and waits for that overlay to be hidden.
				_goSkipProduction.SetActive(true);
				_routine = StartCoroutine(ExperienceManager.coWorkIncreaseExp(stExp, _imgGage, _imgLevelUp, txtBaseCount, new object[] { _goSkipProduction }));
                _routineDirectEnd = StartCoroutine(CoDirectEnd());
                break;
			case eItemType.eFriendShip:
				_IsResponseSuccess = true;
				_cardFrame.SetInitFriendShipPnt(_stBaseUnit, stAfterUnit, _stBaseUnit.iPartnerFlag);
                _cardFrame.SetFriendShipPoint(stAfterUnit, true, false);
                EffectManager.instance.PlayEffect("f_rb_up", false, _cardFrame.transform.FindChild("card/Friendship").gameObject);
                break;

			case eItemType.ePartnerKey:
                _goRingFrame.SetActive(false);
                ShowAiKataPossiblePopup();
				_cardFrame.SetInitFriendShipPnt(_stBaseUnit, stAfterUnit, _stBaseUnit.iPartnerFlag);
                _cardFrame.SetFriendShipPoint(stAfterUnit, true, true);
				break;
		}

		// Dropping the preview copy makes the next ShowFrame copy the updated base unit.
		if (null != _stVirtualUnit)
			_stVirtualUnit = null;

        // When a friendship item brings the unit to maximum points, a popup lists six stats as
        // current ⇒ total. GetUnitTotalCapa is called before the getters that read the
        // SharedData._iTempUnit_* values.
        if (_iItemType == (int)eItemType.eFriendShip && _stBaseUnit.IsMaxFriendShipPoint())
        {
			string strExplain = TextManager.Get(1230).strText + "\n";
			SharedData.GetUnitTotalCapa(_stBaseUnit, false);
			float fAttack = _stBaseUnit.GetTotalUnitsCapa_Attack(SharedData._iTempUnit_AttackAdd);
			float fAccuracy = _stBaseUnit.GetTotalUnitsCapa_Accuracy(SharedData._iTempUnit_AccuracyAdd);
			float fHP = _stBaseUnit.GetTotalUnitsCapa_HP(SharedData._iTempUnit_HPAdd);
			float fHitstopReduction = _stBaseUnit.GetTotalUnitsCapa_HitstopReduction(SharedData._iTempUnit_HitstopReductionAdd);
			float fAccele = _stBaseUnit.GetTotalUnitsCapa_Accel(SharedData._iTempUnit_AccelAdd);
			float fCritical = _stBaseUnit.GetTotalUnitsCapa_CriticalPercent(SharedData._iTempUnit_CriticalAdd);

			string strValues = TextManager.Get(2500).strText + " " + _stBaseUnit.iAttack + " ⇒ <color=#00ffffff>" + (int)fAttack + "</color>" +
							   "\n" + TextManager.Get(2502).strText + " " + _stBaseUnit.iAccuracy + " ⇒ <color=#00ffffff>" + (int)fAccuracy + "</color>" +
							   "\n" + TextManager.Get(2501).strText + " " + _stBaseUnit.iCriticalPercent + " ⇒ <color=#00ffffff>" + (int)fCritical + "</color>" +
							   "\n" + TextManager.Get(2505).strText + " " + _stBaseUnit.iHealth + " ⇒ <color=#00ffffff>" + (int)fHP + "</color>" +
							   "\n" + TextManager.Get(2507).strText + " " + _stBaseUnit.iHitstopReduction + " ⇒ <color=#00ffffff>" + (int)fHitstopReduction + "</color>" +
							   "\n" + TextManager.Get(2509).strText + " " + _stBaseUnit.iAcceleration + " ⇒ <color=#00ffffff>" + (int)fAccele + "</color>";

			PopupBoard popup = PopupBoard.InstantiatePopup(gameObject, strExplain + strValues, null, false, Defines.E_POPUP.YES);
            popup.gameObject.name = "friendship200";
        }
    }

	/// <summary>
	/// Cancels the pick. The preview gauge and level label are reset if the gauge was showing, the
	/// virtual unit is discarded, and the inventory count goes back to the snapshot. It also
	/// disables Yes and zeroes the count.
	/// </summary>
	public void OnClickNo()
	{
		_imgGage.gameObject.SetActive(true);
		Text txtLevel = _goLeft.transform.FindChild("Text").GetComponent<Text>();
		if (_imgVirtualGage.fillAmount > 0.0f)
		{
			string strLevel = TextManager.Get(11).strText;
			_imgVirtualGage.fillAmount = 0f;
			_imgFrameVirtualGage.fillAmount = 0f;

			int iLevel = _stBaseUnit.iLevel;
			AppUI.SetText(txtLevel, strLevel + iLevel);
		}
		
        AppUI.SetTextColor(txtLevel, Color.white);
        if (null != _stVirtualUnit)
            _stVirtualUnit = null;

        _stInven.iItemCount = _iItemCount;
        _goItemFrame.SetActive(false);
        _goRingFrame.SetActive(false);
        _btnYes.interactable = false;
        _iBaseCount = 0;
    }

    IEnumerator coBack()
    {
        yield return null;
    }

	/// <summary>
	/// Clearing _IsResponseSuccess stops Update from driving the friendship production. SUCCESSION
	/// passes the last opened inventory entry back to the previous scene, which is null if no
	/// picker was opened.
	/// </summary>
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
        if(_IsResponseSuccess)
        {
            _IsResponseSuccess = false;
        }
		switch (_eType)
		{
			case E_SCENETYPE.SUCCESSION:
                App.sceneManager.BackScene(bHardwareBackButton, _stInven);
				break;

			case E_SCENETYPE.USEITEM:
				base.OnClickBack(bHardwareBackButton);
				break;
		}
	}

	/// <summary>
	/// Shuttle adapter for the item list. It keeps 11 recycled cell views, each 110 wide, and binds
	/// each to the STData at the position shown.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
	    public class STData
	    {
		    public bool        	    bCheck;
		    public STInventory      stInventory;
		    public bool             bUsed;
	    };

        /// <summary>
        /// Replaced by SetData with the owner's list, so changes to that list show up after
        /// notifyDataSetChanged.
        /// </summary>
        List<STData> _listData = new List<STData>();

	    public EfficientAdapter()
	    {

	    }

	    public void SetData(List<STData>  listData)
	    {
		    _listData = listData;
	    }

	    public override int getCount()
	    {
		    return _listData.Count;
	    }

        public override int getShuttleCount()
        {
            return 11;
        }

        public override float getShuttleWidth()
        {
            return 110f;
        }

        /// <summary>
        /// Loads the cell prefab only on the first call and keeps it in the caller's ref variable
        /// for later calls.
        /// </summary>
        public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SUnitManage/CellUseItem")).GetComponent<RectTransform>();
			}
			return rtProto;
		}

        /// <summary>
        /// Each clone is named "c" followed by its shuttle index.
        /// </summary>
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rtDuplicate = (RectTransform)Instantiate(rtProto);
            rtDuplicate.name = "c" + iShuttleIdx;
            return rtDuplicate;
        }

		/// <summary>
		/// iPosition indexes the shared list, so it must be below getCount.
		/// </summary>
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellUseItem cell = rtCell.GetComponent<CellUseItem>();

			cell.Enter(_listData[iPosition]);
			yield return null;
		}

		/// <summary>
		/// Lets the cell release its view state when it scrolls out.
		/// </summary>
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellUseItem cell = rtCell.GetComponent<CellUseItem>();
			cell.Leave();
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
			
		}
	}
}
