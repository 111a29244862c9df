/*
 * Binds one gatya bonus entry to a list cell. Enter shows the icon, the new badge and two lines of
 * bonus text, and grays and disables the button when the entry is not open. Out restores the
 * button and blanks the cell. Readed clears the new flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class CellGatyaList : MonoBehaviour
{
	public Button _btnCell;

	public Image _imgIcon;

	public Image _imgNew;

	public Text _text1;
	public Text _text2;

	[HideInInspector]
	public GatyaBonusByteData.Param _stGatya;

	public void Enter(GatyaBonusByteData.Param stGatya)
	{
		_stGatya = stGatya;
		// 등장하지 않았거나 심사중일 때
		if(false == _stGatya.bOpen)
		{
			_btnCell.interactable = false;
			AppUI.SetGrayColor(_btnCell.image);
		}
		_imgNew.enabled = _stGatya.bNew;
		AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/u{0}i.jpg", _stGatya.stShop.strImgId));
		TextManager.Data stTextData = TextManager.Get(_stGatya.iGatyaBonusId, TextManager.E_TYPE.GATYA_BONUS);
		AppUI.SetText(_text1, stTextData.strText);
		AppUI.SetText(_text2, stTextData.strText2);
	}

	public void Out()
	{
		_btnCell.interactable = true;
		AppUI.SetDefaultColor(_btnCell.image);
		AppUI.SetTransparence(_imgIcon);
		_imgIcon.enabled = false;
		AppUI.SetText(_text1, string.Empty);
		AppUI.SetText(_text2, string.Empty);
	}

	public void Readed()
	{
		// Clears the flag on the stored _stGatya and then syncs the badge to it.
		_stGatya.bNew = false;
		_imgNew.enabled = _stGatya.bNew;
	}

	public void AddListener(System.Func<RectTransform, bool> func)
	{
		// The callback gets this cell's RectTransform, and its bool result is ignored.
		GetComponent<Button>().onClick.AddListener(() =>
		                                           {
			func.Invoke(GetComponent<RectTransform>());
			return;
		}
		);
	}
}
