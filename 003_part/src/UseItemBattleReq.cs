/*
 * Sends a BattleItem list along with an episode id, a RaidMissionSn, and a byte Difficulty and
 * PartyNo.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class UseItemBattleReq : Protocol
{
	public UseItemBattleReq() : base(ProtocolID.UseItemBattle) {}

    [ProtoMember(1)]
   	public int EpisodeId { get; set; }

    [ProtoMember(2)]
   	public long RaidMissionSn { get; set; }

    [ProtoMember(3)]
   	public byte Difficulty { get; set; }

    /// <summary>
    /// An empty UsedItemList writes nothing for tag 4.
    /// </summary>
    [ProtoMember(4)]
   	public List<BattleItem> UsedItemList { get; set; }

    [ProtoMember(5)]
   	public byte PartyNo { get; set; }

}
