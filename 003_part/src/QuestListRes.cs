/*
 * Returns QuestData entries, not QuestListData; an empty list arrives as null.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class QuestListRes : Protocol
{
	public QuestListRes() : base(ProtocolID.QuestList) {}
    [ProtoMember(1)]
   	public List<QuestData> QuestList { get; set; }

}
