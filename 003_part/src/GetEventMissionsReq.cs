/*
 * Request for event missions that carries a byte episode type.
 */
using ProtoBuf;


[ProtoContract]
public class GetEventMissionsReq : Protocol
{
	[ProtoMember(1)]
		public byte EpisodeType { get; set; }

	public GetEventMissionsReq()
		: base(ProtocolID.GetEventMissions)
	{
	}
}
