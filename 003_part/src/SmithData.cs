/*
 * Base selection messages: BaseList takes no arguments and returns the current base id with a
 * BaseData entry per base, and BaseUpdate sends a new current base id and gets an empty response.
 * BaseGrowthData separately carries a base id, growth state and development level.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BaseListReq : Protocol
{
	public BaseListReq()
		: base(ProtocolID.BaseList)
	{
	}
}

[ProtoContract]
public class BaseListRes : Protocol
{
	public BaseListRes()
		: base(ProtocolID.BaseList)
	{
	}

	[ProtoMember(1)]
	public int CurrentBaseId { get; set; }

	[ProtoMember(2)]
	public List<BaseData> Bases { get; set; }
}

[ProtoContract]
public class BaseData
{
	[ProtoMember(1)]
	public int BaseId { get; set; }

	/// <summary>
	/// Level is at tag 3 with tag 2 unused, so a peer must write it under tag 3.
	/// </summary>
	[ProtoMember(3)]
	public int Level { get; set; }
}

[ProtoContract]
public class BaseGrowthData
{
	[ProtoMember(1)]
	public int BaseId { get; set; }

	[ProtoMember(2)]
	public int GrowthState { get; set; }

	[ProtoMember(3)]
	public int DevelopmentLevel { get; set; }
}

[ProtoContract]
public class BaseUpdateReq : Protocol
{
	public BaseUpdateReq()
		: base(ProtocolID.BaseUpdate)
	{
	}

	[ProtoMember(1)]
	public int CurrentBaseId { get; set; }
}

[ProtoContract]
public class BaseUpdateRes : Protocol
{
	public BaseUpdateRes()
		: base(ProtocolID.BaseUpdate)
	{
	}
}
