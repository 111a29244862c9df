/*
 * Fills one inventory row from an inventory entry. The item definition is looked up by its id.
 * Event-buff items show a use button and fold the count into the name. All other items hide the
 * button and show the count in its own label. Out blanks the row, and AddListenerUse passes the
 * row itself to the click handler.
 */
using UnityEngine;
using ga.util;

public class CellPlayerItem : MonoBehaviour
{
	public UnityEngine.UI.Image _imgIcon;
	public UnityEngine.UI.Text _textName;
	public UnityEngine.UI.Text _textCount;
	public UnityEngine.UI.Text _textDesc;
	
	public UnityEngine.UI.Button _btnUse;
	public UnityEngine.UI.Text _textUse;
	
	[HideInInspector]
	public ItemByteData.Param _stItem;
	
	public void Enter( Defines.STInventory stInven )
	{
		_stItem = Singleton<ItemManager>.instance.Get(stInven.iItemId);

		switch( _stItem.itemCategory )
		{
		case ItemByteData.ItemCategory.eEventBuff:
			{
				_btnUse.gameObject.SetActive(true);

				// The count label is hidden because the count is appended to the name instead, for
				// example "Name× 3".
				_textCount.enabled = false;

				// 버튼 텍스트
				AppUI.SetText(_textUse, TextManager.Get(1111, TextManager.E_TYPE.TEXT).strText);
				// 아이템 이름
				AppUI.SetText(_textName, _stItem.GetName() + "× " + stInven.iItemCount);
			}
			break;
			
		default:
			{
				_btnUse.gameObject.SetActive(false);

				// The count label is switched back on because recycled rows may have hidden it for
				// an event-buff item.
				_textCount.enabled = true;
				
				
				// 아이템 이름
				AppUI.SetText(_textName, _stItem.GetName());

				// 아이템 개수
				AppUI.SetText(_textCount, "× " + stInven.iItemCount);
			}
			break;
		}
		
		// 아이템 설명
		AppUI.SetText(_textDesc, _stItem.GetDesc());
		
		// 아이템 이미지
		AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/it{0}.png", _stItem.iImgId), true);
	}
	
	public void Out()
	{
		AppUI.SetTransparence(_imgIcon);
		AppUI.SetText(_textName, string.Empty);
		AppUI.SetText(_textDesc, string.Empty);
	}
	
	public void AddListenerUse(System.Func<CellPlayerItem, bool> func, bool bUseTween = true)
	{
		_btnUse.onClick.AddListener(()=>
		{
			func(this);
		});
	}
}
