/*
 * Holds friend data for display: STFriend is a short summary, and STFriendDetail unpacks a
 * FriendDetailDataRes into flat fields. Those fields cover the commander, attacker and driver
 * units, their perks, and the tank parts. Tank part ids and textures come either from a set part,
 * resolved through TeamDatabase, or directly from the response. After that, the weapon, top and
 * leg table rows are looked up by the chosen part ids.
 */
namespace Defines
{
    using System;

    /// <summary>
    /// Plain summary of one friend with no logic; callers fill the fields.
    /// </summary>
    public class STFriend
    {
        public int iCommanderUnitId;
        public long lFriendSn;
        public long lSuId;
        public DateTime LastLoginDate;
        public int iLevel;
        public string strName;
        public int iTitleId;

        public STFriend()
        {
        }
    }

    /// <summary>
    /// Flat copy of a friend's team: three units with level, level raise, friendship point and
    /// three perks each, two skill ids, tank parts with textures, and the cached part table rows.
    /// Image ids, parameter types, bFriendFlag, strComment, iTitleId, iFriendSerial, iTeamType and
    /// iSlotId are left at their defaults by the response constructor.
    /// </summary>
    [Serializable]
    public class STFriendDetail
    {
        public int iAttackerId;
        public int iAttackerImageId;
        public int iAttackerLevel;
        public int iAttackerLevelRaise;
        public int iAttackerParameterType;
        public int iAttackerFriendshipPoint;
        public int iCommanderId;
        public int iCommanderImageId;
        public int iCommanderLevel;
        public int iCommanderLevelRaise;
        public int iCommanderParameterType;
        public int iCommanderFriendshipPoint;
        public int iDriverId;
        public int iDriverImageId;
        public int iDriverLevel;
        public int iDriverLevelRaise;
        public int iDriverParameterType;
        public int iDriverFriendshipPoint;
        public bool bFriendFlag;
        public int iLegPartsId;
        public int iLevel;
        public string strName;
        public string strComment;
        public long lSuid;
        public int iTopPartsId;
        public int iWeaponPartsId;
        public int iSetPartsId;
        public int iTitleId;            // 타이틀 ID
        public int iSkillID1;
        public int iSkillID2;
        public int iCommanderPerk1;
        public int iCommanderPerk2;
        public int iCommanderPerk3;
        public int iAttackerPerk1;
        public int iAttackerPerk2;
        public int iAttackerPerk3;
        public int iDriverPerk1;
        public int iDriverPerk2;
        public int iDriverPerk3;
        public int iWeaponTexture;
        public int iTopTexture;
        public int iLegTexture;
        public int iFriendSerial;
        public int iTeamType;
        public int iSlotId;
        public TankWeaponData.Param WeaponData;
        public TankTopData.Param TopData;
        public TankLegData.Param LegData;

        public STFriendDetail()
        { }

        /// <summary>
        /// Every value is read through proto.FriendData, so FriendData and its Commander, Attacker
        /// and Driver objects must be present.
        /// </summary>
        public STFriendDetail(FriendDetailDataRes proto)
        {
            lSuid = proto.FriendData.Suid;
            iCommanderId = proto.FriendData.Commander.UnitId;
            iCommanderLevel = proto.FriendData.Commander.Level;
            iCommanderLevelRaise = proto.FriendData.Commander.LevelRaise;
            iCommanderFriendshipPoint = proto.FriendData.Commander.FriendShipPoint;
            iAttackerId = proto.FriendData.Attacker.UnitId;
            iAttackerLevel = proto.FriendData.Attacker.Level;
            iAttackerLevelRaise = proto.FriendData.Attacker.LevelRaise;
            iAttackerFriendshipPoint = proto.FriendData.Attacker.FriendShipPoint;
            iSkillID1 = proto.FriendData.SkillId1;
            iSkillID2 = proto.FriendData.SkillId2;
            iDriverId = proto.FriendData.Driver.UnitId;
            iDriverLevel = proto.FriendData.Driver.Level;
            iDriverLevelRaise = proto.FriendData.Driver.LevelRaise;
            iDriverFriendshipPoint = proto.FriendData.Driver.FriendShipPoint;
            iSetPartsId = proto.FriendData.SetPartsId;
            // A positive set part id overrides the separate part ids: the set is split into
            // weapon, top and leg ids, and each texture number comes from that part's table row.
            // With zero or a negative id, ids and textures are taken as sent. For example, with
            // SetPartsId 5 the response's WeaponPartsId, TopPartsId, LegPartsId and texture fields
            // are never read.
            if (iSetPartsId > 0)
            {
                int iWeapond = 0;
                int iTop = 0;
                int iLeg = 0;
                // GetTankPartsID_From_Set writes the three part ids through the ref arguments,
                // which start at zero.
                TeamDatabase.GetTankPartsID_From_Set(ref iWeapond, ref iTop, ref iLeg, iSetPartsId);
                iWeaponPartsId = iWeapond;
                iTopPartsId = iTop;
                iLegPartsId = iLeg;

                TankWeaponData.Param weapond = TeamDatabase.GetTankWeaponData(iWeapond);
                TankTopData.Param top = TeamDatabase.GetTankTopData(iTop);
                TankLegData.Param leg = TeamDatabase.GetTankLegData(iLeg);
                iWeaponTexture = weapond.iTextureNum;
                iTopTexture = top.iTextureNum;
                iLegTexture = leg.iTextureNum;

            }
            else
            {
                iWeaponPartsId = proto.FriendData.WeaponPartsId;
                iTopPartsId = proto.FriendData.TopPartsId;
                iLegPartsId = proto.FriendData.LegPartsId;

                iWeaponTexture = proto.FriendData.WeaponTexture;
                iTopTexture = proto.FriendData.TopTexture;
                iLegTexture = proto.FriendData.LegTexture;
            }

            strName = proto.FriendData.Name;

            iCommanderPerk1 = proto.FriendData.Commander.PerkId1;
            iCommanderPerk2 = proto.FriendData.Commander.PerkId2;
            iCommanderPerk3 = proto.FriendData.Commander.PerkId3;

            iAttackerPerk1 = proto.FriendData.Attacker.PerkId1;
            iAttackerPerk2 = proto.FriendData.Attacker.PerkId2;
            iAttackerPerk3 = proto.FriendData.Attacker.PerkId3;

            iDriverPerk1 = proto.FriendData.Driver.PerkId1;
            iDriverPerk2 = proto.FriendData.Driver.PerkId2;
            iDriverPerk3 = proto.FriendData.Driver.PerkId3;

            // The table rows are fetched for whichever part ids were chosen above, so in the set
            // case they match the textures just read.
            WeaponData = TeamDatabase.GetTankWeaponData(iWeaponPartsId);
            TopData = TeamDatabase.GetTankTopData(iTopPartsId);
            LegData = TeamDatabase.GetTankLegData(iLegPartsId);
        }

    }
}
