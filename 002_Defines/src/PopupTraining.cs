/*
 * Shows a yes/no popup that spends Tamahagane. The price row and the message depend on which
 * scene's static instance is live. ShowPopup wraps the caller's arguments into one element, and
 * PreStart unwraps them. PreStart then fills the texts and shows the current balance minus the
 * price. Either button hands the same argument array back through BackScene with a true or false
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupTraining : NUIPopupScene
{
	public static PopupTraining _this;

	public Button _btnYes;
	public Button _btnNo;

	/// <summary>
	/// The params array is nested as a single element, so PreStart finds the caller's own arguments
	/// at aoParam[0].
	/// </summary>
	public static PopupTraining ShowPopup(GameObject goParent,
                                  bool bIgnoreBackbutton = false,
                                  params System.Object[] aoParam)
    {
		NUIBaseScene prefab = App.sceneManager.AddPopup(goParent, "PopupTraining", null, bIgnoreBackbutton, new System.Object[] { aoParam });
		return prefab.GetComponent<PopupTraining>();
    }

	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		_this = this;

		Text txtYes = _btnYes.transform.GetChild(0).GetComponent<Text>();
		Text txtNo = _btnNo.transform.GetChild(0).GetComponent<Text>();
		Text txt1 = transform.FindChild("Text1").GetComponent<Text>();
		Text txt2 = transform.FindChild("Text2").GetComponent<Text>();
		Text txt3 = transform.FindChild("Text3").GetComponent<Text>();
		Text txtTmh = transform.FindChild("textUseTmh").GetComponent<Text>();
		Text txtTmhMy = transform.FindChild("textMyTmh").GetComponent<Text>();
		Image img = transform.FindChild("Image").GetComponent<Image>();

		AppUI.SetText(txtYes, TextManager.Get(4));
		AppUI.SetText(txtNo, TextManager.Get(5));
		AppUI.SetText(txt2, TextManager.Get(8021));
		AppUI.SetText(txt3, TextManager.Get(8022));
		AppUI.SetItemImage(img, Defines.E_OBJECT_KIND.ITEM, 0);

		PossessionUpByteData.Param data = null;
		string strText = string.Empty;

		// The checks run in this order, so the first live scene static decides. In the first
		// branch, slot index 3 gives price row 110 + 3 - 2 = 111.
		if (null != STraining._this)
		{
			object[] aoParam2 = (object[])aoParam[0];
			int iSlotIdx = (int)aoParam2[0];
			int iIndex = 110 + iSlotIdx-2;
			
			data = PossessionUpByteManager.data.param[iIndex];
			strText = TextManager.Get(17003).strText;
		}
		else if (null != SItem._this || null != SSortie._this)
		{
			data = PossessionUpByteManager.data.param[104];
			strText = TextManager.Get(6020).strText;
		}
		else if (null != SOrganize._this)
		{
			object[] aoParam2 = (object[])aoParam[0];
			int iOrgTeamIdx = (int)aoParam2[0]+1;
			
			data = PossessionUpByteManager.data.param[100];
			// The team index is shifted by one for display, so index 0 shows as 1.
			strText = string.Format(TextManager.Get(2538).strText, iOrgTeamIdx);
			Invoke("HideSpin", 0.5f);
		}

		int iPrice = data.iPrice;
		AppUI.SetText(txt1, strText);

		int iTamahaganeHave = SharedData.stProperty.iTamahagane;
		// The rest can go negative and is only displayed. For example, 50 held with a price of 80
		// shows "50 -> -30".
		int iTamahaganeRest = iTamahaganeHave - iPrice;
		AppUI.SetText(txtTmh, iPrice.ToString());
		AppUI.SetText(txtTmhMy, iTamahaganeHave.ToString()+" -> "+iTamahaganeRest);

		// Both buttons return this array to the caller. STraining.ReturnStart reads its first
		// element as the slot to unlock.
		_aoParam = (object[])aoParam[0];

	}
	void HideSpin()
	{
		Loading.HideSpin();
	}

	public virtual void OnClickYes()
	{
		App.sceneManager.BackScene(true, _aoParam);
	}
	
	public virtual void OnClickNo()
	{
		App.sceneManager.BackScene(false, _aoParam);
	}
}
