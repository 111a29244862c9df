/*
 * Protobuf contract for one episode of event missions, returned in lists by both
 * GetEventMissionsRes and GetSpecialMissionsRes.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class EventMissionData
{
    [ProtoMember(1)]
    public int EpisodeId { get; set; } //章ID

    [ProtoMember(2)]
    public List<byte> Rank { get; set; } //ランク

    [ProtoMember(3)]
    public List<bool> ClearState { get; set; } // クリア状態

    [ProtoMember(4)]
    public bool OpenFlag { get; set; } // 開放済みフラグ

    /// <summary>
    /// Each fuel cost is a short, so it must fit in -32768 to 32767.
    /// </summary>
    [ProtoMember(5)]
    public List<short> NeedFuel { get; set; }               // 消費fuel

    [ProtoMember(6)]
    public int TotalCount { get; set; } //累計攻略回数

    [ProtoMember(7)]
    public bool AllClearRewardFlag { get; set; }		// 全クリア報酬獲得済みフラグ
	
	[ProtoMember(8)]
	public bool AllSRankClearRewardFlag { get; set; }	// 全SRank報酬獲得済みフラグ

    
    /// <summary>
    /// This is a nested list: each GMBuffDiffList entry wraps its own list of GMEventBuffData.
    /// </summary>
    [ProtoMember(9)]
    public List<GMBuffDiffList> GMBuffDiffList { get; set; } //GMバフタイプ
}
