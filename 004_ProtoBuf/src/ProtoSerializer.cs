using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
        private static readonly Dictionary<Type,int> knownTypes;

        /// <summary>
        /// Writes fields 1 to 4 in ascending order. Callers must pass a non-null instance, since
        /// GetType is called on it at once.
        /// </summary>
        private static void Write(AchievementData a, ProtoBuf.ProtoWriter b)
        {
                // Only the exact type is accepted; a derived instance would lose its extra
                // members, so it is rejected instead of silently truncated.
                if(a.GetType() != typeof(AchievementData))
                {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AchievementData), a.GetType());
                }
                int num = a.AchievementId;
                if(num != 0)
                {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32(num, b);
                }
                int num2 = a.RequireCount;
                if(num2 != 0)
                {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32(num2, b);
                }
                AchievementState achievementState = a.AchievementState;
                // Zero-valued fields are omitted, so a reader that never sees field 3 leaves the
                // state at default(AchievementState); the same holds for fields 1 and 2.
                if(achievementState != default(AchievementState))
                {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32((int)achievementState, b);
                }
                System.DateTime date = a.Date;
                // The date is always written, even when it is default(DateTime), so unlike fields
                // 1 to 3 a reader always receives field 4. BclHelpers writes it as a
                // length-delimited sub-message, hence WireType.String.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
                ProtoBuf.BclHelpers.WriteDateTime(date, b);
        }

        /// <summary>
        /// Fills the passed instance when a is not null, otherwise creates one lazily on the first
        /// field. Unknown field numbers are skipped, so newer senders with extra fields stay
        /// readable. An empty message still yields a new instance with defaults.
        /// </summary>
        private static AchievementData Read(AchievementData a, ProtoBuf.ProtoReader b)
        {
                AchievementData result;
                int num;
                int num2;
                AchievementState achievementState;
                System.DateTime obj;
                while((num = b.ReadFieldHeader()) > 0)
                {
                        if (num == 1)
                        {
                                if(a == null)
                                {
                                        AchievementData created = new AchievementData();
                                        // Registering the new object with the reader comes before
                                        // any field is assigned, so reference tracking sees it
                                        // first.
                                        ProtoBuf.ProtoReader.NoteObject(created, b);
                                        a = created;
                                }
                                // Reusing num here is harmless because the loop condition
                                // reassigns it from the next field header before it is compared
                                // again.
                                num = b.ReadInt32();
                                a.AchievementId = num;
                                continue;
                        }
                        if (num == 2)
                        {
                                if(a == null)
                                {
                                        AchievementData created = new AchievementData();
                                        ProtoBuf.ProtoReader.NoteObject(created, b);
                                        a = created;
                                }
                                num2 = b.ReadInt32();
                                a.RequireCount = num2;
                                continue;
                        }
                        if (num == 3)
                        {
                                if(a == null)
                                {
                                        AchievementData created = new AchievementData();
                                        ProtoBuf.ProtoReader.NoteObject(created, b);
                                        a = created;
                                }
                                // Values outside -128..127 throw OverflowException in this checked
                                // cast rather than wrapping, so the state enum is limited to the
                                // sbyte range on input.
                                achievementState = (AchievementState)checked((sbyte)b.ReadInt32());
                                a.AchievementState = achievementState;
                                continue;
                        }
                        if (num == 4)
                        {
                                if(a == null)
                                {
                                        AchievementData created = new AchievementData();
                                        ProtoBuf.ProtoReader.NoteObject(created, b);
                                        a = created;
                                }
                                obj = ProtoBuf.BclHelpers.ReadDateTime(b);
                                a.Date = obj;
                                continue;
                        }
                        // An unknown field still forces creation, so the result is non-null even
                        // when every field is unknown.
                        if(a == null)
                        {
                            AchievementData created = new AchievementData();
                            ProtoBuf.ProtoReader.NoteObject(created, b);
                            a = created;
                        }
                        b.SkipField();
                }
                // Reached when the stream has no fields for this message; returns a fresh default
                // object rather than null.
                if(a == null)
                {
                        AchievementData created = new AchievementData();
                        ProtoBuf.ProtoReader.NoteObject(created, b);
                        result = created;
                }
                else
                {
                        result = a;
                }
                return result;
        }

        private static void Write(AchievementListReq a, ProtoBuf.ProtoWriter b)
        {
                if(a.GetType() != typeof(AchievementListReq))
                {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AchievementListReq), a.GetType());
                }
                // A StateType of 0 is not sent, and the reader then keeps 0 as the default, so 0
                // and absent mean the same.
                byte b2 = a.StateType;
                if(b2 != 0)
                {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteByte(b2, b);
                }
        }

        /// <summary>
        /// Same lazy creation and skipping rules as the AchievementData reader.
        /// </summary>
        private static AchievementListReq Read(AchievementListReq a, ProtoBuf.ProtoReader b)
        {
                AchievementListReq result;
                int num;
                while((num = b.ReadFieldHeader()) > 0)
                {
                        if (num == 1)
                        {
                                if(a == null)
                                {
                                        AchievementListReq created = new AchievementListReq();
                                        ProtoBuf.ProtoReader.NoteObject(created, b);
                                        a = created;
                                }
                                // ReadByte fails on values above 255 instead of truncating them.
                                byte b2 = b.ReadByte();
                                a.StateType = b2;
                                continue;
                        }
                        if(a == null)
                        {
                            AchievementListReq created = new AchievementListReq();
                            ProtoBuf.ProtoReader.NoteObject(created, b);
                            a = created;
                        }
                        b.SkipField();
                }
                if(a == null)
                {
                        AchievementListReq created = new AchievementListReq();
                        ProtoBuf.ProtoReader.NoteObject(created, b);
                        result = created;
                }
                else
                {
                        result = a;
                }
                return result;
        }
}
