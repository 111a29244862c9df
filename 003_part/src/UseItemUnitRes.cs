/*
 * Reply to UseItemUnitReq with the inventory serial and an item count. Its UnitLevelData property
 * holds a ResultUnit with before and after level and experience, not a UnitLevelData.
 */
using ProtoBuf;

[ProtoContract]
public class UseItemUnitRes : Protocol
{
    [ProtoMember(1)]
    public ResultUnit UnitLevelData { get; set; }

    [ProtoMember(2)]
    public long InventorySn { get; set; }

    [ProtoMember(3)]
    public int ItemCount { get; set; }

    public UseItemUnitRes()
      : base(ProtocolID.UseItemUnit)
    {
    }
}
