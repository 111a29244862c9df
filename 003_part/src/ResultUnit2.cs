/*
 * Protobuf contract for a unit's level and experience plus three of TrainingResultUnit's
 * level-threshold fields, stored here under different tag numbers.
 */
using ProtoBuf;

[ProtoContract]
public class ResultUnit2
{
    [ProtoMember(4)]
    public int Level { get; set; }

    [ProtoMember(5)]
    public int Exp { get; set; }

    [ProtoMember(7)]
    public int AfterNextLevelUpExp { get; set; }

    [ProtoMember(8)]
    public int CurrentLevelMinExp { get; set; }

    [ProtoMember(9)]
    public int BeforeLevelMinExp { get; set; }
}
