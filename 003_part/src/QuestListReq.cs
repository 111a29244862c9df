/*
 * Empty request under the QuestList ID; it sends no fields.
 */
using ProtoBuf;

[ProtoContract]
public class QuestListReq : Protocol
{
	public QuestListReq() : base(ProtocolID.QuestList) {}

}
