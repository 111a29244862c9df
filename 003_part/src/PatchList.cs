/*
 * Sends an int PatchVersion and receives a long Suid with a uint Hash; neither class has a
 * constructor that passes a ProtocolID.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class PatchListReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int PatchVersion
	{
		get;
		set;
	}
}
[ProtoBuf.ProtoContractAttribute]
public class PatchListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long Suid
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public uint Hash
	{
		get;
		set;
	}
}
