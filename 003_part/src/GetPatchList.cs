/*
 * Requests a patch file list: the request sends an OS byte, a revision type byte, a language
 * string and an int revision, and the response returns PatchFileInfo rows, each an option byte, a
 * URL string and a revision.
 */
using System.Collections.Generic;
using ProtoBuf;
/// <summary>
/// A plain contract with no ProtocolID, carried as an element inside GetPatchListRes.
/// </summary>
[ProtoBuf.ProtoContractAttribute]
public class PatchFileInfo
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public byte opt
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public string url
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public int Rev
	{
		get;
		set;
	}
}
[ProtoBuf.ProtoContractAttribute]
public class GetPatchListReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public byte Os
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public byte RevType
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public string Lang
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(4)]
	public int Rev
	{
		get;
		set;
	}
	public GetPatchListReq() : base(ProtocolID.GetPatchList) { }
}
[ProtoBuf.ProtoContractAttribute]
public class GetPatchListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<PatchFileInfo> PatchFileList
	{
		get;
		set;
	}
	public GetPatchListRes() : base(ProtocolID.GetPatchList) { }
}
