/*
 * Requests the reward for one quest, identified by its QuestId.
 */
using ProtoBuf;

[ProtoContract]
public class QuestRewardReq : Protocol
{
	public QuestRewardReq() : base(ProtocolID.QuestReward) {}

    [ProtoMember(1)]
   	public int QuestId { get; set; }

}
