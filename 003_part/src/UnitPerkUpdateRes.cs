/*
 * Response returning the unit's full UnitData as BaseUnit.
 */
using ProtoBuf;

[ProtoContract]
public class UnitPerkUpdateRes : Protocol
{
	/// <summary>
	/// ユニット大将
	/// </summary>
	[ProtoMember(1)]
	public UnitData BaseUnit { get; set; }

    public UnitPerkUpdateRes() : base(ProtocolID.UnitPerkUpdate) {}
}
