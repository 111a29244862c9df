/*
 * Per-menu disable flag; BaseRightWheel reads it for tags 14, 21 and 31 and shows a toast instead
 * of changing scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellMenuEX: MonoBehaviour
{
	public Button curMenuBtn;

	private bool disableMenu = false;			// X3 생방송때 메뉴 비활성화.

	public void disableMenuBtn() 
	{
		disableMenu = true;
		if( null != curMenuBtn )
		{
			curMenuBtn.interactable = true;
		}
	}

	public bool isDisableMenu()
	{
		return disableMenu;
	}
	
}
