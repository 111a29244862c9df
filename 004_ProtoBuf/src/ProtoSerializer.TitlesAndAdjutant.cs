/*
 * Converts game request and response messages to and from the protobuf wire format by hand, with
 * one static Write and one static Read overload per message type, all inside the partial
 * ProtoSerializer type model. Each Write checks the exact runtime type, then emits its fields as a
 * field header followed by a value, mostly skipping default values. Nested messages are passed to
 * the matching Write overload between StartSubItem and EndSubItem. Each Read loops over field
 * headers until the reader reports zero, creates the target object when it first needs it, appends
 * repeated values to any existing list and skips fields it does not know. A Read can be given null
 * or an existing instance, and it returns the populated object rather than null.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Serializes the request as up to three varint fields: 1 for Genre, 2 for DailyId and 3
        /// for EpisodeId. A message whose fields are all zero produces no bytes at all.
        /// </summary>
        private static void Write(global::DailyMissionUnlockReq obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted. The fixed field list below would silently drop the
            // extra members of a subclass instance, so ThrowUnexpectedSubtype raises an error
            // instead.
            if((object)obj.GetType() != (object)typeof(global::DailyMissionUnlockReq))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::DailyMissionUnlockReq), obj.GetType());
            }
            byte genre = obj.Genre;
            // Zero is the protobuf default and is left out of the output, and on read an absent
            // field leaves the property untouched. For example, Genre = 3 becomes the two bytes 08
            // 03, while Genre = 0 writes nothing.
            if(genre != (byte)0)
            {
                // The header packs the field number and the wire type into one varint as (field <<
                // 3) | wireType. Field 1 with Variant (0) gives the byte 0x08, and field 2 below
                // gives 0x10.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteByte(genre, writer);
            }
            byte dailyId = obj.DailyId;
            if(dailyId != (byte)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteByte(dailyId, writer);
            }
            int episodeId = obj.EpisodeId;
            // EpisodeId is a 32-bit varint, so 300 encodes as 18 AC 02 after the 0x18 tag. A
            // negative id is sign-extended and costs ten bytes, as with any protobuf int32.
            if(episodeId != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(episodeId, writer);
            }
        }
        /// <summary>
        /// Reads fields in whatever order the stream holds them and assigns each one to obj. If a
        /// field number appears twice, the later value overwrites the earlier one. Passing an
        /// existing instance fills that instance instead of building a new one.
        /// </summary>
        private static global::DailyMissionUnlockReq Read(global::DailyMissionUnlockReq obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns zero when the message or the enclosing sub-item ends, which
            // stops the loop. Any positive result is a field number to dispatch.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                // Shared by the two byte-typed cases, each of which reads into this local before
                // assigning its property.
                global::System.Byte byteValue;
                switch (field)
                {
                    case 1:
                        // The object is built only when the first field arrives, and NoteObject
                        // registers it with the reader before any value is assigned. Every case
                        // repeats this guard because any field may come first.
                        if((object)obj == null)
                        {
                            global::DailyMissionUnlockReq created = new global::DailyMissionUnlockReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        byteValue = reader.ReadByte();
                        obj.Genre = byteValue;
                        continue;
                    case 2:
                        if((object)obj == null)
                        {
                            global::DailyMissionUnlockReq created = new global::DailyMissionUnlockReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        byteValue = reader.ReadByte();
                        obj.DailyId = byteValue;
                        continue;
                    case 3:
                        if((object)obj == null)
                        {
                            global::DailyMissionUnlockReq created = new global::DailyMissionUnlockReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Int32 episodeId = reader.ReadInt32();
                        obj.EpisodeId = episodeId;
                        continue;
                }
                // Field numbers other than 1 to 3 fall through the switch to this point. SkipField
                // still has to consume their values; otherwise the next ReadFieldHeader would
                // misread the payload as a header.
                if((object)obj == null)
                {
                    global::DailyMissionUnlockReq created = new global::DailyMissionUnlockReq();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            // Reached when the stream held no fields at all, for example when every property was
            // zero on the writing side. An empty message still yields a fresh instance rather than
            // null.
            if((object)obj == null)
            {
                global::DailyMissionUnlockReq created = new global::DailyMissionUnlockReq();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// The response carries no fields, so after the subtype check nothing is written and the
        /// encoded message is empty.
        /// </summary>
        private static void Write(global::DailyMissionUnlockRes obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::DailyMissionUnlockRes))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::DailyMissionUnlockRes), obj.GetType());
            }
        }
        /// <summary>
        /// Every incoming field is unknown to this type and is skipped. Any payload yields an
        /// instance with nothing taken from the stream.
        /// </summary>
        private static global::DailyMissionUnlockRes Read(global::DailyMissionUnlockRes obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if((object)obj == null)
                {
                    global::DailyMissionUnlockRes created = new global::DailyMissionUnlockRes();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::DailyMissionUnlockRes created = new global::DailyMissionUnlockRes();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Same empty shape as the other messages without fields: only the exact-type check runs.
        /// </summary>
        private static void Write(global::GetEventMissionBannerReq obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::GetEventMissionBannerReq))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetEventMissionBannerReq), obj.GetType());
            }
        }
        /// <summary>
        /// Consumes and discards any fields present, creating the instance on the first field or
        /// after the loop.
        /// </summary>
        private static global::GetEventMissionBannerReq Read(global::GetEventMissionBannerReq obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if((object)obj == null)
                {
                    global::GetEventMissionBannerReq created = new global::GetEventMissionBannerReq();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::GetEventMissionBannerReq created = new global::GetEventMissionBannerReq();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes BannerIdList as repeated field 1 in unpacked form, with one header per element,
        /// in list order.
        /// </summary>
        private static void Write(global::GetEventMissionBannerRes obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::GetEventMissionBannerRes))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetEventMissionBannerRes), obj.GetType());
            }
            global::System.Collections.Generic.List<global::System.Int32> bannerIdList = obj.BannerIdList;
            // A null list and an empty list both produce no output, so the two encode identically.
            // After reading, BannerIdList keeps whatever it held before, because case 1 is never
            // reached.
            if (bannerIdList != null)
            {
                foreach (global::System.Int32 bannerId in bannerIdList)
                {
                    // For the list [1, 2, 3] this yields 08 01 08 02 08 03, with the tag byte
                    // repeated before every value.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(bannerId, writer);
                }
            }
        }
        /// <summary>
        /// Collects every occurrence of field 1 into BannerIdList. It accepts the unpacked layout
        /// that Write produces and also the packed length-delimited layout.
        /// </summary>
        private static global::GetEventMissionBannerRes Read(global::GetEventMissionBannerRes obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if((object)obj == null)
                        {
                            global::GetEventMissionBannerRes created = new global::GetEventMissionBannerRes();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The current list is kept and appended to, so reading into an object that
                        // already holds ids adds to them rather than replacing them. A new list is
                        // made only when the property is null.
                        global::System.Collections.Generic.List<global::System.Int32> list = obj.BannerIdList;
                        global::System.Collections.Generic.List<global::System.Int32> existing = list;
                        if(list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::System.Int32>();
                        }
                        // A Variant wire type means unpacked values, each with its own header. A
                        // String wire type means one length-delimited block holding all the values
                        // back to back.
                        if(reader.WireType != global::ProtoBuf.WireType.String)
                        {
                            global::System.Int32 fieldNumber = reader.FieldNumber;
                            // After each value, TryReadFieldHeader consumes the next header only
                            // if it carries the same field number. A run such as 08 01 08 02 is
                            // therefore read in one pass, and a header with a different field is
                            // left for the outer loop.
                            do
                            {
                                list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // In the packed form 0A 03 01 02 03, the reader opens a 3-byte
                            // sub-item and HasSubValue reports more data until those bytes are
                            // used. EndSubItem then returns the reader to the enclosing message.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        // The setter runs only when this method created the list. An existing list
                        // was already modified in place.
                        if((object)existing != (object)list)
                        {
                            obj.BannerIdList = list;
                        }
                        continue;
                }
                if((object)obj == null)
                {
                    global::GetEventMissionBannerRes created = new global::GetEventMissionBannerRes();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::GetEventMissionBannerRes created = new global::GetEventMissionBannerRes();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes this request's six fields: four scalars, then two repeated nested messages as
        /// fields 5 and 6.
        /// </summary>
        private static void Write(global::MaterialFeverReq obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::MaterialFeverReq))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MaterialFeverReq), obj.GetType());
            }
            global::System.Int32 episodeId = obj.EpisodeId;
            if(episodeId != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(episodeId, writer);
            }
            global::System.SByte difficulty = obj.Difficulty;
            // Difficulty is a signed byte written through the int32 varint path. The value 1 takes
            // one byte, -1 takes ten, and zero is omitted.
            if(difficulty != (sbyte)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteSByte(difficulty, writer);
            }
            global::System.Int32 gainMaterial = obj.GainMaterial;
            if(gainMaterial != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(gainMaterial, writer);
            }
            global::System.Boolean rareDropResult = obj.RareDropResult;
            // Only true is written, as field 4 with the value 1 (bytes 20 01). False is the
            // default and leaves no trace in the output.
            if(rareDropResult)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(rareDropResult, writer);
            }
            // Each TeamData goes out as its own field 5 with the String wire type. StartSubItem
            // and EndSubItem bracket the body that the nested Write produces, so each team becomes
            // one length-prefixed block.
            global::System.Collections.Generic.List<global::TeamData> teams = obj.Teams;
            if (teams != null)
            {
                foreach (global::TeamData team in teams)
                {
                    // Field 5 with wire type 2 gives the tag byte 0x2A, and field 6 below gives
                    // 0x32.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(team, writer);
                    // Overload resolution selects the TeamData Write in this partial class, so
                    // nested messages recurse through the same model.
                    global::ProtoSerializer.Write(team, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // FriendTeams follows the same pattern as Teams under field 6, with each
            // BattleFriendDetailData framed as its own sub-item.
            global::System.Collections.Generic.List<global::BattleFriendDetailData> friendTeams = obj.FriendTeams;
            if (friendTeams != null)
            {
                foreach (global::BattleFriendDetailData friend in friendTeams)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(friend, writer);
                    global::ProtoSerializer.Write(friend, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Mirrors the writer's numbering. Fields 1 to 4 are scalars assigned directly, fields 5
        /// and 6 append nested messages to their lists, and anything else is skipped.
        /// </summary>
        private static global::MaterialFeverReq Read(global::MaterialFeverReq obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if((object)obj == null)
                        {
                            global::MaterialFeverReq created = new global::MaterialFeverReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Int32 episodeId = reader.ReadInt32();
                        obj.EpisodeId = episodeId;
                        continue;
                    case 2:
                        if((object)obj == null)
                        {
                            global::MaterialFeverReq created = new global::MaterialFeverReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // ReadSByte matches the writer's WriteSByte, so a ten-byte negative varint
                        // comes back as the original signed byte.
                        global::System.SByte difficulty = reader.ReadSByte();
                        obj.Difficulty = difficulty;
                        continue;
                    case 3:
                        if((object)obj == null)
                        {
                            global::MaterialFeverReq created = new global::MaterialFeverReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Int32 gainMaterial = reader.ReadInt32();
                        obj.GainMaterial = gainMaterial;
                        continue;
                    case 4:
                        if((object)obj == null)
                        {
                            global::MaterialFeverReq created = new global::MaterialFeverReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Boolean rareDropResult = reader.ReadBoolean();
                        obj.RareDropResult = rareDropResult;
                        continue;
                    case 5:
                        if((object)obj == null)
                        {
                            global::MaterialFeverReq created = new global::MaterialFeverReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Existing Teams entries are kept and new ones are appended, the same list
                        // handling used for repeated integers.
                        global::System.Collections.Generic.List<global::TeamData> teams = obj.Teams;
                        global::System.Collections.Generic.List<global::TeamData> existingTeams = teams;
                        if(teams == null)
                        {
                            teams = new global::System.Collections.Generic.List<global::TeamData>();
                        }
                        // The field number is captured so the do-while loop can keep consuming
                        // consecutive field-5 headers. Each pass frames one length-delimited
                        // TeamData.
                        global::System.Int32 teamsFieldNumber = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing null asks the nested Read to start without an existing
                            // object, instead of merging into an earlier element.
                            global::TeamData team = global::ProtoSerializer.Read((global::TeamData)null, reader);
                            // EndSubItem must follow the nested Read so that the reader leaves the
                            // sub-item and resumes at this message's next header.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            teams.Add(team);
                        }
                        while(reader.TryReadFieldHeader(teamsFieldNumber));
                        // Only a newly created list needs to be stored back on the object.
                        if((object)existingTeams != (object)teams)
                        {
                            obj.Teams = teams;
                        }
                        continue;
                    case 6:
                        if((object)obj == null)
                        {
                            global::MaterialFeverReq created = new global::MaterialFeverReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Collections.Generic.List<global::BattleFriendDetailData> friendTeams = obj.FriendTeams;
                        global::System.Collections.Generic.List<global::BattleFriendDetailData> existingFriendTeams = friendTeams;
                        if(friendTeams == null)
                        {
                            friendTeams = new global::System.Collections.Generic.List<global::BattleFriendDetailData>();
                        }
                        // Same loop as for Teams, applied to field 6 and BattleFriendDetailData.
                        global::System.Int32 friendFieldNumber = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::BattleFriendDetailData friend = global::ProtoSerializer.Read((global::BattleFriendDetailData)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            friendTeams.Add(friend);
                        }
                        while(reader.TryReadFieldHeader(friendFieldNumber));
                        if((object)existingFriendTeams != (object)friendTeams)
                        {
                            obj.FriendTeams = friendTeams;
                        }
                        continue;
                }
                if((object)obj == null)
                {
                    global::MaterialFeverReq created = new global::MaterialFeverReq();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::MaterialFeverReq created = new global::MaterialFeverReq();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes PossessMaterial as field 1 and, when present, RareDropObject as a nested message
        /// in field 2.
        /// </summary>
        private static void Write(global::MaterialFeverRes obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::MaterialFeverRes))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MaterialFeverRes), obj.GetType());
            }
            global::System.Int32 possessMaterial = obj.PossessMaterial;
            if(possessMaterial != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(possessMaterial, writer);
            }
            global::ResultGainItem rareDrop = obj.RareDropObject;
            // A null RareDropObject is omitted entirely, so on read the property keeps whatever
            // value it had.
            if ((object)rareDrop != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(rareDrop, writer);
                global::ProtoSerializer.Write(rareDrop, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Reads PossessMaterial from field 1 and the single nested ResultGainItem from field 2,
        /// skipping all other fields.
        /// </summary>
        private static global::MaterialFeverRes Read(global::MaterialFeverRes obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if((object)obj == null)
                        {
                            global::MaterialFeverRes created = new global::MaterialFeverRes();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Int32 possessMaterial = reader.ReadInt32();
                        obj.PossessMaterial = possessMaterial;
                        continue;
                    case 2:
                        if((object)obj == null)
                        {
                            global::MaterialFeverRes created = new global::MaterialFeverRes();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Unlike the list fields, this nested message is read into the current
                        // RareDropObject. A second field-2 block therefore merges into the first
                        // instead of replacing it, which matches protobuf's merge rule for
                        // embedded messages.
                        global::ResultGainItem current = obj.RareDropObject;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::ResultGainItem rareDrop = global::ProtoSerializer.Read(current, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // The property is assigned only when the nested Read returned an object.
                        // When that object is the existing one, this just rewrites the same
                        // reference.
                        if((object)rareDrop != null)
                        {
                            obj.RareDropObject = rareDrop;
                        }
                        continue;
                }
                if((object)obj == null)
                {
                    global::MaterialFeverRes created = new global::MaterialFeverRes();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::MaterialFeverRes created = new global::MaterialFeverRes();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Sends a single 64-bit AdjutantUnitSn as field 1, omitted when zero.
        /// </summary>
        private static void Write(global::ChangeAdjutantReq obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::ChangeAdjutantReq))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ChangeAdjutantReq), obj.GetType());
            }
            global::System.Int64 adjutantUnitSn = obj.AdjutantUnitSn;
            if(adjutantUnitSn != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(adjutantUnitSn, writer);
            }
        }
        /// <summary>
        /// Reads AdjutantUnitSn from field 1 as a 64-bit varint and skips any other field.
        /// </summary>
        private static global::ChangeAdjutantReq Read(global::ChangeAdjutantReq obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if((object)obj == null)
                        {
                            global::ChangeAdjutantReq created = new global::ChangeAdjutantReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Int64 adjutantUnitSn = reader.ReadInt64();
                        obj.AdjutantUnitSn = adjutantUnitSn;
                        continue;
                }
                if((object)obj == null)
                {
                    global::ChangeAdjutantReq created = new global::ChangeAdjutantReq();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::ChangeAdjutantReq created = new global::ChangeAdjutantReq();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// The response has no fields, so only the exact-type check runs and the output is empty.
        /// </summary>
        private static void Write(global::ChangeAdjutantRes obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::ChangeAdjutantRes))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ChangeAdjutantRes), obj.GetType());
            }
        }
        /// <summary>
        /// Skips every field present and returns a new or supplied instance.
        /// </summary>
        private static global::ChangeAdjutantRes Read(global::ChangeAdjutantRes obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if((object)obj == null)
                {
                    global::ChangeAdjutantRes created = new global::ChangeAdjutantRes();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::ChangeAdjutantRes created = new global::ChangeAdjutantRes();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// No fields are written. An encoded TitleListReq is always zero bytes long.
        /// </summary>
        private static void Write(global::TitleListReq obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::TitleListReq))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TitleListReq), obj.GetType());
            }
        }
        /// <summary>
        /// Discards any incoming fields, so the result carries no data from the stream.
        /// </summary>
        private static global::TitleListReq Read(global::TitleListReq obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if((object)obj == null)
                {
                    global::TitleListReq created = new global::TitleListReq();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::TitleListReq created = new global::TitleListReq();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes Titles as unpacked repeated field 1, with one header per id, in list order. A
        /// null or empty list writes nothing.
        /// </summary>
        private static void Write(global::TitleListRes obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::TitleListRes))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TitleListRes), obj.GetType());
            }
            global::System.Collections.Generic.List<global::System.Int32> titles = obj.Titles;
            if (titles != null)
            {
                foreach (global::System.Int32 title in titles)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(title, writer);
                }
            }
        }
        /// <summary>
        /// Same reading scheme as BannerIdList: ids are appended to any existing Titles list, and
        /// both unpacked and packed encodings are accepted.
        /// </summary>
        private static global::TitleListRes Read(global::TitleListRes obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if((object)obj == null)
                        {
                            global::TitleListRes created = new global::TitleListRes();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Collections.Generic.List<global::System.Int32> list = obj.Titles;
                        global::System.Collections.Generic.List<global::System.Int32> existing = list;
                        if(list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::System.Int32>();
                        }
                        // Write always produces the unpacked form handled by this branch. The
                        // packed branch below covers senders that pack repeated integers.
                        if(reader.WireType != global::ProtoBuf.WireType.String)
                        {
                            global::System.Int32 fieldNumber = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        if((object)existing != (object)list)
                        {
                            obj.Titles = list;
                        }
                        continue;
                }
                if((object)obj == null)
                {
                    global::TitleListRes created = new global::TitleListRes();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::TitleListRes created = new global::TitleListRes();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes TitleId as field 1 only when it is non-zero, so a TitleId of 0 sends an empty
        /// message.
        /// </summary>
        private static void Write(global::TitleChangeReq obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::TitleChangeReq))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TitleChangeReq), obj.GetType());
            }
            global::System.Int32 titleId = obj.TitleId;
            if(titleId != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(titleId, writer);
            }
        }
        /// <summary>
        /// Reads TitleId from field 1; any other field number is skipped.
        /// </summary>
        private static global::TitleChangeReq Read(global::TitleChangeReq obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if((object)obj == null)
                        {
                            global::TitleChangeReq created = new global::TitleChangeReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Int32 titleId = reader.ReadInt32();
                        obj.TitleId = titleId;
                        continue;
                }
                if((object)obj == null)
                {
                    global::TitleChangeReq created = new global::TitleChangeReq();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::TitleChangeReq created = new global::TitleChangeReq();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// The response has no fields to write beyond the subtype check.
        /// </summary>
        private static void Write(global::TitleChangeRes obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::TitleChangeRes))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TitleChangeRes), obj.GetType());
            }
        }
        /// <summary>
        /// Skips any fields and always returns an instance.
        /// </summary>
        private static global::TitleChangeRes Read(global::TitleChangeRes obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if((object)obj == null)
                {
                    global::TitleChangeRes created = new global::TitleChangeRes();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::TitleChangeRes created = new global::TitleChangeRes();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes the four request fields as varints: EpisodeId (int32), Difficulty (int16),
        /// FriendSuid (int64) and PartyNo (byte). Each one is skipped when it is zero.
        /// </summary>
        private static void Write(global::StartStoryMissionReq obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::StartStoryMissionReq))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::StartStoryMissionReq), obj.GetType());
            }
            global::System.Int32 episodeId = obj.EpisodeId;
            if(episodeId != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(episodeId, writer);
            }
            global::System.Int16 difficulty = obj.Difficulty;
            // An Int16 carries no width on the wire. The reader has to use ReadInt16 to get the
            // same type back, which Read does for field 2.
            if(difficulty != (short)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(difficulty, writer);
            }
            global::System.Int64 friendSuid = obj.FriendSuid;
            // Zero is omitted, so a request without FriendSuid and one with FriendSuid = 0 encode
            // identically.
            if(friendSuid != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(friendSuid, writer);
            }
            global::System.Byte partyNo = obj.PartyNo;
            if(partyNo != (byte)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteByte(partyNo, writer);
            }
        }
        /// <summary>
        /// Reads fields 1 to 4 into their typed properties, using the same reader call that matches
        /// each writer call, and skips unknown numbers.
        /// </summary>
        private static global::StartStoryMissionReq Read(global::StartStoryMissionReq obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if((object)obj == null)
                        {
                            global::StartStoryMissionReq created = new global::StartStoryMissionReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Int32 episodeId = reader.ReadInt32();
                        obj.EpisodeId = episodeId;
                        continue;
                    case 2:
                        if((object)obj == null)
                        {
                            global::StartStoryMissionReq created = new global::StartStoryMissionReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // ReadInt16 mirrors WriteInt16, so a Difficulty written as -2 reads back
                        // as -2.
                        global::System.Int16 difficulty = reader.ReadInt16();
                        obj.Difficulty = difficulty;
                        continue;
                    case 3:
                        if((object)obj == null)
                        {
                            global::StartStoryMissionReq created = new global::StartStoryMissionReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Int64 friendSuid = reader.ReadInt64();
                        obj.FriendSuid = friendSuid;
                        continue;
                    case 4:
                        if((object)obj == null)
                        {
                            global::StartStoryMissionReq created = new global::StartStoryMissionReq();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Byte partyNo = reader.ReadByte();
                        obj.PartyNo = partyNo;
                        continue;
                }
                if((object)obj == null)
                {
                    global::StartStoryMissionReq created = new global::StartStoryMissionReq();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if((object)obj == null)
            {
                global::StartStoryMissionReq created = new global::StartStoryMissionReq();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes the response fields in numeric order 1 to 6: the EventBuffIds list, an optional
        /// Item, RestFuel, NextCharge, EpisodeSn and the GMBuffList of nested records.
        /// </summary>
        private static void Write(global::StartStoryMissionRes obj, global::ProtoBuf.ProtoWriter writer)
        {
            if((object)obj.GetType() != (object)typeof(global::StartStoryMissionRes))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::StartStoryMissionRes), obj.GetType());
            }
            // EventBuffIds uses the same unpacked repeated-int32 layout as BannerIdList and
            // Titles.
            global::System.Collections.Generic.List<global::System.Int32> eventBuffIds = obj.EventBuffIds;
            if (eventBuffIds != null)
            {
                foreach (global::System.Int32 eventBuffId in eventBuffIds)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(eventBuffId, writer);
                }
            }
            // Item is written as a length-delimited sub-message in field 2 only when it is
            // non-null.
            global::ItemSlotData item = obj.Item;
            if ((object)item != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                global::ProtoSerializer.Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::System.Int16 restFuel = obj.RestFuel;
            if(restFuel != (short)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(restFuel, writer);
            }
            // Unlike the other fields, NextCharge has no default check. A field-4 header is
            // written on every call, even for DateTime.MinValue, and BclHelpers.WriteDateTime
            // encodes the value under that String-typed header.
            global::System.DateTime nextCharge = obj.NextCharge;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(nextCharge, writer);
            // EpisodeSn is a 64-bit varint in field 5, omitted when zero like the other scalars.
            global::System.Int64 episodeSn = obj.EpisodeSn;
            if(episodeSn != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(episodeSn, writer);
            }
            // GMBuffList entries are framed one per field-6 header, the same way as the Teams list
            // of MaterialFeverReq.
            global::System.Collections.Generic.List<global::GMEventBuffData> gmBuffList = obj.GMBuffList;
            if (gmBuffList != null)
            {
                foreach (global::GMEventBuffData buff in gmBuffList)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buff, writer);
                    global::ProtoSerializer.Write(buff, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
