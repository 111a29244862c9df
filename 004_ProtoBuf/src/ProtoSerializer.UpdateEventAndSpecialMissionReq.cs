/*
 * Converts three mission-update request messages and a mission response hierarchy between objects
 * and the protobuf wire format, using protobuf-net's low-level ProtoReader and ProtoWriter. Each
 * Read loops over field headers until the reader returns zero. It creates the target object when
 * the first field arrives, or at the end of an empty message, routes each known field number to a
 * property and skips unknown ones. Each Write emits present fields in ascending field-number
 * order, and nested messages are framed by StartSubItem/EndSubItem token pairs around the
 * recursive Read or Write call. The daily request reads DailyId at field 1 and its other fields at
 * 5 to 10, one number higher than the event and special requests, which use 4 to 9.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
  /// <summary>
  /// Fills the given UpdateDailyMissionReq, or builds one when obj is null. Because of the lazy
  /// creation in each case and the checks after the loop, the result is never null, even for a
  /// message with no fields.
  /// </summary>
  private static UpdateDailyMissionReq Read(UpdateDailyMissionReq obj, ProtoReader reader)
  {
    int num;
    // ReadFieldHeader yields the next field number, or 0 at the end of the current message or
    // sub-item, which ends the loop.
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      byte index1;
      switch (num)
      {
        case 1:
          // This lazy-creation block repeats in every case. It registers the new instance with the
          // reader through NoteObject before any property is set on it.
          if (obj == null)
          {
            UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
            ProtoReader.NoteObject((object) daily, reader);
            obj = daily;
          }
          // Field 1 is read as a byte and stored directly in DailyId.
          index1 = reader.ReadByte();
          obj.DailyId = index1;
          continue;
        case 5:
          if (obj == null)
          {
            UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
            ProtoReader.NoteObject((object) daily, reader);
            obj = daily;
          }
          // dropSns1 is the working list and int64List1 keeps the original reference. After
          // reading, comparing the two shows whether a new list was made and must be stored back.
          List<long> dropSns1 = obj.DropSns;
          List<long> int64List1 = dropSns1;
          if (dropSns1 == null)
            dropSns1 = new List<long>();
          // Repeated int64 values may arrive unpacked, with one varint header per element, or
          // packed as a single length-delimited block (WireType.String). Both layouts end up in
          // the same list.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            // TryReadFieldHeader consumes the next header only when it has the same field number.
            // Consecutive field-5 elements are therefore gathered in one pass, and a different
            // field's header is left for the outer loop.
            do
            {
              dropSns1.Add(reader.ReadInt64());
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // Inside the packed block, HasSubValue keeps returning true until the block's declared
            // length is used up, so every varint in it is appended.
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              dropSns1.Add(reader.ReadInt64());
            ProtoReader.EndSubItem(token, reader);
          }
          // Example: if obj.DropSns was null, int64List1 is null and dropSns1 is the new list, so
          // they differ and the new list is assigned. If DropSns already existed, elements were
          // appended to it in place, the references match, and no assignment happens.
          int64List1 = (object) int64List1 == (object) dropSns1 ? (List<long>) null : dropSns1;
          if (int64List1 != null)
          {
            obj.DropSns = int64List1;
            continue;
          }
          continue;
        case 6:
          if (obj == null)
          {
            UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
            ProtoReader.NoteObject((object) daily, reader);
            obj = daily;
          }
          List<TeamData> teams1 = obj.Teams;
          List<TeamData> teamDataList1 = teams1;
          if (teams1 == null)
            teams1 = new List<TeamData>();
          // Each TeamData arrives as its own length-delimited sub-message. The captured field
          // number lets adjacent field-6 entries be read in this loop.
          int fieldNumber1 = reader.FieldNumber;
          do
          {
            List<TeamData> teamDataList2 = teams1;
            // The token from StartSubItem must go back to EndSubItem after the nested Read, which
            // builds a fresh TeamData bounded by the sub-message length.
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TeamData teamData = Read((TeamData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            teamDataList2.Add(teamData);
          }
          while (reader.TryReadFieldHeader(fieldNumber1));
          teamDataList1 = (object) teamDataList1 == (object) teams1 ? (List<TeamData>) null : teams1;
          if (teamDataList1 != null)
          {
            obj.Teams = teamDataList1;
            continue;
          }
          continue;
        case 7:
          if (obj == null)
          {
            UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
            ProtoReader.NoteObject((object) daily, reader);
            obj = daily;
          }
          // Uses the same in-place-or-assign pattern as DropSns, with 32-bit elements at field 7,
          // again accepting packed or unpacked input.
          List<int> bonusSns1 = obj.BonusSns;
          List<int> int32List1 = bonusSns1;
          if (bonusSns1 == null)
            bonusSns1 = new List<int>();
          if (reader.WireType != WireType.String)
          {
            int fieldNumber2 = reader.FieldNumber;
            do
            {
              bonusSns1.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(fieldNumber2));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              bonusSns1.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(token, reader);
          }
          int32List1 = (object) int32List1 == (object) bonusSns1 ? (List<int>) null : bonusSns1;
          if (int32List1 != null)
          {
            obj.BonusSns = int32List1;
            continue;
          }
          continue;
        case 8:
          if (obj == null)
          {
            UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
            ProtoReader.NoteObject((object) daily, reader);
            obj = daily;
          }
          // Friend entries at field 8 are nested messages, read one per header by the same
          // repeat-while-same-field loop.
          List<BattleFriendDetailData> friendTeams1 = obj.FriendTeams;
          List<BattleFriendDetailData> detailDataList1 = friendTeams1;
          if (friendTeams1 == null)
            friendTeams1 = new List<BattleFriendDetailData>();
          int fieldNumber3 = reader.FieldNumber;
          do
          {
            List<BattleFriendDetailData> detailDataList2 = friendTeams1;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            BattleFriendDetailData friendDetailData = Read((BattleFriendDetailData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            detailDataList2.Add(friendDetailData);
          }
          while (reader.TryReadFieldHeader(fieldNumber3));
          detailDataList1 = (object) detailDataList1 == (object) friendTeams1 ? (List<BattleFriendDetailData>) null : friendTeams1;
          if (detailDataList1 != null)
          {
            obj.FriendTeams = detailDataList1;
            continue;
          }
          continue;
        case 9:
          if (obj == null)
          {
            UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
            ProtoReader.NoteObject((object) daily, reader);
            obj = daily;
          }
          // PlayTime is a single int32 varint. If field 9 appears again, the later value
          // overwrites the earlier one.
          int num1 = reader.ReadInt32();
          obj.PlayTime = num1;
          continue;
        case 10:
          if (obj == null)
          {
            UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
            ProtoReader.NoteObject((object) daily, reader);
            obj = daily;
          }
          // EpisodeResult at field 10 collects nested TeamResultData messages, either appended to
          // the existing list or stored as a new list.
          List<TeamResultData> episodeResult1 = obj.EpisodeResult;
          List<TeamResultData> teamResultDataList1 = episodeResult1;
          if (episodeResult1 == null)
            episodeResult1 = new List<TeamResultData>();
          int fieldNumber4 = reader.FieldNumber;
          do
          {
            List<TeamResultData> teamResultDataList2 = episodeResult1;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TeamResultData teamResultData = Read((TeamResultData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            teamResultDataList2.Add(teamResultData);
          }
          while (reader.TryReadFieldHeader(fieldNumber4));
          teamResultDataList1 = (object) teamResultDataList1 == (object) episodeResult1 ? (List<TeamResultData>) null : episodeResult1;
          if (teamResultDataList1 != null)
          {
            obj.EpisodeResult = teamResultDataList1;
            continue;
          }
          continue;
        // Any other field number, including 2, 3 and 4, leaves the switch and reaches the skip
        // step below.
        default:
          break;
      }
      // An unknown field still forces the instance to exist before SkipField discards that field's
      // payload.
      if (obj == null)
      {
        UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
        ProtoReader.NoteObject((object) daily, reader);
        obj = daily;
      }
      reader.SkipField();
    }
    // Reached with obj still null only when the message had no fields. A default instance is
    // returned instead of null.
    if (obj == null)
    {
      UpdateDailyMissionReq daily = new UpdateDailyMissionReq();
      ProtoReader.NoteObject((object) daily, reader);
      obj = daily;
    }
    return obj;
  }

  /// <summary>
  /// Serializes an UpdateEventMission2Req and accepts only the exact type. An instance of a derived
  /// class triggers ThrowUnexpectedSubtype instead of being written as its base.
  /// </summary>
  private static void Write(UpdateEventMission2Req obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (UpdateEventMission2Req))
      TypeModel.ThrowUnexpectedSubtype(typeof (UpdateEventMission2Req), obj.GetType());
    // Lists are written unpacked, each element with its own header, so a null or empty list emits
    // nothing at all.
    List<long> dropSns = obj.DropSns;
    if (dropSns != null)
    {
      foreach (long num in dropSns)
      {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt64(num, writer);
      }
    }
    List<TeamData> teams = obj.Teams;
    if (teams != null)
    {
      foreach (TeamData obj1 in teams)
      {
        // Each TeamData is written as a length-delimited sub-message. The recursive Write runs
        // between StartSubItem and EndSubItem, whose token ties the pair together.
        ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem((object) obj1, writer);
        ProtoSerializer.Write(obj1, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<int> bonusSns = obj.BonusSns;
    if (bonusSns != null)
    {
      foreach (int num in bonusSns)
      {
        // Bonus values use varint encoding with one field-6 header per element, which the reader's
        // unpacked branch accepts.
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num, writer);
      }
    }
    List<BattleFriendDetailData> friendTeams = obj.FriendTeams;
    if (friendTeams != null)
    {
      foreach (BattleFriendDetailData obj1 in friendTeams)
      {
        // Friend entries use field 7 and the same sub-message framing as teams.
        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem((object) obj1, writer);
        ProtoSerializer.Write(obj1, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    int playTime = obj.PlayTime;
    // Only a nonzero PlayTime is written. For 0 no bytes are emitted, so Read never sets the
    // property and it keeps whatever value the created object starts with.
    if (playTime != 0)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt32(playTime, writer);
    }
    List<TeamResultData> episodeResult = obj.EpisodeResult;
    // EpisodeResult is the last field, so a null list simply ends the method.
    if (episodeResult == null)
      return;
    foreach (TeamResultData teamResultData in episodeResult)
    {
      // Each result is framed as a field-9 sub-message and written by the TeamResultData overload.
      ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) teamResultData, writer);
      ProtoSerializer.Write(teamResultData, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }

  /// <summary>
  /// Counterpart of the writer above. It reads fields 4 to 9 into an UpdateEventMission2Req,
  /// creating the object on first use and never returning null.
  /// </summary>
  private static UpdateEventMission2Req Read(UpdateEventMission2Req obj, ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 4:
          if (obj == null)
          {
            UpdateEventMission2Req eventMission = new UpdateEventMission2Req();
            ProtoReader.NoteObject((object) eventMission, reader);
            obj = eventMission;
          }
          List<long> dropSns1 = obj.DropSns;
          List<long> int64List1 = dropSns1;
          if (dropSns1 == null)
            dropSns1 = new List<long>();
          // Accepts the unpacked form that Write produces and also a packed length-delimited
          // block.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              dropSns1.Add(reader.ReadInt64());
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              dropSns1.Add(reader.ReadInt64());
            ProtoReader.EndSubItem(token, reader);
          }
          // Only a list created here is assigned back. An existing DropSns has already been filled
          // in place.
          int64List1 = (object) int64List1 == (object) dropSns1 ? (List<long>) null : dropSns1;
          if (int64List1 != null)
          {
            obj.DropSns = int64List1;
            continue;
          }
          continue;
        case 5:
          if (obj == null)
          {
            UpdateEventMission2Req eventMission = new UpdateEventMission2Req();
            ProtoReader.NoteObject((object) eventMission, reader);
            obj = eventMission;
          }
          List<TeamData> teams1 = obj.Teams;
          List<TeamData> teamDataList1 = teams1;
          if (teams1 == null)
            teams1 = new List<TeamData>();
          // Reads consecutive field-5 headers as TeamData sub-messages, each with its own start
          // and end token.
          int fieldNumber1 = reader.FieldNumber;
          do
          {
            List<TeamData> teamDataList2 = teams1;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TeamData teamData = Read((TeamData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            teamDataList2.Add(teamData);
          }
          while (reader.TryReadFieldHeader(fieldNumber1));
          // Assigns Teams only when a new list replaced a null one.
          teamDataList1 = (object) teamDataList1 == (object) teams1 ? (List<TeamData>) null : teams1;
          if (teamDataList1 != null)
          {
            obj.Teams = teamDataList1;
            continue;
          }
          continue;
        case 6:
          if (obj == null)
          {
            UpdateEventMission2Req eventMission = new UpdateEventMission2Req();
            ProtoReader.NoteObject((object) eventMission, reader);
            obj = eventMission;
          }
          List<int> bonusSns1 = obj.BonusSns;
          List<int> int32List1 = bonusSns1;
          if (bonusSns1 == null)
            bonusSns1 = new List<int>();
          // BonusSns at field 6 accepts packed or unpacked int32 values, like field 7 of the daily
          // request.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber2 = reader.FieldNumber;
            do
            {
              bonusSns1.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(fieldNumber2));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              bonusSns1.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(token, reader);
          }
          // Stores the list only when it was newly created here.
          int32List1 = (object) int32List1 == (object) bonusSns1 ? (List<int>) null : bonusSns1;
          if (int32List1 != null)
          {
            obj.BonusSns = int32List1;
            continue;
          }
          continue;
        case 7:
          if (obj == null)
          {
            UpdateEventMission2Req eventMission = new UpdateEventMission2Req();
            ProtoReader.NoteObject((object) eventMission, reader);
            obj = eventMission;
          }
          List<BattleFriendDetailData> friendTeams1 = obj.FriendTeams;
          List<BattleFriendDetailData> detailDataList1 = friendTeams1;
          if (friendTeams1 == null)
            friendTeams1 = new List<BattleFriendDetailData>();
          // FriendTeams at field 7 reads a BattleFriendDetailData sub-message for each matching
          // header.
          int fieldNumber3 = reader.FieldNumber;
          do
          {
            List<BattleFriendDetailData> detailDataList2 = friendTeams1;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            BattleFriendDetailData friendDetailData = Read((BattleFriendDetailData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            detailDataList2.Add(friendDetailData);
          }
          while (reader.TryReadFieldHeader(fieldNumber3));
          detailDataList1 = (object) detailDataList1 == (object) friendTeams1 ? (List<BattleFriendDetailData>) null : friendTeams1;
          if (detailDataList1 != null)
          {
            obj.FriendTeams = detailDataList1;
            continue;
          }
          continue;
        case 8:
          if (obj == null)
          {
            UpdateEventMission2Req eventMission = new UpdateEventMission2Req();
            ProtoReader.NoteObject((object) eventMission, reader);
            obj = eventMission;
          }
          // PlayTime at field 8 is overwritten by any later occurrence.
          int num1 = reader.ReadInt32();
          obj.PlayTime = num1;
          continue;
        case 9:
          if (obj == null)
          {
            UpdateEventMission2Req eventMission = new UpdateEventMission2Req();
            ProtoReader.NoteObject((object) eventMission, reader);
            obj = eventMission;
          }
          List<TeamResultData> episodeResult1 = obj.EpisodeResult;
          List<TeamResultData> teamResultDataList1 = episodeResult1;
          if (episodeResult1 == null)
            episodeResult1 = new List<TeamResultData>();
          // EpisodeResult entries at field 9 are gathered while the same field number repeats.
          int fieldNumber4 = reader.FieldNumber;
          do
          {
            List<TeamResultData> teamResultDataList2 = episodeResult1;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TeamResultData teamResultData = Read((TeamResultData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            teamResultDataList2.Add(teamResultData);
          }
          while (reader.TryReadFieldHeader(fieldNumber4));
          teamResultDataList1 = (object) teamResultDataList1 == (object) episodeResult1 ? (List<TeamResultData>) null : episodeResult1;
          if (teamResultDataList1 != null)
          {
            obj.EpisodeResult = teamResultDataList1;
            continue;
          }
          continue;
        // Fields 1 to 3 and any number above 9 fall through to the skip below.
        default:
          break;
      }
      // Guarantees the instance exists even when the message contains only unknown fields.
      if (obj == null)
      {
        UpdateEventMission2Req eventMission = new UpdateEventMission2Req();
        ProtoReader.NoteObject((object) eventMission, reader);
        obj = eventMission;
      }
      reader.SkipField();
    }
    // An empty message with a null obj yields a default instance.
    if (obj == null)
    {
      UpdateEventMission2Req eventMission = new UpdateEventMission2Req();
      ProtoReader.NoteObject((object) eventMission, reader);
      obj = eventMission;
    }
    return obj;
  }

  /// <summary>
  /// Writes an UpdateSpecialMissionReq with the same field numbers, order and encodings as
  /// UpdateEventMission2Req. Bytes from one can therefore be read by the other's Read.
  /// </summary>
  private static void Write(UpdateSpecialMissionReq obj, ProtoWriter writer)
  {
    // Rejects derived types, so only exact UpdateSpecialMissionReq instances are written.
    if (obj.GetType() != typeof (UpdateSpecialMissionReq))
      TypeModel.ThrowUnexpectedSubtype(typeof (UpdateSpecialMissionReq), obj.GetType());
    // A null or empty DropSns writes nothing. Otherwise each value gets a field-4 varint header.
    List<long> dropSns = obj.DropSns;
    if (dropSns != null)
    {
      foreach (long num in dropSns)
      {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt64(num, writer);
      }
    }
    List<TeamData> teams = obj.Teams;
    if (teams != null)
    {
      // Each team is framed as a field-5 sub-message.
      foreach (TeamData obj1 in teams)
      {
        ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem((object) obj1, writer);
        ProtoSerializer.Write(obj1, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<int> bonusSns = obj.BonusSns;
    if (bonusSns != null)
    {
      // Bonus values are written unpacked at field 6.
      foreach (int num in bonusSns)
      {
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num, writer);
      }
    }
    List<BattleFriendDetailData> friendTeams = obj.FriendTeams;
    if (friendTeams != null)
    {
      // Friend entries are written as field-7 sub-messages.
      foreach (BattleFriendDetailData obj1 in friendTeams)
      {
        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem((object) obj1, writer);
        ProtoSerializer.Write(obj1, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    int playTime = obj.PlayTime;
    // PlayTime 0 is omitted. For example, 45 writes a field-8 header followed by the varint 45.
    if (playTime != 0)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt32(playTime, writer);
    }
    List<TeamResultData> episodeResult = obj.EpisodeResult;
    // A null EpisodeResult ends the method, because it is the final field.
    if (episodeResult == null)
      return;
    foreach (TeamResultData teamResultData in episodeResult)
    {
      // Results are written as field-9 sub-messages.
      ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) teamResultData, writer);
      ProtoSerializer.Write(teamResultData, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }

  /// <summary>
  /// Reads fields 4 to 9 into an UpdateSpecialMissionReq, mirroring the event reader case for case,
  /// and never returns null.
  /// </summary>
  private static UpdateSpecialMissionReq Read(UpdateSpecialMissionReq obj, ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 4:
          if (obj == null)
          {
            UpdateSpecialMissionReq specialMission = new UpdateSpecialMissionReq();
            ProtoReader.NoteObject((object) specialMission, reader);
            obj = specialMission;
          }
          List<long> dropSns1 = obj.DropSns;
          List<long> int64List1 = dropSns1;
          if (dropSns1 == null)
            dropSns1 = new List<long>();
          // A wire type other than String means unpacked elements. String means a packed block
          // read until its length is exhausted.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              dropSns1.Add(reader.ReadInt64());
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              dropSns1.Add(reader.ReadInt64());
            ProtoReader.EndSubItem(token, reader);
          }
          // An existing DropSns list is kept and extended. A newly created one is assigned.
          int64List1 = (object) int64List1 == (object) dropSns1 ? (List<long>) null : dropSns1;
          if (int64List1 != null)
          {
            obj.DropSns = int64List1;
            continue;
          }
          continue;
        case 5:
          if (obj == null)
          {
            UpdateSpecialMissionReq specialMission = new UpdateSpecialMissionReq();
            ProtoReader.NoteObject((object) specialMission, reader);
            obj = specialMission;
          }
          List<TeamData> teams1 = obj.Teams;
          List<TeamData> teamDataList1 = teams1;
          if (teams1 == null)
            teams1 = new List<TeamData>();
          // Captures field 5 so the do-while keeps reading team sub-messages while that number
          // repeats.
          int fieldNumber1 = reader.FieldNumber;
          do
          {
            List<TeamData> teamDataList2 = teams1;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TeamData teamData = Read((TeamData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            teamDataList2.Add(teamData);
          }
          while (reader.TryReadFieldHeader(fieldNumber1));
          // Teams is assigned only if it started out null.
          teamDataList1 = (object) teamDataList1 == (object) teams1 ? (List<TeamData>) null : teams1;
          if (teamDataList1 != null)
          {
            obj.Teams = teamDataList1;
            continue;
          }
          continue;
        case 6:
          if (obj == null)
          {
            UpdateSpecialMissionReq specialMission = new UpdateSpecialMissionReq();
            ProtoReader.NoteObject((object) specialMission, reader);
            obj = specialMission;
          }
          List<int> bonusSns1 = obj.BonusSns;
          List<int> int32List1 = bonusSns1;
          if (bonusSns1 == null)
            bonusSns1 = new List<int>();
          // BonusSns takes the unpacked loop or the packed sub-item path depending on the wire
          // type.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber2 = reader.FieldNumber;
            do
            {
              bonusSns1.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(fieldNumber2));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              bonusSns1.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(token, reader);
          }
          // Assignment happens only for a freshly created bonus list.
          int32List1 = (object) int32List1 == (object) bonusSns1 ? (List<int>) null : bonusSns1;
          if (int32List1 != null)
          {
            obj.BonusSns = int32List1;
            continue;
          }
          continue;
        case 7:
          if (obj == null)
          {
            UpdateSpecialMissionReq specialMission = new UpdateSpecialMissionReq();
            ProtoReader.NoteObject((object) specialMission, reader);
            obj = specialMission;
          }
          List<BattleFriendDetailData> friendTeams1 = obj.FriendTeams;
          List<BattleFriendDetailData> detailDataList1 = friendTeams1;
          if (friendTeams1 == null)
            friendTeams1 = new List<BattleFriendDetailData>();
          // Reads friend sub-messages while field 7 repeats.
          int fieldNumber3 = reader.FieldNumber;
          do
          {
            List<BattleFriendDetailData> detailDataList2 = friendTeams1;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            BattleFriendDetailData friendDetailData = Read((BattleFriendDetailData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            detailDataList2.Add(friendDetailData);
          }
          while (reader.TryReadFieldHeader(fieldNumber3));
          detailDataList1 = (object) detailDataList1 == (object) friendTeams1 ? (List<BattleFriendDetailData>) null : friendTeams1;
          if (detailDataList1 != null)
          {
            obj.FriendTeams = detailDataList1;
            continue;
          }
          continue;
        case 8:
          if (obj == null)
          {
            UpdateSpecialMissionReq specialMission = new UpdateSpecialMissionReq();
            ProtoReader.NoteObject((object) specialMission, reader);
            obj = specialMission;
          }
          // Stores PlayTime from field 8, with the last value winning.
          int num1 = reader.ReadInt32();
          obj.PlayTime = num1;
          continue;
        case 9:
          if (obj == null)
          {
            UpdateSpecialMissionReq specialMission = new UpdateSpecialMissionReq();
            ProtoReader.NoteObject((object) specialMission, reader);
            obj = specialMission;
          }
          List<TeamResultData> episodeResult1 = obj.EpisodeResult;
          List<TeamResultData> teamResultDataList1 = episodeResult1;
          if (episodeResult1 == null)
            episodeResult1 = new List<TeamResultData>();
          // Reads TeamResultData sub-messages while field 9 repeats.
          int fieldNumber4 = reader.FieldNumber;
          do
          {
            List<TeamResultData> teamResultDataList2 = episodeResult1;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TeamResultData teamResultData = Read((TeamResultData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            teamResultDataList2.Add(teamResultData);
          }
          while (reader.TryReadFieldHeader(fieldNumber4));
          teamResultDataList1 = (object) teamResultDataList1 == (object) episodeResult1 ? (List<TeamResultData>) null : episodeResult1;
          if (teamResultDataList1 != null)
          {
            obj.EpisodeResult = teamResultDataList1;
            continue;
          }
          continue;
        // Unlisted field numbers are skipped after the instance is ensured.
        default:
          break;
      }
      if (obj == null)
      {
        UpdateSpecialMissionReq specialMission = new UpdateSpecialMissionReq();
        ProtoReader.NoteObject((object) specialMission, reader);
        obj = specialMission;
      }
      reader.SkipField();
    }
    // A message with no fields still produces an instance.
    if (obj == null)
    {
      UpdateSpecialMissionReq specialMission = new UpdateSpecialMissionReq();
      ProtoReader.NoteObject((object) specialMission, reader);
      obj = specialMission;
    }
    return obj;
  }

  /// <summary>
  /// Writes an UpdateMissionRes or one of four derived response types. A derived type's own fields
  /// go first as a nested block under its own field number, then the base RaidMission goes at field
  /// 1.
  /// </summary>
  private static void Write(UpdateMissionRes obj, ProtoWriter writer)
  {
    // All four casts run up front. Only the one matching the is-check chosen below is non-null
    // when it is used.
    UpdateStoryMissionRes updateStoryMissionRes = obj as UpdateStoryMissionRes;
    UpdateDailyMissionRes updateDailyMissionRes = obj as UpdateDailyMissionRes;
    UpdateEventMission2Res updateEventMission2Res = obj as UpdateEventMission2Res;
    UpdateSpecialMissionRes updateSpecialMissionRes = obj as UpdateSpecialMissionRes;
    // The checks run in this order and the first match wins, so a single subtype block is written.
    if (obj is UpdateStoryMissionRes)
    {
      ProtoWriter.WriteFieldHeader(121, WireType.String, writer);
      // Example: an UpdateStoryMissionRes goes under field 121. StartSubItem receives null rather
      // than the object, and the subtype's Write fills the nested block.
      SubItemToken token1 = ProtoWriter.StartSubItem((object) null, writer);
      ProtoSerializer.Write(updateStoryMissionRes, writer);
      ProtoWriter.EndSubItem(token1, writer);
    }
    else if (obj is UpdateDailyMissionRes)
    {
      // UpdateDailyMissionRes goes under field 123 with the same framing.
      ProtoWriter.WriteFieldHeader(123, WireType.String, writer);
      SubItemToken token1 = ProtoWriter.StartSubItem((object) null, writer);
      ProtoSerializer.Write(updateDailyMissionRes, writer);
      ProtoWriter.EndSubItem(token1, writer);
    }
    else if (obj is UpdateEventMission2Res)
    {
      // UpdateEventMission2Res goes under field 124.
      ProtoWriter.WriteFieldHeader(124, WireType.String, writer);
      SubItemToken token1 = ProtoWriter.StartSubItem((object) null, writer);
      ProtoSerializer.Write(updateEventMission2Res, writer);
      ProtoWriter.EndSubItem(token1, writer);
    }
    else if (obj is UpdateSpecialMissionRes)
    {
      // UpdateSpecialMissionRes goes under field 125.
      ProtoWriter.WriteFieldHeader(125, WireType.String, writer);
      SubItemToken token1 = ProtoWriter.StartSubItem((object) null, writer);
      ProtoSerializer.Write(updateSpecialMissionRes, writer);
      ProtoWriter.EndSubItem(token1, writer);
    }
    else if (obj.GetType() != typeof (UpdateMissionRes))
      TypeModel.ThrowUnexpectedSubtype(typeof (UpdateMissionRes), obj.GetType());
    // RaidMission is written after any subtype block. When it is null nothing more is emitted.
    RaidMissionOccurRes raidMission = obj.RaidMission;
    if (raidMission == null)
      return;
    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
    // The raid response becomes a field-1 sub-message bounded by its token pair.
    SubItemToken token = ProtoWriter.StartSubItem((object) raidMission, writer);
    ProtoSerializer.Write(raidMission, writer);
    ProtoWriter.EndSubItem(token, writer);
  }
}
