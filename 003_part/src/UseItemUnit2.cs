/*
 * Request and response for ProtocolID.UseItemUnit2. The request names a unit and an inventory
 * entry by long serials and gives an item count, and the response returns the unit's UnitData.
 * Both classes pass the same ID to Protocol.
 */
using System.Collections.Generic;using ProtoBuf;using System;

[ProtoContract(Name=@"UseItemUnit2Req")]
public class UseItemUnit2Req : Protocol
{
  
    private long _UnitSn;
    [ProtoMember(1, Name=@"UnitSn", DataFormat = DataFormat.TwosComplement)]
    public long UnitSn
    {
        get { return _UnitSn; }
        set { _UnitSn = value; }
    }
  
    private long _InventorySn;
    [ProtoMember(2, Name=@"InventorySn", DataFormat = DataFormat.TwosComplement)]
    public long InventorySn
    {
        get { return _InventorySn; }
        set { _InventorySn = value; }
    }
  
    private int _ItemCount;
    [ProtoMember(3, Name=@"ItemCount", DataFormat = DataFormat.TwosComplement)]
    public int ItemCount
    {
        get { return _ItemCount; }
        set { _ItemCount = value; }
    }
    
    public UseItemUnit2Req() : base(ProtocolID.UseItemUnit2)
    {
    }
}

[ProtoContract(Name=@"UseItemUnit2Res")]
public class UseItemUnit2Res : Protocol
{
  
    /// <summary>
    /// Null when the reply leaves out tag 1; with IsRequired false, a null value is not written.
    /// </summary>
    private UnitData _UnitData = null;
    [ProtoMember(1, IsRequired = false, Name=@"UnitData", DataFormat = DataFormat.Default)]
    public UnitData UnitData
    {
        get { return _UnitData; }
        set { _UnitData = value; }
    }
    
    public UseItemUnit2Res() : base(ProtocolID.UseItemUnit2)
    {
    }
}
