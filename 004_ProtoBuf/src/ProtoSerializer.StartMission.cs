/*
 * Reads and writes the start-mission request and response messages in protocol buffer format, with
 * one static Read or Write overload for each message type. Each Write checks the exact runtime
 * type, then emits the fields in ascending field-number order, skipping scalars that are zero.
 * Each Read loops over field headers until the reader returns zero. It creates the target instance
 * when first needed, registers it with NoteObject, and dispatches on the field number. Nested
 * ItemSlotData and GMEventBuffData values go through their own Read and Write overloads inside
 * sub-item tokens, so every start call must pair with its end call.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : TypeModel
{
  /// <summary>
  /// Deserializes a StartStoryMissionRes and merges into obj when one is passed. Fields 1 and 6
  /// append to the existing lists rather than replacing them, and field 2 merges into the existing
  /// Item. Unknown field numbers are skipped. The result is never null, even for an empty payload.
  /// </summary>
  private static StartStoryMissionRes Read(StartStoryMissionRes obj, ProtoReader reader)
  {
    int fieldNumber;
    // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
    // loop. Each case must consume its whole payload so that the next header read lines up.
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
        {
          // The instance is created lazily so that a caller-supplied obj is merged into rather
          // than replaced. NoteObject registers a newly created instance with the reader before
          // its fields are filled.
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartStoryMissionRes(), reader);
          List<int> EventBuffIds = obj.EventBuffIds;
          // Keeps the original list reference so that, after reading, the code can tell whether a
          // new list was created and must be assigned back.
          List<int> obj1 = EventBuffIds;
          if (EventBuffIds == null)
            EventBuffIds = new List<int>();
          // Repeated ints may arrive unpacked, with one header per value, or packed as a single
          // length-delimited block. WireType.String marks the packed form, and both layouts are
          // accepted.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber1 = reader.FieldNumber;
            // Consumes consecutive field-1 entries: TryReadFieldHeader reads the next header only
            // if it carries the same field number. For example, three back-to-back entries 7, 9,
            // 11 are added in one pass. A later, interleaved field-1 entry re-enters this case and
            // appends to the same list.
            do
            {
              EventBuffIds.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(fieldNumber1));
          }
          else
          {
            // Inside the packed block, HasSubValue reports whether varint bytes remain before the
            // block ends. EndSubItem must follow to restore the outer message's limits.
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              EventBuffIds.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(token, reader);
          }
          // If obj had no list, a fresh one was built and is stored here. If the list already
          // existed, it was appended to in place and the assignment is skipped. Example:
          // EventBuffIds is null and packed values 3, 5 are read; the new list [3, 5] differs from
          // the saved null reference, so it is assigned.
          List<int> obj2 = object.ReferenceEquals((object) obj1, (object) EventBuffIds) ? (List<int>) null : EventBuffIds;
          if (obj2 != null)
          {
            obj.EventBuffIds = obj2;
            continue;
          }
          continue;
        }
        case 2:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartStoryMissionRes(), reader);
          ItemSlotData Item = obj.Item;
          // Field 2 is a length-delimited nested message. The existing Item is passed in so its
          // fields are merged, and the returned object is stored only when it is non-null.
          SubItemToken obj3 = ProtoReader.StartSubItem(reader);
          ItemSlotData obj4 = Read(Item, reader);
          // EndSubItem must run before the loop continues, so that the next ReadFieldHeader reads
          // from the parent message rather than the nested one.
          ProtoReader.EndSubItem(obj3, reader);
          ItemSlotData obj5 = obj4;
          if (obj5 != null)
          {
            obj.Item = obj5;
            continue;
          }
          continue;
        }
        case 3:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartStoryMissionRes(), reader);
          short RestFuel = reader.ReadInt16();
          obj.RestFuel = RestFuel;
          continue;
        case 4:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartStoryMissionRes(), reader);
          // NextCharge uses the BclHelpers DateTime encoding, which matches the WireType.String
          // header that the Write overloads emit for field 4.
          DateTime NextCharge = BclHelpers.ReadDateTime(reader);
          obj.NextCharge = NextCharge;
          continue;
        case 5:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartStoryMissionRes(), reader);
          long EpisodeSn = reader.ReadInt64();
          obj.EpisodeSn = EpisodeSn;
          continue;
        case 6:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartStoryMissionRes(), reader);
          List<GMEventBuffData> GMBuffList = obj.GMBuffList;
          List<GMEventBuffData> obj6 = GMBuffList;
          if (GMBuffList == null)
            GMBuffList = new List<GMEventBuffData>();
          // GMBuffList entries are handled only in unpacked form, each as its own length-delimited
          // sub-message carrying a repeated field-6 header.
          int fieldNumber2 = reader.FieldNumber;
          do
          {
            List<GMEventBuffData> DestinationList = GMBuffList;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // Passing null makes each entry a fresh GMEventBuffData rather than merging into an
            // existing element. Reading the same stream twice into one obj therefore doubles the
            // list.
            GMEventBuffData buffData = Read((GMEventBuffData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            GMEventBuffData GMEventBuffData1 = buffData;
            DestinationList.Add(GMEventBuffData1);
          }
          while (reader.TryReadFieldHeader(fieldNumber2));
          List<GMEventBuffData> obj7 = object.ReferenceEquals((object) obj6, (object) GMBuffList) ? (List<GMEventBuffData>) null : GMBuffList;
          if (obj7 != null)
          {
            obj.GMBuffList = obj7;
            continue;
          }
          continue;
        }
        default:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartStoryMissionRes(), reader);
          // Unknown field numbers are skipped according to their wire type. The instance is still
          // created, so a message containing only unknown fields yields a non-null result.
          reader.SkipField();
          continue;
        }
      }
    }
    // Covers an empty payload: with no fields read and no obj passed, a default instance is still
    // created and returned.
    if (obj == null)
      ProtoReader.NoteObject(obj = new StartStoryMissionRes(), reader);
    return obj;
  }

  /// <summary>
  /// Serializes StartEventMissionReq fields 1 to 4 as varints and skips any field whose value is
  /// zero. A reader then sees the field as absent and keeps its own value, so a zero cannot
  /// overwrite a nonzero value when merging into an existing object.
  /// </summary>
  private static void Write(StartEventMissionReq obj, ProtoWriter writer)
  {
    // The exact type comparison rejects subclasses, because this routine writes only the declared
    // fields of StartEventMissionReq.
    if (((object) obj).GetType() != typeof (StartEventMissionReq))
      TypeModel.ThrowUnexpectedSubtype(typeof (StartEventMissionReq), ((object) obj).GetType());
    int num1 = obj.EpisodeId;
    if (num1 != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(num1, writer);
    }
    sbyte num2 = obj.Difficulty;
    if ((int) num2 != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      // Difficulty is an sbyte here, written with WriteSByte. The matching Read uses ReadSByte for
      // field 2, and the two must change together.
      ProtoWriter.WriteSByte(num2, writer);
    }
    long num3 = obj.FriendSuid;
    if (num3 != 0L)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt64(num3, writer);
    }
    byte num4 = obj.PartyNo;
    // The last field returns early when it is zero, which has the same effect as the guarded
    // blocks above.
    if ((int) num4 == 0)
      return;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteByte(num4, writer);
  }

  /// <summary>
  /// Reads StartEventMissionReq fields 1 to 4 in whatever order they arrive. If a field number
  /// repeats, the later value overwrites the earlier one.
  /// </summary>
  private static StartEventMissionReq Read(StartEventMissionReq obj, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionReq(), reader);
          int EpisodeId = reader.ReadInt32();
          obj.EpisodeId = EpisodeId;
          continue;
        case 2:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionReq(), reader);
          sbyte Difficulty = reader.ReadSByte();
          obj.Difficulty = Difficulty;
          continue;
        case 3:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionReq(), reader);
          long FriendSuid = reader.ReadInt64();
          obj.FriendSuid = FriendSuid;
          continue;
        case 4:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionReq(), reader);
          byte PartyNo = reader.ReadByte();
          obj.PartyNo = PartyNo;
          continue;
        default:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionReq(), reader);
          reader.SkipField();
          continue;
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new StartEventMissionReq(), reader);
    return obj;
  }

  /// <summary>
  /// Writes fields 1 to 6 of StartEventMissionRes in ascending order, using the same numbers and
  /// wire types that the response Read overloads expect.
  /// </summary>
  private static void Write(StartEventMissionRes obj, ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (StartEventMissionRes))
      TypeModel.ThrowUnexpectedSubtype(typeof (StartEventMissionRes), ((object) obj).GetType());
    List<int> EventBuffIds = obj.EventBuffIds;
    if (EventBuffIds != null)
    {
      // Each id is written with its own field-1 header as a varint, the unpacked layout handled by
      // the Read side's non-String branch. A negative id takes ten bytes on the wire, because
      // Int32 varints are sign-extended to 64 bits.
      List<int>.Enumerator enumerator = EventBuffIds.GetEnumerator();
      while (enumerator.MoveNext())
      {
        int current = enumerator.Current;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(current, writer);
      }
    }
    ItemSlotData Item = obj.Item;
    if (Item != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      // StartSubItem and EndSubItem wrap the nested ItemSlotData so its length prefix can be
      // written. The token returned by StartSubItem must be passed to the matching EndSubItem.
      SubItemToken token = ProtoWriter.StartSubItem((object) Item, writer);
      Write(Item, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    short restFuel = obj.RestFuel;
    if ((int) restFuel != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt16(restFuel, writer);
    }
    DateTime nextCharge = obj.NextCharge;
    // Unlike the other scalars, NextCharge has no default check, so field 4 is emitted in every
    // response whatever its value.
    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
    BclHelpers.WriteDateTime(nextCharge, writer);
    long episodeSn = obj.EpisodeSn;
    if (episodeSn != 0L)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt64(episodeSn, writer);
    }
    List<GMEventBuffData> gmBuffList = obj.GMBuffList;
    // A null list writes nothing for field 6, and an empty list also writes nothing because the
    // loop has no items.
    if (gmBuffList == null)
      return;
    List<GMEventBuffData>.Enumerator enumerator1 = gmBuffList.GetEnumerator();
    while (enumerator1.MoveNext())
    {
      GMEventBuffData current = enumerator1.Current;
      // Each list element becomes a separate field-6 sub-message, the only layout that the field-6
      // reader handles.
      ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) current, writer);
      Write(current, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }

  /// <summary>
  /// Uses the same field layout and merge rules as the story response reader: lists append, Item
  /// merges, and NextCharge and the scalars overwrite.
  /// </summary>
  private static StartEventMissionRes Read(StartEventMissionRes obj, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionRes(), reader);
          List<int> EventBuffIds = obj.EventBuffIds;
          List<int> obj1 = EventBuffIds;
          if (EventBuffIds == null)
            EventBuffIds = new List<int>();
          if (reader.WireType != WireType.String)
          {
            int fieldNumber1 = reader.FieldNumber;
            do
            {
              EventBuffIds.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(fieldNumber1));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              EventBuffIds.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(token, reader);
          }
          List<int> obj2 = object.ReferenceEquals((object) obj1, (object) EventBuffIds) ? (List<int>) null : EventBuffIds;
          if (obj2 != null)
          {
            obj.EventBuffIds = obj2;
            continue;
          }
          continue;
        }
        case 2:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionRes(), reader);
          ItemSlotData Item = obj.Item;
          SubItemToken obj3 = ProtoReader.StartSubItem(reader);
          // The existing Item, possibly null, is handed to the ItemSlotData reader, which either
          // fills it or returns a new instance.
          ItemSlotData obj4 = Read(Item, reader);
          ProtoReader.EndSubItem(obj3, reader);
          ItemSlotData obj5 = obj4;
          if (obj5 != null)
          {
            obj.Item = obj5;
            continue;
          }
          continue;
        }
        case 3:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionRes(), reader);
          short RestFuel = reader.ReadInt16();
          obj.RestFuel = RestFuel;
          continue;
        case 4:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionRes(), reader);
          DateTime NextCharge = BclHelpers.ReadDateTime(reader);
          obj.NextCharge = NextCharge;
          continue;
        case 5:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionRes(), reader);
          long EpisodeSn = reader.ReadInt64();
          obj.EpisodeSn = EpisodeSn;
          continue;
        case 6:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionRes(), reader);
          List<GMEventBuffData> GMBuffList = obj.GMBuffList;
          List<GMEventBuffData> obj6 = GMBuffList;
          if (GMBuffList == null)
            GMBuffList = new List<GMEventBuffData>();
          int fieldNumber2 = reader.FieldNumber;
          do
          {
            List<GMEventBuffData> DestinationList = GMBuffList;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // As in the story reader, each GMEventBuffData entry is read into a new object and
            // added at the end of the list.
            GMEventBuffData buffData = Read((GMEventBuffData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            GMEventBuffData GMEventBuffData1 = buffData;
            DestinationList.Add(GMEventBuffData1);
          }
          while (reader.TryReadFieldHeader(fieldNumber2));
          List<GMEventBuffData> obj7 = object.ReferenceEquals((object) obj6, (object) GMBuffList) ? (List<GMEventBuffData>) null : GMBuffList;
          if (obj7 != null)
          {
            obj.GMBuffList = obj7;
            continue;
          }
          continue;
        }
        default:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartEventMissionRes(), reader);
          reader.SkipField();
          continue;
        }
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new StartEventMissionRes(), reader);
    return obj;
  }

  /// <summary>
  /// Uses the same four-field layout as the event request, except that Difficulty is a short
  /// written with WriteInt16. Values outside the sbyte range therefore round-trip here.
  /// </summary>
  private static void Write(StartSpecialMissionReq obj, ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (StartSpecialMissionReq))
      TypeModel.ThrowUnexpectedSubtype(typeof (StartSpecialMissionReq), ((object) obj).GetType());
    int num1 = obj.EpisodeId;
    if (num1 != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(num1, writer);
    }
    short num2 = obj.Difficulty;
    if ((int) num2 != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt16(num2, writer);
    }
    long num3 = obj.FriendSuid;
    if (num3 != 0L)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt64(num3, writer);
    }
    byte num4 = obj.PartyNo;
    if ((int) num4 == 0)
      return;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteByte(num4, writer);
  }

  /// <summary>
  /// Reads fields 1 to 4. Field 2 uses ReadInt16 to match the short Difficulty that the Write
  /// overload emits.
  /// </summary>
  private static StartSpecialMissionReq Read(StartSpecialMissionReq obj, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionReq(), reader);
          int EpisodeId = reader.ReadInt32();
          obj.EpisodeId = EpisodeId;
          continue;
        case 2:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionReq(), reader);
          short Difficulty = reader.ReadInt16();
          obj.Difficulty = Difficulty;
          continue;
        case 3:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionReq(), reader);
          long FriendSuid = reader.ReadInt64();
          obj.FriendSuid = FriendSuid;
          continue;
        case 4:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionReq(), reader);
          byte PartyNo = reader.ReadByte();
          obj.PartyNo = PartyNo;
          continue;
        default:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionReq(), reader);
          reader.SkipField();
          continue;
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new StartSpecialMissionReq(), reader);
    return obj;
  }

  /// <summary>
  /// Uses the same field layout as the event response writer, and field 4 is again written
  /// unconditionally.
  /// </summary>
  private static void Write(StartSpecialMissionRes obj, ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (StartSpecialMissionRes))
      TypeModel.ThrowUnexpectedSubtype(typeof (StartSpecialMissionRes), ((object) obj).GetType());
    List<int> EventBuffIds = obj.EventBuffIds;
    if (EventBuffIds != null)
    {
      List<int>.Enumerator enumerator = EventBuffIds.GetEnumerator();
      while (enumerator.MoveNext())
      {
        int current = enumerator.Current;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(current, writer);
      }
    }
    ItemSlotData Item = obj.Item;
    if (Item != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) Item, writer);
      Write(Item, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    short restFuel = obj.RestFuel;
    if ((int) restFuel != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt16(restFuel, writer);
    }
    DateTime nextCharge = obj.NextCharge;
    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
    BclHelpers.WriteDateTime(nextCharge, writer);
    long episodeSn = obj.EpisodeSn;
    if (episodeSn != 0L)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt64(episodeSn, writer);
    }
    List<GMEventBuffData> gmBuffList = obj.GMBuffList;
    if (gmBuffList == null)
      return;
    List<GMEventBuffData>.Enumerator enumerator1 = gmBuffList.GetEnumerator();
    while (enumerator1.MoveNext())
    {
      GMEventBuffData current = enumerator1.Current;
      ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) current, writer);
      Write(current, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }

  /// <summary>
  /// Mirrors the other response readers. When obj already holds EventBuffIds or GMBuffList, new
  /// entries are appended after the existing ones.
  /// </summary>
  private static StartSpecialMissionRes Read(StartSpecialMissionRes obj, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionRes(), reader);
          List<int> EventBuffIds = obj.EventBuffIds;
          List<int> obj1 = EventBuffIds;
          if (EventBuffIds == null)
            EventBuffIds = new List<int>();
          if (reader.WireType != WireType.String)
          {
            int fieldNumber1 = reader.FieldNumber;
            do
            {
              EventBuffIds.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(fieldNumber1));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              EventBuffIds.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(token, reader);
          }
          List<int> obj2 = object.ReferenceEquals((object) obj1, (object) EventBuffIds) ? (List<int>) null : EventBuffIds;
          if (obj2 != null)
          {
            obj.EventBuffIds = obj2;
            continue;
          }
          continue;
        }
        case 2:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionRes(), reader);
          ItemSlotData Item = obj.Item;
          SubItemToken obj3 = ProtoReader.StartSubItem(reader);
          ItemSlotData obj4 = Read(Item, reader);
          ProtoReader.EndSubItem(obj3, reader);
          ItemSlotData obj5 = obj4;
          if (obj5 != null)
          {
            obj.Item = obj5;
            continue;
          }
          continue;
        }
        case 3:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionRes(), reader);
          short RestFuel = reader.ReadInt16();
          obj.RestFuel = RestFuel;
          continue;
        case 4:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionRes(), reader);
          DateTime NextCharge = BclHelpers.ReadDateTime(reader);
          obj.NextCharge = NextCharge;
          continue;
        case 5:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionRes(), reader);
          long EpisodeSn = reader.ReadInt64();
          obj.EpisodeSn = EpisodeSn;
          continue;
        case 6:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionRes(), reader);
          List<GMEventBuffData> GMBuffList = obj.GMBuffList;
          List<GMEventBuffData> obj6 = GMBuffList;
          if (GMBuffList == null)
            GMBuffList = new List<GMEventBuffData>();
          int fieldNumber2 = reader.FieldNumber;
          do
          {
            List<GMEventBuffData> DestinationList = GMBuffList;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            GMEventBuffData buffData = Read((GMEventBuffData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            GMEventBuffData GMEventBuffData1 = buffData;
            DestinationList.Add(GMEventBuffData1);
          }
          while (reader.TryReadFieldHeader(fieldNumber2));
          List<GMEventBuffData> obj7 = object.ReferenceEquals((object) obj6, (object) GMBuffList) ? (List<GMEventBuffData>) null : GMBuffList;
          if (obj7 != null)
          {
            obj.GMBuffList = obj7;
            continue;
          }
          continue;
        }
        default:
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartSpecialMissionRes(), reader);
          reader.SkipField();
          continue;
        }
      }
    }
    if (obj == null)
      ProtoReader.NoteObject(obj = new StartSpecialMissionRes(), reader);
    return obj;
  }

  /// <summary>
  /// Numbers the raid request's fields 2 to 6, with no field 1. RaidMissionSn comes first at field
  /// 2, so EpisodeId, Difficulty, FriendSuid and PartyNo each sit one number higher than in the
  /// other request types. Difficulty is a byte here.
  /// </summary>
  private static void Write(StartRaidMissionReq obj, ProtoWriter writer)
  {
    if (((object) obj).GetType() != typeof (StartRaidMissionReq))
      TypeModel.ThrowUnexpectedSubtype(typeof (StartRaidMissionReq), ((object) obj).GetType());
    long num1 = obj.RaidMissionSn;
    if (num1 != 0L)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt64(num1, writer);
    }
    int num2 = obj.EpisodeId;
    if (num2 != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(num2, writer);
    }
    byte num3 = obj.Difficulty;
    if ((int) num3 != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteByte(num3, writer);
    }
    long num4 = obj.FriendSuid;
    if (num4 != 0L)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt64(num4, writer);
    }
    byte num5 = obj.PartyNo;
    if ((int) num5 == 0)
      return;
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
    ProtoWriter.WriteByte(num5, writer);
  }

  /// <summary>
  /// Only field numbers 2 to 6 are mapped. A field-1 entry, such as one laid out like the other
  /// requests, falls to the default case and is skipped.
  /// </summary>
  private static StartRaidMissionReq Read(StartRaidMissionReq obj, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 2:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartRaidMissionReq(), reader);
          long RaidMissionSn = reader.ReadInt64();
          obj.RaidMissionSn = RaidMissionSn;
          continue;
        case 3:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartRaidMissionReq(), reader);
          int EpisodeId = reader.ReadInt32();
          obj.EpisodeId = EpisodeId;
          continue;
        case 4:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartRaidMissionReq(), reader);
          // ReadByte matches the WriteByte that the Write overload uses for Difficulty at field 4.
          byte Difficulty = reader.ReadByte();
          obj.Difficulty = Difficulty;
          continue;
        case 5:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartRaidMissionReq(), reader);
          long FriendSuid = reader.ReadInt64();
          obj.FriendSuid = FriendSuid;
          continue;
        case 6:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartRaidMissionReq(), reader);
          byte PartyNo = reader.ReadByte();
          obj.PartyNo = PartyNo;
          continue;
        default:
          if (obj == null)
            ProtoReader.NoteObject(obj = new StartRaidMissionReq(), reader);
          reader.SkipField();
          continue;
      }
    }
    // As in the other readers, an empty message still produces a new instance instead of null.
    if (obj == null)
      ProtoReader.NoteObject(obj = new StartRaidMissionReq(), reader);
    return obj;
  }
}
