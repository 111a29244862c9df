/*
 * Response carrying a RaidChat list plus ChatUnitSn and ChatUnitId, serialized as fields 1 to 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

[Serializable]
public class GetRaidChatRes : ProtoBufModel
{
	public List<RaidChat> ChatList;

	public long ChatUnitSn;

	public int ChatUnitId;
}
