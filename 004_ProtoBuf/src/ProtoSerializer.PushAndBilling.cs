/*
 * Serializes and deserializes the push-registration, patch-list and billing messages with
 * protobuf-net, using one static Write and one static Read overload per message type. Each Write
 * rejects any subclass, then writes only the fields that hold a non-default value, each under a
 * fixed field number. The matching Read loops over field headers, creates the instance when the
 * first header arrives (or at the end, if there were none), fills the known fields and skips the
 * rest. Repeated fields in GetPatchListRes and BillingGoodsRes are nested messages: each one is
 * handed to the PatchFileInfo or GoodsInfo overload between StartSubItem and EndSubItem calls. The
 * field numbers in each Write and Read pair must stay identical, or values end up in the wrong
 * members.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes RegistrationID as field 1 only when it is not null, so a null ID produces an empty
	/// message and a read leaves the member at whatever a new instance holds.
	/// </summary>
	private static void Write(GcmUnregisterReq value, ProtoWriter writer)
	{
		// The check requires the exact type, not merely an assignable one. Without it, a derived
		// instance would be written with only this type's fields and its own data would be lost.
		if (value.GetType() != typeof(GcmUnregisterReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GcmUnregisterReq), value.GetType());
		}
		string registrationId = value.RegistrationID;
		if (registrationId != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(registrationId, writer);
		}
	}

	/// <summary>
	/// The value argument lets the caller merge into an existing instance; when it is null, an
	/// instance is created. NoteObject registers the new object with the reader before any of its
	/// fields are applied.
	/// </summary>
	private static GcmUnregisterReq Read(GcmUnregisterReq value, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new GcmUnregisterReq();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				string text = reader.ReadString();
				// When the reader returns null, the member keeps its current value instead of
				// being overwritten.
				if (text != null)
				{
					value.RegistrationID = text;
				}
				continue;
			}
			// Unknown field numbers are skipped instead of raising an error, so a message carrying
			// extra fields still reads.
			reader.SkipField();
		}
		// Reached when the input held no fields at all; an empty message still yields a non-null
		// instance.
		if (value == null)
		{
			value = new GcmUnregisterReq();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// The message has no members, so it writes nothing after the type check.
	/// </summary>
	private static void Write(GcmUnregisterRes value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(GcmUnregisterRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GcmUnregisterRes), value.GetType());
		}
	}

	/// <summary>
	/// Every field in the input is skipped. The result is the passed-in instance or a fresh one,
	/// never null.
	/// </summary>
	private static GcmUnregisterRes Read(GcmUnregisterRes value, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (value == null)
			{
				value = new GcmUnregisterRes();
				ProtoReader.NoteObject(value, reader);
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new GcmUnregisterRes();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// SleepMode is written only when true and nationCode only when non-zero. With SleepMode false
	/// and nationCode 0, only field 1 goes out, and a read restores those two members only if a new
	/// instance holds false and 0.
	/// </summary>
	private static void Write(ApnsRegisterReq value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(ApnsRegisterReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ApnsRegisterReq), value.GetType());
		}
		string deviceToken = value.DeviceToken;
		if (deviceToken != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(deviceToken, writer);
		}
		bool sleepMode = value.SleepMode;
		if (sleepMode)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(sleepMode, writer);
		}
		int nationCode = value.nationCode;
		if (nationCode != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			// As a varint, a negative Int32 takes ten bytes on the wire. For example, nationCode
			// -1 costs ten bytes, while 82 costs one.
			ProtoWriter.WriteInt32(nationCode, writer);
		}
	}

	private static ApnsRegisterReq Read(ApnsRegisterReq value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new ApnsRegisterReq();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				string text = reader.ReadString();
				if (text != null)
				{
					value.DeviceToken = text;
				}
				continue;
			}
			if (field == 2)
			{
				// The decoded bool is assigned directly, so a later duplicate of field 2
				// overwrites an earlier one.
				value.SleepMode = reader.ReadBoolean();
				continue;
			}
			if (field == 3)
			{
				// Like field 2, if field 3 is repeated, the last occurrence wins.
				value.nationCode = reader.ReadInt32();
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new ApnsRegisterReq();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	private static void Write(ApnsRegisterRes value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(ApnsRegisterRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ApnsRegisterRes), value.GetType());
		}
	}

	private static ApnsRegisterRes Read(ApnsRegisterRes value, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (value == null)
			{
				value = new ApnsRegisterRes();
				ProtoReader.NoteObject(value, reader);
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new ApnsRegisterRes();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Both byte members are written as varints and only when non-zero. An Os of 0 is
	/// indistinguishable on the wire from an absent field.
	/// </summary>
	private static void Write(GetPatchListReq value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(GetPatchListReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetPatchListReq), value.GetType());
		}
		byte os = value.Os;
		if (os != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteByte(os, writer);
		}
		byte revType = value.RevType;
		if (revType != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(revType, writer);
		}
		string lang = value.Lang;
		if (lang != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(lang, writer);
		}
		// Rev is written only when non-zero. A negative Rev is written like any other non-zero
		// value.
		int rev = value.Rev;
		if (rev != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rev, writer);
		}
	}

	private static GetPatchListReq Read(GetPatchListReq value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new GetPatchListReq();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				// Reads the varint back into a byte for Os.
				value.Os = reader.ReadByte();
				continue;
			}
			if (field == 2)
			{
				value.RevType = reader.ReadByte();
				continue;
			}
			if (field == 3)
			{
				string text = reader.ReadString();
				if (text != null)
				{
					value.Lang = text;
				}
				continue;
			}
			if (field == 4)
			{
				value.Rev = reader.ReadInt32();
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new GetPatchListReq();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Each list element becomes its own length-delimited field 1 entry rather than a packed block.
	/// StartSubItem and EndSubItem bracket the nested PatchFileInfo payload.
	/// </summary>
	private static void Write(GetPatchListRes value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(GetPatchListRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetPatchListRes), value.GetType());
		}
		List<PatchFileInfo> patchFileList = value.PatchFileList;
		if (patchFileList != null)
		{
			foreach (PatchFileInfo current in patchFileList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				ProtoSerializer.Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Repeated field 1 entries are appended to the instance's existing list when there is one, so
	/// merging into a populated value keeps its old items.
	/// </summary>
	private static GetPatchListRes Read(GetPatchListRes value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new GetPatchListRes();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				// list remembers the original reference, so that after reading the code can tell
				// whether a new list was created.
				List<PatchFileInfo> patchFileList = value.PatchFileList;
				List<PatchFileInfo> list = patchFileList;
				if (patchFileList == null)
				{
					patchFileList = new List<PatchFileInfo>();
				}
				// The current field number is captured, and TryReadFieldHeader keeps consuming
				// headers only while they repeat that number. Three consecutive field 1 entries
				// are therefore read in one pass of the do-while.
				int fieldNumber = reader.FieldNumber;
				do
				{
					// The token returned here must be passed to EndSubItem so the reader returns
					// to the outer message's bounds.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					PatchFileInfo item = ProtoSerializer.Read((PatchFileInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					patchFileList.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// When the original list was reused, the items are already inside it and no
				// assignment is needed. Only a newly created list is stored back on the value.
				list = (list == patchFileList) ? null : patchFileList;
				if (list != null)
				{
					value.PatchFileList = list;
				}
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new GetPatchListRes();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// A request with no members: only the type check, no output.
	/// </summary>
	private static void Write(BillingBalanceReq value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(BillingBalanceReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BillingBalanceReq), value.GetType());
		}
	}

	private static BillingBalanceReq Read(BillingBalanceReq value, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (value == null)
			{
				value = new BillingBalanceReq();
				ProtoReader.NoteObject(value, reader);
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new BillingBalanceReq();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// All four amounts are Int32 varints, each omitted when 0.
	/// </summary>
	private static void Write(BillingBalanceRes value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(BillingBalanceRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BillingBalanceRes), value.GetType());
		}
		int totalCash = value.TotalCash;
		if (totalCash != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(totalCash, writer);
		}
		int realCash = value.RealCash;
		if (realCash != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(realCash, writer);
		}
		int bonusCash = value.BonusCash;
		if (bonusCash != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(bonusCash, writer);
		}
		int maxCash = value.MaxCash;
		if (maxCash != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(maxCash, writer);
		}
	}

	private static BillingBalanceRes Read(BillingBalanceRes value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new BillingBalanceRes();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				value.TotalCash = reader.ReadInt32();
				continue;
			}
			if (field == 2)
			{
				value.RealCash = reader.ReadInt32();
				continue;
			}
			if (field == 3)
			{
				value.BonusCash = reader.ReadInt32();
				continue;
			}
			if (field == 4)
			{
				value.MaxCash = reader.ReadInt32();
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new BillingBalanceRes();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Here ItemNo is field 1 and Amount is field 2, and Amount is omitted when 0.
	/// </summary>
	private static void Write(BillingCheckReq value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(BillingCheckReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BillingCheckReq), value.GetType());
		}
		string itemNo = value.ItemNo;
		if (itemNo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(itemNo, writer);
		}
		int amount = value.Amount;
		if (amount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(amount, writer);
		}
	}

	private static BillingCheckReq Read(BillingCheckReq value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new BillingCheckReq();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				string text = reader.ReadString();
				if (text != null)
				{
					value.ItemNo = text;
				}
				continue;
			}
			if (field == 2)
			{
				value.Amount = reader.ReadInt32();
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new BillingCheckReq();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Field numbers differ from the request: OrderNum is field 1 and ItemNo is field 2, while
	/// BillingCheckReq puts ItemNo at 1.
	/// </summary>
	private static void Write(BillingCheckRes value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(BillingCheckRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BillingCheckRes), value.GetType());
		}
		string orderNum = value.OrderNum;
		if (orderNum != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(orderNum, writer);
		}
		string itemNo = value.ItemNo;
		if (itemNo != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(itemNo, writer);
		}
	}

	private static BillingCheckRes Read(BillingCheckRes value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new BillingCheckRes();
				ProtoReader.NoteObject(value, reader);
			}
			// A single local holds each string field in turn. Every branch null-checks it before
			// assigning.
			string text;
			if (field == 1)
			{
				text = reader.ReadString();
				if (text != null)
				{
					value.OrderNum = text;
				}
				continue;
			}
			if (field == 2)
			{
				text = reader.ReadString();
				if (text != null)
				{
					value.ItemNo = text;
				}
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new BillingCheckRes();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Four string fields, each omitted when null. ItemNo is 1 and OrderNum is 2, the reverse of
	/// BillingCheckRes.
	/// </summary>
	private static void Write(BillingChargeReq value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(BillingChargeReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BillingChargeReq), value.GetType());
		}
		string itemNo = value.ItemNo;
		if (itemNo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(itemNo, writer);
		}
		string orderNum = value.OrderNum;
		if (orderNum != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(orderNum, writer);
		}
		string acptNo = value.AcptNo;
		if (acptNo != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(acptNo, writer);
		}
		string acptEncrypt = value.AcptEncrypt;
		if (acptEncrypt != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(acptEncrypt, writer);
		}
	}

	/// <summary>
	/// Fields 1 to 4 map to ItemNo, OrderNum, AcptNo and AcptEncrypt, matching the Write overload
	/// above.
	/// </summary>
	private static BillingChargeReq Read(BillingChargeReq value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new BillingChargeReq();
				ProtoReader.NoteObject(value, reader);
			}
			string text;
			if (field == 1)
			{
				text = reader.ReadString();
				if (text != null)
				{
					value.ItemNo = text;
				}
				continue;
			}
			if (field == 2)
			{
				text = reader.ReadString();
				if (text != null)
				{
					value.OrderNum = text;
				}
				continue;
			}
			if (field == 3)
			{
				text = reader.ReadString();
				if (text != null)
				{
					value.AcptNo = text;
				}
				continue;
			}
			if (field == 4)
			{
				text = reader.ReadString();
				if (text != null)
				{
					value.AcptEncrypt = text;
				}
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new BillingChargeReq();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Fields 1 to 5 are Int32 amounts omitted when 0; fields 6 and 7 are strings omitted when
	/// null.
	/// </summary>
	private static void Write(BillingChargeRes value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(BillingChargeRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BillingChargeRes), value.GetType());
		}
		int chargedCashPaid = value.ChargedCashPaid;
		if (chargedCashPaid != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(chargedCashPaid, writer);
		}
		int chargedCashFree = value.ChargedCashFree;
		if (chargedCashFree != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(chargedCashFree, writer);
		}
		int curTotalCash = value.CurTotalCash;
		if (curTotalCash != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(curTotalCash, writer);
		}
		int curCashPaid = value.CurCashPaid;
		if (curCashPaid != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(curCashPaid, writer);
		}
		int curCashFree = value.CurCashFree;
		if (curCashFree != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(curCashFree, writer);
		}
		string itemNo = value.ItemNo;
		if (itemNo != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(itemNo, writer);
		}
		string tradeId = value.TradeId;
		if (tradeId != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(tradeId, writer);
		}
	}

	/// <summary>
	/// Field numbers 1 to 7 map to the members in the same order the Write overload uses.
	/// </summary>
	private static BillingChargeRes Read(BillingChargeRes value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new BillingChargeRes();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				value.ChargedCashPaid = reader.ReadInt32();
				continue;
			}
			if (field == 2)
			{
				value.ChargedCashFree = reader.ReadInt32();
				continue;
			}
			if (field == 3)
			{
				value.CurTotalCash = reader.ReadInt32();
				continue;
			}
			if (field == 4)
			{
				value.CurCashPaid = reader.ReadInt32();
				continue;
			}
			if (field == 5)
			{
				value.CurCashFree = reader.ReadInt32();
				continue;
			}
			string text;
			if (field == 6)
			{
				text = reader.ReadString();
				if (text != null)
				{
					value.ItemNo = text;
				}
				continue;
			}
			if (field == 7)
			{
				text = reader.ReadString();
				if (text != null)
				{
					value.TradeId = text;
				}
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new BillingChargeRes();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// An empty request, like BillingBalanceReq.
	/// </summary>
	private static void Write(BillingGoodsReq value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(BillingGoodsReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BillingGoodsReq), value.GetType());
		}
	}

	private static BillingGoodsReq Read(BillingGoodsReq value, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (value == null)
			{
				value = new BillingGoodsReq();
				ProtoReader.NoteObject(value, reader);
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new BillingGoodsReq();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}

	/// <summary>
	/// Null array entries are skipped. For example, a three-element array with a null in the middle
	/// writes two sub-items and reads back as a two-element array.
	/// </summary>
	private static void Write(BillingGoodsRes value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(BillingGoodsRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BillingGoodsRes), value.GetType());
		}
		GoodsInfo[] goodsList = value.GoodsList;
		if (goodsList != null)
		{
			foreach (GoodsInfo goodsInfo in goodsList)
			{
				if (goodsInfo == null)
				{
					continue;
				}
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(goodsInfo, writer);
				ProtoSerializer.Write(goodsInfo, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Arrays cannot grow, so each run of field 1 entries is gathered in a temporary list and then
	/// merged into a new array.
	/// </summary>
	private static BillingGoodsRes Read(BillingGoodsRes value, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new BillingGoodsRes();
				ProtoReader.NoteObject(value, reader);
			}
			if (field == 1)
			{
				GoodsInfo[] array = value.GoodsList;
				List<GoodsInfo> list = new List<GoodsInfo>();
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					GoodsInfo item = ProtoSerializer.Read((GoodsInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The new array size is the existing length plus the items just read. With 2
				// existing items and 3 new ones, the size is 5: the old items go to indexes 0 and
				// 1, the new ones to 2 through 4.
				int existing = (array == null) ? 0 : array.Length;
				GoodsInfo[] merged = new GoodsInfo[existing + list.Count];
				if (existing != 0)
				{
					array.CopyTo(merged, 0);
				}
				list.CopyTo(merged, existing);
				// The array reference is always replaced, so any outside holder of the previous
				// array does not see the new items.
				value.GoodsList = merged;
				continue;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			value = new BillingGoodsRes();
			ProtoReader.NoteObject(value, reader);
		}
		return value;
	}
}
