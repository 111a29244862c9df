using ProtoBuf;

/// <summary>
/// Request of TotalChargedBonus
/// </summary>
[ProtoContract]
public class TotalChargedBonusReq : Protocol
{
    /// <summary>
    /// This request has no fields of its own; sending it is enough to ask for the bonus state.
    /// </summary>
    public TotalChargedBonusReq()
        : base(ProtocolID.TotalChargedBonus)
    { }
}
