/*
 * Protobuf contract for a player profile: ID, name, level and experience, slot counts for parties,
 * units, parts, items, training and friends, an adjutant unit, a title and tutorial progress.
 */
using ProtoBuf;

[ProtoContract]
public class Player
{
    [ProtoMember(1)]
    public long Suid { get; set; }

    [ProtoMember(2)]
    public string Name { get; set; }

    [ProtoMember(3)]
    public int BaseId { get; set; }

    [ProtoMember(4)]
    public int Level { get; set; }

    [ProtoMember(5)]
    public int Exp { get; set; }

    /// <summary>
    /// Slot counts are shorts, so each one stays within -32768 to 32767.
    /// </summary>
    [ProtoMember(6)]
    public short PartySlot { get; set; }

    [ProtoMember(7)]
    public short UnitSlot { get; set; }

    [ProtoMember(8)]
    public short UnitCost { get; set; }

    [ProtoMember(9)]
    public short PartsSlot { get; set; }

    [ProtoMember(10)]
    public short ItemSlot { get; set; }

    [ProtoMember(11)]
    public short TrainingSlot { get; set; }

    [ProtoMember(12)]
    public short FriendSlot { get; set; }

    [ProtoMember(13)]
    public long AdjutantUnitSn { get; set; }

    [ProtoMember(14)]
    public bool Personality { get; set; }

    [ProtoMember(15)]
    public int TitleId { get; set; }

    [ProtoMember(16)]
    public short PartsKeepSlot { get; set; }

    [ProtoMember(17)]
    public short UnitKeepSlot { get; set; }

    /// <summary>
    /// The tutorial fields hold raw byte arrays carried as length-prefixed protobuf bytes, and tag
    /// 18 is not assigned in this type.
    /// </summary>
    [ProtoMember(19)]
    public byte[] BattleTutorial { get; set; }

    [ProtoMember(20)]
    public byte[] UITutorial { get; set; }
}
