/*
 * Reply that shares the AchievementReward ID with its request and returns the rewards given, the
 * updated achievement and a title ID.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class AchievementRewardRes : Protocol
{
    [ProtoMember(1)]
    public List<RewardObjectData> AchievementRewards { get; set; }

    [ProtoMember(2)]
    public AchievementData Achievement { get; set; }

    [ProtoMember(3)]
    public int TitleId { get; set; }

    public AchievementRewardRes() 
      : base(ProtocolID.AchievementReward)
    {
    }
}
