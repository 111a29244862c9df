using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
  {
    private static void Write(TrainingGetUnitsRes a, ProtoWriter b)
    {
      // Only the exact type is accepted. A subclass instance throws rather than being written
      // without the extra members this method doesn't know about.
      if (a.GetType() != typeof(TrainingGetUnitsRes)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingGetUnitsRes), a.GetType());
      // A null list and an empty list both write nothing. The reader then sees no field 7, so
      // ResultUnits stays null on a fresh instance, and callers have to treat null as empty.
      if (a.ResultUnits != null)
      {
        List<TrainingResultUnit>.Enumerator en = a.ResultUnits.GetEnumerator();
        while (en.MoveNext())
        {
          // Field number 7 is the wire contract shared with the other side. If it changes,
          // existing payloads fall into the reader's default branch and are skipped.
          ProtoWriter.WriteFieldHeader(7, WireType.String, b);
          // StartSubItem and EndSubItem write the length prefix of the nested message. Each Start
          // must be closed by End with its own token, or every later length in the stream is off.
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, b);
          Write(en.Current, b);
          ProtoWriter.EndSubItem(stoken, b);
        }
        
      }
    }
    private static TrainingGetUnitsRes Read(TrainingGetUnitsRes a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          // The instance is created on the first field that arrives, even an unknown one.
          // NoteObject registers it with the reader before any nested read.
          if(a == null) { var oldPoolVar0 = new TrainingGetUnitsRes(); ProtoReader.NoteObject(oldPoolVar0, b); a = oldPoolVar0; }
          b.SkipField();
          continue;
        case 7:
        {
          if(a == null) { var oldPoolVar1 = new TrainingGetUnitsRes(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          // An existing list is appended to, not cleared. Reading into an instance that already
          // holds units keeps the old entries in front of the new ones.
          var oldVal2 = a.ResultUnits;
          var newVal2 = oldVal2;
          if (oldVal2 == null)
          {
            newVal2 = new List<TrainingResultUnit>();
          }
          int num2 = b.FieldNumber;
          // This drains back-to-back occurrences of field 7 in one pass. If the field shows up
          // again after some other field, the outer loop re-enters this case and appends to the
          // same list.
          do {
            // The token limits the nested Read to this element's length. EndSubItem restores the
            // bounds of the enclosing message.
            SubItemToken token = ProtoReader.StartSubItem(b);
            TrainingResultUnit item = Read(default(TrainingResultUnit), b);
            ProtoReader.EndSubItem(token, b);
            newVal2.Add(item);
 } while (b.TryReadFieldHeader(num2));
          // The setter runs only when a list was created here. An existing list was already filled
          // in place.
          if (oldVal2 != newVal2) a.ResultUnits = newVal2;
          continue;
        }
      } 
      // A payload with no fields at all still yields a non-null instance.
      if(a == null) { var oldPoolVar3 = new TrainingGetUnitsRes(); ProtoReader.NoteObject(oldPoolVar3, b); a = oldPoolVar3; }
      return a;
    }

    private static void Write(TrainingUnlockReq a, ProtoWriter b)
    {
      if (a.GetType() != typeof(TrainingUnlockReq)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingUnlockReq), a.GetType());
      // Zero is the wire default and is not sent. A reader merging into an existing instance keeps
      // its previous SlotNumber when field 1 is absent, so sending 0 cannot reset it.
      if (a.SlotNumber != 0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteByte(a.SlotNumber, b);
      }
    }
    private static TrainingUnlockReq Read(TrainingUnlockReq a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar0 = new TrainingUnlockReq(); ProtoReader.NoteObject(oldPoolVar0, b); a = oldPoolVar0; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar1 = new TrainingUnlockReq(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          a.SlotNumber = b.ReadByte();
          continue;
        }
      } 
      if(a == null) { var oldPoolVar2 = new TrainingUnlockReq(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }
      return a;
    }

    private static void Write(TrainingUnlockRes a, ProtoWriter b)
    {
      if (a.GetType() != typeof(TrainingUnlockRes)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingUnlockRes), a.GetType());
      if (a.CurrentPaidTamahagane != 0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        // A negative Int32 encodes as a ten-byte varint. Non-negative values take one to five
        // bytes.
        ProtoWriter.WriteInt32(a.CurrentPaidTamahagane, b);
      }
      if (a.CurrentFreeTamahagane != 0)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(a.CurrentFreeTamahagane, b);
      }
      if (a.SlotNumber != 0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteByte(a.SlotNumber, b);
      }
    }
    private static TrainingUnlockRes Read(TrainingUnlockRes a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar0 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar0, b); a = oldPoolVar0; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar1 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          a.CurrentPaidTamahagane = b.ReadInt32();
          continue;
        }
        case 2:
        {
          if(a == null) { var oldPoolVar2 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }
          a.CurrentFreeTamahagane = b.ReadInt32();
          continue;
        }
        case 3:
        {
          if(a == null) { var oldPoolVar3 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar3, b); a = oldPoolVar3; }
          a.SlotNumber = b.ReadByte();
          continue;
        }
      } 
      if(a == null) { var oldPoolVar4 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar4, b); a = oldPoolVar4; }
      return a;
    }

    private static void Write(TrainingAddUnitReq a, ProtoWriter b)
    {
      if (a.GetType() != typeof(TrainingAddUnitReq)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingAddUnitReq), a.GetType());
      // Each TrainingUnit goes out as its own field-1 entry, in list order. The reader appends in
      // stream order, so the order survives a round trip.
      if (a.TrainingUnits != null)
      {
        List<TrainingUnit>.Enumerator en = a.TrainingUnits.GetEnumerator();
        while (en.MoveNext())
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, b);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, b);
          Write(en.Current, b);
          ProtoWriter.EndSubItem(stoken, b);
        }
        
      }
    }
    private static TrainingAddUnitReq Read(TrainingAddUnitReq a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar1 = new TrainingAddUnitReq(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar2 = new TrainingAddUnitReq(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }
          var oldVal3 = a.TrainingUnits;
          var newVal3 = oldVal3;
          if (oldVal3 == null)
          {
            newVal3 = new List<TrainingUnit>();
          }
          int num2 = b.FieldNumber;
          do {
            SubItemToken token = ProtoReader.StartSubItem(b);
            TrainingUnit item = Read(default(TrainingUnit), b);
            ProtoReader.EndSubItem(token, b);
            newVal3.Add(item);
 } while (b.TryReadFieldHeader(num2));
          if (oldVal3 != newVal3) a.TrainingUnits = newVal3;
          continue;
        }
      } 
      if(a == null) { var oldPoolVar4 = new TrainingAddUnitReq(); ProtoReader.NoteObject(oldPoolVar4, b); a = oldPoolVar4; }
      return a;
    }

    private static void Write(TrainingAddUnitRes a, ProtoWriter b)
    {
      if (a.GetType() != typeof(TrainingAddUnitRes)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingAddUnitRes), a.GetType());
      if (a.TrainingList != null)
      {
        List<TrainingUnitData>.Enumerator en = a.TrainingList.GetEnumerator();
        while (en.MoveNext())
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, b);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, b);
          Write(en.Current, b);
          ProtoWriter.EndSubItem(stoken, b);
        }
        
      }
    }
    private static TrainingAddUnitRes Read(TrainingAddUnitRes a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar1 = new TrainingAddUnitRes(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar2 = new TrainingAddUnitRes(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }
          var oldVal3 = a.TrainingList;
          var newVal3 = oldVal3;
          if (oldVal3 == null)
          {
            newVal3 = new List<TrainingUnitData>();
          }
          int num2 = b.FieldNumber;
          do {
            SubItemToken token = ProtoReader.StartSubItem(b);
            TrainingUnitData item = Read(default(TrainingUnitData), b);
            ProtoReader.EndSubItem(token, b);
            newVal3.Add(item);
 } while (b.TryReadFieldHeader(num2));
          if (oldVal3 != newVal3) a.TrainingList = newVal3;
          continue;
        }
      } 
      if(a == null) { var oldPoolVar4 = new TrainingAddUnitRes(); ProtoReader.NoteObject(oldPoolVar4, b); a = oldPoolVar4; }
      return a;
    }

    private static void Write(TrainingRemoveUnitReq a, ProtoWriter b)
    {
      if (a.GetType() != typeof(TrainingRemoveUnitReq)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingRemoveUnitReq), a.GetType());
      if (a.SlotNumber != null)
      {
        List<byte>.Enumerator en = a.SlotNumber.GetEnumerator();
        while (en.MoveNext())
        {
            // This always writes the unpacked form, with one header per slot byte. For slots 2 and
            // 5 it writes 08 02 08 05.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteByte(en.Current, b);
        }
        
      }
    }
    private static TrainingRemoveUnitReq Read(TrainingRemoveUnitReq a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar2 = new TrainingRemoveUnitReq(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar3 = new TrainingRemoveUnitReq(); ProtoReader.NoteObject(oldPoolVar3, b); a = oldPoolVar3; }
          var oldVal4 = a.SlotNumber;
          var newVal4 = oldVal4;
          if (oldVal4 == null)
          {
            newVal4 = new List<byte>();
          }
          // Both the packed form (one length-delimited block of varints) and the unpacked form are
          // accepted. Slots 2 and 5 packed arrive as 0A 02 02 05 and decode to the same list as 08
          // 02 08 05.
          if (b.WireType == WireType.String)
          {
            var len = ProtoReader.StartSubItem(b);
            // The block is read until its declared length is used up. A zero-length block adds
            // nothing but still leaves a non-null list.
            while (ProtoReader.HasSubValue(WireType.Variant, b))
            newVal4.Add(b.ReadByte());

            ProtoReader.EndSubItem(len, b);
          }
          else
          {
            // The unpacked path drains consecutive field-1 entries here. Later, non-adjacent ones
            // come back through the outer loop and are appended.
            int num2 = b.FieldNumber;
            do { newVal4.Add(b.ReadByte());
 } while (b.TryReadFieldHeader(num2));
          }
          if (oldVal4 != newVal4) a.SlotNumber = newVal4;

          continue;
        }
      } 
      if(a == null) { var oldPoolVar5 = new TrainingRemoveUnitReq(); ProtoReader.NoteObject(oldPoolVar5, b); a = oldPoolVar5; }
      return a;
    }

    private static void Write(TrainingRemoveUnitRes a, ProtoWriter b)
    {
      if (a.GetType() != typeof(TrainingRemoveUnitRes)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingRemoveUnitRes), a.GetType());
      if (a.TrainingList != null)
      {
        List<TrainingUnitData>.Enumerator en = a.TrainingList.GetEnumerator();
        while (en.MoveNext())
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, b);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, b);
          Write(en.Current, b);
          ProtoWriter.EndSubItem(stoken, b);
        }
        
      }
    }
    private static TrainingRemoveUnitRes Read(TrainingRemoveUnitRes a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar0 = new TrainingRemoveUnitRes(); ProtoReader.NoteObject(oldPoolVar0, b); a = oldPoolVar0; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar1 = new TrainingRemoveUnitRes(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          var oldVal2 = a.TrainingList;
          var newVal2 = oldVal2;
          if (oldVal2 == null)
          {
            newVal2 = new List<TrainingUnitData>();
          }
          int num2 = b.FieldNumber;
          do {
            SubItemToken token = ProtoReader.StartSubItem(b);
            TrainingUnitData item = Read(default(TrainingUnitData), b);
            ProtoReader.EndSubItem(token, b);
            newVal2.Add(item);
 } while (b.TryReadFieldHeader(num2));
          if (oldVal2 != newVal2) a.TrainingList = newVal2;
          continue;
        }
      } 
      if(a == null) { var oldPoolVar3 = new TrainingRemoveUnitRes(); ProtoReader.NoteObject(oldPoolVar3, b); a = oldPoolVar3; }
      return a;
    }

    private static void Write(GetItemSlotReq a, ProtoWriter b)
    {
      if (a.GetType() != typeof(GetItemSlotReq)) TypeModel.ThrowUnexpectedSubtype(typeof(GetItemSlotReq), a.GetType());
      if (a.PartyNo != 0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteByte(a.PartyNo, b);
      }
    }
    private static GetItemSlotReq Read(GetItemSlotReq a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar0 = new GetItemSlotReq(); ProtoReader.NoteObject(oldPoolVar0, b); a = oldPoolVar0; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar1 = new GetItemSlotReq(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          a.PartyNo = b.ReadByte();
          continue;
        }
      } 
      if(a == null) { var oldPoolVar2 = new GetItemSlotReq(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }
      return a;
    }

    private static void Write(GetItemSlotRes a, ProtoWriter b)
    {
      if (a.GetType() != typeof(GetItemSlotRes)) TypeModel.ThrowUnexpectedSubtype(typeof(GetItemSlotRes), a.GetType());
      // A null ItemSlot writes no field. After reading, the target's existing ItemSlot is then
      // left as it was.
      if (a.ItemSlot != null)
      {
          ProtoWriter.WriteFieldHeader(1, WireType.String, b);
          SubItemToken stoken = ProtoWriter.StartSubItem(a.ItemSlot, b);
          Write(a.ItemSlot, b);
          ProtoWriter.EndSubItem(stoken, b);
      }
    }
    private static GetItemSlotRes Read(GetItemSlotRes a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar1 = new GetItemSlotRes(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar2 = new GetItemSlotRes(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }

          // The nested read merges into the ItemSlot already on the target when there is one, so
          // fields absent from the stream keep their prior values.
          var oldVal3 = a.ItemSlot;
          SubItemToken token = ProtoReader.StartSubItem(b);
          var newVal3 = Read(oldVal3, b);
          ProtoReader.EndSubItem(token, b);
          // The existing ItemSlot is kept if the nested read yields null.
          if (newVal3 != null) a.ItemSlot = newVal3;
          continue;
        }
      } 
      if(a == null) { var oldPoolVar4 = new GetItemSlotRes(); ProtoReader.NoteObject(oldPoolVar4, b); a = oldPoolVar4; }
      return a;
    }

    private static void Write(ItemSlotUpdateReq a, ProtoWriter b)
    {
      if (a.GetType() != typeof(ItemSlotUpdateReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ItemSlotUpdateReq), a.GetType());
      if (a.ItemSlot != null)
      {
          ProtoWriter.WriteFieldHeader(1, WireType.String, b);
          SubItemToken stoken = ProtoWriter.StartSubItem(a.ItemSlot, b);
          Write(a.ItemSlot, b);
          ProtoWriter.EndSubItem(stoken, b);
      }
      // Field 2 comes after the nested field 1 when writing. Read takes the two in either order.
      if (a.PartyNo != 0)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteByte(a.PartyNo, b);
      }
    }
    private static ItemSlotUpdateReq Read(ItemSlotUpdateReq a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar1 = new ItemSlotUpdateReq(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar2 = new ItemSlotUpdateReq(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }

          var oldVal3 = a.ItemSlot;
          SubItemToken token = ProtoReader.StartSubItem(b);
          var newVal3 = Read(oldVal3, b);
          ProtoReader.EndSubItem(token, b);
          if (newVal3 != null) a.ItemSlot = newVal3;
          continue;
        }
        case 2:
        {
          if(a == null) { var oldPoolVar4 = new ItemSlotUpdateReq(); ProtoReader.NoteObject(oldPoolVar4, b); a = oldPoolVar4; }
          a.PartyNo = b.ReadByte();
          continue;
        }
      } 
      if(a == null) { var oldPoolVar5 = new ItemSlotUpdateReq(); ProtoReader.NoteObject(oldPoolVar5, b); a = oldPoolVar5; }
      return a;
    }

    /// <summary>
    /// This message has no fields, so Write emits an empty body.
    /// </summary>
    private static void Write(ItemSlotUpdateRes a, ProtoWriter b)
    {
      if (a.GetType() != typeof(ItemSlotUpdateRes)) TypeModel.ThrowUnexpectedSubtype(typeof(ItemSlotUpdateRes), a.GetType());
    }
    /// <summary>
    /// Every incoming field is skipped. The result is always a fresh or passed-in instance with
    /// nothing set.
    /// </summary>
    private static ItemSlotUpdateRes Read(ItemSlotUpdateRes a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar0 = new ItemSlotUpdateRes(); ProtoReader.NoteObject(oldPoolVar0, b); a = oldPoolVar0; }
          b.SkipField();
          continue;
      } 
      if(a == null) { var oldPoolVar1 = new ItemSlotUpdateRes(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
      return a;
    }

    private static void Write(UseItemUnitReq a, ProtoWriter b)
    {
      if (a.GetType() != typeof(UseItemUnitReq)) TypeModel.ThrowUnexpectedSubtype(typeof(UseItemUnitReq), a.GetType());
      // Serial numbers of 0 are omitted, so on the wire an unset serial and serial 0 cannot be
      // told apart.
      if (a.UnitSn != 0L)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt64(a.UnitSn, b);
      }
      if (a.InventorySn != 0L)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt64(a.InventorySn, b);
      }
      // An ItemCount of 0 is not sent. A reader merging into an existing instance keeps its old
      // count when field 3 is absent.
      if (a.ItemCount != 0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(a.ItemCount, b);
      }
    }
    private static UseItemUnitReq Read(UseItemUnitReq a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar0 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar0, b); a = oldPoolVar0; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar1 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          a.UnitSn = b.ReadInt64();
          continue;
        }
        case 2:
        {
          if(a == null) { var oldPoolVar2 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }
          a.InventorySn = b.ReadInt64();
          continue;
        }
        case 3:
        {
          if(a == null) { var oldPoolVar3 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar3, b); a = oldPoolVar3; }
          a.ItemCount = b.ReadInt32();
          continue;
        }
      } 
      if(a == null) { var oldPoolVar4 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar4, b); a = oldPoolVar4; }
      return a;
    }

    private static void Write(UseItemUnitRes a, ProtoWriter b)
    {
      if (a.GetType() != typeof(UseItemUnitRes)) TypeModel.ThrowUnexpectedSubtype(typeof(UseItemUnitRes), a.GetType());
      // A null UnitLevelData writes no field 1, and the reader then leaves its own UnitLevelData
      // untouched.
      if (a.UnitLevelData != null)
      {
          ProtoWriter.WriteFieldHeader(1, WireType.String, b);
          SubItemToken stoken = ProtoWriter.StartSubItem(a.UnitLevelData, b);
          Write(a.UnitLevelData, b);
          ProtoWriter.EndSubItem(stoken, b);
      }
      if (a.InventorySn != 0L)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt64(a.InventorySn, b);
      }
      if (a.ItemCount != 0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(a.ItemCount, b);
      }
    }
    private static UseItemUnitRes Read(UseItemUnitRes a, ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(a == null) { var oldPoolVar1 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar1, b); a = oldPoolVar1; }
          b.SkipField();
          continue;
        case 1:
        {
          if(a == null) { var oldPoolVar2 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar2, b); a = oldPoolVar2; }

          // As with ItemSlot, this merges into any UnitLevelData already present rather than
          // replacing it.
          var oldVal3 = a.UnitLevelData;
          SubItemToken token = ProtoReader.StartSubItem(b);
          var newVal3 = Read(oldVal3, b);
          ProtoReader.EndSubItem(token, b);
          if (newVal3 != null) a.UnitLevelData = newVal3;
          continue;
        }
        case 2:
        {
          if(a == null) { var oldPoolVar4 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar4, b); a = oldPoolVar4; }
          a.InventorySn = b.ReadInt64();
          continue;
        }
        case 3:
        {
          if(a == null) { var oldPoolVar5 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar5, b); a = oldPoolVar5; }
          a.ItemCount = b.ReadInt32();
          continue;
        }
      } 
      if(a == null) { var oldPoolVar6 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar6, b); a = oldPoolVar6; }
      return a;
    }

    private static void Write(UseItemBattleReq a, ProtoWriter b)
    {
      if (a.GetType() != typeof(UseItemBattleReq)) TypeModel.ThrowUnexpectedSubtype(typeof(UseItemBattleReq), a.GetType());
      // EpisodeId and RaidMissionSn are each written only when non-zero. Either one, both or
      // neither may be on the wire.
      if (a.EpisodeId != 0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(a.EpisodeId, b);
      }
      if (a.RaidMissionSn != 0L)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt64(a.RaidMissionSn, b);
      }
      // Difficulty is a byte on the wire side too, and 0 is left out like the other defaults.
      if (a.Difficulty != 0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteByte(a.Difficulty, b);
      }
      // Each BattleItem is a separate length-delimited field-4 entry in list order. A null or
      // empty list sends none.
      if (a.UsedItemList != null)
      {
        List<BattleItem>.Enumerator en = a.UsedItemList.GetEnumerator();
        while (en.MoveNext())
        {
          ProtoWriter.WriteFieldHeader(4, WireType.String, b);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, b);
          Write(en.Current, b);
          ProtoWriter.EndSubItem(stoken, b);
        }
        
      }
      // PartyNo is written last, as field 5, after the list entries. Protobuf readers do not
      // depend on field order.
      if (a.PartyNo != 0)
      {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
        ProtoWriter.WriteByte(a.PartyNo, b);
      }
    }
}
