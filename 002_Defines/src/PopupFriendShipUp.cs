/*
 * Builds and shows a popup that compares a unit's skill before and after a skill level step.
 * InstantiatePopup packs the popup type, text, team data and the extra arguments into one array
 * for the scene manager. PreStart unpacks that array, expects the extra arguments to hold a
 * STUnitData and an int level, sets the confirm label and hands off to Init. Init composes one
 * rich-text block from two skill groups of that unit. OnClickConfirm simply returns to the
 * previous scene.
 */
using UnityEngine;
using ga.util;
using UnityEngine.UI;
using Defines;

public class PopupFriendShipUp : NUIPopupScene
{
	/// <summary>
	/// Set in Awake to the most recently woken instance, so with several of these popups alive it
	/// refers only to the last one.
	/// </summary>
	public static PopupFriendShipUp _this;

	public Text _txtConfirm;
	public Text _txtExplain;

	public static PopupFriendShipUp InstantiatePopup( GameObject goParent, string strText, string strGoName=null, bool bIgnoreBackbutton=false, Defines.E_POPUP ePopup=Defines.E_POPUP.YES_NO, Defines.STTeamData stTeamdata = null, params object[] aoParam )
	{
		// The trailing params end up nested as element 3 of the array, which is where PreStart
		// reads the unit and level from.
		return App.sceneManager.AddPopup( goParent, "PopupFriendShipUp", strGoName, bIgnoreBackbutton, new object[] { ePopup, strText, stTeamdata, aoParam } ).GetComponent<PopupFriendShipUp>();
	}
	
	public override bool OnPreDestroy() {
		return base.OnPreDestroy();
	}

	protected override void Awake() {
		_this = this;
		base.Awake();
	}

	override public void PreStart( object[] aoParam ) {
		base.PreStart(aoParam);
		Defines.E_POPUP ePopupType = (Defines.E_POPUP)aoParam[0];
		string strText = (string)aoParam[1];
		STUnitData stUnit = null;

		// Element 3 is the caller's params array: index 0 must be the unit and index 1 a boxed int
		// level, otherwise these casts throw.
		object[] unit = ( object[] )aoParam[3];
		stUnit = ( STUnitData )unit[0];
		int iLevel = ( int )unit[1];

		AppUI.SetText(_txtConfirm, TextManager.Get(4, TextManager.E_TYPE.TEXT));
		Init( ePopupType, strText, stUnit, iLevel );
	}
	
	virtual public void Init( Defines.E_POPUP ePopup, string str, Defines.STUnitData stUnit, int iSkillLevel )
	{										
		_txtExplain.lineSpacing = 1.1f;

		string strExtra = string.Format( "<size=35>{0}</size>\n\n", TextManager.Get( 1215,  TextManager.E_TYPE.TEXT ).strText );

		//스킬 관련 정보
		string skillExtraDetail = "";
		SkillGroupData.Param aa = null, bb = null;
		TextManager.UnitSkillTextData aaData = null;
		string step1_PrevSkill = "";
		string step1_PostSkill = "";

		// The level selects which two of the unit's skill IDs are compared and which step labels
		// go with them: 1 compares slots 0 and 1, 2 compares slots 1 and 2, and 3 compares slots 0
		// and 2.
		switch( iSkillLevel )
		{
		case 1:
			aa = ga.util.Singleton< SkillManager >.instance.GetSkillGroupData(stUnit.aiSkillID[0]);
			bb = ga.util.Singleton< SkillManager >.instance.GetSkillGroupData(stUnit.aiSkillID[1]);

			step1_PrevSkill = TextManager.Get( 1218,  TextManager.E_TYPE.TEXT ).strText;    // 스킬 0 -> 0.5
			step1_PostSkill = TextManager.Get( 1219,  TextManager.E_TYPE.TEXT ).strText;    // 스킬 0.5 -> 1
			break;
		case 2:
			aa = ga.util.Singleton< SkillManager >.instance.GetSkillGroupData(stUnit.aiSkillID[1]);
			bb = ga.util.Singleton< SkillManager >.instance.GetSkillGroupData(stUnit.aiSkillID[2]);

			step1_PrevSkill = TextManager.Get( 1219,  TextManager.E_TYPE.TEXT ).strText;    // 스킬 0.5 -> 1
			step1_PostSkill = TextManager.Get( 1220,  TextManager.E_TYPE.TEXT ).strText;    // 스킬 1 -> 2
			break;
		case 3:
			aa = ga.util.Singleton< SkillManager >.instance.GetSkillGroupData(stUnit.aiSkillID[0]);
			bb = ga.util.Singleton< SkillManager >.instance.GetSkillGroupData(stUnit.aiSkillID[2]);

			step1_PrevSkill = TextManager.Get( 1218,  TextManager.E_TYPE.TEXT ).strText;    // 스킬 0 -> 0.5
			step1_PostSkill = TextManager.Get( 1220,  TextManager.E_TYPE.TEXT ).strText;    // 스킬 1 -> 2
			break;
		default:			
			break;
		}

		aaData = TextManager.GetUnitSkillText(aa.iIndex);
		string nameA = aaData.strFullName;
		string descA = aaData.strDesc;
		// The earlier skill uses the default colour: name plus step label at size 35, then the
		// cost line prefixed by text 1216, then its description.
		strExtra += string.Format("<size=35>{0} {1}</size>\n", nameA, step1_PrevSkill );
		strExtra += string.Format( "{0} {1}\n", TextManager.Get(1216, TextManager.E_TYPE.TEXT).strText, aa.iCost.ToString() );
		strExtra += string.Format( "{0}\n", descA );

		strExtra += "↓\n";

		aaData = TextManager.GetUnitSkillText(bb.iIndex);
		string nameB = aaData.strFullName;
		string descB = aaData.strDesc;
		// The later skill is built in its own string so it alone can be wrapped in the colour tag
		// when the text is set.
		skillExtraDetail += string.Format( "<size=35>{0} {1}</size>\n", nameB, step1_PostSkill );
		skillExtraDetail += string.Format( "{0} {1}\n", TextManager.Get(1216, TextManager.E_TYPE.TEXT).strText, bb.iCost.ToString() );
		skillExtraDetail += string.Format( "{0}", descB );

		// The header and earlier skill come first, then the later skill inside the colour tag, so
		// the arrow line separates the two.
		AppUI.SetText( _txtExplain, string.Format("{0}<color=\"#79c8ff\">{1}</color>", strExtra, skillExtraDetail), -1 );
	}			

	public void OnClickConfirm()
	{
		App.sceneManager.BackScene();
	}
}
