/*
 * Empty request under the BattleContinue ID; the protocol ID is the only thing it sends.
 */
using ProtoBuf;

[ProtoContract]
public class BattleContinueReq : Protocol
{
	public BattleContinueReq() : base(ProtocolID.BattleContinue) {}
}
