using ProtoBuf;

/// <summary>
/// Fixed costs: 1 FP and 6000 Fame in every instance.
/// </summary>
[ProtoContract]
public class LevelRaise
{
    // Not readonly: the serializer (ProtoSerializer.LegionAndMailData.cs) reads the server's values into them.
    [ProtoMember(1)]
    public int ConsumeFP = 1;

    [ProtoMember(2)]
    public int ConsumeFame = 6000;

}
