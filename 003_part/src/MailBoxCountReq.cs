/*
 * Empty request under the MailBoxCount ID; it sends no fields.
 */
using ProtoBuf;

[ProtoContract]
public class MailBoxCountReq : Protocol
{
	public MailBoxCountReq() : base(ProtocolID.MailBoxCount) {}
}
