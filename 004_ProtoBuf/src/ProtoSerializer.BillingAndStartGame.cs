/*
 * Encodes and decodes billing and start-game messages in the protobuf wire format, with one
 * hand-written Write and Read pair for each message type. Each Write rejects subclasses, then
 * emits fields in ascending field-number order and omits null references and zero numbers. Each
 * Read loops over field headers until the reader reports none are left. It creates the target
 * object lazily and registers it with NoteObject, merges values into any instance passed in, and
 * skips unknown field numbers. Nested messages and repeated elements are written between paired
 * StartSubItem and EndSubItem calls, and each is read back through the matching Read overload for
 * its element type.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel {
        /// <summary>
        /// Serializes a BillingApplyReq as up to four fields: two strings (1, 2) and two varint
        /// integers (3, 4). A message whose properties are all null or zero produces no bytes at
        /// all.
        /// </summary>
        private static void Write(BillingApplyReq value, ProtoWriter writer) {
                // The check compares exact runtime types, so a derived instance throws here
                // instead of being written as its base type and silently losing its extra members.
                if (value.GetType() != typeof(BillingApplyReq)) ThrowUnexpectedSubtype(typeof(BillingApplyReq), value.GetType());
                string itemNo = value.ItemNo;
                // Only a null string is left out. A non-null empty string still gets a header and
                // a zero-length payload, so on read the property becomes empty rather than keeping
                // its prior value.
                if (itemNo != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        ProtoWriter.WriteString(itemNo, writer);
                }
                string itemName = value.ItemName;
                if (itemName != null) {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        ProtoWriter.WriteString(itemName, writer);
                }
                int itemCount = value.ItemCount;
                // A zero count is not written. On read the property then keeps whatever the
                // constructor or the passed-in instance set, so zero only round-trips if that
                // starting value is also zero.
                if (itemCount != 0) {
                        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                        // WriteInt32 uses the standard protobuf int32 varint, so a negative count
                        // takes ten bytes on the wire, while small positive values take one or
                        // two.
                        ProtoWriter.WriteInt32(itemCount, writer);
                }
                int amount = value.Amount;
                if (amount != 0) {
                        // Worked example: an Amount of 1500 becomes header byte 0x20 (field 4
                        // shifted left three bits, wire type 0), followed by the varint bytes 0xDC
                        // 0x0B.
                        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(amount, writer);
                }
        }
        /// <summary>
        /// Merges the stream into value when one is given, or builds a new BillingApplyReq when
        /// value is null. The result is never null, even for an empty stream.
        /// </summary>
        private static BillingApplyReq Read(BillingApplyReq value, ProtoReader reader) {
                // ReadFieldHeader returns zero at the end of the current message or sub-item,
                // which is what ends the loop for both top-level and nested reads.
                while (reader.ReadFieldHeader() > 0) {
                        // This scratch integer is shared by the int32 cases 3 and 4, because they
                        // sit in one switch scope without braces.
                        int number;
                        switch (reader.FieldNumber) {
                                case 1:
                                        // The instance is created only once a field actually
                                        // arrives. NoteObject registers it with the reader before
                                        // any field is assigned, so the reader's object tracking
                                        // sees the same instance that gets filled.
                                        if (value == null) {
                                                BillingApplyReq created = new BillingApplyReq();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        string itemNo = reader.ReadString();
                                        // The null guard means a failed or absent string read
                                        // never clears an ItemNo that a passed-in instance already
                                        // held.
                                        if (itemNo != null) value.ItemNo = itemNo;
                                        break;
                                case 2:
                                        if (value == null) {
                                                BillingApplyReq created = new BillingApplyReq();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        string itemName = reader.ReadString();
                                        if (itemName != null) value.ItemName = itemName;
                                        break;
                                case 3:
                                        if (value == null) {
                                                BillingApplyReq created = new BillingApplyReq();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        number = reader.ReadInt32();
                                        // If field 3 appears more than once, each occurrence
                                        // overwrites the last, so the final value in the stream
                                        // wins.
                                        value.ItemCount = number;
                                        break;
                                case 4:
                                        if (value == null) {
                                                BillingApplyReq created = new BillingApplyReq();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        number = reader.ReadInt32();
                                        value.Amount = number;
                                        break;
                                // Unknown field numbers still force an instance to exist, and
                                // SkipField then consumes the payload according to its wire type
                                // so the next header lines up.
                                default:
                                        if (value == null) {
                                                BillingApplyReq created = new BillingApplyReq();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        reader.SkipField();
                                        break;
                        }
                }
                // A stream with no fields at all, such as the output of writing an all-default
                // request, still produces a fresh registered instance here.
                if (value == null) {
                        BillingApplyReq created = new BillingApplyReq();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                }
                return value;
        }
        /// <summary>
        /// Writes the cash totals as varint fields 1 to 3 and the purchased item id as string field
        /// 4. Zero totals and a null id are omitted.
        /// </summary>
        private static void Write(BillingApplyRes value, ProtoWriter writer) {
                if (value.GetType() != typeof(BillingApplyRes)) ThrowUnexpectedSubtype(typeof(BillingApplyRes), value.GetType());
                int totalCash = value.TotalCash;
                if (totalCash != 0) {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(totalCash, writer);
                }
                int realCash = value.RealCash;
                if (realCash != 0) {
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(realCash, writer);
                }
                int bonusCash = value.BonusCash;
                if (bonusCash != 0) {
                        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(bonusCash, writer);
                }
                string itemPurchasedId = value.ItemPurchasedId;
                if (itemPurchasedId != null) {
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                        ProtoWriter.WriteString(itemPurchasedId, writer);
                }
        }
        /// <summary>
        /// Uses the same lazy-create and merge pattern as the request reader. Each case here is
        /// braced, so it declares its own local number variable.
        /// </summary>
        private static BillingApplyRes Read(BillingApplyRes value, ProtoReader reader) {
                while (reader.ReadFieldHeader() > 0) {
                        switch (reader.FieldNumber) {
                                case 1: {
                                        if (value == null) {
                                                BillingApplyRes created = new BillingApplyRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        int number = reader.ReadInt32();
                                        value.TotalCash = number;
                                        break;
                                }
                                case 2: {
                                        if (value == null) {
                                                BillingApplyRes created = new BillingApplyRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        int number = reader.ReadInt32();
                                        value.RealCash = number;
                                        break;
                                }
                                case 3: {
                                        if (value == null) {
                                                BillingApplyRes created = new BillingApplyRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        int number = reader.ReadInt32();
                                        value.BonusCash = number;
                                        break;
                                }
                                case 4: {
                                        if (value == null) {
                                                BillingApplyRes created = new BillingApplyRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        string text = reader.ReadString();
                                        // A null string from the reader leaves any ItemPurchasedId
                                        // already on a passed-in instance untouched.
                                        if (text != null) value.ItemPurchasedId = text;
                                        break;
                                }
                                default: {
                                        if (value == null) {
                                                BillingApplyRes created = new BillingApplyRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        reader.SkipField();
                                        break;
                                }
                        }
                }
                if (value == null) {
                        BillingApplyRes created = new BillingApplyRes();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                }
                return value;
        }
        /// <summary>
        /// Unlike the other writers, this one has no default-value test. A DateTime cannot be null,
        /// so field 1 is emitted every time, even for default(DateTime).
        /// </summary>
        private static void Write(BillingBirthReq value, ProtoWriter writer) {
                if (value.GetType() != typeof(BillingBirthReq)) ThrowUnexpectedSubtype(typeof(BillingBirthReq), value.GetType());
                System.DateTime birthday = value.Birthday;
                // The String (length-delimited) wire type is what BclHelpers.WriteDateTime expects
                // for its nested encoding of the date. The header and the helper call must stay in
                // this pair and this order.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                BclHelpers.WriteDateTime(birthday, writer);
        }
        private static BillingBirthReq Read(BillingBirthReq value, ProtoReader reader) {
                while (reader.ReadFieldHeader() > 0) {
                        switch (reader.FieldNumber) {
                                case 1: {
                                        if (value == null) {
                                                BillingBirthReq created = new BillingBirthReq();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        // BclHelpers.ReadDateTime consumes the nested date
                                        // encoding written above. If field 1 is absent, Birthday
                                        // keeps the value from the constructor or the passed-in
                                        // instance.
                                        System.DateTime birthday = BclHelpers.ReadDateTime(reader);
                                        value.Birthday = birthday;
                                        break;
                                }
                                default: {
                                        if (value == null) {
                                                BillingBirthReq created = new BillingBirthReq();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        reader.SkipField();
                                        break;
                                }
                        }
                }
                if (value == null) {
                        BillingBirthReq created = new BillingBirthReq();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                }
                return value;
        }
        /// <summary>
        /// Writes the single byte property as varint field 1 and omits it when zero. Worked
        /// example: 200 encodes as header 0x08 followed by 0xC8 0x01, because values above 127 need
        /// a second varint byte.
        /// </summary>
        private static void Write(BillingBirthRes value, ProtoWriter writer) {
                if (value.GetType() != typeof(BillingBirthRes)) ThrowUnexpectedSubtype(typeof(BillingBirthRes), value.GetType());
                byte birth = value.Birth;
                if (birth != 0) {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                        ProtoWriter.WriteByte(birth, writer);
                }
        }
        private static BillingBirthRes Read(BillingBirthRes value, ProtoReader reader) {
                while (reader.ReadFieldHeader() > 0) {
                        switch (reader.FieldNumber) {
                                case 1: {
                                        if (value == null) {
                                                BillingBirthRes created = new BillingBirthRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        // The value is read with ReadByte, matching the WriteByte
                                        // call used on the write side.
                                        byte birth = reader.ReadByte();
                                        value.Birth = birth;
                                        break;
                                }
                                default: {
                                        if (value == null) {
                                                BillingBirthRes created = new BillingBirthRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        reader.SkipField();
                                        break;
                                }
                        }
                }
                if (value == null) {
                        BillingBirthRes created = new BillingBirthRes();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                }
                return value;
        }
        /// <summary>
        /// The request has no fields, so after the subtype check nothing is written and the encoded
        /// message is empty.
        /// </summary>
        private static void Write(TotalChargedBonusReq value, ProtoWriter writer) {
                if (value.GetType() != typeof(TotalChargedBonusReq)) ThrowUnexpectedSubtype(typeof(TotalChargedBonusReq), value.GetType());
        }
        /// <summary>
        /// Because no field numbers are known, every header found is skipped. The first one still
        /// triggers creation of the instance, and an empty stream falls through to the creation
        /// below.
        /// </summary>
        private static TotalChargedBonusReq Read(TotalChargedBonusReq value, ProtoReader reader) {
                while (reader.ReadFieldHeader() > 0) {
                        if (value == null) {
                                TotalChargedBonusReq created = new TotalChargedBonusReq();
                                ProtoReader.NoteObject(created, reader);
                                value = created;
                        }
                        reader.SkipField();
                }
                if (value == null) {
                        TotalChargedBonusReq created = new TotalChargedBonusReq();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                }
                return value;
        }
        /// <summary>
        /// Writes the bonus id and used-cash total as varint fields 1 and 2, then the Bonus array
        /// as repeated, non-packed field 3, with one length-delimited entry per element.
        /// </summary>
        private static void Write(TotalChargedBonusRes value, ProtoWriter writer) {
                if (value.GetType() != typeof(TotalChargedBonusRes)) ThrowUnexpectedSubtype(typeof(TotalChargedBonusRes), value.GetType());
                int bonusId = value.BonusID;
                if (bonusId != 0) {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(bonusId, writer);
                }
                int totalUsedCash = value.TotalUsedCash;
                if (totalUsedCash != 0) {
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(totalUsedCash, writer);
                }
                RewardObjectData[] bonus = value.Bonus;
                // A null array writes nothing, exactly like an empty one, so the reader cannot
                // tell the two apart.
                if (bonus != null) {
                        RewardObjectData[] bonusArray = bonus;
                        for (int index = 0; index < bonusArray.Length; ++index) {
                                RewardObjectData reward = bonusArray[index];
                                // Null elements are dropped. For example, [a, null, b] writes two
                                // field-3 entries and reads back as a two-element array with no
                                // gap.
                                if (reward != null) {
                                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                                        // StartSubItem and EndSubItem bracket the nested write so
                                        // the writer can produce the element's length prefix.
                                        // Every start must be closed before the next field header
                                        // is written.
                                        SubItemToken token = ProtoWriter.StartSubItem(reward, writer);
                                        Write(reward, writer);
                                        ProtoWriter.EndSubItem(token, writer);
                                }
                        }
                }
        }
        /// <summary>
        /// Reads the two integers, and for field 3 collects each run of consecutive bonus entries,
        /// then appends them to any array already on the instance.
        /// </summary>
        private static TotalChargedBonusRes Read(TotalChargedBonusRes value, ProtoReader reader) {
                while (reader.ReadFieldHeader() > 0) {
                        switch (reader.FieldNumber) {
                                case 1: {
                                        if (value == null) {
                                                TotalChargedBonusRes created = new TotalChargedBonusRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        int number = reader.ReadInt32();
                                        value.BonusID = number;
                                        break;
                                }
                                case 2: {
                                        if (value == null) {
                                                TotalChargedBonusRes created = new TotalChargedBonusRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        int number = reader.ReadInt32();
                                        value.TotalUsedCash = number;
                                        break;
                                }
                                case 3: {
                                        if (value == null) {
                                                TotalChargedBonusRes created = new TotalChargedBonusRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        // Existing elements are kept and the new ones are appended
                                        // after them, which follows protobuf merge rules for
                                        // repeated fields.
                                        RewardObjectData[] existing = value.Bonus;
                                        RewardObjectData[] merged;
                                        System.Collections.Generic.List<RewardObjectData> readItems = new System.Collections.Generic.List<RewardObjectData>();
                                        // The local number first holds the current field number
                                        // (3) so TryReadFieldHeader can match it. Further down it
                                        // is reused to hold the existing array length.
                                        int number = reader.FieldNumber;
                                        // A do-while is needed because the header for the first
                                        // element has already been consumed by the outer loop, so
                                        // at least one element is always read.
                                        do {
                                                System.Collections.Generic.List<RewardObjectData> target = readItems;
                                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                                // Passing null makes the element reader create a
                                                // fresh RewardObjectData for each entry instead of
                                                // merging successive entries into one object.
                                                RewardObjectData item = Read((RewardObjectData)null, reader);
                                                ProtoReader.EndSubItem(token, reader);
                                                target.Add(item);
                                        }
                                        while (reader.TryReadFieldHeader(number));
                                        RewardObjectData[] array = existing;
                                        int existingLength;
                                        if (existing == null) existingLength = 0;
                                        else existingLength = array.Length;
                                        number = existingLength;
                                        // Worked example: with 2 existing bonuses and 3 newly read
                                        // ones, the new array has length 5. The existing items
                                        // land at indexes 0 and 1, and the read items at 2 to 4.
                                        array = new RewardObjectData[existingLength + readItems.Count];
                                        // The copy is skipped when the length is zero, which also
                                        // covers a null existing array, so CopyTo is never called
                                        // on null.
                                        if (number != 0) existing.CopyTo(array, 0);
                                        readItems.CopyTo(array, number);
                                        merged = array;
                                        if (merged != null) value.Bonus = merged;
                                        break;
                                }
                                default: {
                                        if (value == null) {
                                                TotalChargedBonusRes created = new TotalChargedBonusRes();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                        }
                                        reader.SkipField();
                                        break;
                                }
                        }
                }
                if (value == null) {
                        TotalChargedBonusRes created = new TotalChargedBonusRes();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                }
                return value;
        }
        /// <summary>
        /// The request has no fields, so a valid instance serializes to an empty message.
        /// </summary>
        private static void Write(StartGameReq value, ProtoWriter writer) {
                if (value.GetType() != typeof(StartGameReq)) ThrowUnexpectedSubtype(typeof(StartGameReq), value.GetType());
        }
        /// <summary>
        /// Every incoming field is unknown and skipped. The method only guarantees that a
        /// registered, non-null instance comes back.
        /// </summary>
        private static StartGameReq Read(StartGameReq value, ProtoReader reader) {
                while (reader.ReadFieldHeader() > 0) {
                        if (value == null) {
                                StartGameReq created = new StartGameReq();
                                ProtoReader.NoteObject(created, reader);
                                value = created;
                        }
                        reader.SkipField();
                }
                if (value == null) {
                        StartGameReq created = new StartGameReq();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                }
                return value;
        }
        /// <summary>
        /// Serializes the start-game response as fields 1 to 20 in ascending order. Single nested
        /// objects and each list element become length-delimited sub-items, the flag arrays become
        /// raw byte fields, and numeric fields use varints omitted at zero.
        /// </summary>
        private static void Write(StartGameRes value, ProtoWriter writer) {
                if (value.GetType() != typeof(StartGameRes)) ThrowUnexpectedSubtype(typeof(StartGameRes), value.GetType());
                Player player = value.Player;
                // A single token variable is reused for every nested write. This is sound only
                // because each StartSubItem is closed by its EndSubItem before the next one
                // begins.
                SubItemToken token;
                if (player != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        token = ProtoWriter.StartSubItem(player, writer);
                        Write(player, writer);
                        ProtoWriter.EndSubItem(token, writer);
                }
                PropertyData property = value.Property;
                if (property != null) {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        token = ProtoWriter.StartSubItem(property, writer);
                        Write(property, writer);
                        ProtoWriter.EndSubItem(token, writer);
                }
                // Each list element is written as its own field-3 entry in list order. A null list
                // and an empty list both produce no output.
                System.Collections.Generic.List<TeamData> teams = value.Teams;
                if (teams != null) {
                        System.Collections.Generic.List<TeamData> list = teams;
                        foreach (TeamData item in list) {
                                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                                token = ProtoWriter.StartSubItem(item, writer);
                                Write(item, writer);
                                ProtoWriter.EndSubItem(token, writer);
                        }
                }
                System.Collections.Generic.List<UnitData> units = value.Units;
                if (units != null) {
                        System.Collections.Generic.List<UnitData> list = units;
                        foreach (UnitData item in list) {
                                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                                token = ProtoWriter.StartSubItem(item, writer);
                                Write(item, writer);
                                ProtoWriter.EndSubItem(token, writer);
                        }
                }
                System.Collections.Generic.List<PartyData> parties = value.Parties;
                if (parties != null) {
                        System.Collections.Generic.List<PartyData> list = parties;
                        foreach (PartyData item in list) {
                                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                                token = ProtoWriter.StartSubItem(item, writer);
                                Write(item, writer);
                                ProtoWriter.EndSubItem(token, writer);
                        }
                }
                System.Collections.Generic.List<PartsData> partsList = value.PartsList;
                if (partsList != null) {
                        System.Collections.Generic.List<PartsData> list = partsList;
                        foreach (PartsData item in list) {
                                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                                token = ProtoWriter.StartSubItem(item, writer);
                                Write(item, writer);
                                ProtoWriter.EndSubItem(token, writer);
                        }
                }
                // Int16 values go out as varints and are omitted at zero, so a story id of 0 is
                // indistinguishable from an absent one on read.
                short lastStoryId = value.LastStoryId;
                if (lastStoryId != 0) {
                        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                        ProtoWriter.WriteInt16(lastStoryId, writer);
                }
                short lastEventId = value.LastEventId;
                if (lastEventId != 0) {
                        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                        ProtoWriter.WriteInt16(lastEventId, writer);
                }
                FriendFameData friendFame = value.FriendFame;
                if (friendFame != null) {
                        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                        token = ProtoWriter.StartSubItem(friendFame, writer);
                        Write(friendFame, writer);
                        ProtoWriter.EndSubItem(token, writer);
                }
                System.Collections.Generic.List<EventBuffData> eventBuffs = value.EventBuffs;
                if (eventBuffs != null) {
                        System.Collections.Generic.List<EventBuffData> list = eventBuffs;
                        foreach (EventBuffData item in list) {
                                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                                token = ProtoWriter.StartSubItem(item, writer);
                                Write(item, writer);
                                ProtoWriter.EndSubItem(token, writer);
                        }
                }
                System.Collections.Generic.List<UnverifiedGoodsData> goodsList = value.GoodsList;
                if (goodsList != null) {
                        System.Collections.Generic.List<UnverifiedGoodsData> list = goodsList;
                        foreach (UnverifiedGoodsData item in list) {
                                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                                token = ProtoWriter.StartSubItem(item, writer);
                                Write(item, writer);
                                ProtoWriter.EndSubItem(token, writer);
                        }
                }
                // Byte arrays are written raw as length-delimited fields. A non-null zero-length
                // array is still emitted with a zero length, unlike a null array, which is
                // omitted.
                byte[] unitFlag = value.UnitFlag;
                if (unitFlag != null) {
                        ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                        ProtoWriter.WriteBytes(unitFlag, writer);
                }
                byte[] weaponPartsFlag = value.WeaponPartsFlag;
                if (weaponPartsFlag != null) {
                        ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                        ProtoWriter.WriteBytes(weaponPartsFlag, writer);
                }
                byte[] topPartsFlag = value.TopPartsFlag;
                if (topPartsFlag != null) {
                        ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                        ProtoWriter.WriteBytes(topPartsFlag, writer);
                }
                byte[] legPartsFlag = value.LegPartsFlag;
                if (legPartsFlag != null) {
                        ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                        ProtoWriter.WriteBytes(legPartsFlag, writer);
                }
                // From field 16 onward the header needs two bytes. For example, field 16 with wire
                // type 2 is (16 << 3) | 2 = 130, which exceeds 127, while field 15 fits in one
                // byte as 122.
                byte[] setPartsFlag = value.SetPartsFlag;
                if (setPartsFlag != null) {
                        ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
                        ProtoWriter.WriteBytes(setPartsFlag, writer);
                }
                // The signed byte is written as a varint only when nonzero, in the same order as
                // the surrounding fields.
                sbyte freeContinueCount = value.FreeContinueCount;
                if (freeContinueCount != 0) {
                        ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
                        ProtoWriter.WriteSByte(freeContinueCount, writer);
                }
                int totalCharged = value.TotalCharged;
                if (totalCharged != 0) {
                        // Worked example: TotalCharged of 300 is written as header 0x90 0x01
                        // (field 18, varint, which needs two header bytes) followed by 0xAC 0x02.
                        ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(totalCharged, writer);
                }
                // The 64-bit serial uses a varint of up to ten bytes and is left out when it
                // equals 0L.
                long raidChatUnitSn = value.RaidChatUnitSn;
                if (raidChatUnitSn != 0L) {
                        ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
                        ProtoWriter.WriteInt64(raidChatUnitSn, writer);
                }
                // The last field, number 20, is repeated like the other lists: one entry per
                // element, each wrapped in its own sub-item, with a two-byte header of 0xA2 0x01.
                System.Collections.Generic.List<GatyaDetailData> gatyaDetailList = value.gatyaDetailList;
                if (gatyaDetailList != null) {
                        System.Collections.Generic.List<GatyaDetailData> list = gatyaDetailList;
                        foreach (GatyaDetailData item in list) {
                                ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
                                token = ProtoWriter.StartSubItem(item, writer);
                                Write(item, writer);
                                ProtoWriter.EndSubItem(token, writer);
                        }
                }
        }
}
