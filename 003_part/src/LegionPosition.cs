/*
 * Sends a long TargetSuid with a position byte under ProtocolID.LegionPosition; the response
 * declares no fields.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionPositionReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long TargetSuid
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public byte Position
	{
		get;
		set;
	}
	public LegionPositionReq() : base(ProtocolID.LegionPosition) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionPositionRes : Protocol
{
	public LegionPositionRes() : base(ProtocolID.LegionPosition) { }
}
