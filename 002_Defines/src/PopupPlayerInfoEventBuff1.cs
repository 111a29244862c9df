/*
 * Confirmation popup for using an event-buff item. ShowPopup opens it through the scene manager
 * with the tapped row as its parameter. PreStart takes that row, and Init fills in the buff name,
 * current stack, the count before and after one use, the item's detail text and the icon. Yes
 * shows a spinner, requests use of the inventory entry by serial number and closes. No just
 * closes.
 */
using UnityEngine;
using ga.util;
using UnityEngine.EventSystems;


public class PopupPlayerInfoEventBuff1 : NUIPopupScene
{
	public static PopupPlayerInfoEventBuff1 _this;

	public UnityEngine.UI.Image _imgItem;
	public UnityEngine.UI.Text _text10;
	public UnityEngine.UI.Text _text21;
	public UnityEngine.UI.Text _text22;
	public UnityEngine.UI.Text _text31;
	public UnityEngine.UI.Text _text32;
	public UnityEngine.UI.Text _text40;
	public UnityEngine.UI.Text _text50;

	public UnityEngine.UI.Button _btnYes;
	public UnityEngine.UI.Button _btnNo;
	
	private Defines.STInventory _stInven;

	public static PopupShop ShowPopup(GameObject goParent, CellPlayerItem cell, bool bIgnoreBackbutton = false)
	{
		PopupShop scene = App.sceneManager.AddPopup(goParent, "PopupPlayerInfoEventBuff1", null, bIgnoreBackbutton, cell).GetComponent<PopupShop>();
		return (scene);
	}
	
	public static void ClosePopup()
	{
		App.sceneManager.BackScene();
	}
	
	public override bool OnPreDestroy()
	{
		DestroyImmediate(gameObject);
		return (true);
	}
	
	public override void PreStart(params object[] aoParam)
	{
		base.PreStart(aoParam);
		
		_this = this;
		
		// aoParam[0] must be the CellPlayerItem handed over by ShowPopup.
		CellPlayerItem cell = (CellPlayerItem)aoParam[0];
		Init(cell);
	}
	
	public virtual void Init(CellPlayerItem cell)
	{
		ItemByteData.Param item = cell._stItem;

		// 텍스트 표시
		_stInven = SharedData.stInventoryList.GetByItemId(item.iId);
		// The item's effect value is used as the event buff id.
		EventBuffByteData.Param eb = EventBuffManager.Get(item.iEffectValue);

		string strUnit = TextManager.Get(7, TextManager.E_TYPE.TEXT).strText;

		// 제목
		TextManager.Data textTitle = TextManager.Get(1112, TextManager.E_TYPE.TEXT);
		AppUI.SetText(_text10, textTitle);

		// 중첩
		int iCount = _stInven.iItemCount;
		AppUI.SetText(_text21, eb.GetName());
		AppUI.SetText(_text22, iCount + strUnit);

		// 시간
		TextManager.Data textTimeTitle = TextManager.Get(8020, TextManager.E_TYPE.TEXT);
		AppUI.SetText(_text31, textTimeTitle.strText);
		// For example, a count of 3 reads "3{unit}->2{unit}", the stack left after one use.
		AppUI.SetText(_text32, iCount + strUnit + "->" + (iCount - 1) + strUnit);
		
		// 효과
		AppUI.SetText(_text40, item.GetDetail());
		
		// 안내 멘트
		AppUI.SetText(_text50, TextManager.Get(1113, TextManager.E_TYPE.TEXT).strText);
		
		// 아이템 이미지
		AppUI.SetImageByLocal(_imgItem.gameObject, string.Format("img/it{0}.png", item.iImgId), true);
		
		// 버튼 글자 설정
		TextManager.Data textYes = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
		// Each button's label is the Text on its first child.
		UnityEngine.UI.Text textBtnYes = _btnYes.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
		AppUI.SetText(textBtnYes, textYes);
		
		TextManager.Data textNo = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
		UnityEngine.UI.Text textBtnNo = _btnNo.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
		AppUI.SetText(textBtnNo, textNo);
	}
	
	public virtual void OnClickYes()
	{
		Loading.ShowSpin(false);
		ProtoHandler._this.ReqUseItem(_stInven.lInventorySn);
		// Closes right after sending the request, without waiting for the reply.
		App.sceneManager.BackScene();
	}
	
	public virtual void OnClickNo()
	{
		App.sceneManager.BackScene(false);
	}
}
