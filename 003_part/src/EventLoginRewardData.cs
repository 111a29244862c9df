/*
 * Pairs an int login category and a uint GetDayFlag with one LoginRewardData reward.
 */
using ProtoBuf;

[ProtoContract]
public class EventLoginRewardData
{
    [ProtoMember(1)]
    public int LoginCategory { get; set; }

    [ProtoMember(2)]
    public uint GetDayFlag { get; set; }

    [ProtoMember(3)]
    public LoginRewardData RewardObject { get; set; }

}
