/*
 * Converts mission, notice, reward, object and parts records to and from the protobuf wire format
 * through protobuf-net's ProtoWriter and ProtoReader, as part of a TypeModel. Each Write overload
 * first checks the exact runtime type. It then emits only the properties that hold non-default
 * values, each under a fixed field number. Each Read overload loops over field headers, creates
 * its instance on the first field it sees, assigns properties by field number and skips unknown
 * fields. MissionData's list fields are written one element per header and read in either packed
 * or unpacked form, and its nested GMBuffDiffList entries go through the GMBuffDiffList overloads
 * of Write and Read inside start and end sub-item token pairs.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoBuf.Serializers;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    public sealed partial class ProtoSerializer: TypeModel
    {
        #pragma warning disable CS0169, CS0649
        /// <summary>
        /// Builds or fills a MissionCardData from the current message. With a null instance, the
        /// object is created on the first field seen, or at the end if the message has no fields,
        /// so the result is never null. With a non-null instance, fields present in the stream
        /// overwrite its properties and absent fields keep their values.
        /// </summary>
        private static MissionCardData Read(MissionCardData instance, ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns zero or less once the message, or the enclosing sub-item,
            // has no more fields, which ends the loop.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        // Creation sits inside each case so that the instance is made only when a
                        // field actually arrives. NoteObject registers the new object with the
                        // reader right after construction, before any of its fields are assigned.
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        // num is declared in this case but shared by every later int case, because
                        // all switch sections form one scope. If a field number repeats, the later
                        // value overwrites the earlier one, so the last occurrence wins.
                        int num = reader.ReadInt32();
                        instance.Id = num;
                        break;
                    case 2:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num = reader.ReadInt32();
                        instance.CardId = num;
                        break;
                    case 3:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num = reader.ReadInt32();
                        instance.PropertyId_A = num;
                        break;
                    case 4:
                        // Fields 4, 6 and 8 are floats read with ReadSingle into num2, which, like
                        // num, is shared by the later cases of the switch.
                        float num2;
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num2 = reader.ReadSingle();
                        instance.PropertyPoint_A = num2;
                        break;
                    case 5:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num = reader.ReadInt32();
                        instance.PropertyId_B = num;
                        break;
                    case 6:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num2 = reader.ReadSingle();
                        instance.PropertyPoint_B = num2;
                        break;
                    case 7:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num = reader.ReadInt32();
                        instance.PropertyId_C = num;
                        break;
                    case 8:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num2 = reader.ReadSingle();
                        instance.PropertyPoint_C = num2;
                        break;
                    case 9:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num = reader.ReadInt32();
                        instance.Experience = num;
                        break;
                    case 10:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        num = reader.ReadInt32();
                        instance.Protection = num;
                        break;
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
                        // Any field number without a case, such as 11, is consumed whole by
                        // SkipField. This keeps the reader aligned on the next header instead of
                        // misreading a payload as a header.
                        reader.SkipField();
                        break;
                }
            }
            // Reached when the message carried no fields at all: an empty payload still yields a
            // fresh MissionCardData holding whatever values its constructor gives it, rather than
            // null.
            if (instance == null) ProtoReader.NoteObject(instance = new MissionCardData(), reader);
            return instance;
        }
        /// <summary>
        /// Emits MissionData in ascending field order. EpisodeId is field 1, the Rank, ClearState
        /// and NeedFuel lists are fields 2, 3 and 5, the two reward flags are fields 6 and 8, and
        /// each GMBuffDiffList entry is a nested message in field 9.
        /// </summary>
        private static void Write(MissionData instance, ProtoWriter writer)
        {
            // Only the exact type is accepted. A subclass instance throws here, because this
            // writer encodes only the properties MissionData itself declares.
            if (instance.GetType() != typeof(MissionData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MissionData), instance.GetType());
            }
            int num = instance.EpisodeId;
            // Zero is the protobuf default and is omitted, so on read an absent field 1 leaves
            // EpisodeId as the instance already holds it. Negative values are still written, each
            // as a ten-byte varint because an Int32 varint is sign-extended.
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
            }
            List<byte> rank = instance.Rank;
            // A null list writes nothing, and so does an empty one. Both read back as no field 2,
            // so the reader cannot tell them apart.
            if (rank != null)
            {
                List<byte> list = rank;
                int j = 0;
                int count = list.Count;
                // Written unpacked, so each element gets its own field-2 header. For Rank = [3,
                // 1], the output is header, 3, header, 1, which Read collects through its
                // TryReadFieldHeader loop.
                while (j < count)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteByte(list[j], writer);
                    j++;
                }
            }
            List<bool> clearState = instance.ClearState;
            if (clearState != null)
            {
                List<bool> list2 = clearState;
                int k = 0;
                int count2 = list2.Count;
                while (k < count2)
                {
                    // ClearState uses field 3 the same way. False entries are still written, since
                    // only the list reference is checked, not each element.
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteBoolean(list2[k], writer);
                    k++;
                }
            }
            List<short> needFuel = instance.NeedFuel;
            if (needFuel != null)
            {
                List<short> list3 = needFuel;
                int l = 0;
                int count3 = list3.Count;
                while (l < count3)
                {
                    // NeedFuel entries are shorts written as varints under field 5. Field 4 is not
                    // emitted for this type.
                    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                    ProtoWriter.WriteInt16(list3[l], writer);
                    l++;
                }
            }
            bool allClearRewardFlag = instance.AllClearRewardFlag;
            // Each flag is written only when true, so false is signalled by absence and reads back
            // as whatever the instance already holds.
            if (allClearRewardFlag)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(allClearRewardFlag, writer);
            }
            bool allSRankClearRewardFlag = instance.AllSRankClearRewardFlag;
            if (allSRankClearRewardFlag)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(allSRankClearRewardFlag, writer);
            }
            List<GMBuffDiffList> gMBuffDiffList = instance.GMBuffDiffList;
            if (gMBuffDiffList != null)
            {
                List<GMBuffDiffList> list4 = gMBuffDiffList;
                int m = 0;
                int count4 = list4.Count;
                while (m < count4)
                {
                    // Each buff entry is a length-delimited nested message. StartSubItem opens it,
                    // the GMBuffDiffList overload of Write fills the body, and EndSubItem closes
                    // it with the same token before the next entry starts.
                    ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(list4[m], writer);
                    Write(list4[m], writer);
                    ProtoWriter.EndSubItem(token, writer);
                    m++;
                }
            }
        }
        /// <summary>
        /// Reads MissionData. List fields are appended to any list the instance already has, so
        /// reading into an existing object merges list contents rather than replacing them, while
        /// scalar fields are overwritten.
        /// </summary>
        private static MissionData Read(MissionData instance, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
                        int num = reader.ReadInt32();
                        instance.EpisodeId = num;
                        break;
                    case 2:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
                        List<byte> rank = instance.Rank;
                        // rank is the list to fill and obj keeps the original reference, so the
                        // code can later tell whether a new list was created. A new list is made
                        // only when the property is null.
                        List<byte> obj = rank;
                        if (rank == null)
                        {
                            rank = new List<byte>();
                        }
                        // Accepts both repeated encodings. A Variant header means one element per
                        // header, while a String, or length-delimited, header means a packed run
                        // of varints inside a single sub-item.
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            // After the first element, TryReadFieldHeader consumes the next header
                            // only if it carries field 2 again, so consecutive entries are
                            // gathered in one pass. A different field number is left for the outer
                            // loop, and later non-adjacent field-2 entries come back through this
                            // case and append to the same property list.
                            do
                            {
                                rank.Add(reader.ReadByte());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // Packed form: HasSubValue keeps reading varints while bytes remain
                            // inside the sub-item's length, and EndSubItem closes that sub-item
                            // with its token.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                rank.Add(reader.ReadByte());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        // A list that came from the property was filled in place, so the setter is
                        // skipped; only a newly created list is assigned. For example, Rank null
                        // plus three field-2 entries gives a new three-item list stored through
                        // the setter, while an existing two-item list grows to five items with no
                        // assignment.
                        rank = ((obj == rank) ? null : rank);
                        if (rank != null)
                        {
                            instance.Rank = rank;
                        }
                        break;
                    }
                    case 3:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
                        // ClearState follows the same pattern as Rank, reading booleans under
                        // field 3 in either packed or unpacked form.
                        List<bool> clearState = instance.ClearState;
                        List<bool> obj2 = clearState;
                        if (clearState == null)
                        {
                            clearState = new List<bool>();
                        }
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                clearState.Add(reader.ReadBoolean());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token2 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                clearState.Add(reader.ReadBoolean());
                            }
                            ProtoReader.EndSubItem(token2, reader);
                        }
                        clearState = ((obj2 == clearState) ? null : clearState);
                        if (clearState != null)
                        {
                            instance.ClearState = clearState;
                        }
                        break;
                    }
                    case 5:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
                        // NeedFuel follows the same pattern again, with each value read as a
                        // 16-bit integer under field 5.
                        List<short> needFuel = instance.NeedFuel;
                        List<short> obj3 = needFuel;
                        if (needFuel == null)
                        {
                            needFuel = new List<short>();
                        }
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                needFuel.Add(reader.ReadInt16());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token3 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                needFuel.Add(reader.ReadInt16());
                            }
                            ProtoReader.EndSubItem(token3, reader);
                        }
                        needFuel = ((obj3 == needFuel) ? null : needFuel);
                        if (needFuel != null)
                        {
                            instance.NeedFuel = needFuel;
                        }
                        break;
                    }
                    case 6:
                        // allClearRewardFlag is declared here and reused by case 8 for the S-rank
                        // flag, since all switch sections share one scope.
                        bool allClearRewardFlag;
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
                        allClearRewardFlag = reader.ReadBoolean();
                        instance.AllClearRewardFlag = allClearRewardFlag;
                        break;
                    case 8:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
                        allClearRewardFlag = reader.ReadBoolean();
                        instance.AllSRankClearRewardFlag = allClearRewardFlag;
                        break;
                    case 9:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
                        List<GMBuffDiffList> gMBuffDiffList = instance.GMBuffDiffList;
                        List<GMBuffDiffList> obj4 = gMBuffDiffList;
                        if (gMBuffDiffList == null)
                        {
                            gMBuffDiffList = new List<GMBuffDiffList>();
                        }
                        // Nested messages are not packed, so unlike the scalar lists there is no
                        // wire-type branch: every entry is read as a length-delimited sub-item.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token4 = ProtoReader.StartSubItem(reader);
                            // Passing null makes the GMBuffDiffList overload of Read create a
                            // fresh item for each entry rather than reuse one.
                            GMBuffDiffList item = Read((GMBuffDiffList)null, reader);
                            // The token from StartSubItem must be handed back here before the next
                            // header is tried, so the reader returns to the MissionData level.
                            ProtoReader.EndSubItem(token4, reader);
                            gMBuffDiffList.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The same assign-only-if-new rule as the scalar lists applies, so an
                        // existing list gains the decoded entries in place.
                        gMBuffDiffList = ((obj4 == gMBuffDiffList) ? null : gMBuffDiffList);
                        if (gMBuffDiffList != null)
                        {
                            instance.GMBuffDiffList = gMBuffDiffList;
                        }
                        break;
                    }
                    // Fields 4 and 7, which Write never emits, and any other unhandled number land
                    // here and are skipped.
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
                        reader.SkipField();
                        break;
                }
            }
            // An empty message still yields a new MissionData, never null.
            if (instance == null) ProtoReader.NoteObject(instance = new MissionData(), reader);
            return instance;
        }
        /// <summary>
        /// Writes MissionDropItemData: a nonzero DropItemId as varint field 1 and a non-null
        /// HitItemId as length-delimited string field 2.
        /// </summary>
        private static void Write(MissionDropItemData instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MissionDropItemData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MissionDropItemData), instance.GetType());
            }
            int num = instance.DropItemId;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
            }
            string hitItemId = instance.HitItemId;
            // Only null is skipped. An empty string is still written as a zero-length field and
            // reads back as an empty string, not null.
            if (hitItemId != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(hitItemId, writer);
            }
        }
        /// <summary>
        /// Mirrors Write for MissionDropItemData. The braces around each case give it its own local
        /// scope, unlike the reader for MissionCardData.
        /// </summary>
        private static MissionDropItemData Read(MissionDropItemData instance, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionDropItemData(), reader);
                        int num = reader.ReadInt32();
                        instance.DropItemId = num;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionDropItemData(), reader);
                        string text = reader.ReadString();
                        // Because of the null guard, HitItemId is only ever overwritten with a
                        // non-null string.
                        if (text != null)
                        {
                            instance.HitItemId = text;
                        }
                        break;
                    }
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionDropItemData(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (instance == null) ProtoReader.NoteObject(instance = new MissionDropItemData(), reader);
            return instance;
        }
        /// <summary>
        /// Writes MissionEventData: MissionId as string field 1 when it is non-null, and Progress
        /// as varint field 2 when it is nonzero.
        /// </summary>
        private static void Write(MissionEventData instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MissionEventData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MissionEventData), instance.GetType());
            }
            string missionId = instance.MissionId;
            if (missionId != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(missionId, writer);
            }
            int num = instance.Progress;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
            }
        }
        /// <summary>
        /// Reads MissionEventData. A zero Progress is never in the stream, so it reads back as
        /// whatever value the instance already holds.
        /// </summary>
        private static MissionEventData Read(MissionEventData instance, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionEventData(), reader);
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            instance.MissionId = text;
                        }
                        break;
                    }
                    case 2:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionEventData(), reader);
                        int num = reader.ReadInt32();
                        instance.Progress = num;
                        break;
                    }
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionEventData(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (instance == null) ProtoReader.NoteObject(instance = new MissionEventData(), reader);
            return instance;
        }
        /// <summary>
        /// MissionRewardData and ObjectData use the same field numbers 1 to 3 for kind, id and
        /// count, and ObjectData adds ObjectParam as field 4. Apart from that, their encodings
        /// match.
        /// </summary>
        private static void Write(MissionRewardData instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(MissionRewardData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(MissionRewardData), instance.GetType());
            }
            sbyte objectKind = instance.ObjectKind;
            // ObjectKind is a signed byte, so any nonzero value, including a negative one, is
            // written as a varint and narrowed back with ReadSByte on read.
            if (objectKind != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteSByte(objectKind, writer);
            }
            int num = instance.ObjectId;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
            }
            int num2 = instance.ObjectCount;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num2, writer);
            }
        }
        /// <summary>
        /// Reads MissionRewardData. A field 4 written by the ObjectData writer would fall to the
        /// default case here and be skipped.
        /// </summary>
        private static MissionRewardData Read(MissionRewardData instance, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionRewardData(), reader);
                        sbyte objectKind = reader.ReadSByte();
                        instance.ObjectKind = objectKind;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionRewardData(), reader);
                        int num = reader.ReadInt32();
                        instance.ObjectId = num;
                        break;
                    }
                    case 3:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionRewardData(), reader);
                        int num = reader.ReadInt32();
                        instance.ObjectCount = num;
                        break;
                    }
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new MissionRewardData(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (instance == null) ProtoReader.NoteObject(instance = new MissionRewardData(), reader);
            return instance;
        }
        /// <summary>
        /// Writes NoticeData. Every field except UpdateDate is omitted when it is zero, false or
        /// null.
        /// </summary>
        private static void Write(NoticeData instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(NoticeData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(NoticeData), instance.GetType());
            }
            int num = instance.NoticeSn;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
            }
            string contents = instance.Contents;
            if (contents != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(contents, writer);
            }
            string uRLstr = instance.URLstr;
            if (uRLstr != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(uRLstr, writer);
            }
            byte noticeType = instance.NoticeType;
            if (noticeType != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteByte(noticeType, writer);
            }
            int importance = instance.Importance;
            if (importance != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(importance, writer);
            }
            // UpdateDate has no default check, so field 6 is always written as a length-delimited
            // sub-message produced by BclHelpers, even for a default DateTime.
            DateTime updateDate = instance.UpdateDate;
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            BclHelpers.WriteDateTime(updateDate, writer);
            int num2 = instance.messageId;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num2, writer);
            }
            int param = instance.param2;
            if (param != 0)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt32(param, writer);
            }
            int num3 = instance.param3;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num3, writer);
            }
            bool newParam = instance.NewParam;
            if (newParam)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(newParam, writer);
            }
            string viewType = instance.ViewType;
            if (viewType != null)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                ProtoWriter.WriteString(viewType, writer);
            }
        }
        /// <summary>
        /// Reads NoticeData. Because Write always emits field 6, a NoticeData decoded from that
        /// writer's output always takes UpdateDate from the stream.
        /// </summary>
        private static NoticeData Read(NoticeData instance, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        int num = reader.ReadInt32();
                        instance.NoticeSn = num;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            instance.Contents = text;
                        }
                        break;
                    }
                    case 3:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            instance.URLstr = text;
                        }
                        break;
                    }
                    case 4:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        byte noticeType = reader.ReadByte();
                        instance.NoticeType = noticeType;
                        break;
                    }
                    case 5:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        int num = reader.ReadInt32();
                        instance.Importance = num;
                        break;
                    }
                    case 6:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        // BclHelpers.ReadDateTime decodes the sub-message that
                        // BclHelpers.WriteDateTime produced, so both sides must use the same
                        // helper for field 6.
                        DateTime updateDate = BclHelpers.ReadDateTime(reader);
                        instance.UpdateDate = updateDate;
                        break;
                    }
                    case 7:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        int num = reader.ReadInt32();
                        instance.messageId = num;
                        break;
                    }
                    case 8:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        int num = reader.ReadInt32();
                        instance.param2 = num;
                        break;
                    }
                    case 9:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        int num = reader.ReadInt32();
                        instance.param3 = num;
                        break;
                    }
                    case 10:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        bool newParam = reader.ReadBoolean();
                        instance.NewParam = newParam;
                        break;
                    }
                    case 11:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            instance.ViewType = text;
                        }
                        break;
                    }
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (instance == null) ProtoReader.NoteObject(instance = new NoticeData(), reader);
            return instance;
        }
        /// <summary>
        /// Writes ObjectData with the same first three fields as MissionRewardData, plus
        /// ObjectParam as field 4 when it is nonzero.
        /// </summary>
        private static void Write(ObjectData instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(ObjectData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(ObjectData), instance.GetType());
            }
            sbyte objectKind = instance.ObjectKind;
            if (objectKind != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteSByte(objectKind, writer);
            }
            int num = instance.ObjectId;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
            }
            int num2 = instance.ObjectCount;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num2, writer);
            }
            int num3 = instance.ObjectParam;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num3, writer);
            }
        }
        /// <summary>
        /// Reads ObjectData. A MissionRewardData payload also decodes here, and it leaves
        /// ObjectParam untouched because field 4 is absent.
        /// </summary>
        private static ObjectData Read(ObjectData instance, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new ObjectData(), reader);
                        sbyte objectKind = reader.ReadSByte();
                        instance.ObjectKind = objectKind;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new ObjectData(), reader);
                        int num = reader.ReadInt32();
                        instance.ObjectId = num;
                        break;
                    }
                    case 3:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new ObjectData(), reader);
                        int num = reader.ReadInt32();
                        instance.ObjectCount = num;
                        break;
                    }
                    case 4:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new ObjectData(), reader);
                        int num = reader.ReadInt32();
                        instance.ObjectParam = num;
                        break;
                    }
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new ObjectData(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (instance == null) ProtoReader.NoteObject(instance = new ObjectData(), reader);
            return instance;
        }
        /// <summary>
        /// Writes PartsData as fields 1 to 5: the 64-bit PartsSn, PartsId, the Texture byte and the
        /// Lock and KeepFlag booleans, each omitted at its default.
        /// </summary>
        private static void Write(PartsData instance, ProtoWriter writer)
        {
            if (instance.GetType() != typeof(PartsData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PartsData), instance.GetType());
            }
            // PartsSn is a long, so it is written with WriteInt64 and read back with ReadInt64 in
            // case 1 of the reader.
            long partsSn = instance.PartsSn;
            if (partsSn != 0L)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(partsSn, writer);
            }
            int partsId = instance.PartsId;
            if (partsId != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(partsId, writer);
            }
            byte texture = instance.Texture;
            if (texture != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteByte(texture, writer);
            }
            // @lock escapes the C# keyword lock so that the local can mirror the Lock property.
            bool @lock = instance.Lock;
            if (@lock)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(@lock, writer);
            }
            bool keepFlag = instance.KeepFlag;
            if (keepFlag)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(keepFlag, writer);
            }
        }
        /// <summary>
        /// Reads PartsData. Lock and KeepFlag arrive only when true, so unless fields 4 and 5 are
        /// present, a fresh instance keeps the values it was constructed with.
        /// </summary>
        private static PartsData Read(PartsData instance, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new PartsData(), reader);
                        long partsSn = reader.ReadInt64();
                        instance.PartsSn = partsSn;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new PartsData(), reader);
                        int num = reader.ReadInt32();
                        instance.PartsId = num;
                        break;
                    }
                    case 3:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new PartsData(), reader);
                        byte texture = reader.ReadByte();
                        instance.Texture = texture;
                        break;
                    }
                    case 4:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new PartsData(), reader);
                        bool @lock = reader.ReadBoolean();
                        instance.Lock = @lock;
                        break;
                    }
                    case 5:
                    {
                        if(instance == null) ProtoReader.NoteObject(instance = new PartsData(), reader);
                        bool keepFlag = reader.ReadBoolean();
                        instance.KeepFlag = keepFlag;
                        break;
                    }
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new PartsData(), reader);
                        reader.SkipField();
                        break;
                }
            }
            // An empty PartsData message returns a new instance with no fields assigned from the
            // stream.
            if (instance == null) ProtoReader.NoteObject(instance = new PartsData(), reader);
            return instance;
        }
        #pragma warning restore CS0169, CS0649
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
