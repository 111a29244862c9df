/*
 * Request and response for ProtocolID.ItemSlotUnlock. The request sends one slot number as a byte,
 * so slots range from 0 to 255. The response returns two separate tamahagane counts, paid and
 * free, with its own slot number at tag 3. Both classes pass the same ID to their Protocol base.
 */
using System.Collections.Generic;using ProtoBuf;using System;

[ProtoContract(Name=@"ItemSlotUnlockReq")]
public class ItemSlotUnlockReq : Protocol
{
  
    private byte _SlotNumber;
    [ProtoMember(1, Name=@"SlotNumber", DataFormat = DataFormat.TwosComplement)]
    public byte SlotNumber
    {
        get { return _SlotNumber; }
        set { _SlotNumber = value; }
    }
    
    public ItemSlotUnlockReq() : base(ProtocolID.ItemSlotUnlock)
    {
    }
}

[ProtoContract(Name=@"ItemSlotUnlockRes")]
public class ItemSlotUnlockRes : Protocol
{
  
    private int _CurrentPaidTamahagane;
    [ProtoMember(1, Name=@"CurrentPaidTamahagane", DataFormat = DataFormat.TwosComplement)]
    public int CurrentPaidTamahagane
    {
        get { return _CurrentPaidTamahagane; }
        set { _CurrentPaidTamahagane = value; }
    }
  
    private int _CurrentFreeTamahagane;
    [ProtoMember(2, Name=@"CurrentFreeTamahagane", DataFormat = DataFormat.TwosComplement)]
    public int CurrentFreeTamahagane
    {
        get { return _CurrentFreeTamahagane; }
        set { _CurrentFreeTamahagane = value; }
    }
  
    /// <summary>
    /// Tag 3 here against tag 1 in the request; tags are numbered per class, so each must stay as
    /// it is for the bytes to line up with the peer.
    /// </summary>
    private byte _SlotNumber;
    [ProtoMember(3, Name=@"SlotNumber", DataFormat = DataFormat.TwosComplement)]
    public byte SlotNumber
    {
        get { return _SlotNumber; }
        set { _SlotNumber = value; }
    }
    
    public ItemSlotUnlockRes() : base(ProtocolID.ItemSlotUnlock)
    {
    }
}
