/*
 * Shows one row of an item list. Enter shows the item's name, its count followed by a suffix text,
 * and the checked colour, then starts a coroutine that draws the icon after a fixed delay.
 * SetColor tints the row red when checked and white otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cellSuccessionItem : MonoBehaviour
{
	public SuccessionItemUse.EfficientAdapter.STData _stData = null;

	// ui
	public UnityEngine.UI.Image _imgCell;
	public UnityEngine.UI.Image _imgIcon;
	public UnityEngine.UI.Text _txtName;
	public UnityEngine.UI.Text _txtCount;
	public UnityEngine.UI.Button _btnCell;

	public UnityEngine.UI.Text _txtExplanation;
	public UnityEngine.UI.Text _txtNokori;

	// ListView Cell 설정
	public void Enter(SuccessionItemUse.EfficientAdapter.STData stData)
	{
		_stData = stData;
		// Looks the item up by the inventory entry's item id, and the row's name comes from that
		// record.
		ItemByteData.Param paramItem = ItemManager.instance.Get(stData.stInventory.iItemId);
		AppUI.SetText(_txtName, paramItem.GetName());
		AppUI.SetText(_txtNokori, TextManager.Get(18005).strText);
		AppUI.SetText(_txtCount, stData.stInventory.iItemCount.ToString() + TextManager.Get(18006).strText);
		
		this.SetColor(stData.bCheck);
		StartCoroutine(coImage());
		return;
	}
	
	IEnumerator coImage()
	{
		// Waits DRAW_ICON_TIME_IN_LIST seconds and then reads _stData. If Enter runs again on this
		// row in the meantime, the newer item's icon is drawn.
		yield return new WaitForSeconds(Defines.Define.DRAW_ICON_TIME_IN_LIST);
		AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.ITEM, _stData.stInventory.iItemId, false);
		yield return null;
	}

	public void SetColor(bool bChecked)
	{
		var col = bChecked ? Color.red : Color.white;
		// Tints the Image on the row's own GameObject rather than the _imgCell field.
		AppUI.SetColor( this.GetComponent<UnityEngine.UI.Image>(), col );
		return;
	}
	
	public void AddListener(System.Func <RectTransform,bool> func)
	{
		return;
    }

}
