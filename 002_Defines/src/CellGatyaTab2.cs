/*
 * Binds one shop entry to a tab cell. Enter fills the icon, the new badge, the name and the detail
 * text, and grays both the button and the icon when the entry is not open. Out undoes that state
 * and blanks the cell.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class CellGatyaTab2 : MonoBehaviour
{
	public Button _btnCell;

	public Image _imgIcon;

	public Image _imgNew;

	public Text _text1;
	public Text _text2;

	[HideInInspector]
	public ShopByteData.Param _stShop;

	public void Enter(ShopByteData.Param stShop)
	{
		_stShop = stShop;
		// 등장하지 않았거나 심사중일 때
		if(false == stShop.bOpen)
		{
			_btnCell.interactable = false;
			AppUI.SetGrayColor(_btnCell.image);
			AppUI.SetGrayColor(_imgIcon);
		}
		_imgNew.enabled = _stShop.bNew;
		AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/u{0}i.jpg", stShop.strImgId));
		AppUI.SetText(_text1, _stShop.GetTextName());
		AppUI.SetText(_text2, _stShop.GetTextDetail());
	}

	public void Out()
	{
		_btnCell.interactable = true;
		AppUI.SetDefaultColor(_btnCell.image);
		// The icon's color is restored before it is hidden, because Enter may have grayed it.
		AppUI.SetDefaultColor(_imgIcon);
		AppUI.SetTransparence(_imgIcon);
		_imgIcon.enabled = false;
		AppUI.SetText(_text1, string.Empty);
		AppUI.SetText(_text2, string.Empty);
	}

	public void AddListener(System.Func<RectTransform, bool> func)
	{
		GetComponent<Button>().onClick.AddListener(() =>
		                                           {
			func.Invoke(GetComponent<RectTransform>());
			return;
		}
		);
	}
}
