/*
 * Request naming a unit serial, an inventory serial and an item count under the UseItemUnit
 * protocol ID.
 */
using ProtoBuf;

[ProtoContract]
public class UseItemUnitReq : Protocol
{
    [ProtoMember(1)]
    public long UnitSn { get; set; }

    [ProtoMember(2)]
    public long InventorySn { get; set; }

    [ProtoMember(3)]
    public int ItemCount { get; set; }

    public UseItemUnitReq()
      : base(ProtocolID.UseItemUnit)
    {
    }
}
