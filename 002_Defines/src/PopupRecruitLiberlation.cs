/*
 * Asks the player to confirm a release for a gatya setting, using a message built from a character
 * name and a round count. PreStart reads the setting id, the round and the name from aoParam. Yes
 * and No close the popup through BackScene, passing this object's name, a flag and, on Yes, the
 * setting id.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class PopupRecruitLiberlation : NUIPopupScene
{
	static public PopupRecruitLiberlation _this;
	public Button _btnYes;
	public Button _btnNo;
	public Text _text1;

	int _iGatyaSettingId;

	static public PopupRecruitLiberlation ShowPopup(GameObject goParent, bool bIgnoreBackbutton = false, params object[] aoParam)
	{
		return App.sceneManager.AddSubScene(goParent, "SUnitRecruit/PopupRecruitLiberlation", true, bIgnoreBackbutton, aoParam).GetComponent<PopupRecruitLiberlation>();
	}

	public override bool OnPreDestroy()
	{
		DestroyImmediate(gameObject);

		return true;
	}

	public override void PreStart(object[] aoParam)
	{
		_this = this;

		base.PreStart(aoParam);

		_iGatyaSettingId = (int)aoParam[0];
		int iRound = (int)aoParam[1];
		string strChrName = (string)aoParam[2];
		// Values are clamped so negatives show as 0. For example, round 3 shows 3 and 2, and round
		// 0 shows 0 and 0.
		int iLast = Mathf.Max(0, iRound);
		int iBorder = Mathf.Max(0, (iRound-1));
		AppUI.SetText(_text1, string.Format(TextManager.Get(13209, TextManager.E_TYPE.TEXT).strText, strChrName, iLast, iBorder));

		TextManager.Data td0 = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(_btnYes.transform.GetChild(0).GetComponent<Text>(), td0);
		TextManager.Data td1 = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(_btnNo.transform.GetChild(0).GetComponent<Text>(), td1);

		// With round 0, Yes is disabled, so the id can never be returned for it.
		if(0 == iRound)
		{
			_btnYes.interactable = false;
		}
	}

	public virtual void OnClickYes()
	{
		// The GameObject name goes first so the receiver can tell which popup answered.
		App.sceneManager.BackScene(new object[] { name, true, _iGatyaSettingId });
	}

	public virtual void OnClickNo()
	{
		App.sceneManager.BackScene(new object[] { name, false });
	}
}
