/*
 * Empty request tagged GetTutorial, asking for the stored tutorial progress.
 */
using ProtoBuf;

[ProtoContract]
public class GetTutorialReq : Protocol
{
	public GetTutorialReq() : base(ProtocolID.GetTutorial) { }
}
