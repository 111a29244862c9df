/*
 * Converts training, item-slot and item-use messages to and from the protobuf wire format through
 * paired static Write and Read overloads on a TypeModel subclass. Each Write first throws if the
 * runtime type is not exactly the declared type. It then emits only non-zero scalar fields and
 * non-null nested messages or lists, wrapping every nested message in a StartSubItem/EndSubItem
 * pair and recursing into the overload for that type. Each Read loops over field headers, creates
 * its target lazily and registers it with NoteObject, skips unknown fields and returns a non-null
 * instance even for an empty payload. Repeated fields are appended to any list the target already
 * holds, so reading into a populated object merges rather than replaces.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
  {
    /// <summary>
    /// Emits each element of ResultUnits as its own length-delimited field 7, the only field this
    /// message writes. A null list and an empty list both produce no bytes, so the reader cannot
    /// tell them apart and yields an empty list in neither case.
    /// </summary>
    private static void Write(TrainingGetUnitsRes obj, ProtoWriter writer)
    {
      // The exact-type comparison rejects subclasses, because this writer only knows the declared
      // type's fields and would silently drop anything a subclass adds.
      if (obj.GetType() != typeof(TrainingGetUnitsRes)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingGetUnitsRes), obj.GetType());
      if (obj.ResultUnits != null)
      {
        List<TrainingResultUnit>.Enumerator en = obj.ResultUnits.GetEnumerator();
        while (en.MoveNext())
        {
          // StartSubItem reserves the length prefix that EndSubItem fills in after the nested
          // Write runs, so the three calls must stay together and in this order.
          ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, writer);
          Write(en.Current, writer);
          ProtoWriter.EndSubItem(stoken, writer);
        }
        
      }
    }
    /// <summary>
    /// Accepts a null obj, in which case a new instance is built on the first field or at the end.
    /// A non-null obj is filled in place.
    /// </summary>
    private static TrainingGetUnitsRes Read(TrainingGetUnitsRes obj, ProtoReader reader)
    {
      int num;
      // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends the
      // loop.
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          // The target is created and registered with the reader before the unknown field is
          // skipped, so even a message made only of unknown fields returns the same noted
          // instance.
          if(obj == null) { var oldPoolVar0 = new TrainingGetUnitsRes(); ProtoReader.NoteObject(oldPoolVar0, reader); obj = oldPoolVar0; }
          reader.SkipField();
          continue;
        case 7:
        {
          if(obj == null) { var oldPoolVar1 = new TrainingGetUnitsRes(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          // An existing list is kept and appended to, and a new list is only allocated when the
          // property is null.
          var oldVal2 = obj.ResultUnits;
          var newVal2 = oldVal2;
          if (oldVal2 == null)
          {
            newVal2 = new List<TrainingResultUnit>();
          }
          // The field number is captured so the do-while keeps consuming consecutive entries of
          // the same field. TryReadFieldHeader only advances when the next header matches. For
          // headers 7, 7, 9, two units are added here and field 9 is left for the outer loop's
          // default branch.
          int num2 = reader.FieldNumber;
          do {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // Passing default makes the nested Read build a fresh element for each entry instead
            // of merging into an earlier one.
            TrainingResultUnit item = Read(default(TrainingResultUnit), reader);
            ProtoReader.EndSubItem(token, reader);
            newVal2.Add(item);
 } while (reader.TryReadFieldHeader(num2));
          // The setter only runs when a new list was allocated, because appends to an existing
          // list are already visible through the property.
          if (oldVal2 != newVal2) obj.ResultUnits = newVal2;
          continue;
        }
      } 
      // Reached when the payload is empty, so the caller never receives null.
      if(obj == null) { var oldPoolVar3 = new TrainingGetUnitsRes(); ProtoReader.NoteObject(oldPoolVar3, reader); obj = oldPoolVar3; }
      return obj;
    }

    /// <summary>
    /// SlotNumber is written as a single varint byte under field 1 and omitted when zero, so a zero
    /// slot reads back as the default without any bytes on the wire.
    /// </summary>
    private static void Write(TrainingUnlockReq obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(TrainingUnlockReq)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingUnlockReq), obj.GetType());
      if (obj.SlotNumber != 0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteByte(obj.SlotNumber, writer);
      }
    }
    /// <summary>
    /// A repeated field 1 overwrites the earlier value, so the last occurrence wins.
    /// </summary>
    private static TrainingUnlockReq Read(TrainingUnlockReq obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar0 = new TrainingUnlockReq(); ProtoReader.NoteObject(oldPoolVar0, reader); obj = oldPoolVar0; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar1 = new TrainingUnlockReq(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          obj.SlotNumber = reader.ReadByte();
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar2 = new TrainingUnlockReq(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }
      return obj;
    }

    /// <summary>
    /// Writes up to three varint fields in ascending field order, skipping each one that is zero.
    /// For paid 5, free 0 and slot 2, only fields 1 and 3 appear.
    /// </summary>
    private static void Write(TrainingUnlockRes obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(TrainingUnlockRes)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingUnlockRes), obj.GetType());
      if (obj.CurrentPaidTamahagane != 0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // As a protobuf int32 varint, a negative count is encoded sign-extended to ten bytes,
        // while small positive counts take one or two bytes.
        ProtoWriter.WriteInt32(obj.CurrentPaidTamahagane, writer);
      }
      if (obj.CurrentFreeTamahagane != 0)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.CurrentFreeTamahagane, writer);
      }
      if (obj.SlotNumber != 0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteByte(obj.SlotNumber, writer);
      }
    }
    /// <summary>
    /// Fields may arrive in any order, and a field that appears twice keeps the value read last.
    /// Missing fields keep whatever the passed-in obj held, or zero for a new instance.
    /// </summary>
    private static TrainingUnlockRes Read(TrainingUnlockRes obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar0 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar0, reader); obj = oldPoolVar0; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar1 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          obj.CurrentPaidTamahagane = reader.ReadInt32();
          continue;
        }
        case 2:
        {
          if(obj == null) { var oldPoolVar2 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }
          obj.CurrentFreeTamahagane = reader.ReadInt32();
          continue;
        }
        case 3:
        {
          if(obj == null) { var oldPoolVar3 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar3, reader); obj = oldPoolVar3; }
          obj.SlotNumber = reader.ReadByte();
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar4 = new TrainingUnlockRes(); ProtoReader.NoteObject(oldPoolVar4, reader); obj = oldPoolVar4; }
      return obj;
    }

    /// <summary>
    /// Each TrainingUnit in the list becomes one length-delimited field 1 entry, nested through the
    /// TrainingUnit overload of Write.
    /// </summary>
    private static void Write(TrainingAddUnitReq obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(TrainingAddUnitReq)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingAddUnitReq), obj.GetType());
      if (obj.TrainingUnits != null)
      {
        List<TrainingUnit>.Enumerator en = obj.TrainingUnits.GetEnumerator();
        while (en.MoveNext())
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, writer);
          Write(en.Current, writer);
          ProtoWriter.EndSubItem(stoken, writer);
        }
        
      }
    }
    /// <summary>
    /// Follows the same repeated-message pattern as the TrainingGetUnitsRes reader, but under field
    /// 1.
    /// </summary>
    private static TrainingAddUnitReq Read(TrainingAddUnitReq obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar1 = new TrainingAddUnitReq(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar2 = new TrainingAddUnitReq(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }
          // Entries are appended to an existing TrainingUnits list, so reading into an object that
          // already has units adds to them.
          var oldVal3 = obj.TrainingUnits;
          var newVal3 = oldVal3;
          if (oldVal3 == null)
          {
            newVal3 = new List<TrainingUnit>();
          }
          // Consecutive field 1 headers are consumed here, and a non-matching header returns
          // control to the outer switch.
          int num2 = reader.FieldNumber;
          do {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TrainingUnit item = Read(default(TrainingUnit), reader);
            ProtoReader.EndSubItem(token, reader);
            newVal3.Add(item);
 } while (reader.TryReadFieldHeader(num2));
          if (oldVal3 != newVal3) obj.TrainingUnits = newVal3;
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar4 = new TrainingAddUnitReq(); ProtoReader.NoteObject(oldPoolVar4, reader); obj = oldPoolVar4; }
      return obj;
    }

    /// <summary>
    /// TrainingList elements are written as repeated length-delimited field 1 entries using the
    /// TrainingUnitData overload.
    /// </summary>
    private static void Write(TrainingAddUnitRes obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(TrainingAddUnitRes)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingAddUnitRes), obj.GetType());
      if (obj.TrainingList != null)
      {
        List<TrainingUnitData>.Enumerator en = obj.TrainingList.GetEnumerator();
        while (en.MoveNext())
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, writer);
          Write(en.Current, writer);
          ProtoWriter.EndSubItem(stoken, writer);
        }
        
      }
    }
    /// <summary>
    /// Reads the repeated TrainingUnitData entries of field 1 into TrainingList, creating the list
    /// only when absent.
    /// </summary>
    private static TrainingAddUnitRes Read(TrainingAddUnitRes obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar1 = new TrainingAddUnitRes(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar2 = new TrainingAddUnitRes(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }
          var oldVal3 = obj.TrainingList;
          var newVal3 = oldVal3;
          if (oldVal3 == null)
          {
            newVal3 = new List<TrainingUnitData>();
          }
          int num2 = reader.FieldNumber;
          do {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TrainingUnitData item = Read(default(TrainingUnitData), reader);
            ProtoReader.EndSubItem(token, reader);
            newVal3.Add(item);
 } while (reader.TryReadFieldHeader(num2));
          if (oldVal3 != newVal3) obj.TrainingList = newVal3;
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar4 = new TrainingAddUnitRes(); ProtoReader.NoteObject(oldPoolVar4, reader); obj = oldPoolVar4; }
      return obj;
    }

    /// <summary>
    /// Writes the byte list unpacked, with a separate field 1 varint header before every value. For
    /// slots [2, 5], the output is header, 2, header, 5.
    /// </summary>
    private static void Write(TrainingRemoveUnitReq obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(TrainingRemoveUnitReq)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingRemoveUnitReq), obj.GetType());
      if (obj.SlotNumber != null)
      {
        List<byte>.Enumerator en = obj.SlotNumber.GetEnumerator();
        while (en.MoveNext())
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteByte(en.Current, writer);
        }
        
      }
    }
    /// <summary>
    /// Accepts field 1 in both packed and unpacked encodings, so it can read a packed list from
    /// another encoder as well as the unpacked form written above.
    /// </summary>
    private static TrainingRemoveUnitReq Read(TrainingRemoveUnitReq obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar2 = new TrainingRemoveUnitReq(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar3 = new TrainingRemoveUnitReq(); ProtoReader.NoteObject(oldPoolVar3, reader); obj = oldPoolVar3; }
          var oldVal4 = obj.SlotNumber;
          var newVal4 = oldVal4;
          if (oldVal4 == null)
          {
            newVal4 = new List<byte>();
          }
          // A length-delimited field 1 is the packed form: one length prefix followed by
          // back-to-back varints. HasSubValue stays true while bytes remain inside that block.
          if (reader.WireType == WireType.String)
          {
            var len = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
            newVal4.Add(reader.ReadByte());

            ProtoReader.EndSubItem(len, reader);
          }
          else
          {
            // The unpacked form repeats the header for each value, so the loop reads one byte per
            // header while the following headers keep matching field 1.
            int num2 = reader.FieldNumber;
            do { newVal4.Add(reader.ReadByte());
 } while (reader.TryReadFieldHeader(num2));
          }
          // Both branches append to the same list, so packed and unpacked runs of field 1 in one
          // message are combined in arrival order.
          if (oldVal4 != newVal4) obj.SlotNumber = newVal4;

          continue;
        }
      } 
      if(obj == null) { var oldPoolVar5 = new TrainingRemoveUnitReq(); ProtoReader.NoteObject(oldPoolVar5, reader); obj = oldPoolVar5; }
      return obj;
    }

    /// <summary>
    /// Uses the same layout as TrainingAddUnitRes, with TrainingList as repeated field 1 of
    /// TrainingUnitData messages.
    /// </summary>
    private static void Write(TrainingRemoveUnitRes obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(TrainingRemoveUnitRes)) TypeModel.ThrowUnexpectedSubtype(typeof(TrainingRemoveUnitRes), obj.GetType());
      if (obj.TrainingList != null)
      {
        List<TrainingUnitData>.Enumerator en = obj.TrainingList.GetEnumerator();
        while (en.MoveNext())
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, writer);
          Write(en.Current, writer);
          ProtoWriter.EndSubItem(stoken, writer);
        }
        
      }
    }
    /// <summary>
    /// Reads repeated field 1 entries into TrainingList, reusing an existing list when the object
    /// already has one.
    /// </summary>
    private static TrainingRemoveUnitRes Read(TrainingRemoveUnitRes obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar0 = new TrainingRemoveUnitRes(); ProtoReader.NoteObject(oldPoolVar0, reader); obj = oldPoolVar0; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar1 = new TrainingRemoveUnitRes(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          var oldVal2 = obj.TrainingList;
          var newVal2 = oldVal2;
          if (oldVal2 == null)
          {
            newVal2 = new List<TrainingUnitData>();
          }
          int num2 = reader.FieldNumber;
          do {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TrainingUnitData item = Read(default(TrainingUnitData), reader);
            ProtoReader.EndSubItem(token, reader);
            newVal2.Add(item);
 } while (reader.TryReadFieldHeader(num2));
          if (oldVal2 != newVal2) obj.TrainingList = newVal2;
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar3 = new TrainingRemoveUnitRes(); ProtoReader.NoteObject(oldPoolVar3, reader); obj = oldPoolVar3; }
      return obj;
    }

    /// <summary>
    /// PartyNo is the only field and is written under field 1 as one varint byte, omitted when
    /// zero.
    /// </summary>
    private static void Write(GetItemSlotReq obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(GetItemSlotReq)) TypeModel.ThrowUnexpectedSubtype(typeof(GetItemSlotReq), obj.GetType());
      if (obj.PartyNo != 0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteByte(obj.PartyNo, writer);
      }
    }
    /// <summary>
    /// An unknown field is skipped and a repeated field 1 keeps the last value read.
    /// </summary>
    private static GetItemSlotReq Read(GetItemSlotReq obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar0 = new GetItemSlotReq(); ProtoReader.NoteObject(oldPoolVar0, reader); obj = oldPoolVar0; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar1 = new GetItemSlotReq(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          obj.PartyNo = reader.ReadByte();
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar2 = new GetItemSlotReq(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }
      return obj;
    }

    /// <summary>
    /// ItemSlot is a single nested message under field 1, written only when non-null.
    /// </summary>
    private static void Write(GetItemSlotRes obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(GetItemSlotRes)) TypeModel.ThrowUnexpectedSubtype(typeof(GetItemSlotRes), obj.GetType());
      if (obj.ItemSlot != null)
      {
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken stoken = ProtoWriter.StartSubItem(obj.ItemSlot, writer);
          Write(obj.ItemSlot, writer);
          ProtoWriter.EndSubItem(stoken, writer);
      }
    }
    /// <summary>
    /// Reads the single nested ItemSlot message of field 1, merging into any slot the object
    /// already holds.
    /// </summary>
    private static GetItemSlotRes Read(GetItemSlotRes obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar1 = new GetItemSlotRes(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar2 = new GetItemSlotRes(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }

          // The existing ItemSlot is passed to the nested Read so a second occurrence of field 1
          // merges into it rather than replacing it.
          var oldVal3 = obj.ItemSlot;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          var newVal3 = Read(oldVal3, reader);
          ProtoReader.EndSubItem(token, reader);
          // A null result never clears a slot that is already set.
          if (newVal3 != null) obj.ItemSlot = newVal3;
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar4 = new GetItemSlotRes(); ProtoReader.NoteObject(oldPoolVar4, reader); obj = oldPoolVar4; }
      return obj;
    }

    /// <summary>
    /// Writes the nested ItemSlot under field 1, then PartyNo under field 2. Either field is
    /// omitted when it is null or zero.
    /// </summary>
    private static void Write(ItemSlotUpdateReq obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(ItemSlotUpdateReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ItemSlotUpdateReq), obj.GetType());
      if (obj.ItemSlot != null)
      {
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken stoken = ProtoWriter.StartSubItem(obj.ItemSlot, writer);
          Write(obj.ItemSlot, writer);
          ProtoWriter.EndSubItem(stoken, writer);
      }
      if (obj.PartyNo != 0)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteByte(obj.PartyNo, writer);
      }
    }
    /// <summary>
    /// Field 1 merges into the existing ItemSlot through the nested reader, while field 2
    /// overwrites PartyNo.
    /// </summary>
    private static ItemSlotUpdateReq Read(ItemSlotUpdateReq obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar1 = new ItemSlotUpdateReq(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar2 = new ItemSlotUpdateReq(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }

          var oldVal3 = obj.ItemSlot;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          var newVal3 = Read(oldVal3, reader);
          ProtoReader.EndSubItem(token, reader);
          if (newVal3 != null) obj.ItemSlot = newVal3;
          continue;
        }
        case 2:
        {
          if(obj == null) { var oldPoolVar4 = new ItemSlotUpdateReq(); ProtoReader.NoteObject(oldPoolVar4, reader); obj = oldPoolVar4; }
          obj.PartyNo = reader.ReadByte();
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar5 = new ItemSlotUpdateReq(); ProtoReader.NoteObject(oldPoolVar5, reader); obj = oldPoolVar5; }
      return obj;
    }

    /// <summary>
    /// The message has no fields, so after the type check nothing is written and the sub-item body
    /// is empty.
    /// </summary>
    private static void Write(ItemSlotUpdateRes obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(ItemSlotUpdateRes)) TypeModel.ThrowUnexpectedSubtype(typeof(ItemSlotUpdateRes), obj.GetType());
    }
    /// <summary>
    /// Every incoming field goes to the default branch and is skipped, so the result is only a
    /// registered empty instance.
    /// </summary>
    private static ItemSlotUpdateRes Read(ItemSlotUpdateRes obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar0 = new ItemSlotUpdateRes(); ProtoReader.NoteObject(oldPoolVar0, reader); obj = oldPoolVar0; }
          reader.SkipField();
          continue;
      } 
      if(obj == null) { var oldPoolVar1 = new ItemSlotUpdateRes(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
      return obj;
    }

    /// <summary>
    /// The two 64-bit identifiers are compared against 0L and written as int64 varints under fields
    /// 1 and 2, with ItemCount as an int32 under field 3. Each is omitted when zero.
    /// </summary>
    private static void Write(UseItemUnitReq obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(UseItemUnitReq)) TypeModel.ThrowUnexpectedSubtype(typeof(UseItemUnitReq), obj.GetType());
      if (obj.UnitSn != 0L)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(obj.UnitSn, writer);
      }
      if (obj.InventorySn != 0L)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(obj.InventorySn, writer);
      }
      if (obj.ItemCount != 0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemCount, writer);
      }
    }
    /// <summary>
    /// Reads fields 1 and 2 as 64-bit values and field 3 as a 32-bit value, matching the widths
    /// used by Write.
    /// </summary>
    private static UseItemUnitReq Read(UseItemUnitReq obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar0 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar0, reader); obj = oldPoolVar0; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar1 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          obj.UnitSn = reader.ReadInt64();
          continue;
        }
        case 2:
        {
          if(obj == null) { var oldPoolVar2 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }
          obj.InventorySn = reader.ReadInt64();
          continue;
        }
        case 3:
        {
          if(obj == null) { var oldPoolVar3 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar3, reader); obj = oldPoolVar3; }
          obj.ItemCount = reader.ReadInt32();
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar4 = new UseItemUnitReq(); ProtoReader.NoteObject(oldPoolVar4, reader); obj = oldPoolVar4; }
      return obj;
    }

    /// <summary>
    /// The nested UnitLevelData comes first under field 1, followed by InventorySn and ItemCount
    /// under fields 2 and 3.
    /// </summary>
    private static void Write(UseItemUnitRes obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(UseItemUnitRes)) TypeModel.ThrowUnexpectedSubtype(typeof(UseItemUnitRes), obj.GetType());
      if (obj.UnitLevelData != null)
      {
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken stoken = ProtoWriter.StartSubItem(obj.UnitLevelData, writer);
          Write(obj.UnitLevelData, writer);
          ProtoWriter.EndSubItem(stoken, writer);
      }
      if (obj.InventorySn != 0L)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(obj.InventorySn, writer);
      }
      if (obj.ItemCount != 0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemCount, writer);
      }
    }
    /// <summary>
    /// Field 1 merges into any existing UnitLevelData through its own reader, while fields 2 and 3
    /// are plain overwrites.
    /// </summary>
    private static UseItemUnitRes Read(UseItemUnitRes obj, ProtoReader reader)
    {
      int num;
      while((num = reader.ReadFieldHeader()) > 0)
      switch(num)
      {
        default:
          if(obj == null) { var oldPoolVar1 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar1, reader); obj = oldPoolVar1; }
          reader.SkipField();
          continue;
        case 1:
        {
          if(obj == null) { var oldPoolVar2 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar2, reader); obj = oldPoolVar2; }

          // The current UnitLevelData is handed to the nested Read so repeated field 1 occurrences
          // merge into one object.
          var oldVal3 = obj.UnitLevelData;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          var newVal3 = Read(oldVal3, reader);
          ProtoReader.EndSubItem(token, reader);
          if (newVal3 != null) obj.UnitLevelData = newVal3;
          continue;
        }
        case 2:
        {
          if(obj == null) { var oldPoolVar4 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar4, reader); obj = oldPoolVar4; }
          obj.InventorySn = reader.ReadInt64();
          continue;
        }
        case 3:
        {
          if(obj == null) { var oldPoolVar5 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar5, reader); obj = oldPoolVar5; }
          obj.ItemCount = reader.ReadInt32();
          continue;
        }
      } 
      if(obj == null) { var oldPoolVar6 = new UseItemUnitRes(); ProtoReader.NoteObject(oldPoolVar6, reader); obj = oldPoolVar6; }
      return obj;
    }

    /// <summary>
    /// Writes fields 1 to 5 in ascending order, mixing widths: EpisodeId as int32, RaidMissionSn as
    /// int64, and Difficulty and PartyNo as single bytes. Zero values are skipped.
    /// </summary>
    private static void Write(UseItemBattleReq obj, ProtoWriter writer)
    {
      if (obj.GetType() != typeof(UseItemBattleReq)) TypeModel.ThrowUnexpectedSubtype(typeof(UseItemBattleReq), obj.GetType());
      if (obj.EpisodeId != 0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.EpisodeId, writer);
      }
      if (obj.RaidMissionSn != 0L)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(obj.RaidMissionSn, writer);
      }
      if (obj.Difficulty != 0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteByte(obj.Difficulty, writer);
      }
      // Each BattleItem becomes its own length-delimited field 4 entry, placed between the scalar
      // fields 3 and 5. A null list writes no field 4 at all.
      if (obj.UsedItemList != null)
      {
        List<BattleItem>.Enumerator en = obj.UsedItemList.GetEnumerator();
        while (en.MoveNext())
        {
          ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
          SubItemToken stoken = ProtoWriter.StartSubItem(en.Current, writer);
          Write(en.Current, writer);
          ProtoWriter.EndSubItem(stoken, writer);
        }
        
      }
      // PartyNo is written last, under field 5, and only when non-zero.
      if (obj.PartyNo != 0)
      {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteByte(obj.PartyNo, writer);
      }
    }
}
