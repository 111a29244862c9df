/*
 * Protobuf encode and decode routines for two message types, AchievementData and
 * AchievementListReq, written as static Write/Read pairs on a TypeModel subclass. Each Write emits
 * a field header followed by its value, skipping numeric fields equal to zero. Each Read loops
 * over field headers until the reader reports the end of the message and assigns values by field
 * number. The target object is created only when the first field arrives, or at the end of the
 * loop when none did.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
        private static readonly Dictionary<Type,int> knownTypes;

        private static void Write(AchievementData obj, ProtoBuf.ProtoWriter writer)
        {
                // An exact type check, so a derived instance throws instead of being encoded with
                // only the base type's fields.
                if(obj.GetType() != typeof(AchievementData))
                {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AchievementData), obj.GetType());
                }
                // A zero value writes nothing. On read, an absent field leaves the property at its
                // default, so zero still round-trips; for example, an id of 5 writes a field-1
                // varint header followed by 5.
                int num = obj.AchievementId;
                if(num != 0)
                {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
                }
                int num2 = obj.RequireCount;
                if(num2 != 0)
                {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
                }
                AchievementState achievementState = obj.AchievementState;
                // The enum's default value is skipped the same way, and any other value is sent as
                // its int32 varint.
                if(achievementState != default(AchievementState))
                {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt32((int)achievementState, writer);
                }
                // Date has no default check, so field 4 is always written, even for
                // default(DateTime). WireType.String marks it as length-delimited, since
                // BclHelpers encodes DateTime as a nested message.
                System.DateTime date = obj.Date;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(date, writer);
        }

        /// <summary>
        /// Fills the passed instance when it is not null, otherwise creates one lazily on the first
        /// field. Unknown field numbers are skipped, so newer senders with extra fields stay
        /// readable. An empty message still yields a new instance with defaults.
        /// </summary>
        private static AchievementData Read(AchievementData instance, ProtoBuf.ProtoReader reader)
        {
                AchievementData result;
                int num;
                int num2;
                AchievementState achievementState;
                System.DateTime obj;
                // ReadFieldHeader returns the next field number, and a result of zero or less ends
                // the loop.
                while((num = reader.ReadFieldHeader()) > 0)
                {
                        if (num == 1)
                        {
                                if(instance == null)
                                {
                                        AchievementData created = new AchievementData();
                                        // The new object is registered with the reader through
                                        // NoteObject before any of its fields are assigned.
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        instance = created;
                                }
                                num = reader.ReadInt32();
                                instance.AchievementId = num;
                                continue;
                        }
                        if (num == 2)
                        {
                                if(instance == null)
                                {
                                        AchievementData created = new AchievementData();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        instance = created;
                                }
                                num2 = reader.ReadInt32();
                                instance.RequireCount = num2;
                                continue;
                        }
                        if (num == 3)
                        {
                                if(instance == null)
                                {
                                        AchievementData created = new AchievementData();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        instance = created;
                                }
                                // The int32 is narrowed to sbyte inside a checked context. A wire
                                // value outside -128..127, such as 200, throws OverflowException
                                // instead of wrapping; -1 is kept as -1.
                                achievementState = (AchievementState)checked((sbyte)reader.ReadInt32());
                                instance.AchievementState = achievementState;
                                continue;
                        }
                        if (num == 4)
                        {
                                if(instance == null)
                                {
                                        AchievementData created = new AchievementData();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        instance = created;
                                }
                                // Field 4 reads the nested DateTime message written by
                                // BclHelpers.WriteDateTime in Write.
                                obj = ProtoBuf.BclHelpers.ReadDateTime(reader);
                                instance.Date = obj;
                                continue;
                        }
                        // An unknown field number still causes an instance to be created. The
                        // object then exists even if the message carried only unknown fields.
                        if(instance == null)
                        {
                            AchievementData created = new AchievementData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            instance = created;
                        }
                        // SkipField uses the wire type of the current header to step over that
                        // field's payload.
                        reader.SkipField();
                }
                // Covers an empty message, where the loop body never ran and instance is still
                // null.
                if(instance == null)
                {
                        AchievementData created = new AchievementData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        result = created;
                }
                else
                {
                        result = instance;
                }
                return result;
        }

        private static void Write(AchievementListReq obj, ProtoBuf.ProtoWriter writer)
        {
                // The same exact-type rule as the AchievementData writer.
                if(obj.GetType() != typeof(AchievementListReq))
                {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AchievementListReq), obj.GetType());
                }
                // A StateType of 0 is omitted. Any other byte is written as a varint under field
                // 1.
                byte b2 = obj.StateType;
                if(b2 != 0)
                {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteByte(b2, writer);
                }
        }

        private static AchievementListReq Read(AchievementListReq obj, ProtoBuf.ProtoReader reader)
        {
                AchievementListReq result;
                int num;
                while((num = reader.ReadFieldHeader()) > 0)
                {
                        // Field 1 is the only known field here; every other number falls through
                        // to the lazy creation and SkipField below.
                        if (num == 1)
                        {
                                if(obj == null)
                                {
                                        AchievementListReq created = new AchievementListReq();
                                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                }
                                // ReadByte reads the varint back into a byte, mirroring WriteByte
                                // in the matching Write.
                                byte b2 = reader.ReadByte();
                                obj.StateType = b2;
                                continue;
                        }
                        if(obj == null)
                        {
                            AchievementListReq created = new AchievementListReq();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                }
                // When no field arrived at all, a fresh default instance is created, registered
                // with NoteObject and returned, so a null result never reaches the caller.
                if(obj == null)
                {
                        AchievementListReq created = new AchievementListReq();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        result = created;
                }
                else
                {
                        result = obj;
                }
                return result;
        }
}
