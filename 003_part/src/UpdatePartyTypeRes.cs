/*
 * Empty response body tagged UpdatePartyType, with no fields.
 */
using ProtoBuf;


[ProtoContract]
public class UpdatePartyTypeRes : Protocol
{

	public UpdatePartyTypeRes() : base(ProtocolID.UpdatePartyType) {}
}
