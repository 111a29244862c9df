/*
 * Static copy-and-paste of team setups between parties in SharedData. CopyCurrentParty remembers a
 * source party. PasteCurrentParty records a deep copy of the target party and a backup of each of
 * its three teams in the copied lists, then overwrites those teams' parts, textures, units and
 * skills from the source through ToProto.
 */
using UnityEngine;
using System.Collections.Generic;

public class OrganizeCopy
{
	private static Defines.STTeamData[] _astCopiedTeams = new Defines.STTeamData[3];

	private static List<Defines.STTeamData> _listCopiedTeams = new List<Defines.STTeamData> ();
	private static List<Defines.STPartyData> _listCopiedParties = new List<Defines.STPartyData> ();

	private static Defines.STPartyData _stCopyParty;
	private static Defines.STPartyData _stCopiedParty;

	public static void CopyCurrentParty ( int iPartyId )
	{
		// Keeps a reference to the party itself, so later changes to that party are seen at paste
		// time.
		_stCopyParty = SharedData.listMyParty[ iPartyId ];
	}

	public static void ClearCopy ()
	{
		_stCopyParty = null;
		// Afterwards GetCopiedTeams returns null.
		_astCopiedTeams = null;
	}

	public static void ClearCopiedList ()
	{
		// The lists grow with every paste until this is called.
		_listCopiedTeams.Clear ();
		_listCopiedParties.Clear ();
	}

	public static List<Defines.STTeamData> GetCopiedTeamList ()
	{
		return _listCopiedTeams;
	}

	public static List<Defines.STPartyData> GetCopiedPartyList ()
	{
		return _listCopiedParties;
	}

	public static Defines.STPartyData GetCopiedParty ()
	{
		return _stCopiedParty;
	}

	public static Defines.STTeamData[] GetCopiedTeams ()
	{
		return _astCopiedTeams;
	}

	public static void PasteCurrentParty ( int iPartyId )
	{
		Loading.ShowSpin( false );

		Defines.STPartyData myParty = SharedData.listMyParty[ iPartyId ];
		// Taken before anything below changes the party, so it holds the target's prior state.
		_stCopiedParty = ExtentionMethods.DeepCopy( myParty );
		_listCopiedParties.Add( _stCopiedParty );

		// Without a remembered source, only the snapshot is recorded.
		if ( _stCopyParty != null )
		{
			// Assumes three teams per party and that FindTeam finds every serial on both sides.
			for ( int i = 0; i < 3; ++i )
			{
				Defines.STTeamData myTeam = SharedData.FindTeam(myParty.alTeamSn[i]); //==내꺼.
				Defines.STTeamData copyTeam = SharedData.FindTeam(_stCopyParty.alTeamSn[i]); //=== 카피된곳에서 나에게로.
				// The backup carries the team serial plus the fields ToProto copies, and nothing
				// more.
				Defines.STTeamData backupTeam = new Defines.STTeamData ();
				backupTeam.lTeamSn = myTeam.lTeamSn;
				ToProto ( backupTeam, myTeam );
				_listCopiedTeams.Add ( backupTeam );

				ToProto ( myTeam, copyTeam );
			}

			myParty.eMissionCompositionType = Defines.E_MISSION_COMPOSITION.eNone;
			// Assigns the source's collection itself, so both parties refer to the same one
			// afterwards.
			myParty.aiTeamStats = _stCopyParty.aiTeamStats;
			myParty.strPartyComment = _stCopyParty.strPartyComment; //==나:복사 한거
		}
	}

	/// <summary>
	/// Copies from the second argument into the first. lTeamSn is not copied, so each team keeps
	/// its own serial.
	/// </summary>
	public static void ToProto ( Defines.STTeamData stCopiedObject, Defines.STTeamData stCopyObject )
	{
		stCopiedObject.lPartsLegSn = stCopyObject.lPartsLegSn;
		stCopiedObject.lPartsTopSn = stCopyObject.lPartsTopSn;
		stCopiedObject.lPartsWeaponSn = stCopyObject.lPartsWeaponSn;
		stCopiedObject.lPartsSetSn = stCopyObject.lPartsSetSn;

		stCopiedObject.iWeaponTextureId = stCopyObject.iWeaponTextureId;
		stCopiedObject.iTopTextureId = stCopyObject.iTopTextureId;
		stCopiedObject.iLegTextureId = stCopyObject.iLegTextureId;

		stCopiedObject.lUnitAttackerSn = stCopyObject.lUnitAttackerSn;
		stCopiedObject.lUnitCommanderSn = stCopyObject.lUnitCommanderSn;
		stCopiedObject.lUnitDriverSn = stCopyObject.lUnitDriverSn;
			stCopiedObject.iSkillID1  = stCopyObject.iSkillID1;                 // 커맨더가 사용하는 스킬
			stCopiedObject.iSkillID2  = stCopyObject.iSkillID2;                 
			stCopiedObject.iSkillOwnerUniSn1  = stCopyObject.iSkillOwnerUniSn1; 
			stCopiedObject.iSkillOwnerUniSn2  = stCopyObject.iSkillOwnerUniSn2; 
	}
}
