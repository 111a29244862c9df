/*
 * Describes one player for battle friend selection: an id, name, level, four part ids each paired
 * with a byte texture, three FriendUnitData slots, and title, skill and party-name fields. It
 * carries [Serializable] as well as [ProtoContract], so serializers that need that attribute can
 * also handle it.
 */
using ProtoBuf;
using System;

[Serializable]
[ProtoContract]
public class BattleFriendDetailData
{
    [ProtoMember(1)]
    public long Suid { get; set; }

    [ProtoMember(2)]
    public string Name { get; set; }

    [ProtoMember(3)]
    public int Level { get; set; }

    [ProtoMember(4)]
    public int TopPartsId { get; set; }

    /// <summary>
    /// Each texture value is a byte, so it ranges from 0 to 255.
    /// </summary>
    [ProtoMember(5)]
    public byte TopTexture { get; set; }

    [ProtoMember(6)]
    public int WeaponPartsId { get; set; }

    [ProtoMember(7)]
    public byte WeaponTexture { get; set; }

    [ProtoMember(8)]
    public int LegPartsId { get; set; }

    [ProtoMember(9)]
    public byte LegTexture { get; set; }

    [ProtoMember(10)]
    public int SetPartsId { get; set; }

    [ProtoMember(11)]
    public byte SetTexture { get; set; }

    [ProtoMember(12)]
    public FriendUnitData Commander { get; set; }

    [ProtoMember(13)]
    public FriendUnitData Attacker { get; set; }

    [ProtoMember(14)]
    public FriendUnitData Driver { get; set; }

    /// <summary>
    /// Tags jump from 14 to 24; the peer matches fields by number and not by order, so both sides
    /// must use the same numbers.
    /// </summary>
    [ProtoMember(24)]
    public bool FriendFlag { get; set; }

    [ProtoMember(25)]
    public int TitleId { get; set; }

    [ProtoMember(26)]
    public int SkillId1 { get; set; }

    [ProtoMember(27)]
    public int SkillId2 { get; set; }

    [ProtoMember(28)]
    public int SkillUnitId1 { get; set; }

    [ProtoMember(29)]
    public int SkillUnitId2 { get; set; }

    [ProtoMember(30)]
    public string PartyName { get; set; }

}
