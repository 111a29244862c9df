/*
 * Response returning the requested unit's UnitData in tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class GetUnitRes : Protocol
{
	/// <summary>
	/// ユニット情報
	/// </summary>
	[ProtoMember(1)]
	public UnitData Unit { get; set; }

	public GetUnitRes() : base(ProtocolID.GetUnit) {}
}
