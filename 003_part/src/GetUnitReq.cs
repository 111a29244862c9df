/*
 * Request selecting one unit by serial number for ProtocolID.GetUnit.
 */
using ProtoBuf;

[ProtoContract]
public class GetUnitReq : Protocol
{
	/// <summary>
	/// ユニットSN
	/// </summary>
	[ProtoMember(1)]
	public long UnitSn { get; set; }

	public GetUnitReq() : base(ProtocolID.GetUnit) {}
}
