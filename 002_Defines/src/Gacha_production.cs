/*
 * Animation-event handlers for the gacha production. They reach the scene through the
 * gacha_scene._this singleton and its Gacha_Flow, so they depend on that scene's PreStart having
 * run. In the ten-pull flow, Determine_after_blackout steps _iListIdx through the new units and
 * feeds the next production value to the animator, and SetCharacter_forNew10 then loads rarity
 * sprites for that unit. Other handlers manage the skip button, freeze the animator, swap
 * effect-marked cards and reveal the result buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gacha_production : MonoBehaviour {
	
	/// <summary>
	/// Position in the new-unit list, shared by the blackout and character handlers; it starts at 0
	/// and each Determine_after_blackout call increments it before indexing.
	/// </summary>
	int _iListIdx;
	/// <summary>
	/// Set once the skip button has been created, so CreateSkipButton won't build it again and the
	/// first check in DeleteSkipButton stops removing it.
	/// </summary>
	bool _IsSkipButtonAlreadyActive = false;
	
	private enum E_STATE {
		S0_NONE,
		S1_CURTAIN_UP,
		S2_LIGHT,
		S3_CHARACTER,
		S4_GETLIST,
	}
	
	public void BackScene() {
		if (SPersonality._this == null) {
			Debug.LogYellow("BackScene~~~");
			Gacha_Flow gachaFlow = gacha_scene._this._gachaflow;

			// In the ten-pull flow this only returns to the previous scene when no new unit was
			// drawn; otherwise it does nothing here.
			if (gachaFlow._IsConsecutive_10Flow) {
				if (!gachaFlow._IsHaveNewUnit) {
					// New유닛이 없을시 로비로
					App.sceneManager.BackScene("gacha_scene");
				}
			} else {
				Defines.STUnitData data = gacha_scene._this._listUnits[0];

				if (data.iLibId < SharedData.baHaveUnit.Length) {
					// New유닛일 경우
					if (!SharedData.baHaveUnit[data.iLibId]) {
						gacha_scene._this.Determine_NextScene( false, data );
					}
					// Old유닛일때
					else {
						gacha_scene._this.Determine_NextScene( true );
					}
				} else {
					gacha_scene._this.Determine_NextScene( false, data );
				}
			}
		} else {
			SPersonality._this.SetState(SPersonality.E_STATE.CARD_DETAIL, gacha_scene._this._listUnits[0]);
		}
	}

	public void Determine_after_blackout() {
		_iListIdx++;

		Gacha_Flow flow = gacha_scene._this._gachaflow;
		List<Defines.STUnitData> stNewUnitData = flow._listNewUnits;
		int iNewRecordSize = stNewUnitData.Count;

		// A value of 1 ends the per-unit loop. That happens with zero or one new unit, or once the
		// index passes the last one; for example, with three new units the third call sees index 3
		// > 2.
		if (iNewRecordSize <= 1) {
			gacha_scene._this._gacha.SetInteger("Flow5_forNew10Result", 1);
			//단 한 마리밖에 없음.
		} else {
			if (_iListIdx > iNewRecordSize - 1) {
				gacha_scene._this._gacha.SetInteger("Flow5_forNew10Result", 1);
			} else {
				int pd = 0;
				// DetermineNextPD writes the production value for this unit's rarity into pd,
				// which drives both animator parameters and is kept on the flow for
				// SetCharacter_forNew10.
				flow.DetermineNextPD(stNewUnitData[_iListIdx].eRarity, ref pd);

				Animator animator = gacha_scene._this._gacha;
				flow._iFlow4_For10 = pd;
				animator.SetInteger("Flow4_for10", pd);
				animator.SetInteger("Flow5_forNew10Result", pd);
				gacha_scene._this._gachaflow.CreateRaffleCharacterIllust(gacha_scene._this._gachaflow._listNewUnits[_iListIdx]);
			}
		}
	}

	public void OnClickSkip_New(params object[] aoParam) {
		if (GameObject.Find("GachaCloseButton") != null) {
			Destroy( GameObject.Find("GachaCloseButton") );
		}
		gacha_scene._this._gacha.Play("gacha_result_10R_NewUnit_result", 0, (1f / Defines.Define.FRAME_RATE) * 1f );
	}
	
	public void DeleteSkipButton() {
		// Removes the button only before CreateSkipButton has run; once the animator is in the
		// result state, it is removed regardless.
		if (GameObject.Find("GachaCloseButton") != null && !_IsSkipButtonAlreadyActive) {
			Destroy( GameObject.Find("GachaCloseButton") );
		}
		
		if( gacha_scene._this._gacha.GetCurrentAnimatorStateInfo( 0 ).fullPathHash == Animator.StringToHash( "Base Layer.gacha_result_10R_NewUnit_result" ) ) {
			if (GameObject.Find("GachaCloseButton") != null) {
				Destroy( GameObject.Find("GachaCloseButton") );
			}
		}
	}
	
	public void CreateSkipButton() {
		if (gacha_scene._this._gachaflow._IsConsecutive_10Flow && GameObject.Find("GachaCloseButton") == null && 
		    !_IsSkipButtonAlreadyActive) {
			
			GameObject parent = GameObject.Find("ProductionCanvas");
			// Built on the high layer with the same position, size and name as the scene's own
			// skip button, so the name lookups above find either one.
			UnityEngine.UI.Button btnClose = HighLayerButtonManager.InitHighLayerButton( 473.0f, 235.0f, 160, "img/common/CloseButton", OnClickSkip_New, string.Empty, "GachaCloseButton" ).GetComponent<UnityEngine.UI.Button>();
			btnClose.gameObject.SetActive(true);
			btnClose.transform.SetParent(parent.transform);
			_IsSkipButtonAlreadyActive = true;
		}
	}
	
	public void StopProduction_for10() {
		Debug.LogGreen("==Stop Production==");
		Animator anim = GetComponent<Animator>();
		anim.speed = 0;
	}
	
	public void TweenInCharacter() {
		Gacha_Flow flow = gacha_scene._this._gachaflow;
		iTween.MoveTo(flow._sprCharacterIllust.gameObject, 
		              iTween.Hash("x", 0, "time", .2f));
	}

	public void SetCharacter_forNew10() { 
		if (gacha_scene._this._gachaflow._IsHaveNewUnit) {
			Gacha_Flow flow = gacha_scene._this._gachaflow;
			Defines.STUnitData data = flow._listNewUnits[_iListIdx];
		    
			// The rarity objects are chosen by the production value stored in
			// Determine_after_blackout, while the sprite comes from the unit's rarity divided by
			// ten with integer division; a value of 30 loads rarity_3.
			Transform tfRarityOrigin = gacha_scene._this.transform.FindChild(string.Format("root/gacha_scene_0_ani/80/rarity_image/rarity_{0}", flow._iFlow4_For10));
		    Transform tfRarityOrigin2 = gacha_scene._this.transform.FindChild(string.Format("root/gacha_scene_0_ani/80/rarity_image2/rarity_{0}_2", flow._iFlow4_For10));
			SpriteRenderer sprOrigin = tfRarityOrigin.GetComponent<SpriteRenderer>();
			SpriteRenderer sprOrigin2 = tfRarityOrigin2.GetComponent<SpriteRenderer>();
			
			string strPath = "img/gacha/";
			sprOrigin.sprite = AppUI.LoadSprite(strPath + string.Format("rarity_{0}", (int) data.eRarity/10));
			sprOrigin2.sprite = AppUI.LoadSprite(strPath + string.Format("rarity_{0}", (int) data.eRarity/10));
		}
	}

	//
	//----------------------------------------------[Card change animtaion]------------------------------------
	//
	
	public void PlayCardChangeAnimation_10() {
		StartCoroutine(coCardChangeProduction());
	}
	
	private IEnumerator coCardChangeProduction() {
		if (null != gacha_scene._this) {
			Gacha_Flow gachaFlow = gacha_scene._this.GetComponent<Gacha_Flow>();
			List<int> listTokusei = gachaFlow._listTokusei;
			List<Defines.E_RARITY_CARD> listRarityTokusei = gachaFlow._listRarityTokusei;
			int iCount = listTokusei.Count;
			
			if (iCount > 0) {
				// Two passes around a 0.2 second wait. The first hides each listed card and plays
				// the change effect on it, and the second sets its new image and shows it again.
				// Card ids are 1-based in child names and 0-based for SetCardImage.
				for (int i = 0; i < iCount; i++) {
					GameObject goCards = transform.FindChild(string.Format("65/cards/card_{0}", listTokusei[i])).gameObject;
					goCards.SetActive(false);
					Quaternion q = new Quaternion(0f, 0f, -27f, 0f);
					ga.util.SingletonMono<EffectManager>.instance.PlayEffect("card_change_effect",
					                                                                          true, goCards, 1f, q, false, false, null, false);
				}
				yield return new WaitForSeconds(0.2f);
				for (int i = 0; i < iCount; i++) {
					GameObject goCards = transform.FindChild(string.Format("65/cards/card_{0}", listTokusei[i])).gameObject;
					gachaFlow.SetCardImage(listRarityTokusei[i], listTokusei[i] - 1, true);
					goCards.SetActive(true);
				}
			}
		}
		
		yield return null;
	}
	
	public void IsHaveNextNewUnit() {
		gacha_scene._this._gacha.SetInteger("Flow4_forNew10Result", 1);
	}
	
	public void IsAlreadyExecutionLastSkip() {
		gacha_scene._this._gachaflow._IsAlreadySkup_10Flow = true;
	}
	
	public void OnClickSkip() {
		Debug.LogRed("Skip");
	}
	
	public void instantiateButtons_10() {
		if (null != gacha_scene._this) {
			// 버튼을 나타나게 함
			for( int i = 0; i < 10; i++ ) {
				gacha_scene._this._btnDetail[ i ].gameObject.SetActive( true );
			}
			
			gacha_scene._this._btnConfirm.gameObject.SetActive( true );
		} else {
			Debug.LogError("gacha scene was null");
		}
	}
}
