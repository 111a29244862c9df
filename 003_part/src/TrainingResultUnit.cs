/*
 * Training outcome for the unit in one slot, covering level and experience before and after,
 * next-level and level-floor experience values, and the full UnitData.
 */
using ProtoBuf;

[ProtoContract]
public class TrainingResultUnit
{
    [ProtoMember(1)]
    public byte SlotNumber { get; set; }

    [ProtoMember(2)]
    public long UnitSn { get; set; }

    [ProtoMember(3)]
    public int BeforeLevel { get; set; }

    [ProtoMember(4)]
    public int BeforeExp { get; set; }

    [ProtoMember(5)]
    public int AfterLevel { get; set; }

    [ProtoMember(6)]
    public int AfterExp { get; set; }

    [ProtoMember(7)]
    public int BeforeNextLevelUpExp { get; set; }

    [ProtoMember(8)]
    public int AfterNextLevelUpExp { get; set; }

    [ProtoMember(9)]
    public int CurrentLevelMinExp { get; set; }

    [ProtoMember(10)]
    public int BeforeLevelMinExp { get; set; }

    /// <summary>
    /// UnitData is nested as a sub-message under tag 11.
    /// </summary>
    [ProtoMember(11)]
    public UnitData UnitInfo { get; set; }

}
