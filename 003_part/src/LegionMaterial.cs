/*
 * Sends an int Material amount and receives two ints back, MyLMaterial and TotalLMaterial, under
 * ProtocolID.LegionMaterial.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionMaterialReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int Material
	{
		get;
		set;
	}
	public LegionMaterialReq() : base(ProtocolID.LegionMaterial) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionMaterialRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int MyLMaterial
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public int TotalLMaterial
	{
		get;
		set;
	}
	public LegionMaterialRes() : base(ProtocolID.LegionMaterial) { }
}
