/*
 * Shows a promotion window for the unit last selected in SUnitManage, with its current and next
 * level, and lets the player choose one of two promotion kinds or decline. Choosing a kind records
 * it in _bAchievementFlag and opens a yes/no PopupBoard. The answer comes back through
 * ReturnStart, which sends the level-raise request with kind 1 or 2. Returning from the result
 * scene closes this window as well. Opening and closing scale the frame in and out over
 * TWEEN_TIME.
 */
using UnityEngine;
using UnityEngine.UI;

//--------------------------------------------------------------
///<summary>
///승급.
///</summary>
//--------------------------------------------------------------
public class SUnitPromotion : NUIBaseScene {
	//------------------------------
	private enum E_ButtonState { FP_ACTIVE, FAME_ACTIVE, DISABLE }
	//------------------------------
	public static SUnitPromotion _this;
	public GameObject _goFrame;
	public GameObject _goFpPromotion;
	public GameObject _goFamePromotion;
	public GameObject _goLock;
	/// <summary>
	/// ReturnStart reads this after the popup answers, so each click handler must set it before
	/// opening the popup; true sends kind 1 and false sends kind 2.
	/// </summary>
	private bool _bAchievementFlag = false; // true<성과 승급, false<명예 승급
	/// <summary>
	/// This array is static, so the three sprites load once and every instance shares them. It is
	/// indexed by the E_ButtonState value cast to int.
	/// </summary>
	private static Sprite[] _sprButton; // [E_ButtonState].
	private Defines.STUnitData _stUnit = null;
	[HideInInspector] public bool _bChanged = false; // 대표 유닛이 변경 되었는지.

	//--------------------------------
	///<summary>
	///window close.
	///</summary>
	//--------------------------------
	public override bool OnPreDestroy() {
		// Shrinks the frame, then destroys the window only after the tween length so the shrink is
		// visible. Returning true reports that the close is handled here.
		TweenOut();
		Invoke("OnDestroy", TWEEN_TIME);
		return true;
	}

	//--------------------------------
	protected override void Awake() {
		_this = this;
	}

	//--------------------------------
	///<summary>
	///외부에서 최초로 scene이 생성될 때 호출된다.
	///</summary>
	//--------------------------------
	public override void PreStart(object[] aoParam) {
		// Keeps the unit whose serial number ReturnStart later sends with the level-raise request.
		if(null != SUnitManage._this) _stUnit = SUnitManage._this._stLastCellData.stUnit;
		if(null == _sprButton) {
			_sprButton = new Sprite[3];
			_sprButton[(int)E_ButtonState.FP_ACTIVE] = AppUI.LoadSprite("img/unitmanage/btn_blue");
			_sprButton[(int)E_ButtonState.FAME_ACTIVE] = AppUI.LoadSprite("img/unitmanage/btn_green");
			_sprButton[(int)E_ButtonState.DISABLE] = AppUI.LoadSprite("img/unitmanage/btn_gray");
		}
		Text txtQuestion = _goFrame.transform.FindChild("question").GetComponent<Text>();
		Text txtExp = _goFrame.transform.FindChild("explanation").GetComponent<Text>();
		Text txtResult = _goFrame.transform.FindChild("result").GetComponent<Text>();
		Text txtDoNotAchievement = _goFrame.transform.FindChild("DoNot/Text").GetComponent<Text>();

		AppUI.SetText(txtQuestion, TextManager.Get(13008, TextManager.E_TYPE.TEXT));
		AppUI.SetText(txtExp, TextManager.Get(13009, TextManager.E_TYPE.TEXT));
		// The shown level is iLevelRaise*100+100. For example, iLevelRaise 2 gives 300, which is
		// displayed as "300 => 400".
		int iLevel = SUnitManage._this._stLastCellData.stUnit.iLevelRaise * 100 + 100;
		AppUI.SetText(txtResult, iLevel + " => " + (iLevel + 100));
		AppUI.SetText(txtDoNotAchievement, TextManager.Get(13012, TextManager.E_TYPE.TEXT));
		TweenIn();
	}

	//--------------------------------
	///<summary>
	///이전 scene에서 돌아 왔을 때 호출된다.
	///</summary>
	//--------------------------------
	public override void ReturnStart(string strLastScene, object[] aParam) {
		switch(strLastScene) {
			case "PopupBoard": {
				bool bYes = (bool)aParam[0];
				// A no answer sends no request and leaves this window open, so the player can
				// choose again.
				if(true == bYes) {
					Loading.ShowSpin(false);
					if(true == _bAchievementFlag) ProtoHandler._this.ReqUnitLevelRaise(_stUnit.lUnitSn, 1); // 성과 승급.
					else ProtoHandler._this.ReqUnitLevelRaise(_stUnit.lUnitSn, 2); // 명예 승급.
				}
				break;
			}
			case "SUnitPromotionResult":
				// When the result scene comes back, this window closes too.
				App.sceneManager.BackScene(true);
				break;
		}
	}

	//--------------------------------
	private void TweenIn() {
		// Starts from zero scale so the frame grows to full size. The spinner is hidden after a
		// fixed 0.4 s, not at the end of the tween.
		AppUI.SetLocalScale(_goFrame.transform, 0f, 0f);
		iTween.ScaleTo(_goFrame, iTween.Hash("x", 1f, "y", 1f, "time", TWEEN_TIME));
		Invoke("OnCompleteTweenIn", 0.4f);
	}

	//--------------------------------
	private void OnCompleteTweenIn() {
		Loading.HideSpin(false);
	}

	//--------------------------------
	public void TweenOut() {
		iTween.ScaleTo(_goFrame, iTween.Hash("x", 0f, "y", 0f, "time", TWEEN_TIME));
	}

	//--------------------------------
	///<summary>
	///성과 승급.
	///</summary>
	//--------------------------------
	public void OnClickFPAchievement() {
		_bAchievementFlag = true;
		PopupBoard.InstantiatePopup(gameObject, TextManager.Get(13010, TextManager.E_TYPE.TEXT).strText, null, true, Defines.E_POPUP.YES_NO);
	}

	//--------------------------------
	///<summary>
	///명예 승급.
	///</summary>
	//--------------------------------
	public void OnClickFameAchievement() {
		_bAchievementFlag = false;
		PopupBoard.InstantiatePopup(gameObject, TextManager.Get(13011, TextManager.E_TYPE.TEXT).strText, null, true, Defines.E_POPUP.YES_NO);
	}

	//--------------------------------
	///<summary>
	///승급 사용 안함.
	///</summary>
	//--------------------------------
	public void OnClickDoNotAchievement() {
		Loading.ShowSpin(false);
		App.sceneManager.BackScene(false);
	}

	//--------------------------------
	public override void OnClickBack(bool bHardwareBackButton = false) {
		// Hides the lock overlay, then leaves the same way as declining.
		_goLock.SetActive(false);
		OnClickDoNotAchievement();
	}
}
