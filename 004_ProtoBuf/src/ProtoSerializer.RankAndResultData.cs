/*
 * Converts rank, raid-friend and battle-result records to and from the protocol buffer wire
 * format, using protobuf-net's ProtoReader and ProtoWriter inside a TypeModel. Most record types
 * get a Write that emits only the properties holding a non-default value, in ascending
 * field-number order. Every type gets a Read overload that either fills an instance it is handed
 * or creates one on first use, then returns it. A type's Write and Read must agree on every field
 * number and wire type, so editing one side without the other breaks round trips. Each Read
 * returns a non-null object, even for an empty message.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Builds or fills a RaidUnitedFriendData from fields 2 through 8. The switch has no case for
    /// field 1, so a field 1 on the wire reaches SkipField and is dropped. Passing null asks for a
    /// fresh object. Passing an existing one merges into it, so any property whose field is absent
    /// from the stream keeps its current value.
    /// </summary>
    private static RaidUnitedFriendData Read(RaidUnitedFriendData value, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader yields the next field number, or zero when the current message ends,
        // which stops the loop. A handled case ends with continue and goes straight to the next
        // header. Only numbers the switch does not match fall through to the code below it.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            long num;
            string str;
            switch (fieldNumber)
            {
                case 2:
                    {
                        // Each case repeats this lazy creation because any field may be the first
                        // one in the stream. The object is built only once data arrives, and
                        // NoteObject registers it with the reader right after construction, before
                        // any property is assigned. protobuf-net uses that registration for
                        // reference tracking.
                        if (value == null)
                        {
                            RaidUnitedFriendData object2 = new RaidUnitedFriendData();
                            ProtoReader.NoteObject(object2, source);
                            value = object2;
                        }
                        // Suid is decoded as a 64-bit varint. For example, 300 arrives as header
                        // byte 16 (field 2 shifted left three bits, wire type 0) followed by bytes
                        // 0xAC 0x02.
                        num = source.ReadInt64();
                        value.Suid = num;
                        continue;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendData object3 = new RaidUnitedFriendData();
                            ProtoReader.NoteObject(object3, source);
                            value = object3;
                        }
                        str = source.ReadString();
                        // A null result leaves any existing Name as it was. An empty string is not
                        // null, so it is assigned and replaces the old name.
                        if (str != null)
                        {
                            value.Name = str;
                        }
                        continue;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendData object4 = new RaidUnitedFriendData();
                            ProtoReader.NoteObject(object4, source);
                            value = object4;
                        }
                        // Level, TitleId and CommanderId travel as plain varints. For example,
                        // Level 12 arrives as header byte 32 (field 4, wire type 0) followed by
                        // the single byte 12.
                        int num2 = source.ReadInt32();
                        value.Level = num2;
                        continue;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendData object5 = new RaidUnitedFriendData();
                            ProtoReader.NoteObject(object5, source);
                            value = object5;
                        }
                        int num3 = source.ReadInt32();
                        value.TitleId = num3;
                        continue;
                    }
                case 6:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendData object6 = new RaidUnitedFriendData();
                            ProtoReader.NoteObject(object6, source);
                            value = object6;
                        }
                        int num4 = source.ReadInt32();
                        value.CommanderId = num4;
                        continue;
                    }
                case 7:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendData object7 = new RaidUnitedFriendData();
                            ProtoReader.NoteObject(object7, source);
                            value = object7;
                        }
                        // CommanderImageId is narrowed to a 16-bit value by ReadInt16. Whatever
                        // writes field 7 must therefore keep within the short range.
                        short num5 = source.ReadInt16();
                        value.CommanderImageId = num5;
                        continue;
                    }
                case 8:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendData object8 = new RaidUnitedFriendData();
                            ProtoReader.NoteObject(object8, source);
                            value = object8;
                        }
                        // LastLoginDate is not a bare varint. It is decoded with protobuf-net's
                        // BclHelpers DateTime format, so the sending side must encode field 8 with
                        // the matching BclHelpers writer or the value will not decode.
                        DateTime time = BclHelpers.ReadDateTime(source);
                        value.LastLoginDate = time;
                        continue;
                    }
            }
            // Reached only for a field number with no case. The object is still created so that a
            // message made solely of unrecognised fields yields an instance. SkipField then
            // consumes that field's payload according to its wire type, so the next
            // ReadFieldHeader starts on a field boundary rather than in the middle of skipped
            // data.
            if (value == null)
            {
                RaidUnitedFriendData object9 = new RaidUnitedFriendData();
                ProtoReader.NoteObject(object9, source);
                value = object9;
            }
            source.SkipField();
        }
        // An empty message never enters the loop body, so a default-valued instance is created
        // here. This is why callers passing null never get null back.
        if (value == null)
        {
            RaidUnitedFriendData object10 = new RaidUnitedFriendData();
            ProtoReader.NoteObject(object10, source);
            value = object10;
        }
        return value;
    }
    /// <summary>
    /// Serializes a RaidUnitedFriendListData as fields 1 to 9. Its numbering differs from
    /// RaidUnitedFriendData: the id sits at field 1 here but at 2 there, and every later field is
    /// shifted by one. A payload written here is therefore not laid out the way the
    /// RaidUnitedFriendData reader expects.
    /// </summary>
    private static void Write(RaidUnitedFriendListData value, ProtoWriter dest)
    {
        // Compares the exact runtime type. An instance of a subclass is handed to
        // ThrowUnexpectedSubtype rather than being written as though it were the base type.
        if (value.GetType() != typeof(RaidUnitedFriendListData))
        {
            ThrowUnexpectedSubtype(typeof(RaidUnitedFriendListData), value.GetType());
        }
        // Each field is written only when its value differs from the type default (zero, null or
        // false). If FriendSuid is 0, nothing is emitted, and a reader merging into an existing
        // object keeps its old FriendSuid rather than seeing zero. A zero therefore cannot be sent
        // to overwrite a stored nonzero value.
        long num = value.FriendSuid;
        if (num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(num, dest);
        }
        string str = value.Name;
        // A null Name is omitted entirely. An empty string is still written, as header byte 18
        // (field 2, wire type 2) followed by length 0, and the reader assigns it as an empty
        // string.
        if (str != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        int num2 = value.Level;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num2, dest);
        }
        int num3 = value.TitleId;
        if (num3 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = value.CommanderUnitId;
        if (num4 != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num4, dest);
        }
        short num5 = value.CommanderImageId;
        if (num5 != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            // WriteInt16 is paired with ReadInt16 on field 6 in the reader below. Both sides keep
            // CommanderImageId as a short.
            ProtoWriter.WriteInt16(num5, dest);
        }
        int num6 = value.ContributionPoint;
        if (num6 != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num6, dest);
        }
        int num7 = value.TotalDamage;
        if (num7 != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num7, dest);
        }
        // Rank is a byte here. Field 9 is written with WriteByte and read back with ReadByte, so
        // both ends treat it as an unsigned 8-bit value. RankData uses a 32-bit Rank instead.
        byte num8 = value.Rank;
        if (num8 != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteByte(num8, dest);
        }
    }
    /// <summary>
    /// Mirrors the Write above field for field, with the same numbers and value widths, and has the
    /// same merge behaviour. Fields absent from the stream leave the passed-in object's properties
    /// alone, and unknown numbers are skipped.
    /// </summary>
    private static RaidUnitedFriendListData Read(RaidUnitedFriendListData value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            long num;
            string str;
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object2 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object2, source);
                            value = object2;
                        }
                        // FriendSuid comes from field 1 as a 64-bit varint, matching WriteInt64 in
                        // the writer.
                        num = source.ReadInt64();
                        value.FriendSuid = num;
                        continue;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object3 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object3, source);
                            value = object3;
                        }
                        // As in the other readers, only a non-null string overwrites Name.
                        str = source.ReadString();
                        if (str != null)
                        {
                            value.Name = str;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object4 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object4, source);
                            value = object4;
                        }
                        int num2 = source.ReadInt32();
                        value.Level = num2;
                        continue;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object5 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object5, source);
                            value = object5;
                        }
                        int num3 = source.ReadInt32();
                        value.TitleId = num3;
                        continue;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object6 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object6, source);
                            value = object6;
                        }
                        int num4 = source.ReadInt32();
                        // Field 5 fills CommanderUnitId. In RaidUnitedFriendData, field 5 carries
                        // TitleId, so the same number means different things in the two records.
                        value.CommanderUnitId = num4;
                        continue;
                    }
                case 6:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object7 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object7, source);
                            value = object7;
                        }
                        short num5 = source.ReadInt16();
                        value.CommanderImageId = num5;
                        continue;
                    }
                case 7:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object8 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object8, source);
                            value = object8;
                        }
                        int num6 = source.ReadInt32();
                        value.ContributionPoint = num6;
                        continue;
                    }
                case 8:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object9 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object9, source);
                            value = object9;
                        }
                        // TotalDamage is an int on both sides. A sender writing a value beyond 32
                        // bits into field 8 would not match this ReadInt32.
                        int num7 = source.ReadInt32();
                        value.TotalDamage = num7;
                        continue;
                    }
                case 9:
                    {
                        if (value == null)
                        {
                            RaidUnitedFriendListData object10 = new RaidUnitedFriendListData();
                            ProtoReader.NoteObject(object10, source);
                            value = object10;
                        }
                        // ReadByte pairs with WriteByte for Rank. Field 9 holds the last property
                        // this reader knows about, and anything numbered higher is skipped.
                        byte num8 = source.ReadByte();
                        value.Rank = num8;
                        continue;
                    }
            }
            if (value == null)
            {
                RaidUnitedFriendListData object11 = new RaidUnitedFriendListData();
                ProtoReader.NoteObject(object11, source);
                value = object11;
            }
            // Skips fields this reader has no case for, such as numbers above 9, after making sure
            // an instance exists.
            source.SkipField();
        }
        if (value == null)
        {
            RaidUnitedFriendListData object12 = new RaidUnitedFriendListData();
            ProtoReader.NoteObject(object12, source);
            value = object12;
        }
        return value;
    }
    /// <summary>
    /// Writes RankData as five fields: id, name, level, rank and rank info. Zero and null values
    /// are left out, following the same default-omission rule as the other writers.
    /// </summary>
    private static void Write(RankData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(RankData))
        {
            ThrowUnexpectedSubtype(typeof(RankData), value.GetType());
        }
        long num = value.Suid;
        if (num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(num, dest);
        }
        // An empty Name is still emitted with a zero length, while null is omitted.
        string str = value.Name;
        if (str != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        int num2 = value.Level;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num2, dest);
        }
        // Rank here is a full int written as a varint. A negative rank is nonzero, so it is
        // written, and under standard varint rules it takes ten bytes.
        int num3 = value.Rank;
        if (num3 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = value.RankInfo;
        if (num4 != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num4, dest);
        }
    }
    /// <summary>
    /// Reads RankData fields 1 to 5 back into a new or supplied instance. The header numbers and
    /// value widths match the Write above one to one.
    /// </summary>
    private static RankData Read(RankData value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            long num;
            string str;
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            RankData object2 = new RankData();
                            ProtoReader.NoteObject(object2, source);
                            value = object2;
                        }
                        num = source.ReadInt64();
                        value.Suid = num;
                        continue;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            RankData object3 = new RankData();
                            ProtoReader.NoteObject(object3, source);
                            value = object3;
                        }
                        // A null string leaves any earlier Name in place.
                        str = source.ReadString();
                        if (str != null)
                        {
                            value.Name = str;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            RankData object4 = new RankData();
                            ProtoReader.NoteObject(object4, source);
                            value = object4;
                        }
                        int num2 = source.ReadInt32();
                        value.Level = num2;
                        continue;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            RankData object5 = new RankData();
                            ProtoReader.NoteObject(object5, source);
                            value = object5;
                        }
                        // Rank and RankInfo are both read with ReadInt32, matching the WriteInt32
                        // calls in the writer.
                        int num3 = source.ReadInt32();
                        value.Rank = num3;
                        continue;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            RankData object6 = new RankData();
                            ProtoReader.NoteObject(object6, source);
                            value = object6;
                        }
                        int num4 = source.ReadInt32();
                        value.RankInfo = num4;
                        continue;
                    }
            }
            if (value == null)
            {
                RankData object7 = new RankData();
                ProtoReader.NoteObject(object7, source);
                value = object7;
            }
            source.SkipField();
        }
        // An empty RankData message still produces an instance whose properties all hold their
        // defaults.
        if (value == null)
        {
            RankData object8 = new RankData();
            ProtoReader.NoteObject(object8, source);
            value = object8;
        }
        return value;
    }
    /// <summary>
    /// Writes ResultGainItem as seven fields. ObjectKind is a signed byte, ObjectSn is 64-bit, and
    /// the last field is a flag.
    /// </summary>
    private static void Write(ResultGainItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(ResultGainItem))
        {
            ThrowUnexpectedSubtype(typeof(ResultGainItem), value.GetType());
        }
        // The test is != 0, not > 0, so a negative ObjectKind such as -1 is still written and
        // comes back through ReadSByte.
        sbyte num = value.ObjectKind;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteSByte(num, dest);
        }
        int num2 = value.ObjectId;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num2, dest);
        }
        int num3 = value.ObjectCount;
        if (num3 != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num3, dest);
        }
        // ObjectSn is 64-bit. It uses WriteInt64 on field 4 while the other counters use 32-bit
        // writes.
        long num4 = value.ObjectSn;
        if (num4 != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt64(num4, dest);
        }
        int num5 = value.ObjectRarity;
        if (num5 != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num5, dest);
        }
        int num6 = value.ObjectParam;
        if (num6 != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num6, dest);
        }
        // Booleans follow the same default rule: false writes nothing, and true writes header byte
        // 56 (field 7, wire type 0) followed by 1. A reader merging into an object whose
        // RankRewardFlag is already true cannot clear it from this stream.
        bool rankRewardFlag = value.RankRewardFlag;
        if (rankRewardFlag)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(rankRewardFlag, dest);
        }
    }
    /// <summary>
    /// Reads ResultGainItem fields 1 to 7 with the same widths the writer used: sbyte, four ints,
    /// one long and a bool. A field that was omitted because it was zero or false leaves the target
    /// property unchanged.
    /// </summary>
    private static ResultGainItem Read(ResultGainItem value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            ResultGainItem object2 = new ResultGainItem();
                            ProtoReader.NoteObject(object2, source);
                            value = object2;
                        }
                        // ReadSByte restores the signed 8-bit kind written by WriteSByte.
                        sbyte num = source.ReadSByte();
                        value.ObjectKind = num;
                        continue;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            ResultGainItem object3 = new ResultGainItem();
                            ProtoReader.NoteObject(object3, source);
                            value = object3;
                        }
                        int num2 = source.ReadInt32();
                        value.ObjectId = num2;
                        continue;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            ResultGainItem object4 = new ResultGainItem();
                            ProtoReader.NoteObject(object4, source);
                            value = object4;
                        }
                        int num3 = source.ReadInt32();
                        value.ObjectCount = num3;
                        continue;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            ResultGainItem object5 = new ResultGainItem();
                            ProtoReader.NoteObject(object5, source);
                            value = object5;
                        }
                        long num4 = source.ReadInt64();
                        value.ObjectSn = num4;
                        continue;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            ResultGainItem object6 = new ResultGainItem();
                            ProtoReader.NoteObject(object6, source);
                            value = object6;
                        }
                        int num5 = source.ReadInt32();
                        value.ObjectRarity = num5;
                        continue;
                    }
                case 6:
                    {
                        if (value == null)
                        {
                            ResultGainItem object7 = new ResultGainItem();
                            ProtoReader.NoteObject(object7, source);
                            value = object7;
                        }
                        int num6 = source.ReadInt32();
                        value.ObjectParam = num6;
                        continue;
                    }
                case 7:
                    {
                        if (value == null)
                        {
                            ResultGainItem object8 = new ResultGainItem();
                            ProtoReader.NoteObject(object8, source);
                            value = object8;
                        }
                        // Field 7 is set only when present on the wire. Absence leaves the flag at
                        // its current value, which for a freshly created object is false.
                        bool flag = source.ReadBoolean();
                        value.RankRewardFlag = flag;
                        continue;
                    }
            }
            if (value == null)
            {
                ResultGainItem object9 = new ResultGainItem();
                ProtoReader.NoteObject(object9, source);
                value = object9;
            }
            source.SkipField();
        }
        if (value == null)
        {
            ResultGainItem object10 = new ResultGainItem();
            ProtoReader.NoteObject(object10, source);
            value = object10;
        }
        return value;
    }
    /// <summary>
    /// Writes ResultPlayer as four int fields: level and experience before, then level and
    /// experience after. For example, BeforeLevel 3, BeforeExp 0, AfterLevel 4 and AfterExp 150
    /// emits header 8 with 3, header 24 with 4, and header 32 with 0x96 0x01. Field 2 is skipped
    /// because its value is zero.
    /// </summary>
    private static void Write(ResultPlayer value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(ResultPlayer))
        {
            ThrowUnexpectedSubtype(typeof(ResultPlayer), value.GetType());
        }
        int num = value.BeforeLevel;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = value.BeforeExp;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num2, dest);
        }
        int num3 = value.AfterLevel;
        if (num3 != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = value.AfterExp;
        if (num4 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num4, dest);
        }
    }
    /// <summary>
    /// Reads the four ResultPlayer ints back. All cases share one local because every field has the
    /// same width. Using the example above on a fresh object leaves BeforeExp at 0, since field 2
    /// never arrives.
    /// </summary>
    private static ResultPlayer Read(ResultPlayer value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            int num;
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            ResultPlayer object2 = new ResultPlayer();
                            ProtoReader.NoteObject(object2, source);
                            value = object2;
                        }
                        num = source.ReadInt32();
                        value.BeforeLevel = num;
                        continue;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            ResultPlayer object3 = new ResultPlayer();
                            ProtoReader.NoteObject(object3, source);
                            value = object3;
                        }
                        num = source.ReadInt32();
                        value.BeforeExp = num;
                        continue;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            ResultPlayer object4 = new ResultPlayer();
                            ProtoReader.NoteObject(object4, source);
                            value = object4;
                        }
                        num = source.ReadInt32();
                        value.AfterLevel = num;
                        continue;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            ResultPlayer object5 = new ResultPlayer();
                            ProtoReader.NoteObject(object5, source);
                            value = object5;
                        }
                        num = source.ReadInt32();
                        value.AfterExp = num;
                        continue;
                    }
            }
            if (value == null)
            {
                ResultPlayer object6 = new ResultPlayer();
                ProtoReader.NoteObject(object6, source);
                value = object6;
            }
            // Any other field number is consumed and ignored, so extra fields from a newer sender
            // do not disturb these four values.
            source.SkipField();
        }
        if (value == null)
        {
            ResultPlayer object7 = new ResultPlayer();
            ProtoReader.NoteObject(object7, source);
            value = object7;
        }
        return value;
    }
    /// <summary>
    /// Writes ResultUnit: the 64-bit UnitSn at field 1, then the same before and after level and
    /// experience ints as ResultPlayer, moved up to fields 2 to 5. The two layouts cannot be
    /// swapped, because ResultPlayer's field 1 is BeforeLevel.
    /// </summary>
    private static void Write(ResultUnit value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(ResultUnit))
        {
            ThrowUnexpectedSubtype(typeof(ResultUnit), value.GetType());
        }
        // A UnitSn of 0 is not written. A reader merging into an existing object therefore keeps
        // whatever UnitSn it already had.
        long num = value.UnitSn;
        if (num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(num, dest);
        }
        int num2 = value.BeforeLevel;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num2, dest);
        }
        int num3 = value.BeforeExp;
        if (num3 != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = value.AfterLevel;
        if (num4 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num4, dest);
        }
        int num5 = value.AfterExp;
        if (num5 != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num5, dest);
        }
    }
    /// <summary>
    /// Reads ResultUnit fields 1 to 5 back with the widths the writer used: one long, then four
    /// ints.
    /// </summary>
    private static ResultUnit Read(ResultUnit value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            long num;
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            ResultUnit object2 = new ResultUnit();
                            ProtoReader.NoteObject(object2, source);
                            value = object2;
                        }
                        num = source.ReadInt64();
                        value.UnitSn = num;
                        continue;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            ResultUnit object3 = new ResultUnit();
                            ProtoReader.NoteObject(object3, source);
                            value = object3;
                        }
                        int num2 = source.ReadInt32();
                        value.BeforeLevel = num2;
                        continue;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            ResultUnit object4 = new ResultUnit();
                            ProtoReader.NoteObject(object4, source);
                            value = object4;
                        }
                        int num3 = source.ReadInt32();
                        value.BeforeExp = num3;
                        continue;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            ResultUnit object5 = new ResultUnit();
                            ProtoReader.NoteObject(object5, source);
                            value = object5;
                        }
                        int num4 = source.ReadInt32();
                        value.AfterLevel = num4;
                        continue;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            ResultUnit object6 = new ResultUnit();
                            ProtoReader.NoteObject(object6, source);
                            value = object6;
                        }
                        int num5 = source.ReadInt32();
                        value.AfterExp = num5;
                        continue;
                    }
            }
            if (value == null)
            {
                ResultUnit object7 = new ResultUnit();
                ProtoReader.NoteObject(object7, source);
                value = object7;
            }
            // Unhandled numbers are skipped here only after an instance exists, so a message
            // holding only unknown fields still returns an object.
            source.SkipField();
        }
        if (value == null)
        {
            ResultUnit object8 = new ResultUnit();
            ProtoReader.NoteObject(object8, source);
            value = object8;
        }
        return value;
    }
    /// <summary>
    /// Writes ResultUnit2 using field numbers 4, 5, 7, 8 and 9 only. Numbers 1 to 3 and 6 are never
    /// emitted by this writer, and the reader below has no case for them, so they are skipped if
    /// they appear.
    /// </summary>
    private static void Write(ResultUnit2 value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(ResultUnit2))
        {
            ThrowUnexpectedSubtype(typeof(ResultUnit2), value.GetType());
        }
        int num = value.Level;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = value.Exp;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num2, dest);
        }
        // AfterNextLevelUpExp sits at field 7. For example, a value of 1000 is written as header
        // byte 56 followed by varint bytes 0xE8 0x07.
        int num3 = value.AfterNextLevelUpExp;
        if (num3 != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = value.CurrentLevelMinExp;
        if (num4 != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num4, dest);
        }
        int num5 = value.BeforeLevelMinExp;
        if (num5 != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num5, dest);
        }
    }
    /// <summary>
    /// Reads ResultUnit2 from the same five field numbers the writer uses. All values are ints, so
    /// one local is shared across the cases.
    /// </summary>
    private static ResultUnit2 Read(ResultUnit2 value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            int num;
            switch (fieldNumber)
            {
                case 4:
                    {
                        if (value == null)
                        {
                            ResultUnit2 object2 = new ResultUnit2();
                            ProtoReader.NoteObject(object2, source);
                            value = object2;
                        }
                        num = source.ReadInt32();
                        value.Level = num;
                        continue;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            ResultUnit2 object3 = new ResultUnit2();
                            ProtoReader.NoteObject(object3, source);
                            value = object3;
                        }
                        num = source.ReadInt32();
                        value.Exp = num;
                        continue;
                    }
                case 7:
                    {
                        if (value == null)
                        {
                            ResultUnit2 object4 = new ResultUnit2();
                            ProtoReader.NoteObject(object4, source);
                            value = object4;
                        }
                        num = source.ReadInt32();
                        value.AfterNextLevelUpExp = num;
                        continue;
                    }
                case 8:
                    {
                        if (value == null)
                        {
                            ResultUnit2 object5 = new ResultUnit2();
                            ProtoReader.NoteObject(object5, source);
                            value = object5;
                        }
                        num = source.ReadInt32();
                        value.CurrentLevelMinExp = num;
                        continue;
                    }
                case 9:
                    {
                        if (value == null)
                        {
                            ResultUnit2 object6 = new ResultUnit2();
                            ProtoReader.NoteObject(object6, source);
                            value = object6;
                        }
                        num = source.ReadInt32();
                        value.BeforeLevelMinExp = num;
                        continue;
                    }
            }
            if (value == null)
            {
                ResultUnit2 object7 = new ResultUnit2();
                ProtoReader.NoteObject(object7, source);
                value = object7;
            }
            // Fields 1 to 3 and 6 land here along with any other unknown number, and their
            // payloads are consumed without effect.
            source.SkipField();
        }
        if (value == null)
        {
            ResultUnit2 object8 = new ResultUnit2();
            ProtoReader.NoteObject(object8, source);
            value = object8;
        }
        return value;
    }
    /// <summary>
    /// Writes RewardObjectData. It shares property names with ResultGainItem but not numbering:
    /// ObjectSn is field 1 here and 4 there, and ObjectKind is field 2 here and 1 there. A payload
    /// from one type is therefore not laid out as the other reader expects.
    /// </summary>
    private static void Write(RewardObjectData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(RewardObjectData))
        {
            ThrowUnexpectedSubtype(typeof(RewardObjectData), value.GetType());
        }
        long num = value.ObjectSn;
        if (num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(num, dest);
        }
        // ObjectKind is a signed byte, written whenever it is nonzero, negative values included.
        sbyte num2 = value.ObjectKind;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteSByte(num2, dest);
        }
        int num3 = value.ObjectId;
        if (num3 != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = value.ObjectCount;
        if (num4 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num4, dest);
        }
        int num5 = value.ObjectParam;
        if (num5 != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num5, dest);
        }
    }
    /// <summary>
    /// Reads RewardObjectData fields 1 to 5 with the writer's widths: long, sbyte, then three ints.
    /// It merges into a supplied instance or creates one, and never returns null.
    /// </summary>
    private static RewardObjectData Read(RewardObjectData value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            long num;
            sbyte num2;
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            RewardObjectData object2 = new RewardObjectData();
                            ProtoReader.NoteObject(object2, source);
                            value = object2;
                        }
                        num = source.ReadInt64();
                        value.ObjectSn = num;
                        continue;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            RewardObjectData object3 = new RewardObjectData();
                            ProtoReader.NoteObject(object3, source);
                            value = object3;
                        }
                        num2 = source.ReadSByte();
                        value.ObjectKind = num2;
                        continue;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            RewardObjectData object4 = new RewardObjectData();
                            ProtoReader.NoteObject(object4, source);
                            value = object4;
                        }
                        int num3 = source.ReadInt32();
                        value.ObjectId = num3;
                        continue;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            RewardObjectData object5 = new RewardObjectData();
                            ProtoReader.NoteObject(object5, source);
                            value = object5;
                        }
                        int num4 = source.ReadInt32();
                        value.ObjectCount = num4;
                        continue;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            RewardObjectData object6 = new RewardObjectData();
                            ProtoReader.NoteObject(object6, source);
                            value = object6;
                        }
                        int num5 = source.ReadInt32();
                        value.ObjectParam = num5;
                        continue;
                    }
            }
            if (value == null)
            {
                RewardObjectData object7 = new RewardObjectData();
                ProtoReader.NoteObject(object7, source);
                value = object7;
            }
            // Consumes any field number outside 1 to 5 so that the loop can continue at the next
            // header.
            source.SkipField();
        }
        // With no fields at all, the result is a new RewardObjectData whose properties hold their
        // defaults.
        if (value == null)
        {
            RewardObjectData object8 = new RewardObjectData();
            ProtoReader.NoteObject(object8, source);
            value = object8;
        }
        return value;
    }
}
