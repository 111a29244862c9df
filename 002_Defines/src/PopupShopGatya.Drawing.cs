using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bonus gacha popup's bottom rows: the price of one draw and the player's holdings of its
/// currency before and after it. Yes is open only while the chosen level has draws left.
/// </summary>
public partial class PopupShopGatya
{
	void Draw(int iSound)
	{
		ShopByteData.Param stShop = _GatyaBonus.stShop;
		int iMoney = PopupShop.GetMoney(stShop);
		int iPrice = (int)stShop.fPrice;

		AppUI.SetText(_textBottom12, iPrice.ToString("n0"));
		AppUI.SetText(_textBottom22, iMoney.ToString("n0") + "->" + (iMoney - iPrice).ToString("n0"));

		_btnYes.interactable = (1 == iSound);
	}
}
