/*
 * Encodes and decodes mail-box, repeat-base-info and training messages through static Write/Read
 * pairs on the partial ProtoSerializer type model, using protobuf-net's low-level ProtoWriter and
 * ProtoReader. Each Write checks the value's exact runtime type, then emits fields in ascending
 * number order. It leaves out zero scalars, false booleans and null references, and wraps nested
 * messages in StartSubItem/EndSubItem blocks. Each Read loops on ReadFieldHeader until it returns
 * 0. It creates and registers the target through NoteObject only when the caller passed null, and
 * otherwise merges into the instance it was given. Nested messages go to the Write/Read overloads
 * for their own types, and field numbers a Read does not recognize are passed to SkipField instead
 * of failing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel {
  /// <summary>
  /// Writes up to nine fields numbered 1 to 9 in order. A field whose value is 0 or null gets no
  /// header, so a reader sees it as absent and keeps whatever its target already holds. Example:
  /// UnitSlot = 3 with every other field 0 or null produces one header for field 4 (varint wire
  /// type) followed by the varint 3, and nothing else.
  /// </summary>
  private static void Write(GetRepeatBaseInfoRes value, ProtoWriter writer) {
    // Compares against the exact type rather than using an is-check, so an instance of a derived
    // class is handed to ThrowUnexpectedSubtype instead of being written as this type.
    if(((object)value).GetType() != typeof(GetRepeatBaseInfoRes))
      ThrowUnexpectedSubtype(typeof(GetRepeatBaseInfoRes), ((object)value).GetType());
    int num = value.NewNoticeCount;
    if(num != 0) {
      // WriteInt32 sign-extends negative values to 64 bits, so a negative count takes ten bytes on
      // the wire, while small positive counts take one or two.
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(num, writer);
    }
    GatyaUnlockFlag gatyaUnlockFlag = value.GatyaInfo;
    SubItemToken token;
    if(gatyaUnlockFlag != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      // StartSubItem opens a length-delimited block for the nested object, and the token it
      // returns must reach EndSubItem after the nested Write so the block's length is fixed.
      // Start/End pairs must nest in this order and must not be interleaved with other fields.
      token = ProtoWriter.StartSubItem(gatyaUnlockFlag, writer);
      Write(gatyaUnlockFlag, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    List<PremiumFlag> premiumFlagList = value.PremiumInfo;
    if(premiumFlagList != null) {
      // Repeated field 3 is written unpacked: each element gets its own header and its own
      // length-delimited block. An empty list writes nothing, exactly like a null list, so the two
      // cannot be told apart after a round trip.
      List<PremiumFlag>.Enumerator enumerator = premiumFlagList.GetEnumerator();
      while (enumerator.MoveNext()) {
        PremiumFlag premiumFlag = enumerator.Current;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        token = ProtoWriter.StartSubItem(premiumFlag, writer);
        Write(premiumFlag, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    short num1 = value.UnitSlot;
    // The five short slot values go to fields 4 to 8 as varints through WriteInt16. Zero is the
    // omitted default for each of them.
    if(num1 != (short) 0) {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt16(num1, writer);
    }
    short num2 = value.PartsSlot;
    if(num2 != (short) 0) {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt16(num2, writer);
    }
    short num3 = value.FriendSlot;
    if(num3 != (short) 0) {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt16(num3, writer);
    }
    short num4 = value.PartsKeepSlot;
    if(num4 != (short) 0) {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteInt16(num4, writer);
    }
    short num5 = value.UnitKeepSlot;
    if(num5 != (short) 0) {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt16(num5, writer);
    }
    int num6 = value.UnitSuccessionRate;
    // Field 9 follows the same rule as field 1: 0 is not written, and negatives are sign-extended
    // to a ten-byte varint.
    if(num6 != 0) {
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
      ProtoWriter.WriteInt32(num6, writer);
    }
  }

  /// <summary>
  /// Reads headers until ReadFieldHeader returns 0 at the end of the current message or sub-item.
  /// Every branch creates the object on demand, so a null argument yields a new instance. An
  /// existing argument has only the fields present in the stream overwritten: a stream holding just
  /// field 4 = 3 changes UnitSlot and leaves the other eight properties as they were.
  /// </summary>
  private static GetRepeatBaseInfoRes Read(GetRepeatBaseInfoRes value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      switch(num) {
      case 1:
        // Creation happens inside the loop, and NoteObject registers the new instance with the
        // reader before any of its fields, nested ones included, are read.
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        // Reuses num for the value. The loop condition reassigns it from the next header, so the
        // field number is not needed again in this branch.
        num = reader.ReadInt32();
        value.NewNoticeCount = num;
        continue;
      case 2:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        // Passes the current GatyaInfo to the nested Read and stores the result back only when it
        // is non-null, so a null return leaves the property unchanged.
        GatyaUnlockFlag gatyaInfo = value.GatyaInfo;
        // StartSubItem confines the reader to the length-delimited block, so the nested Read stops
        // at the block's end. EndSubItem with the same token must follow to return to the outer
        // message.
        SubItemToken token1 = ProtoReader.StartSubItem(reader);
        GatyaUnlockFlag gatyaUnlockFlag = Read(gatyaInfo, reader);
        ProtoReader.EndSubItem(token1, reader);
        GatyaUnlockFlag local = gatyaUnlockFlag;
        if(local != null)
          value.GatyaInfo = local;
        continue;
      case 3:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        // Appends to the list already on the object when there is one, and creates a new list only
        // when the property is null. Example: an existing list of 2 entries plus 3 encoded entries
        // ends with 5.
        List<PremiumFlag> PremiumInfo1 = value.PremiumInfo;
        List<PremiumFlag> premiumFlagList1 = PremiumInfo1;
        if(PremiumInfo1 == null)
          PremiumInfo1 = new List<PremiumFlag>();
        // Captures the current field number so TryReadFieldHeader consumes only directly following
        // headers for this same field. A later, non-adjacent field 3 entry re-enters this case and
        // appends to the same list.
        num = reader.FieldNumber;
        do {
          List<PremiumFlag> premiumFlagList2 = PremiumInfo1;
          SubItemToken token2 = ProtoReader.StartSubItem(reader);
          // Each element starts from the type's default value rather than from an existing
          // element, so entries are always added and never merged into earlier ones.
          PremiumFlag premiumFlag = Read(default(PremiumFlag), reader);
          ProtoReader.EndSubItem(token2, reader);
          premiumFlagList2.Add(premiumFlag);
        } while(reader.TryReadFieldHeader(num));
        // Reference comparison: if the list is the one that was already on the object, it was
        // filled in place and the setter is skipped. Only a newly created list is assigned.
        List<PremiumFlag> PremiumInfo2 = (object) premiumFlagList1 == (object) PremiumInfo1 ? null : PremiumInfo1;
        if(PremiumInfo2 != null)
          value.PremiumInfo = PremiumInfo2;
        continue;
      case 4:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        short num1 = reader.ReadInt16();
        value.UnitSlot = num1;
        continue;
      case 5:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        short num2 = reader.ReadInt16();
        value.PartsSlot = num2;
        continue;
      case 6:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        short num3 = reader.ReadInt16();
        value.FriendSlot = num3;
        continue;
      case 7:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        short num4 = reader.ReadInt16();
        value.PartsKeepSlot = num4;
        continue;
      case 8:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        short num5 = reader.ReadInt16();
        value.UnitKeepSlot = num5;
        continue;
      case 9:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        num = reader.ReadInt32();
        value.UnitSuccessionRate = num;
        continue;
      // Field numbers not listed above are skipped according to their wire type. The object is
      // still created first, so a message holding only unrecognized fields yields an instance, not
      // null.
      default:
        if(value == null) {
          GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
          ProtoReader.NoteObject(repeatBaseInfoRes, reader);
          value = repeatBaseInfoRes;
        }
        reader.SkipField();
        continue;
      }
    }
    // Reached with value still null only when the message had no fields at all. An empty body
    // therefore still produces a registered instance, and no path through this method returns
    // null.
    if(value == null) {
      GetRepeatBaseInfoRes repeatBaseInfoRes = new GetRepeatBaseInfoRes();
      ProtoReader.NoteObject(repeatBaseInfoRes, reader);
      value = repeatBaseInfoRes;
    }
    return value;
  }

  /// <summary>
  /// Has a single optional string field 1. A null CountryCode writes nothing, and the early return
  /// below ends the method because there is no later field to write.
  /// </summary>
  private static void Write(MailBoxListReq value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxListReq))
      ThrowUnexpectedSubtype(typeof(MailBoxListReq), ((object)value).GetType());
    string s = value.CountryCode;
    if(s == null)
      return;
    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
    ProtoWriter.WriteString(s, writer);
  }

  private static MailBoxListReq Read(MailBoxListReq value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      switch(num) {
      case 1:
        if(value == null) {
          MailBoxListReq mailBoxListReq = new MailBoxListReq();
          ProtoReader.NoteObject(mailBoxListReq, reader);
          value = mailBoxListReq;
        }
        // Assigns only a non-null string, so a CountryCode already set on a passed-in instance is
        // otherwise kept.
        string str = reader.ReadString();
        if(str != null)
          value.CountryCode = str;
        continue;
      default:
        if(value == null) {
          MailBoxListReq mailBoxListReq = new MailBoxListReq();
          ProtoReader.NoteObject(mailBoxListReq, reader);
          value = mailBoxListReq;
        }
        reader.SkipField();
        continue;
      }
    }
    if(value == null) {
      MailBoxListReq mailBoxListReq = new MailBoxListReq();
      ProtoReader.NoteObject(mailBoxListReq, reader);
      value = mailBoxListReq;
    }
    return value;
  }

  /// <summary>
  /// Writes each MailBoxData as its own field-1 length-delimited block, in list order. Null and
  /// empty lists both produce an empty body.
  /// </summary>
  private static void Write(MailBoxListRes value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxListRes))
      ThrowUnexpectedSubtype(typeof(MailBoxListRes), ((object)value).GetType());
    List<MailBoxData> mailBoxDataList = value.MailBoxList;
    if(mailBoxDataList == null)
      return;
    List<MailBoxData>.Enumerator enumerator = mailBoxDataList.GetEnumerator();
    while(enumerator.MoveNext()) {
      MailBoxData mailBoxData = enumerator.Current;
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(mailBoxData, writer);
      Write(mailBoxData, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }

  /// <summary>
  /// Decodes the repeated MailBoxData field 1 with the same append-and-merge rules as the other
  /// list reads. An empty body returns a fresh instance whose MailBoxList is left as the
  /// constructor set it.
  /// </summary>
  private static MailBoxListRes Read(MailBoxListRes value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      switch(num) {
      case 1:
        if(value == null) {
          MailBoxListRes mailBoxListRes = new MailBoxListRes();
          ProtoReader.NoteObject(mailBoxListRes, reader);
          value = mailBoxListRes;
        }
        // An existing list is extended rather than replaced, so reading into a populated instance
        // adds the decoded entries after the current ones.
        List<MailBoxData> MailBoxList = value.MailBoxList;
        List<MailBoxData> mailBoxDataList = MailBoxList;
        if(MailBoxList == null)
          MailBoxList = new List<MailBoxData>();
        // Consecutive field-1 entries are consumed in this inner loop. Field-1 entries separated
        // by other fields come back through this case and land in the same list.
        num = reader.FieldNumber;
        do {
          List<MailBoxData> mailBoxDataList1 = MailBoxList;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // Every entry starts from the type's default value and is read inside its own sub-item,
          // so one entry cannot read past its block into the next.
          MailBoxData mailBoxData = Read(default(MailBoxData), reader);
          ProtoReader.EndSubItem(token, reader);
          mailBoxDataList1.Add(mailBoxData);
        } while(reader.TryReadFieldHeader(num));
        // Assigns only a list created in this branch. A list that was already present was filled
        // in place, so assigning it again is skipped.
        List<MailBoxData> MailBoxList2 = (object) mailBoxDataList == (object) MailBoxList ? null : MailBoxList;
        if(MailBoxList2 != null)
          value.MailBoxList = MailBoxList2;
        continue;
      default:
        if(value == null) {
          MailBoxListRes mailBoxListRes = new MailBoxListRes();
          ProtoReader.NoteObject(mailBoxListRes, reader);
          value = mailBoxListRes;
        }
        reader.SkipField();
        continue;
      }
    }
    if(value == null) {
      MailBoxListRes mailBoxListRes = new MailBoxListRes();
      ProtoReader.NoteObject(mailBoxListRes, reader);
      value = mailBoxListRes;
    }
    return value;
  }

  /// <summary>
  /// The message has no fields. After the exact-type check nothing is written, so the encoded body
  /// is empty.
  /// </summary>
  private static void Write(MailBoxReceiveAllReq value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxReceiveAllReq))
      ThrowUnexpectedSubtype(typeof(MailBoxReceiveAllReq), ((object)value).GetType());
  }

  /// <summary>
  /// Skips every field whatever its number, since the message defines none, and still returns a
  /// registered instance for an empty body.
  /// </summary>
  private static MailBoxReceiveAllReq Read(MailBoxReceiveAllReq value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      if(value == null) {
        MailBoxReceiveAllReq mailBoxReceiveAllReq = new MailBoxReceiveAllReq();
        ProtoReader.NoteObject(mailBoxReceiveAllReq, reader);
        value = mailBoxReceiveAllReq;
      }
      reader.SkipField();
    }
    if(value == null) {
      MailBoxReceiveAllReq mailBoxReceiveAllReq = new MailBoxReceiveAllReq();
      ProtoReader.NoteObject(mailBoxReceiveAllReq, reader);
      value = mailBoxReceiveAllReq;
    }
    return value;
  }

  /// <summary>
  /// Field 1 is a repeated int64 written unpacked, with one header per element. Field 2 is written
  /// only when true, and field 3 repeats RewardObjectData blocks. Example: ReceivedMailBoxSns [7,
  /// 9], ResultReceiveAll false and null ReceiveObjects produce two field-1 varints, 7 and 9, and
  /// nothing else.
  /// </summary>
  private static void Write(MailBoxReceiveAllRes value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxReceiveAllRes))
      ThrowUnexpectedSubtype(typeof(MailBoxReceiveAllRes), ((object)value).GetType());
    List<long> longList = value.ReceivedMailBoxSns;
    if(longList != null) {
      List<long>.Enumerator enumerator = longList.GetEnumerator();
      while(enumerator.MoveNext()) {
        long num = enumerator.Current;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(num, writer);
      }
    }
    bool flag = value.ResultReceiveAll;
    if(flag) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(flag, writer);
    }
    List<RewardObjectData> rewardObjectDataList = value.ReceiveObjects;
    if(rewardObjectDataList != null) {
      List<RewardObjectData>.Enumerator enumerator = rewardObjectDataList.GetEnumerator();
      while(enumerator.MoveNext()) {
        RewardObjectData rewardObjectData = enumerator.Current;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(rewardObjectData, writer);
        Write(rewardObjectData, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
  }

  /// <summary>
  /// Reads the three fields that Write emits and merges them into value, appending to both lists
  /// when they already exist.
  /// </summary>
  private static MailBoxReceiveAllRes Read(MailBoxReceiveAllRes value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      switch(num) {
      case 1:
        if(value == null) {
          MailBoxReceiveAllRes mailBoxReceiveAllRes = new MailBoxReceiveAllRes();
          ProtoReader.NoteObject(mailBoxReceiveAllRes, reader);
          value = mailBoxReceiveAllRes;
        }
        List<long> ReceivedMailBoxSns = value.ReceivedMailBoxSns;
        List<long> longList = ReceivedMailBoxSns;
        if(ReceivedMailBoxSns == null)
          ReceivedMailBoxSns = new List<long>();
        // Accepts both encodings of repeated field 1: separate varint entries (any non-String wire
        // type) or one packed length-delimited block. Write always emits the unpacked form, but
        // packed input is also decoded.
        if(reader.WireType != WireType.String) {
          num = reader.FieldNumber;
          do {
            ReceivedMailBoxSns.Add(reader.ReadInt64());
          } while(reader.TryReadFieldHeader(num));
        } else {
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // HasSubValue reports whether bytes remain inside the packed block opened just above, so
          // this loop reads varints until the block is used up and then closes it.
          while(ProtoReader.HasSubValue(WireType.Variant, reader))
            ReceivedMailBoxSns.Add(reader.ReadInt64());
          ProtoReader.EndSubItem(token, reader);
        }
        List<long> ReceivedMailBoxSns1 = (object) longList == (object) ReceivedMailBoxSns ? null : ReceivedMailBoxSns;
        if(ReceivedMailBoxSns1 != null)
          value.ReceivedMailBoxSns = ReceivedMailBoxSns1;
        continue;
      case 2:
        if(value == null) {
          MailBoxReceiveAllRes mailBoxReceiveAllRes = new MailBoxReceiveAllRes();
          ProtoReader.NoteObject(mailBoxReceiveAllRes, reader);
          value = mailBoxReceiveAllRes;
        }
        // An explicit false in the stream overwrites a true already on the object, even though
        // Write never emits false.
        bool flag = reader.ReadBoolean();
        value.ResultReceiveAll = flag;
        continue;
      case 3:
        if(value == null) {
          MailBoxReceiveAllRes mailBoxReceiveAllRes = new MailBoxReceiveAllRes();
          ProtoReader.NoteObject(mailBoxReceiveAllRes, reader);
          value = mailBoxReceiveAllRes;
        }
        List<RewardObjectData> ReceiveObjects = value.ReceiveObjects;
        List<RewardObjectData> rewardObjectDataList = ReceiveObjects;
        if(ReceiveObjects == null)
          ReceiveObjects = new List<RewardObjectData>();
        // Same consecutive-entry rule as the other repeated sub-message fields: adjacent field-3
        // headers are read here, and later ones re-enter the case.
        num = reader.FieldNumber;
        do {
          List<RewardObjectData> rewardObjectDataList1 = ReceiveObjects;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          RewardObjectData rewardObjectData = Read(default(RewardObjectData), reader);
          ProtoReader.EndSubItem(token, reader);
          rewardObjectDataList1.Add(rewardObjectData);
        } while(reader.TryReadFieldHeader(num));
        List<RewardObjectData> ReceiveObjects1 = (object) rewardObjectDataList == (object) ReceiveObjects ? null : ReceiveObjects;
        if(ReceiveObjects1 != null)
          value.ReceiveObjects = ReceiveObjects1;
        continue;
      default:
        if(value == null) {
          MailBoxReceiveAllRes mailBoxReceiveAllRes = new MailBoxReceiveAllRes();
          ProtoReader.NoteObject(mailBoxReceiveAllRes, reader);
          value = mailBoxReceiveAllRes;
        }
        reader.SkipField();
        continue;
      }
    }
    if(value == null) {
      MailBoxReceiveAllRes mailBoxReceiveAllRes = new MailBoxReceiveAllRes();
      ProtoReader.NoteObject(mailBoxReceiveAllRes, reader);
      value = mailBoxReceiveAllRes;
    }
    return value;
  }

  /// <summary>
  /// Like the other field-less requests, only the exact-type check runs and the body is empty.
  /// </summary>
  private static void Write(MailBoxReceiveResourceReq value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxReceiveResourceReq))
      ThrowUnexpectedSubtype(typeof(MailBoxReceiveResourceReq), ((object)value).GetType());
  }

  /// <summary>
  /// Every header is skipped. The returned instance is the one passed in, or a new registered one
  /// when null was passed.
  /// </summary>
  private static MailBoxReceiveResourceReq Read(MailBoxReceiveResourceReq value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      if(value == null) {
        MailBoxReceiveResourceReq mailBoxReceiveResourceReq = new MailBoxReceiveResourceReq();
        ProtoReader.NoteObject(mailBoxReceiveResourceReq, reader);
        value = mailBoxReceiveResourceReq;
      }
      reader.SkipField();
    }
    if(value == null) {
      MailBoxReceiveResourceReq mailBoxReceiveResourceReq = new MailBoxReceiveResourceReq();
      ProtoReader.NoteObject(mailBoxReceiveResourceReq, reader);
      value = mailBoxReceiveResourceReq;
    }
    return value;
  }

  /// <summary>
  /// Same layout as MailBoxReceiveAllRes: the same three field numbers, wire types and property
  /// names, so equal data produces identical bytes for either type.
  /// </summary>
  private static void Write(MailBoxReceiveResourceRes value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxReceiveResourceRes))
      ThrowUnexpectedSubtype(typeof(MailBoxReceiveResourceRes), ((object)value).GetType());
    List<long> longList = value.ReceivedMailBoxSns;
    if(longList != null) {
      List<long>.Enumerator enumerator = longList.GetEnumerator();
      while(enumerator.MoveNext()) {
        long num = enumerator.Current;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(num, writer);
      }
    }
    bool flag = value.ResultReceiveAll;
    if(flag) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(flag, writer);
    }
    List<RewardObjectData> rewardObjectDataList = value.ReceiveObjects;
    if(rewardObjectDataList != null) {
      List<RewardObjectData>.Enumerator enumerator = rewardObjectDataList.GetEnumerator();
      while(enumerator.MoveNext()) {
        RewardObjectData rewardObjectData = enumerator.Current;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(rewardObjectData, writer);
        Write(rewardObjectData, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
  }

  /// <summary>
  /// Mirrors the MailBoxReceiveAllRes reader, including acceptance of packed or unpacked int64
  /// entries for field 1 and in-place appending to existing lists.
  /// </summary>
  private static MailBoxReceiveResourceRes Read(MailBoxReceiveResourceRes value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      switch(num) {
      case 1:
        if(value == null) {
          MailBoxReceiveResourceRes resourceRes = new MailBoxReceiveResourceRes();
          ProtoReader.NoteObject(resourceRes, reader);
          value = resourceRes;
        }
        List<long> ReceivedMailBoxSns = value.ReceivedMailBoxSns;
        List<long> longList = ReceivedMailBoxSns;
        if(ReceivedMailBoxSns == null)
          ReceivedMailBoxSns = new List<long>();
        // A String wire type here means a packed block of varints. Any other wire type is treated
        // as a run of individual int64 entries.
        if(reader.WireType != WireType.String) {
          num = reader.FieldNumber;
          do {
            ReceivedMailBoxSns.Add(reader.ReadInt64());
          } while(reader.TryReadFieldHeader(num));
        } else {
          SubItemToken token = ProtoReader.StartSubItem(reader);
          while(ProtoReader.HasSubValue(WireType.Variant, reader))
            ReceivedMailBoxSns.Add(reader.ReadInt64());
          ProtoReader.EndSubItem(token, reader);
        }
        List<long> ReceivedMailBoxSns1 = (object) longList == (object) ReceivedMailBoxSns ? null : ReceivedMailBoxSns;
        if(ReceivedMailBoxSns1 != null)
          value.ReceivedMailBoxSns = ReceivedMailBoxSns1;
        continue;
      case 2:
        if(value == null) {
          MailBoxReceiveResourceRes resourceRes = new MailBoxReceiveResourceRes();
          ProtoReader.NoteObject(resourceRes, reader);
          value = resourceRes;
        }
        bool flag = reader.ReadBoolean();
        value.ResultReceiveAll = flag;
        continue;
      case 3:
        if(value == null) {
          MailBoxReceiveResourceRes resourceRes = new MailBoxReceiveResourceRes();
          ProtoReader.NoteObject(resourceRes, reader);
          value = resourceRes;
        }
        List<RewardObjectData> ReceiveObjects = value.ReceiveObjects;
        List<RewardObjectData> rewardObjectDataList = ReceiveObjects;
        if(ReceiveObjects == null)
          ReceiveObjects = new List<RewardObjectData>();
        num = reader.FieldNumber;
        do {
          List<RewardObjectData> rewardObjectDataList1 = ReceiveObjects;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          RewardObjectData rewardObjectData = Read(default(RewardObjectData), reader);
          ProtoReader.EndSubItem(token, reader);
          rewardObjectDataList1.Add(rewardObjectData);
        } while(reader.TryReadFieldHeader(num));
        List<RewardObjectData> ReceiveObjects1 = (object) rewardObjectDataList == (object) ReceiveObjects ? null : ReceiveObjects;
        if(ReceiveObjects1 != null)
          value.ReceiveObjects = ReceiveObjects1;
        continue;
      default:
        if(value == null) {
          MailBoxReceiveResourceRes resourceRes = new MailBoxReceiveResourceRes();
          ProtoReader.NoteObject(resourceRes, reader);
          value = resourceRes;
        }
        reader.SkipField();
        continue;
      }
    }
    if(value == null) {
      MailBoxReceiveResourceRes resourceRes = new MailBoxReceiveResourceRes();
      ProtoReader.NoteObject(resourceRes, reader);
      value = resourceRes;
    }
    return value;
  }

  /// <summary>
  /// Writes MailBoxSn as field 1. A value of 0 is treated as unset and gives an empty body.
  /// </summary>
  private static void Write(MailBoxReceiveSelectedReq value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxReceiveSelectedReq))
      ThrowUnexpectedSubtype(typeof(MailBoxReceiveSelectedReq), ((object)value).GetType());
    long num = value.MailBoxSn;
    if(num == 0L)
      return;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt64(num, writer);
  }

  /// <summary>
  /// Field 1 sets MailBoxSn, and an absent field 1 leaves the property as it was on the passed or
  /// newly constructed instance.
  /// </summary>
  private static MailBoxReceiveSelectedReq Read(MailBoxReceiveSelectedReq value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      switch(num) {
      case 1:
        if(value == null) {
          MailBoxReceiveSelectedReq boxReceiveSelectedReq = new MailBoxReceiveSelectedReq();
          ProtoReader.NoteObject(boxReceiveSelectedReq, reader);
          value = boxReceiveSelectedReq;
        }
        long num1 = reader.ReadInt64();
        value.MailBoxSn = num1;
        continue;
      default:
        if(value == null) {
          MailBoxReceiveSelectedReq boxReceiveSelectedReq = new MailBoxReceiveSelectedReq();
          ProtoReader.NoteObject(boxReceiveSelectedReq, reader);
          value = boxReceiveSelectedReq;
        }
        reader.SkipField();
        continue;
      }
    }
    if(value == null) {
      MailBoxReceiveSelectedReq boxReceiveSelectedReq = new MailBoxReceiveSelectedReq();
      ProtoReader.NoteObject(boxReceiveSelectedReq, reader);
      value = boxReceiveSelectedReq;
    }
    return value;
  }

  /// <summary>
  /// Writes ReceivedMailBoxSn as field 1 and ReceiveObject as field 3. A null ReceiveObject ends
  /// the method right after field 1, and a 0 serial number skips field 1.
  /// </summary>
  private static void Write(MailBoxReceiveSelectedRes value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxReceiveSelectedRes))
      ThrowUnexpectedSubtype(typeof(MailBoxReceiveSelectedRes), ((object)value).GetType());
    long num = value.ReceivedMailBoxSn;
    if(num != 0L) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt64(num, writer);
    }
    RewardObjectData rewardObjectData = value.ReceiveObject;
    if(rewardObjectData == null)
      return;
    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
    SubItemToken token = ProtoWriter.StartSubItem(rewardObjectData, writer);
    Write(rewardObjectData, writer);
    ProtoWriter.EndSubItem(token, writer);
  }

  /// <summary>
  /// Recognizes field numbers 1 and 3 only. Every other number, 2 included, goes to SkipField.
  /// </summary>
  private static MailBoxReceiveSelectedRes Read(MailBoxReceiveSelectedRes value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      switch(num) {
      case 1:
        if(value == null) {
          MailBoxReceiveSelectedRes boxReceiveSelectedRes = new MailBoxReceiveSelectedRes();
          ProtoReader.NoteObject(boxReceiveSelectedRes, reader);
          value = boxReceiveSelectedRes;
        }
        long num1 = reader.ReadInt64();
        value.ReceivedMailBoxSn = num1;
        continue;
      case 3:
        if(value == null) {
          MailBoxReceiveSelectedRes boxReceiveSelectedRes = new MailBoxReceiveSelectedRes();
          ProtoReader.NoteObject(boxReceiveSelectedRes, reader);
          value = boxReceiveSelectedRes;
        }
        // The current ReceiveObject is handed to the nested Read, and a null result keeps the
        // existing property value.
        RewardObjectData ReceiveObject = value.ReceiveObject;
        SubItemToken token = ProtoReader.StartSubItem(reader);
        RewardObjectData rewardObjectData = Read(ReceiveObject, reader);
        ProtoReader.EndSubItem(token, reader);
        RewardObjectData receivedObject = rewardObjectData;
        if(receivedObject != null)
          value.ReceiveObject = receivedObject;
        continue;
      default:
        if(value == null) {
          MailBoxReceiveSelectedRes boxReceiveSelectedRes = new MailBoxReceiveSelectedRes();
          ProtoReader.NoteObject(boxReceiveSelectedRes, reader);
          value = boxReceiveSelectedRes;
        }
        reader.SkipField();
        continue;
      }
    }
    if(value == null) {
      MailBoxReceiveSelectedRes boxReceiveSelectedRes = new MailBoxReceiveSelectedRes();
      ProtoReader.NoteObject(boxReceiveSelectedRes, reader);
      value = boxReceiveSelectedRes;
    }
    return value;
  }

  /// <summary>
  /// A request with no fields: nothing follows the exact-type check.
  /// </summary>
  private static void Write(MailBoxCountReq value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxCountReq))
      ThrowUnexpectedSubtype(typeof(MailBoxCountReq), ((object)value).GetType());
  }

  /// <summary>
  /// Skips any fields present and always returns a registered instance.
  /// </summary>
  private static MailBoxCountReq Read(MailBoxCountReq value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      if(value == null) {
        MailBoxCountReq mailBoxCountReq = new MailBoxCountReq();
        ProtoReader.NoteObject(mailBoxCountReq, reader);
        value = mailBoxCountReq;
      }
      reader.SkipField();
    }
    if(value == null) {
      MailBoxCountReq mailBoxCountReq = new MailBoxCountReq();
      ProtoReader.NoteObject(mailBoxCountReq, reader);
      value = mailBoxCountReq;
    }
    return value;
  }

  /// <summary>
  /// The only field is MailBoxCount as field 1. A count of 0 writes an empty body, which Read turns
  /// back into an instance whose MailBoxCount stays as constructed.
  /// </summary>
  private static void Write(MailBoxCountRes value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(MailBoxCountRes))
      ThrowUnexpectedSubtype(typeof(MailBoxCountRes), ((object)value).GetType());
    int num = value.MailBoxCount;
    if(num == 0)
      return;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num, writer);
  }

  /// <summary>
  /// Field 1 is read as an int32 varint into MailBoxCount. A later field 1 in the same stream
  /// overwrites an earlier one.
  /// </summary>
  private static MailBoxCountRes Read(MailBoxCountRes value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      switch(num) {
      case 1:
        if(value == null) {
          MailBoxCountRes mailBoxCountRes = new MailBoxCountRes();
          ProtoReader.NoteObject(mailBoxCountRes, reader);
          value = mailBoxCountRes;
        }
        num = reader.ReadInt32();
        value.MailBoxCount = num;
        continue;
      default:
        if(value == null) {
          MailBoxCountRes mailBoxCountRes = new MailBoxCountRes();
          ProtoReader.NoteObject(mailBoxCountRes, reader);
          value = mailBoxCountRes;
        }
        reader.SkipField();
        continue;
      }
    }
    if(value == null) {
      MailBoxCountRes mailBoxCountRes = new MailBoxCountRes();
      ProtoReader.NoteObject(mailBoxCountRes, reader);
      value = mailBoxCountRes;
    }
    return value;
  }

  /// <summary>
  /// Another field-less request: the body is empty after the exact-type check.
  /// </summary>
  private static void Write(TrainingGetUnitsReq value, ProtoWriter writer) {
    if(((object)value).GetType() != typeof(TrainingGetUnitsReq))
      ThrowUnexpectedSubtype(typeof(TrainingGetUnitsReq), ((object)value).GetType());
  }

  /// <summary>
  /// Skips every header in the body and returns the given instance or a new registered one, so the
  /// result is never null.
  /// </summary>
  private static TrainingGetUnitsReq Read(TrainingGetUnitsReq value, ProtoReader reader) {
    int num;
    while((num = reader.ReadFieldHeader()) > 0) {
      if(value == null) {
        TrainingGetUnitsReq trainingGetUnitsReq = new TrainingGetUnitsReq();
        ProtoReader.NoteObject(trainingGetUnitsReq, reader);
        value = trainingGetUnitsReq;
      }
      reader.SkipField();
    }
    if(value == null) {
      TrainingGetUnitsReq trainingGetUnitsReq = new TrainingGetUnitsReq();
      ProtoReader.NoteObject(trainingGetUnitsReq, reader);
      value = trainingGetUnitsReq;
    }
    return value;
  }
}
