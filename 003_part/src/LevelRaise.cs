using ProtoBuf;

/// <summary>
/// Costs: 1 FP and 6000 Fame unless the server sends others.
/// </summary>
[ProtoContract]
public class LevelRaise
{
    [ProtoMember(1)]
    public int ConsumeFP = 1;

    [ProtoMember(2)]
    public int ConsumeFame = 6000;

}
