/*
 * Request and response for the achievement list; both pass ProtocolID.AchievementList to the base,
 * and only the request's StateType byte (tag 1) filters the call.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class AchievementListReq : Protocol
{
	public AchievementListReq()
		: base(ProtocolID.AchievementList)
	{
	}

	[ProtoMember(1)]
	public byte StateType { get; set; }
}

[ProtoContract]
public class AchievementListRes : Protocol
{
	public AchievementListRes()
		: base(ProtocolID.AchievementList)
	{
	}

	[ProtoMember(1)]
	public List<AchievementData> AchievementList { get; set; }
}
