/*
 * Plays one of two full-screen animations, unit evolution or succession, selected by the first
 * PreStart parameter, then returns to the previous scene. PreStart reads the unit records (plus a
 * result flag for succession), puts the effect images into their starting size, alpha and
 * visibility, and starts coEvolutionStart or coSuccessionStart. Each coroutine is a timed script
 * of iTween tweens separated by WaitForSeconds and ends with App.sceneManager.BackScene.
 * OnClickLock skips the rest: it sets _IsProductionEnd, plays the result sound and leaves at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UnitManageProductions : NUIBaseScene
{
    /// <summary>
    /// Assigned in Awake, before base.Awake runs.
    /// </summary>
    public static UnitManageProductions _this;

	public GameObject _goEvolution;
	public UnityEngine.UI.Image _imgSquareWhite1;
	public UnityEngine.UI.Image _imgSquareWhite2;
	public UnityEngine.UI.Image _imgSquareWhite3;
	public UnityEngine.UI.Image _imgSquareWhite4;
	public UnityEngine.UI.Image _imgFlashSmall1;
	public UnityEngine.UI.Image _imgFlashSmall2;
	public UnityEngine.UI.Image _imgFlashSmall3;
	public UnityEngine.UI.Image _imgBG;
	public UnityEngine.UI.Image _imgFlashBig;

	/// <summary>
	/// Card view placed in the evolution slot; it shows the unit before evolving and is later
	/// swapped to the result.
	/// </summary>
	CardFrameMgr _baseCard;
	GameObject _goPrefab;
	GameObject _goSlot;

	/// <summary>
	/// Evolution records: _stPrevBaseUnit is shown first, and _stAfterBaseUnit replaces it
	/// mid-animation and supplies the rarity passed back to BackScene.
	/// </summary>
	Defines.STUnitData _stPrevBaseUnit;
	Defines.STUnitData _stAfterBaseUnit;

	public UnityEngine.UI.Image _imgLock;

	public GameObject _goSuccession;
	public UnityEngine.UI.Image _imgBaseUnitIllust;
	public UnityEngine.UI.Image _imgStuffUnitIllust;
	public UnityEngine.UI.Image _imgEffect01;
	public UnityEngine.UI.Image _imgLight;
	public UnityEngine.UI.Image _imgEffectFlower;
	public UnityEngine.UI.Image _imgHaganeIcon;
	public UnityEngine.UI.Image _imgTextBalloon;
	public UnityEngine.UI.Text _txtBalloon;
	public UnityEngine.UI.Image _imgSuccess;
	public UnityEngine.UI.Image _imgFailed;

	/// <summary>
	/// Succession records and result: the stuff unit is absorbed into the base unit, and _bSuccess
	/// picks the ending branch.
	/// </summary>
	Defines.STUnitData _stBaseUnit;
	Defines.STUnitData _stStuffUnit;
	bool _bSuccess;

	/// <summary>
	/// Taken from aoParam[0]; when aoParam is null it keeps its current value, and the second
	/// switch still runs on it.
	/// </summary>
	Defines.E_UNITMANAGE_SCENE_STATE _eState;
	/// <summary>
	/// Set once the result is shown or the skip is pressed.
	/// </summary>
	[HideInInspector] public bool _IsProductionEnd;

	protected override void Awake()
	{
		_this = this;
		base.Awake();
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		// Expected layout: [0] state as int, [1] and [2] unit records, and [3] bool result for
		// succession only.
		if( null != aoParam ) {

			_eState = (Defines.E_UNITMANAGE_SCENE_STATE)((int)aoParam[0]);

			switch(_eState)
			{
				case Defines.E_UNITMANAGE_SCENE_STATE.EVOLUTION:
					_stPrevBaseUnit = (Defines.STUnitData)aoParam[1];
					_stAfterBaseUnit = (Defines.STUnitData)aoParam[2];
					_goEvolution.SetActive(true);
					break;
				case Defines.E_UNITMANAGE_SCENE_STATE.SUCCESSION:
					_stBaseUnit = (Defines.STUnitData)aoParam[1];
					_stStuffUnit = (Defines.STUnitData)aoParam[2];
					_bSuccess = (bool)aoParam[3];
					_goSuccession.SetActive(true);
					break;
			}
		}

		// Setup is kept separate from parameter parsing so it runs on _eState even when aoParam is
		// null.
		switch(_eState) 
		{
		case Defines.E_UNITMANAGE_SCENE_STATE.EVOLUTION:
            _goPrefab = (GameObject)Resources.Load("Prefab/Scene/SOrganize/CardFrame");
			_goSlot = transform.FindChild("evolution/slot").gameObject;
			// The card is created at 90 degrees on Y, edge-on, and coEvolutionStart turns it to 0
			// to reveal it.
			_baseCard = CardFrameMgr.IntantiatePrefab(_goPrefab, _goSlot);
			_baseCard.SetCard(_stPrevBaseUnit, _stPrevBaseUnit.eRarity, false, false, 0.2f);
			AppUI.SetLocalRotation(_baseCard.transform, y: 90);

			// Each white square starts at twice its own size and is later tweened to the card
			// frame size plus 20.
			AppUI.SetSizeDelta(_imgSquareWhite1.rectTransform, _imgSquareWhite1.rectTransform.sizeDelta.x * 2, _imgSquareWhite1.rectTransform.sizeDelta.y * 2);
			AppUI.SetSizeDelta(_imgSquareWhite2.rectTransform, _imgSquareWhite2.rectTransform.sizeDelta.x * 2, _imgSquareWhite2.rectTransform.sizeDelta.y * 2);
			AppUI.SetSizeDelta(_imgSquareWhite3.rectTransform, _imgSquareWhite3.rectTransform.sizeDelta.x * 2, _imgSquareWhite3.rectTransform.sizeDelta.y * 2);
			AppUI.SetSizeDelta(_imgSquareWhite4.rectTransform, _imgSquareWhite4.rectTransform.sizeDelta.x * 2, _imgSquareWhite4.rectTransform.sizeDelta.y * 2);
		
			// The small flashes start at scale zero and appear only when the evolution result is
			// revealed.
			AppUI.SetLocalScale(_imgFlashSmall1.transform, 0, 0, 0);
			AppUI.SetLocalScale(_imgFlashSmall2.transform, 0, 0, 0);
			AppUI.SetLocalScale(_imgFlashSmall3.transform, 0, 0, 0);
		
			_imgFlashBig.gameObject.SetActive(false);
			_imgSquareWhite1.gameObject.SetActive(false);
			_imgSquareWhite2.gameObject.SetActive(false);
			_imgSquareWhite3.gameObject.SetActive(false);
			_imgSquareWhite4.gameObject.SetActive(false);
		
			StartCoroutine(coEvolutionStart());
			break;
		case Defines.E_UNITMANAGE_SCENE_STATE.SUCCESSION:
			_imgTextBalloon.gameObject.SetActive(false);
			_imgEffect01.gameObject.SetActive(false);
			_imgLight.gameObject.SetActive(false);
			// Result stamps start three times larger and transparent, then tween to scale 1 and
			// full alpha when shown.
			AppUI.SetLocalScale(_imgSuccess.transform, 3, 3);
			AppUI.SetLocalScale(_imgFailed.transform, 3, 3);
			AppUI.SetColorA(_imgSuccess, 0);
			AppUI.SetColorA(_imgFailed, 0);
			_imgSuccess.gameObject.SetActive(false);
			_imgFailed.gameObject.SetActive(false);
			StartCoroutine(coSuccessionStart());
			break;
		}
	}

	IEnumerator coEvolutionStart()
	{
		iTween.RotateTo(_baseCard.gameObject, iTween.Hash("y", 0, "time", TWEEN_TIME));
		yield return new WaitForSeconds(TWEEN_TIME);

		// The target is the card frame enlarged by 20 on each axis, for example 200x280 becomes
		// 220x300.
		RectTransform rtBaseCard = _baseCard.transform.FindChild("card/frame").GetComponent<RectTransform>();
		Vector2 vec2CdSize = rtBaseCard.sizeDelta;
		vec2CdSize.x += 20;
		vec2CdSize.y += 20;

		// The four squares are staggered: each new one starts, and the previous one is hidden
		// TWEEN_DELAY later, so two overlap briefly.
		_imgSquareWhite1.gameObject.SetActive(true);
		iTween.ImageDeltaSize(_imgSquareWhite1.gameObject, iTween.Hash("x", vec2CdSize.x, "y", vec2CdSize.y, "time", TWEEN_TIME));
		yield return new WaitForSeconds(0.2f);

		_imgSquareWhite2.gameObject.SetActive(true);
		iTween.ImageDeltaSize(_imgSquareWhite2.gameObject, iTween.Hash("x", vec2CdSize.x, "y", vec2CdSize.y, "time", TWEEN_TIME));
		yield return new WaitForSeconds(TWEEN_DELAY);

		_imgSquareWhite1.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);

		_imgSquareWhite3.gameObject.SetActive(true);
		iTween.ImageDeltaSize(_imgSquareWhite3.gameObject, iTween.Hash("x", vec2CdSize.x, "y", vec2CdSize.y, "time", TWEEN_TIME));
		yield return new WaitForSeconds(TWEEN_DELAY);

		_imgSquareWhite2.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);

		_imgSquareWhite4.gameObject.SetActive(true);
		iTween.ImageDeltaSize(_imgSquareWhite4.gameObject, iTween.Hash("x", vec2CdSize.x, "y", vec2CdSize.y, "time", TWEEN_TIME));
		yield return new WaitForSeconds(TWEEN_DELAY);

		_imgSquareWhite3.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);

		_imgSquareWhite4.gameObject.SetActive(false);

		// The card turns edge-on, the 0.6 second wait outlasts the 0.5 second turn, the unit is
		// swapped while unseen, then it turns back over 1 second.
		iTween.RotateTo(_baseCard.gameObject, iTween.Hash("y", 90, "time", 0.5f));
		yield return new WaitForSeconds(0.6f);
		_baseCard.SetCard(_stAfterBaseUnit, _stAfterBaseUnit.eRarity, false, false, 0.2f);
		iTween.RotateTo(_baseCard.gameObject, iTween.Hash("y", 0, "time", 1));
		yield return new WaitForSeconds(1f);

		iTween.ColorTo(_imgBG.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
		yield return new WaitForSeconds(TWEEN_TIME);

		// The big flash spins 180 degrees over 5 seconds while the small flashes pop in, first 1
		// and 2, then 3.
		_imgFlashBig.gameObject.SetActive(true);
		iTween.RotateTo(_imgFlashBig.gameObject, iTween.Hash("z", 180, "time", 5f));
		iTween.ScaleTo(_imgFlashSmall1.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
		iTween.RotateTo(_imgFlashSmall1.gameObject, iTween.Hash("z", 180, "time", 0.5f));
		iTween.ScaleTo(_imgFlashSmall2.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
		iTween.RotateTo(_imgFlashSmall2.gameObject, iTween.Hash("z", 180, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);

		iTween.ScaleTo(_imgFlashSmall1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f));
		iTween.ScaleTo(_imgFlashSmall2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f));
		iTween.ScaleTo(_imgFlashSmall3.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
		iTween.RotateTo(_imgFlashSmall3.gameObject, iTween.Hash("z", 180, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);

		iTween.ScaleTo(_imgFlashSmall3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f));
		// The 4 second wait holds the result on screen before returning with the new unit's
		// rarity.
		yield return new WaitForSeconds(4f);

		App.sceneManager.BackScene("EvolutionProduction", true, _stAfterBaseUnit.eRarity);
	}

	IEnumerator coSuccessionStart()
	{
		// b is always true, so the else-if below is the success path.
		bool b = true;

		ga.util.SingletonMono<SoundManager>.instance.StopAll();
		ga.util.SingletonMono<SoundManager>.instance.Play(76228);
		// Both illustrations load by image id; the base starts at scale 0, and the stuff unit
		// starts at 0.7 scale at x -919 before sliding to x 0.
		AppUI.SetImageByAB(_imgBaseUnitIllust.gameObject, string.Format("u{0}s.png", _stBaseUnit.iImgId));
		AppUI.SetImageByAB(_imgStuffUnitIllust.gameObject, string.Format("u{0}s.png", _stStuffUnit.iImgId));

		AppUI.SetLocalScale(_imgBaseUnitIllust.rectTransform, 0, 0);
		float fCalPosY = -136.6f;

		AppUI.SetLocalScale(_imgStuffUnitIllust.rectTransform, 0.7f, 0.7f);
		AppUI.SetLocalPosition(_imgStuffUnitIllust.rectTransform, -919, fCalPosY);

		yield return new WaitForSeconds(1f);

		iTween.MoveTo(_imgStuffUnitIllust.gameObject, iTween.Hash("x", 0, "time", 1f));
		yield return new WaitForSeconds(1f);

		// The icon drops to y -172 with an elastic bounce.
		iTween.MoveTo(_imgHaganeIcon.gameObject, iTween.Hash("y", -172, "easetype", iTween.EaseType.easeOutElastic, "time", TWEEN_TIME));
		yield return new WaitForSeconds(TWEEN_TIME);

		_imgTextBalloon.gameObject.SetActive(true);
		AppUI.SetText(_txtBalloon, TextManager.Get(18010));
		// The balloon pulses four times between scale 0.9 and TWEEN_TIME_08.
		for(int i = 0; i < 4; ++i)
		{
			iTween.ScaleTo(_imgTextBalloon.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", TWEEN_DELAY));
			yield return new WaitForSeconds(TWEEN_DELAY);

			iTween.ScaleTo(_imgTextBalloon.gameObject, iTween.Hash("x", TWEEN_TIME_08, "y", TWEEN_TIME_08, "time", TWEEN_DELAY));
			yield return new WaitForSeconds(TWEEN_DELAY);
		}

		_imgEffect01.gameObject.SetActive(true);
		// The stuff illustration grows to 15 times its size while fading, to show it being
		// absorbed.
		iTween.ScaleTo(_imgStuffUnitIllust.gameObject, iTween.Hash("x", 15, "y", 15, "time", TWEEN_TIME));
		iTween.ColorTo(_imgStuffUnitIllust.gameObject, iTween.Hash("alpha", 0, "time", TWEEN_TIME));
		iTween.ColorTo(_imgEffect01.gameObject, iTween.Hash("alpha", 0, "time", TWEEN_TIME));
		iTween.ColorTo(_imgHaganeIcon.gameObject, iTween.Hash("alpha", 0, "time", TWEEN_TIME));
		iTween.ColorTo(_imgTextBalloon.gameObject, iTween.Hash("alpha", 0, "time", TWEEN_TIME));
		_txtBalloon.gameObject.SetActive(false);
		yield return new WaitForSeconds(TWEEN_TIME);

		_imgStuffUnitIllust.gameObject.SetActive(false);
		_imgEffect01.gameObject.SetActive(false);

		// Restores the effect's alpha to 1 so it is visible again when re-enabled below.
		iTween.ColorTo(_imgEffect01.gameObject, iTween.Hash("alpha", 1));
		yield return new WaitForSeconds(TWEEN_DELAY);

		_imgEffect01.gameObject.SetActive(true);
		iTween.ScaleTo(_imgBaseUnitIllust.gameObject, iTween.Hash("x", 1, "y", 1, "time", TWEEN_TIME));
		yield return new WaitForSeconds(TWEEN_TIME);

		_imgEffect01.gameObject.SetActive(false);
		iTween.ColorTo(_imgEffect01.gameObject, iTween.Hash("alpha", 0, "time", TWEEN_TIME));

		// Two rounds of shaking +20 then -20 degrees, each ending by rotating back to 0.
		for(int i = 0; i < 2; ++i)
		{
			iTween.ShakeRotation(_imgBaseUnitIllust.gameObject, iTween.Hash("z", 20, "time", TWEEN_DELAY));
			yield return new WaitForSeconds(TWEEN_DELAY);

			iTween.ShakeRotation(_imgBaseUnitIllust.gameObject, iTween.Hash("z", -20, "time", TWEEN_DELAY));
			yield return new WaitForSeconds(TWEEN_DELAY);

			iTween.RotateTo(_imgBaseUnitIllust.gameObject, iTween.Hash("z", 0, "time", TWEEN_DELAY));
		}

		yield return new WaitForSeconds(0.5f);

		// Squashes the base unit vertically before the result; the success branch restores Y scale
		// to 1.
		iTween.ScaleTo(_imgBaseUnitIllust.gameObject, iTween.Hash("y", TWEEN_TIME_08, "time", 1));
		yield return new WaitForSeconds(1f);

		// On failure the base unit drops to y -990 and the failed stamp fades in; on success
		// confetti plays, the light appears and the success stamp fades in.
		if(_bSuccess == false)
		{
			ga.util.SingletonMono<SoundManager>.instance.Play(76225);
			iTween.MoveTo(_imgBaseUnitIllust.gameObject, iTween.Hash("y", -990, "time", TWEEN_DELAY));
			yield return new WaitForSeconds(TWEEN_DELAY);

			_imgFailed.gameObject.SetActive(true);
			iTween.RotateTo(_imgBaseUnitIllust.gameObject, iTween.Hash("z", 0, "time", TWEEN_DELAY));
			iTween.ColorTo(_imgFailed.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
			iTween.ScaleTo(_imgFailed.gameObject, iTween.Hash("x", 1, "y", 1, "time", TWEEN_TIME));
		}
		else if(_bSuccess == b)
		{
			ga.util.SingletonMono<SoundManager>.instance.Play(76226);
			ga.util.SingletonMono<EffectManager>.instance.PlayEffect("GAT_Confetti", true, 
				transform.FindChild("succession/PaperEffect").gameObject, 2000, false, false);
			iTween.ScaleTo(_imgBaseUnitIllust.gameObject, iTween.Hash("y", 1f, "time", TWEEN_DELAY));
			yield return new WaitForSeconds(TWEEN_DELAY);

			_imgLight.gameObject.SetActive(true);
			yield return new WaitForSeconds(TWEEN_TIME);

			_imgSuccess.gameObject.SetActive(true);
			iTween.RotateTo(_imgBaseUnitIllust.gameObject, iTween.Hash("z", 0, "time", TWEEN_DELAY));
			iTween.ColorTo(_imgSuccess.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
			iTween.ScaleTo(_imgSuccess.gameObject, iTween.Hash("x", 1, "y", 1, "time", TWEEN_TIME));
		}

		_IsProductionEnd = true;

		yield return new WaitForSeconds(5f);
		
		// Unlike evolution, no rarity is passed back.
		App.sceneManager.BackScene("EvolutionProduction", false);
	}

	/// <summary>
	/// Skip handler: hides the lock image, shows the spinner, marks the production ended, replaces
	/// all sound with the result sound for _bSuccess, and leaves the scene at once.
	/// </summary>
	public void OnClickLock()
	{
		bool b = true;

		_imgLock.gameObject.SetActive(false);

		Loading.ShowSpin(false);
		_IsProductionEnd = true;

		ga.util.SingletonMono<SoundManager>.instance.StopAll();
		bool tmp = _bSuccess;
		if(tmp == false)
		{
			ga.util.SingletonMono<SoundManager>.instance.Play(76225);
		}
		else if(tmp == b)
		{
			ga.util.SingletonMono<SoundManager>.instance.Play(76226);
		}

		App.sceneManager.BackScene("EvolutionProduction", false);
	}
}
