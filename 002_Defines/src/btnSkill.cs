/*
 * Drives one team-skill slot button. InstantiatePrefab names it by index, loads slot-specific art
 * and lays it out. RenewalSkill shows a skill's name and cost, and can copy the organize screen's
 * chosen skills into the team record. OnClickButton opens the skill list for its slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnSkill : NUIObject
{
	public Text _txtName;
	public Text _txtNumber;

	public static GameObject InstantiatePrefab( GameObject goPrefab, GameObject goParent, int iIdx )
	{
		GameObject goPartsPrefab = ( GameObject )GameObject.Instantiate( goPrefab );
		goPartsPrefab.name = "btnSkill" + iIdx;
		goPartsPrefab.transform.SetParent( goParent.transform );

		Image imgSelf = goPartsPrefab.GetComponent<Image>();
		// The image path uses index + 1, so index 0 loads btn_skill01.
		AppUI.SetImage(imgSelf, string.Format("img/organize/btn_skill0{0}",iIdx+1));
		imgSelf.SetNativeSize();
		// Slots sit 268 apart from x 144, so index 1 lands at 412.
		AppUI.SetAnchoredPos( goPartsPrefab.GetComponent<RectTransform>(), 144 + ( iIdx * 268 ), -157 );

		Text txtNumber = goPartsPrefab.transform.FindChild( "number" ).GetComponent<Text>();
		Text txtName = goPartsPrefab.transform.FindChild( "skillname" ).GetComponent<Text>();

		// Only indices 0 and 1 get text offsets, mirrored left and right.
		switch( iIdx )
		{
		case 0:
			AppUI.SetAnchoredPos( txtName.GetComponent<RectTransform>(), 25.5f, -5f );
			AppUI.SetAnchoredPos( txtNumber.GetComponent<RectTransform>(), -87f, -14f );
			break;
		case 1:
			AppUI.SetAnchoredPos( txtName.GetComponent<RectTransform>(), -25.6f, -5f );
			AppUI.SetAnchoredPos( txtNumber.GetComponent<RectTransform>(), 88.1f, -14f );
			break;
		}

		return goPartsPrefab;
	}

	public void RenewalSkill( SkillGroupData.Param skillData, bool bSynchronization = false )
	{
		if( null != skillData )
		{
			AppUI.SetText( _txtName, TextManager.GetUnitSkillText(skillData.iIndex).strFullName );
			AppUI.SetText( _txtNumber, skillData.iCost.ToString() );
		}
		else
		{
			AppUI.SetText( _txtName, "- - - - -" );
			AppUI.SetText( _txtNumber, string.Empty );
		}

		//チーム(とユニット)の情報を更新
		if( bSynchronization && null != SOrganize._this )
		{
			int iPartyIndex = SOrganize._this._iPartyIdx;
			int iTeamIndex = SOrganize._this._iTeamIdx;

			Defines.STTeamData stTeam = SharedData.FindTeam( SharedData.listMyParty[ iPartyIndex ].alTeamSn[ iTeamIndex ] );

			stTeam.TeamSkills = SOrganize._this._dicTotalTeamSkill[ iPartyIndex ].dicTeamSkill[ iTeamIndex ];

			stTeam.iSkillID1 = SOrganize._this._dicTotalTeamSkill[ iPartyIndex ].dicTeamSkill[ iTeamIndex ][ 0 ].SkillId;
			stTeam.iSkillOwnerUniSn1 = SOrganize._this._dicTotalTeamSkill[ iPartyIndex ].dicTeamSkill[ iTeamIndex ][ 0 ].UnitSn;

			stTeam.iSkillID2 = SOrganize._this._dicTotalTeamSkill[ iPartyIndex ].dicTeamSkill[ iTeamIndex ][ 1 ].SkillId;
			stTeam.iSkillOwnerUniSn2 = SOrganize._this._dicTotalTeamSkill[ iPartyIndex ].dicTeamSkill[ iTeamIndex ][ 1 ].UnitSn;
		}
	}
	
	public void OnClickButton()
	{
		// The index is the last character of this object's name, the suffix InstantiatePrefab
		// appended.
		int iIndex = int.Parse( name.Substring( name.Length - 1 ) );

		SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_tap_move, false );

		if( null != SOrganize._this && null == AutoOrganize._this )
		{
			App.sceneManager.AddSubScene( SOrganize._this.gameObject, "SOrganize/ListSkill", true, false, iIndex );
		}
	}
}
