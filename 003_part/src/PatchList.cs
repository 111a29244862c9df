using ProtoBuf;
/// <summary>
/// PatchListReq and PatchListRes are plain records, not messages: the serializer gives them their
/// own keys and no ProtocolID.
/// </summary>
[ProtoBuf.ProtoContractAttribute]
public class PatchListReq
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int PatchVersion
	{
		get;
		set;
	}
}
[ProtoBuf.ProtoContractAttribute]
public class PatchListRes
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
