/*
 * Request naming one unit by serial number for ProtocolID.UnitLevelRaise2.
 */
using ProtoBuf;

[ProtoContract]
public class UnitLevelRaise2Req : Protocol
{
	[ProtoMember(1)]
	public long UnitSn { get; set; }
	
	public UnitLevelRaise2Req() : base(ProtocolID.UnitLevelRaise2) { }
}
