/*
 * Drives one recycled row of the shop list. Enter takes a shop entry, picks the row background and
 * fills texts and icons through DrawCell. Out clears the images before the row is reused.
 * Premium-account rows load a localized picture asynchronously, so their drawing happens in
 * OnCompleteSprite instead of in Enter. All cells share the static sprite array. Update refreshes
 * the premium days-left text every frame from _stPremium, which Enter fills.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Defines;


	public class CellShop : MonoBehaviour
	{
		public GameObject	_goOnOff = null;
		public Text			_textName = null;
		public Text			_textDesc;

		public Text			_textMoney = null;
		public Image		_imgItem = null;
		public Image		_imgPriceType = null;
		public Image		_imgEvent = null;
		public Image		_imgSoldOut = null;
		public Image		_imgAlreadyUsingPremium = null;
		public Text			_txtAlreadyUsingPremium = null;

		public GameObject   _goEventTime;
		public Text         _textEventTime = null;

		public GameObject	_goRemainCnt;
		public Text			_textRemainCnt = null;

		public RectTransform _rtPriceType = null;

		public ShopByteData.Param	_stShopData = null;

		public STPremiumFlag		_stPremium = null;

		/// <summary>
		/// Shared by every CellShop: slot 0 is the plain cell background and is loaded once by the
		/// first Awake. Slot 1 is overwritten by each premium picture load.
		/// </summary>
		static Sprite[]		_asprCell = null;

		void Awake() {
			// The null check means only the first instance loads the sprite. Later instances reuse
			// it.
			if(null == _asprCell) {
				_asprCell = new Sprite[2];
				_asprCell[0] = AppUI.LoadSprite("img/common/cell1");
			}
		}

		// Update is called once per frame
		void Update () {
			SetTime();
		}

		void SetTime()
		{
			if(null == _stPremium)
			{
				return;
			}

			// Only a positive premium id counts as an active premium. Otherwise the text is left
			// as it was.
			if(0 < _stPremium.iPremiumId)
			{
				// Remaining time is expiry minus the shared server clock, in ticks. Day.Days
				// truncates, so 36 hours left shows 1 and anything under a day shows 0.
				long DeltaTime = _stPremium.dExpireTime.Ticks - SharedData.lServerTimeTick;
				TimeSpan Day = new TimeSpan(DeltaTime);
				AppUI.SetText(_txtAlreadyUsingPremium, string.Format(TextManager.Get(8601, TextManager.E_TYPE.TEXT).strText, Day.Days));
			}
		}

		void OnCompleteSprite(Sprite sprite, System.Object obj)
		{
			// Unity's overloaded equality makes this false once the component has been destroyed,
			// so a load that finishes after the row is gone does nothing.
			if(null != this)
			{
				_asprCell[1] = sprite;
				GetComponent<Image>().sprite = _asprCell[1];
				GetComponent<Image>().SetNativeSize();

				// A premium the player already uses gets the owned marker, is grayed and cannot be
				// clicked. The else branch undoes all three, because the row may be recycled from
				// such an item.
				if(true == _stShopData.IsUsingPremium)
				{
					_imgAlreadyUsingPremium.gameObject.SetActive(true);
					GetComponent<Button>().interactable = false;
					AppUI.SetGrayColor(GetComponent<Image>());
				}
				else
				{
					_imgAlreadyUsingPremium.gameObject.SetActive(false);
					GetComponent<Button>().interactable = true;
					AppUI.SetDefaultColor(GetComponent<Image>());
				}

				DrawCell();
			}
		}

		public void Enter(ShopByteData.Param stShop) {
			_stShopData = stShop;
			
			// The premium record is looked up only for items the player already uses. SetTime
			// stays idle while _stPremium is null.
			if(true == _stShopData.IsUsingPremium && true == SharedData.tablePremiumInfo.GetDictionary().ContainsKey(_stShopData.iObjectId))
			{
				SharedData.tablePremiumInfo.GetDictionary().TryGetValue(_stShopData.iObjectId, out _stPremium);
			}
			if(true == _stShopData.IsSoldOut) {
				_imgSoldOut.gameObject.SetActive(true);
			}
			else {
				_imgSoldOut.gameObject.SetActive(false);
			}

			// Premium accounts hide _goOnOff and wait for the "premium_{id}_{language}.jpg" load.
			// DrawCell runs in the callback, so those rows stay unfilled until the load completes.
			if(Defines.E_OBJECT_KIND.PREMIUM_ACCOUNT == _stShopData.eObjectKind)
			{
				_goOnOff.SetActive(false);
				string ImageName = App.language.GetLowerText();
				AppUI.LoadSpriteByLocal(
					string.Format("premium_{0}_{1}.jpg", stShop.iObjectId, ImageName), OnCompleteSprite, null,
						0.5f, 0.5f);
			}
			else
			{
				_goOnOff.SetActive(true);
				GetComponent<Image>().sprite = _asprCell[0];
				DrawCell();
			}
		}

		void DrawCell()
		{
			// With no bonus the name reads "{name} {text20} {count}{text7}". With a count of 10
			// and a bonus of 2, the else branch reads "{name} {text20} 10{text7} + 2{text7}".
			// Argument {4} is the unit text, which is reused for both numbers.
			if(0 == _stShopData.iCountBonus) {
				AppUI.SetText(_textName, string.Format("{0} {1} {2}{3}",
					_stShopData.GetTextName(), TextManager.Get(20, TextManager.E_TYPE.TEXT).strText, _stShopData.iObjectCount, TextManager.Get(7, TextManager.E_TYPE.TEXT).strText));
			}
			else{
				AppUI.SetText(_textName, string.Format("{0} {1} {2}{4} + {3}{4}",
					_stShopData.GetTextName(), TextManager.Get(20, TextManager.E_TYPE.TEXT).strText, _stShopData.iObjectCount, _stShopData.iCountBonus, TextManager.Get(7, TextManager.E_TYPE.TEXT).strText));
			}

			AppUI.SetText(_textDesc, _stShopData.GetTextList());
			// Prefers the language-specific image "img/{id}_{lang}.png" and passes "img/{id}.png"
			// as the second path.
			AppUI.SetImageByLocal_Ex(_imgItem.gameObject, string.Format("img/{0}_{1}.png", _stShopData.strImgId, App.language.GetLowerText()), string.Format("img/{0}.png", _stShopData.strImgId));

			// Formats the price with grouping and no decimals, so 1200 becomes "1,200" in cultures
			// that use commas. The CASH case replaces this with the store price string.
			string szShopMoney = _stShopData.fPrice.ToString("n0");
			switch(_stShopData.ePriceType) {
			case Defines.E_OBJECT_KIND.TAMAHAGANE:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, "img/icon_th.png");
				break;
			case Defines.E_OBJECT_KIND.TAMAHAGANE_PAID:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, string.Format("img/icon_th2_{0}.png", App.language.GetLowerText()));
				break;
			case Defines.E_OBJECT_KIND.FP:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, "img/icon_fp.png");
				break;
			case Defines.E_OBJECT_KIND.FAME:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, "img/icon_fame.png");
				break;
			case Defines.E_OBJECT_KIND.EVENT_POINT:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, "img/icon_ep.png");
				break;
			case Defines.E_OBJECT_KIND.CASH:
				// Cash prices show no currency icon, only the text from the in-app purchase
				// manager looked up by market id.
				AppUI.SetTransparence(_imgPriceType);
				szShopMoney = LocalIAPMgr._this.getGoodsCost(_stShopData.strMarketId);
				break;
			case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, string.Format("img/icon_ug{0}.png", _stShopData.iPriceItemID));
				break;
			case Defines.E_OBJECT_KIND.MATERIAL:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, "img/icon_mat.png");
				break;
			case Defines.E_OBJECT_KIND.GATYA_TICKET:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, "img/icon_milscr.png");
				break;
			case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, "img/icon_ssrgt.png");
				break;
			case Defines.E_OBJECT_KIND.ITEM:
				AppUI.SetImageByLocal(_imgPriceType.gameObject, string.Format("img/chit{0}.png", _stShopData.iPriceItemID));
				break;
			}

			AppUI.SetText(_textMoney, szShopMoney);

			// The event badge is placed only when an event image id is set. Otherwise it is made
			// transparent.
			if(0 < _stShopData.iImgEventId) {
				// 이벤트 이미지 위치
				Vector2 anchoredPosition = _imgEvent.rectTransform.anchoredPosition;
				Vector2 anchor = _imgEvent.rectTransform.pivot;

				switch(_stShopData.ePriceType)
				{
				// For TAMAHAGANE prices the badge starts where the name text ends, with a left
				// pivot. Every other price type pins it right-aligned at x = 257.
				case Defines.E_OBJECT_KIND.TAMAHAGANE:
					anchoredPosition.x = _textName.rectTransform.anchoredPosition.x + _textName.preferredWidth;
					anchor.x = 0f;
					break;
				default:
					anchoredPosition.x = 257f;
					anchor.x = 1f;
					break;
				}

				_imgEvent.rectTransform.pivot = anchor;
				_imgEvent.rectTransform.anchoredPosition = anchoredPosition;

				AppUI.SetImageByLocal(_imgEvent.gameObject, string.Format("img/shopevent{0}_{1}.png", _stShopData.iImgEventId, App.language.GetLowerText()));
			}
			else {
				AppUI.SetTransparence(_imgEvent);
			}

			// 이벤트 시간 제한

			switch( _stShopData.eObjectKind)
			{
			// An event buff shows the time-limit label only if the buff exists and some entry in
			// the shared event-buff table has a skill group matching its skill id. The break on a
			// null buff leaves _goEventTime as it was.
			case Defines.E_OBJECT_KIND.EVENT_BUFF :
				EventBuffByteData.Param buff = EventBuffManager.Get(_stShopData.iObjectId);

				if(null == buff) break;

				Defines.STEventBuffData find = SharedData.tableEventBuff.GetList().Find((listbuff) => {
					return listbuff.iSkillGroupId == buff.iSkillID;
				});

				if( null != find)
				{
					_goEventTime.SetActive(true);
					_textEventTime.text = TextManager.Get(5012, TextManager.E_TYPE.TEXT).strText;
				}
				else
				{
					_goEventTime.SetActive(false);
				}
				break;

			case Defines.E_OBJECT_KIND.BUFFPACKAGE :
				if(null != _stShopData.stEventBuff)
				{
					_goEventTime.SetActive(true);
					_textEventTime.text = TextManager.Get(5012, TextManager.E_TYPE.TEXT).strText;
				}
				else
				{
					_goEventTime.SetActive(false);
				}
				break;

			default:
				_goEventTime.SetActive(false);
				break;
			}
			
			// The remaining-purchase label appears only for a positive count. Zero or negative
			// hides it.
			if(0 < _stShopData.iRemainCnt){
				_goRemainCnt.SetActive(true);
				AppUI.SetText(_textRemainCnt, string.Format(TextManager.Get(8052, TextManager.E_TYPE.TEXT).strText, _stShopData.iRemainCnt));
			}
			else{
				_goRemainCnt.SetActive(false);
			}
		}

		/// <summary>
		/// Clears the images and the remaining-count label so that a recycled row shows nothing
		/// from its previous item.
		/// </summary>
		public void Out() {
			AppUI.SetTransparence(_imgItem);
			AppUI.SetTransparence(_imgPriceType);
			AppUI.SetTransparence(_imgEvent);
			
			_goRemainCnt.SetActive(false);
		}

		/// <summary>
		/// The listener passes this row's RectTransform to the callback. Each call adds another
		/// listener and does not remove earlier ones. The callback's bool result is ignored.
		/// </summary>
		public void AddListener(System.Func<RectTransform, bool> func) {
			GetComponent<Button>().onClick.AddListener(() => {
				func(GetComponent<RectTransform>());
			});
		}
	}
