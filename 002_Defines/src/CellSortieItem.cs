/*
 * Fills one selectable item cell with the item's name, count, description and icon, and tints the
 * background red when checked or white otherwise. Each Set stores this cell in the static _this,
 * so it refers to whichever cell was filled last.
 */
using UnityEngine;
using UnityEngine.UI;


public class CellSortieItem : NUIObject
{
    public static CellSortieItem _this;

    public SItem.EfficientAdapter.STData _stData;

    public Image _imgIcon;
    public Text _txtName;
    public Text _txtDescribe;

    private enum E_ITEM_SORT
    {
        SPARE_PART,         //수리의 여유
		ENHANCED_ARMATURE,  //강화장갑
		PIERCING,           //철갑
		REPAIR_KIT,         //보수키트
    }

    public void Set(SItem.EfficientAdapter.STData stData)
    {
        _this = this;
        _stData = stData;
        // Names the object c plus the data index, for example c3.
        transform.name = "c" + stData.iIdx;

        ItemByteData.Param item = ItemManager.instance.Get(stData.stItem.iItemId);
        AppUI.SetText(_txtName, item.GetName() + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + stData.stItem.iItemCount);
        AppUI.SetText(_txtDescribe, item.GetDesc());
        SetColor(stData.bChecked);
        AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.ITEM, item.iImgId, false);        
    }

    public void SetColor(bool bChecked)
    {
        Image img = GetComponent<Image>();

        if(bChecked)
        {
            AppUI.SetColor(img, Color.red);
        }
        else
        {
            AppUI.SetColor(img, Color.white);
        }
    }
}
