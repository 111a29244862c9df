/*
 * Empty request tagged GetGatyaSetting2; its reply type carries unlock, open and event flag lists.
 */
using ProtoBuf;

[ProtoContract]
public class GetGatyaSetting2Req : Protocol
{
	public GetGatyaSetting2Req() : base(ProtocolID.GetGatyaSetting2) {}
}
