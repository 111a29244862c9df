/*
 * Response returning EventBuffData entries in tag 1; with protobuf-net, a list with no items on
 * the wire stays null after deserialization.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class EventBuffSkillRes : Protocol
{
	/// <summary>
	/// イベントバフスキル情報
	/// </summary>
	[ProtoMember(1)]
	public List<EventBuffData> EventBuffList { get; set; }
	public EventBuffSkillRes() : base(ProtocolID.EventBuffSkill) {}
}
