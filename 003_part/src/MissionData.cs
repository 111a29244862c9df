/*
 * Protobuf contract for one story-mission episode, grouped by key in GetStoryMissionsRes, with the
 * same shape as EventMissionData minus its open flag and total count.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class MissionData
{
    [ProtoMember(1)]
    public int EpisodeId { get; set; } //章ID

    [ProtoMember(2)]
    public List<byte> Rank { get; set; } //ランク

    [ProtoMember(3)]
    public List<bool> ClearState { get; set; } // クリア状態

    [ProtoMember(5)]
    public List<short> NeedFuel { get; set; }               // 消費fuel

    [ProtoMember(6)]
	public bool AllClearRewardFlag { get; set; }		// 全クリア報酬獲得済みフラグ
	
	[ProtoMember(8)]
	public bool AllSRankClearRewardFlag { get; set; }	// 全SRank報酬獲得済みフラグ  

    /// <summary>
    /// Each entry wraps its own GMEventBuffData list.
    /// </summary>
    [ProtoMember(9)]
    public List<GMBuffDiffList> GMBuffDiffList { get; set; } //GMバフタイプ

}
