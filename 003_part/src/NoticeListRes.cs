/*
 * Returns two NoticeData lists, a Hash, and short counters: total and new pairs for mail,
 * achievements, quests and friend requests, plus NotRewardRaidCount.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class NoticeListRes : Protocol
{
	public NoticeListRes() : base(ProtocolID.NoticeList) {}
    [ProtoMember(1)]
   	public List<NoticeData> NoticeList { get; set; }

    [ProtoMember(2)]
   	public List<NoticeData> PlayNoticeList { get; set; }

    [ProtoMember(3)]
   	public long Hash { get; set; }

    /// <summary>
    /// MailBoxCount is a short here but an int in MailBoxCountRes, so it only holds values up to
    /// 32767.
    /// </summary>
    [ProtoMember(4)]
   	public short MailBoxCount { get; set; }

    [ProtoMember(5)]
   	public short NewMailBoxCount { get; set; }

    [ProtoMember(6)]
   	public short AchievementCount { get; set; }

    [ProtoMember(7)]
   	public short NewAchievementCount { get; set; }

    [ProtoMember(8)]
   	public short QuestCount { get; set; }

    [ProtoMember(9)]
   	public short NewQuestCount { get; set; }

    [ProtoMember(10)]
   	public short FriendReqCount { get; set; }

    [ProtoMember(11)]
   	public short NewFriendReqCount { get; set; }

    [ProtoMember(12)]
   	public short NotRewardRaidCount { get; set; }

}
