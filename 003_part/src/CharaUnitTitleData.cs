/*
 * Two title pairs: TitleChange sends a single title id and gets an empty response, while TitleList
 * sends nothing and gets the title ids back as ints.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class TitleChangeReq : Protocol
{
	public TitleChangeReq()
		: base(ProtocolID.TitleChange)
	{
	}

	[ProtoMember(1)]
	public int TitleId { get; set; }
}

[ProtoContract]
public class TitleChangeRes : Protocol
{
	public TitleChangeRes()
		: base(ProtocolID.TitleChange)
	{
	}
}

[ProtoContract]
public class TitleListReq : Protocol
{
	public TitleListReq()
		: base(ProtocolID.TitleList)
	{
	}
}

[ProtoContract]
public class TitleListRes : Protocol
{
	public TitleListRes()
		: base(ProtocolID.TitleList)
	{
	}

	/// <summary>
	/// protobuf-net writes nothing for an empty list and this property has no initializer, so a
	/// reply with no titles deserializes as null, not as an empty list.
	/// </summary>
	[ProtoMember(1)]
	public List<int> Titles { get; set; }
}
