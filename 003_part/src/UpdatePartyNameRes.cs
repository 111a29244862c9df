/*
 * Empty response body tagged UpdatePartyName, with no fields to read.
 */
using ProtoBuf;


[ProtoContract]
public class UpdatePartyNameRes : Protocol
{
	public UpdatePartyNameRes() : base(ProtocolID.UpdatePartyName) {}
}
