/*
 * Mission-failed request that carries teams, a fail type, episode id and serial, difficulty, party
 * number and a GM buff list.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

[ProtoContract]
[ProtoInclude(14111, typeof(UpdateRaidMissionFailedReq))]
public class UpdateMissionFailedReq : Protocol
{
    public UpdateMissionFailedReq() : base(ProtocolID.UpdateMissionFailed) {}
	/// <summary>
	/// This overload lets a subclass, such as the one included under tag 14111, send its own
	/// ProtocolID while reusing these fields; 14111 must not clash with member tags 1 to 7.
	/// </summary>
	public UpdateMissionFailedReq(ProtocolID protocolID) : base(protocolID) {}

    [ProtoMember(1)]
   	public List<TeamData> Teams { get; set; }

    [ProtoMember(2)]
   	public MissionFailType FailType { get; set; }

    [ProtoMember(3)]
   	public int EpisodeId { get; set; }

    [ProtoMember(4)]
   	public Byte Difficulty { get; set; }

    [ProtoMember(5)]
   	public long EpisodeSn { get; set; }

    [ProtoMember(6)]
   	public Byte PartyNo { get; set; }

	[ProtoMember(7)]
	public List<GMEventBuffData> GMBuffList { get; set; }
}
