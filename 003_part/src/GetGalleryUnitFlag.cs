/*
 * Queries gallery flags for one unit by its int UnitId; the response answers with four independent
 * bools on tags 1 to 4, one each for the Aikata, battle, adjutant and evolution categories.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class GetGalleryUnitFlagReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int UnitId
	{
		get;
		set;
	}
	public GetGalleryUnitFlagReq() : base(ProtocolID.GetGalleryUnitFlag) { }
}
[ProtoBuf.ProtoContractAttribute]
public class GetGalleryUnitFlagRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public bool AikataUnitFlag
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public bool BattleUnitFlag
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public bool AdjutantUnitFlag
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(4)]
	public bool EvolutionUnitFlag
	{
		get;
		set;
	}
	public GetGalleryUnitFlagRes() : base(ProtocolID.GetGalleryUnitFlag) { }
}
