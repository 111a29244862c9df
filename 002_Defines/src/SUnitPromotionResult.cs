/*
 * Shows the outcome of a unit level raise. It takes the server response passed as the first scene
 * parameter and looks up the local unit by serial number. It then fills in the unit's icon and a
 * message with the new level, and copies that level into the local unit data. After TWEEN_TIME, a
 * coroutine fades and slides in an overlay image and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

//--------------------------------------------------------------
///<summary>
///승급 결과.
///</summary>
//--------------------------------------------------------------
public class SUnitPromotionResult : NUIPopupScene {
	public Image _imgOverLimit = null;
	public GameObject _goConfirm = null;

	//--------------------------------
	///<summary>
	///외부에서 최초로 scene이 생성될 때 호출된다.
	///</summary>
	//--------------------------------
	public override void PreStart(object[] aoParam) {
		// Hidden and fully transparent, so the later fade starts from nothing.
		_imgOverLimit.gameObject.SetActive(false);
		AppUI.SetColorA(_imgOverLimit, 0f);
		UnitLevelRaise2Res stResult = (UnitLevelRaise2Res)aoParam[0];
		Defines.STUnitData stUnitData = SharedData.FindUnit(stResult.UnitData.UnitSn);
		Image imgUint = transform.FindChild("icon").GetComponent<Image>();
		Text txtResult = transform.FindChild("explanation").GetComponent<Text>();
		Text txtOK =_goConfirm.transform.FindChild("Text").GetComponent<Text>();
		string strName = stUnitData.GetName();
		// For example, LevelRaise 3 gives 400 in the message.
		int iLevel = stResult.UnitData.LevelRaise * 100 + 100;
		AppUI.SetText(txtResult, strName + TextManager.Get(19000, TextManager.E_TYPE.TEXT).strText + iLevel + TextManager.Get(19001, TextManager.E_TYPE.TEXT).strText);
		AppUI.SetItemImage(imgUint, Defines.E_OBJECT_KIND.UNIT, stUnitData.GetImgId());
		AppUI.SetText(txtOK, TextManager.Get(4, TextManager.E_TYPE.TEXT));
		// Brings the locally stored unit in line with the level from the response.
		stUnitData.iLevelRaise = stResult.UnitData.LevelRaise;
		StartCoroutine(coProduction());
	}

	//--------------------------------
	private IEnumerator coProduction() {
		yield return new WaitForSeconds(TWEEN_TIME);
		_imgOverLimit.gameObject.SetActive(true);
		iTween.ColorTo(_imgOverLimit.gameObject, iTween.Hash("a", 1, "time", TWEEN_TIME));
		iTween.MoveTo(_imgOverLimit.gameObject, iTween.Hash("y", 200, "easetype", iTween.EaseType.easeInOutElastic, "time", 0.5f));
		SoundManager.instance.Play(2507); // 승격.
		yield return null;
	}

	//--------------------------------
	public override void OnClickBack(bool bHardwareBackButton = false) {
		Loading.ShowSpin(false);
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_back);
		// This name matches the case that SUnitPromotion.ReturnStart handles by closing itself as
		// well.
		App.sceneManager.BackScene("SUnitPromotionResult");
	}
}
