/*
 * Draws one item in the unit item list and decides whether it can be used on
 * SUnitUseItem._this._stBaseUnit. Category-5 items whose friendship type matches neither of the
 * unit's types and isn't the common type are dimmed and only raise a popup when clicked. Item 6000
 * and some items for units with iPartnerFlag 0 are disabled. A click opens ShowRingFrame for 6000
 * and ShowFrame for everything else.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class CellUseItem : MonoBehaviour
{
	public SUnitUseItem.EfficientAdapter.STData _stData;
	public Text _txtName;
	public Image _imgIcon;
	public Text _txtExplanation;
	public ItemByteData.Param _itemData;

	static string _str20;
	bool _IsDiffType;

	public void Enter(SUnitUseItem.EfficientAdapter.STData stData)
	{
		if (string.IsNullOrEmpty(_str20))
		{
			_str20 = TextManager.Get(20).strText;
		}

		_stData = stData;
		ItemByteData.Param item = ga.util.Singleton<ItemManager>.instance.Get(stData.stInventory.iItemId);
		STInventory inven = stData.stInventory;
		_itemData = item;

		AppUI.SetText(_txtName, item.GetName() + _str20 + inven.iItemCount);
		AppUI.SetText(_txtExplanation, item.GetDesc());
		AppUI.SetItemImage(_imgIcon, E_OBJECT_KIND.ITEM, item.iImgId);

		// The category comes from the id: 512 gives 5. Four-digit ids are divided again, so 5120
		// gives 51 and then 5, and 6000 gives 60 and then 6.
		int iItemType = _stData.stInventory.iItemId/100;
		if (iItemType > 10)
			iItemType /= 10;

		if (iItemType == 5)
		{
			int iTypeM = SUnitUseItem._this._stBaseUnit.iDataFriendshipType1;
			int iTypeS = SUnitUseItem._this._stBaseUnit.iDataFriendshipType2;
			if (iTypeM != _itemData.iFriendShipType && iTypeS != _itemData.iFriendShipType && _itemData.iFriendShipType != Define.COMMON_ITEM_TYPE_ITEMUSE)
			{
				// Colours and _IsDiffType are written in every branch, so nothing from an earlier
				// Enter carries over.
				ColorBlock cb				= GetComponent<Button>().colors;
				cb.normalColor				= new Color32(139, 120, 120, 255);
				cb.pressedColor				= new Color32(139, 120, 120, 255);
				cb.highlightedColor			= new Color32(139, 120, 120, 255);
				GetComponent<Button>().colors	= cb;

				_IsDiffType					= true;
			}
			else
			{
				ColorBlock cb				= GetComponent<Button>().colors;
				cb.normalColor				= new Color32(255, 255, 255, 255);
				cb.pressedColor				= new Color32(200, 200, 200, 255);
				cb.highlightedColor			= new Color32(245, 245, 245, 255);
				GetComponent<Button>().colors	= cb;

				_IsDiffType					= false;
			}
		}
		else
		{
			ColorBlock cb				= GetComponent<Button>().colors;
			cb.normalColor				= new Color32(255, 255, 255, 255);
			cb.pressedColor				= new Color32(200, 200, 200, 255);
			cb.highlightedColor			= new Color32(245, 245, 245, 255);
			GetComponent<Button>().colors	= cb;

			_IsDiffType					= false;
		}

		// Item 6000 is disabled when iPartnerFlag is 0 or more, or when friendship points are
		// below 10000. The later checks never enable 6000, so in any other case it keeps its
		// previous interactable state.
		if((0 <= SUnitUseItem._this._stBaseUnit.iPartnerFlag && stData.stInventory.iItemId == 6000)
		   ||
		   (SUnitUseItem._this._stBaseUnit.iFriendshipPnt < 10000 && stData.stInventory.iItemId == 6000))
		{
			ButtonInteractable(false);
		}

		// This test uses iItemId/100 directly, so only ids 500–599 match, not the four-digit ids
		// folded to 5 above.
		if((SUnitUseItem._this._stBaseUnit.iPartnerFlag == 0 && stData.stInventory.iItemId/100 == 5)
			||
			SUnitUseItem._this._stBaseUnit.iPartnerFlag == 0 && _itemData.iFriendShipType == Define.COMMON_ITEM_TYPE_ITEMUSE)
		{
			ButtonInteractable(false);
		}
		else if(stData.stInventory.iItemId != 6000)
		{
			ButtonInteractable(true);
		}
	}

	void ButtonInteractable(bool b)
	{
		GetComponent<Button>().interactable = b;
	}

	public void OnClickUse()
	{
		int iItemType = _stData.stInventory.iItemId/100;
		if (iItemType > 10)
			iItemType /= 10;

		// _IsDiffType comes from the last Enter. Mismatched items show text 13046 in a popup named
		// diffPopup instead of opening a frame.
		if (!_IsDiffType)
		{
			if(_stData.stInventory.iItemId != 6000)
			{
				SUnitUseItem._this.ShowFrame(_stData.stInventory, iItemType);
			}
			else
			{
				SUnitUseItem._this.ShowRingFrame(_stData.stInventory, iItemType);
			}
		}
		else
		{
            PopupBoard dlg = PopupBoard.InstantiatePopup(SUnitUseItem._this.gameObject, TextManager.Get(13046).strText);
			dlg.name = "diffPopup";
		}
	}

	public void Leave()
	{

	}

	public void SetColor(bool bChecked)
	{
		if (bChecked)
		{
			AppUI.SetColor(GetComponent<Image>(), new Color(0f, 1f, 0f, 1f));
		}
		else
		{
			AppUI.SetColor(GetComponent<Image>(), new Color(1f, 1f, 1f, 1f));
		}
	}
}
