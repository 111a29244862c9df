/*
 * Returns one UnitData on tag 1 under the UpdateUnitImage ID.
 */
using ProtoBuf;

[ProtoContract]
public class UpdateUnitImageRes : Protocol
{
	public UpdateUnitImageRes() : base(ProtocolID.UpdateUnitImage) {}
    [ProtoMember(1)]
   	public UnitData Unit { get; set; }

}
