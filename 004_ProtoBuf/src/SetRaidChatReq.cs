/*
 * Request carrying one RaidChat plus ChatUnitSn and ChatUnitId, serialized as fields 1 to 3.
 */
using ProtoBuf;
using System;

[Serializable]
public class SetRaidChatReq : ProtoBufModel
{
	public RaidChat ChatInfo;

	public long ChatUnitSn;

	public int ChatUnitId;
}
