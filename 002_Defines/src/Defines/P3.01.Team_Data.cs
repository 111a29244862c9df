/*
 * Builds a team from a ForcedTeamData record, copying unit ids, perks, tank parts, skills, team
 * number, team state and part textures into the inherited STTeamData fields.
 */
namespace Defines
{
    public class STForcedTeamData : STTeamData
    {
        /// <summary>
        /// Only copies values; no table lookups happen here, so part ids and texture ids are stored
        /// exactly as sent.
        /// </summary>
        public STForcedTeamData(ForcedTeamData proto)
        {
            iUnitCommanderId = proto.CommanderUnitId;
            aiCommanderUnitPerk = proto.CommanderUnitPerk;
            iUnitAttackerId = proto.AttackerUnitId;
            aiAttackerUnitPerk = proto.AttackerUnitPerk;
            iUnitDriverId = proto.DriverUnitId;
            aiDriverUnitPerk = proto.DriverUnitPerk;

            iPartsWeaponId = proto.WeaponPartsId;
            iPartsTopId = proto.TopPartsId;
            iPartsLegId = proto.LegPartsId;
            iSkillID1 = proto.SkillId1;
            iSkillID2 = proto.SkillId2;
            eUnitType1 = proto.SkillUnitType1;
            eUnitType2 = proto.SkillUnitType2;
            iTeamSerialIdx = proto.TeamNumber;   // 01,02,03...파티 안에서 팀 일련번호
            iTeamState = proto.TeamState;

            iWeaponTextureId = proto.WeaponTexture;
            iTopTextureId = proto.TopTexture;
            iLegTextureId = proto.LegTexture;
        }
    }
}
