/*
 * Request naming the achievement to claim, sent under the AchievementReward protocol ID.
 */
using ProtoBuf;

[ProtoContract]
public class AchievementRewardReq : Protocol
{
    [ProtoMember(1)]
    public int AchievementId { get; set; }

    public AchievementRewardReq() 
      : base(ProtocolID.AchievementReward)
    {
    }
}
