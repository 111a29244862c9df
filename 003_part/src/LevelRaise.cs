using ProtoBuf;

/// <summary>
/// Fixed costs: 1 FP and 6000 Fame in every instance.
/// </summary>
[ProtoContract]
public class LevelRaise
{
    [ProtoMember(1)]
    public readonly int ConsumeFP = 1;

    [ProtoMember(2)]
    public readonly int ConsumeFame = 6000;

}
