using System;
using ProtoBuf;

/// <summary>
/// Response of TotalChargedBonus
/// </summary>
[ProtoContract]
public class TotalChargedBonusRes : Protocol
{
    /// <summary>
    /// Bonus is an array rather than a List, so protobuf-net builds a new array for it on every
    /// read. TotalUsedCash is Int32.
    /// </summary>
    public TotalChargedBonusRes()
        : base(ProtocolID.TotalChargedBonus)
    { }

    /// <summary>
    /// Bonus ID 
    /// </summary>
    [ProtoMember(1)]
    public System.Int32 BonusID { get; set; }

    /// <summary>
    /// Character's totally consumed cash
    /// </summary>
    [ProtoMember(2)]
    public System.Int32 TotalUsedCash { get; set; }

    /// <summary>
    /// Complete bonus list
    /// </summary>
    [ProtoMember(3)]
    public RewardObjectData[] Bonus { get; set; }
}
