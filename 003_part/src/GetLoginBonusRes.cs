/*
 * Login bonus response: consecutive-login counts, today's and tomorrow's reward lists, one
 * consecutive-login reward, the current date and an event reward list.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

[ProtoContract]
public class GetLoginBonusRes : Protocol
{
	public GetLoginBonusRes() : base(ProtocolID.GetLoginBonus) {}
    /// <summary>
    /// The count is a signed byte (-128 to 127), while the total count is an Int16.
    /// </summary>
    [ProtoMember(1)]
   	public SByte ConsecutiveLoginCount { get; set; }

    [ProtoMember(2)]
   	public Int16 ConsecutiveLoginTotalCount { get; set; }

    [ProtoMember(3)]
   	public List<LoginRewardData> TodayRewards { get; set; }

    [ProtoMember(4)]
   	public List<LoginRewardData> TomorrowRewards { get; set; }

    [ProtoMember(5)]
   	public LoginRewardData ConsecutiveLoginData { get; set; }

    [ProtoMember(6)]
   	public DateTime CurrentDate { get; set; }

    [ProtoMember(7)]
   	public List<EventLoginRewardData> EventRewardList { get; set; }

}
