/*
 * Returns reward objects on tag 2 and a QuestData on tag 8; tags 1 and 3 to 7 are not used.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class QuestRewardRes : Protocol
{
	public QuestRewardRes() : base(ProtocolID.QuestReward) {}
    [ProtoMember(2)]
   	public List<RewardObjectData> QuestRewards { get; set; }

    [ProtoMember(8)]
   	public QuestData Quest { get; set; }

}
