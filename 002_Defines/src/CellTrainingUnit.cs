/*
 * Draws the unit placed in a left-side training slot: name, icon, rarity, level and experience
 * gauge. When a training result is waiting and its tween flag is set, the gauge is animated once
 * by ExperienceManager; otherwise the gauge is set straight from the unit's current experience.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

/// <summary>
/// 유닛 슬롯에 입력됨.
/// </summary>
public class CellTrainingUnit : MonoBehaviour
{
	public	Text	_textName;
	public	Text	_textLv;
	public  Image	_imgIcon;
	public	Image	_imgRarity;
	public	Image	_imgGauge;
	public	Image	_imgLevelUp;

	public	STraining.STTrainingUnit	_stTraining;

    #region public method
    public void Enter(STraining.STTrainingUnit stTraining)
	{
		_stTraining = stTraining;
		Defines.STUnitData stUnit = stTraining.stUnit;

		AppUI.SetText(_textName, stUnit.GetName());
		AppUI.SetImageByLocal(_imgIcon.gameObject, string.Format("img/u{0}i.jpg", stUnit.GetImgId()));
		AppUI.SetImage(_imgRarity, stUnit.GetRarityPath());
		_imgLevelUp.gameObject.SetActive(false);

        bool bGaugeLevelup = true;
		// The tween flag is cleared here, so only the first Enter after a result animates and
		// later calls fill the gauge directly.
		if(null != stTraining.stResult && stTraining.bLevelUpTween){
            // 트윈보기 시작
		    bGaugeLevelup           = false;
		    stTraining.bLevelUpTween= false;

			// Maximum level is iLevelRaise * 100 + 100, e.g. iLevelRaise 1 gives 200; the
			// animation runs only when the level after is above 0 and both levels are below that
			// maximum.
			int iLevelMax = stTraining.stUnit.iLevelRaise * 100 + 100;
			if( 0 < stTraining.stResult.AfterLevel
				&& stTraining.stResult.AfterLevel < iLevelMax
				&& stTraining.stResult.BeforeLevel < iLevelMax
				){
			
				Defines.STExperience stExperience	= new Defines.STExperience(stTraining.stResult);
				StartCoroutine(ExperienceManager.coWorkIncreaseExp(stExperience, _imgGauge, _imgLevelUp, _textLv));
			}
		}
		if(bGaugeLevelup){
            // 트윈이 아닐 경우
			_imgGauge.fillAmount = stUnit.GetCurrentExp();			
		}
		// The level label is set here, after the coroutine has been started with the same Text.
		AppUI.SetText(_textLv, TextManager.Get (11, TextManager.E_TYPE.TEXT).strText + "." + stUnit.iLevel);
    }
	#endregion
}
