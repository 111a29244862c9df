/*
 * Response that returns the mailbox count as an int on tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class MailBoxCountRes : Protocol
{
	public MailBoxCountRes() : base(ProtocolID.MailBoxCount) {}
    [ProtoMember(1)]
   	public int MailBoxCount { get; set; }

}
