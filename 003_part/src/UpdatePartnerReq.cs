using System;
using ProtoBuf;

/// <summary>
/// パートナー更新リクエスト
/// </summary>
[ProtoContract]
public class UpdatePartnerReq : Protocol
{
    /// <summary>
    /// The property named flag is lowercase and serialized by tag 1 and 2 numbers, so renaming it
    /// leaves the wire format unchanged.
    /// </summary>
    public UpdatePartnerReq()
		: base(ProtocolID.UpdatePartner)
    { }

	/// <summary>
	/// パーティSN
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int64 UnitSn { get; set; }
	/// <summary>
	/// パーティフラグ
	/// </summary>
	[ProtoMember( 2 )]
	public System.Boolean flag { get; set; }

}
