/*
 * Empty request whose only content is the EventBuffSkill protocol ID passed to the base
 * constructor.
 */
using ProtoBuf;

[ProtoContract]
public class EventBuffSkillReq : Protocol
{
	public EventBuffSkillReq() : base(ProtocolID.EventBuffSkill) { }
}
