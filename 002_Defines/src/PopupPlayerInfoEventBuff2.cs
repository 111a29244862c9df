/*
 * Asks the player to confirm using one event-buff item and sends the use request on Yes. ShowPopup
 * passes the tapped CellPlayerItem as the popup parameter, PreStart reads it back as aoParam[0],
 * and Init fills the texts from it and stores the inventory entry that OnClickYes later uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupPlayerInfoEventBuff2 : NUIPopupScene
{
    public static PopupPlayerInfoEventBuff2 _this;

    public Text _text40;
    public Text _text50;
    public Button _btnYes;
    public Button _btnNo;

    /// <summary>
    /// Inventory entry for the item, kept from Init so OnClickYes can send its serial number.
    /// </summary>
    Defines.STInventory _stInven;

    public static PopupShop ShowPopup(GameObject goParent, CellPlayerItem cell, bool bIgnoreBackbutton = false)
    {
        GameObject goPop = App.sceneManager.AddPopup(goParent, "PopupPlayerInfoEventBuff2", null, bIgnoreBackbutton, cell).gameObject;
        return (goPop.GetComponent<PopupShop>());
    }

    public static void ClosePopup()
    {
        App.sceneManager.BackScene();
    }

    public override bool OnPreDestroy()
    {
        DestroyImmediate(this.gameObject);
        return true ;
    }

    public override void PreStart(params object[] aoParam)
    {
        base.PreStart(aoParam);

        _this = this;

        CellPlayerItem cell = (CellPlayerItem)aoParam[0];
        Init(cell);
    }

    public virtual void Init(CellPlayerItem cell)
    {
        ItemByteData.Param item = cell._stItem;

        _stInven = SharedData.stInventoryList.GetByItemId(item.iId);
        EventBuffByteData.Param eventBuff = EventBuffManager.Get(item.iEffectValue);
        
        int count = _stInven.iItemCount;

        string message = string.Format(TextManager.Get(1114, TextManager.E_TYPE.TEXT).strText, eventBuff.GetName());
        // The second text receives the buff name, the current count and the count left after one
        // use, for example 3 and 2.
        string message2 = string.Format(TextManager.Get(1115, TextManager.E_TYPE.TEXT).strText, eventBuff.GetName(), count, count - 1);
        AppUI.SetText(_text40, message);
        AppUI.SetText(_text50, message2);

        TextManager.Data dataYes = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
        AppUI.SetText(_btnYes.transform.GetChild(0).GetComponent<Text>(), dataYes);
        TextManager.Data dataNo = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
        AppUI.SetText(_btnNo.transform.GetChild(0).GetComponent<Text>(), dataNo);
    }

    public virtual void OnClickYes()
    {
        // Sends the use request and leaves the popup at once, without waiting for the reply.
        Loading.ShowSpin();
        ProtoHandler._this.ReqUseItem( _stInven.lInventorySn );
        App.sceneManager.BackScene();
    }

    public virtual void OnClickNo()
    {
        App.sceneManager.BackScene(false);
    }
}
