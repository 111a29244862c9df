/*
 * Shows one fuel inventory item in a popup list. Enter fills the icon, name, owned count and
 * needed count. Out blanks the texts, makes the icon transparent and hides the background so the
 * cell can stand empty. AddListener passes the cell itself to the click callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellFuelList : NUIObject
{
	public	Image	_imgItem;
	public	Text	_txtItemName;
	public	Text	_txtItemCnt;
	public	Text	_txtNeedCnt;
	public	PopupFuelList.EfficientAdapter.STData	_stData;

	public		void		Enter(PopupFuelList.EfficientAdapter.STData stData)
	{
		_stData		= stData;

		// Re-enables the background in case an earlier Out hid it.
		GetComponent<Image>().enabled						= true;

		AppUI.SetItemImage(_imgItem, (Defines.E_OBJECT_KIND)stData.stInven.iObjectKind, stData.stInven.iItemId, false, 0);

		string			strName		= string.Empty;
		SharedData.GetObjectName((Defines.E_OBJECT_KIND)stData.stInven.iObjectKind, stData.stInven.iItemId, out strName);

		AppUI.SetText(_txtItemName, strName);
		// The count text is a label string with the item count appended directly after it.
		AppUI.SetText(_txtItemCnt,TextManager.Get(20).strText + stData.stInven.iItemCount);
		// The needed count is written only when it is positive. Otherwise the text keeps its
		// earlier value, for example empty after Out.
		if (0<_stData.iNeedFuelTankCnt)
		{
			AppUI.SetText(_txtNeedCnt, TextManager.Get(1227).strText + " " + stData.iNeedFuelTankCnt);
		}
	}

	public		void		Out()
	{
		GetComponent<Image>().enabled							= false;

		AppUI.SetTransparence(_imgItem);
		AppUI.SetText(_txtItemName, string.Empty);
		AppUI.SetText(_txtItemCnt, string.Empty);
		AppUI.SetText(_txtNeedCnt, string.Empty);
	}

	public		void		AddListener(System.Func<CellFuelList, bool> func)
	{
		// Each call adds another listener.
		Button			btn							= this.transform.GetComponent<Button>();
		btn.onClick.AddListener
		(
			delegate()
			{
				func(this);
			}
		);
	}
}
