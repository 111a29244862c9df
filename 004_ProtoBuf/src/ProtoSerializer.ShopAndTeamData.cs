/*
 * Converts a set of game data classes to and from the protocol buffer wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one static Write and one static Read overload
 * per class. Each Write rejects subclasses, then emits only the fields that hold a non-default
 * value, each under a fixed field number and wire type. Each Read loops over field headers,
 * creates the object on demand when none was passed in, skips unknown numbers and returns an empty
 * instance for an empty message. The TeamData pair nests TeamSkill messages by calling the
 * TeamSkill overloads between StartSubItem and EndSubItem, so field numbers and reader and writer
 * kinds must stay matched on both sides of each pair.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel {
	/// <summary>
	/// Writes Id as field 1 and Info as field 2; obj must be non-null because GetType is called on
	/// it first.
	/// </summary>
	static void Write(SaleData obj, ProtoWriter dest) {
		// The exact-type test throws for any subclass of SaleData, since this overload writes only
		// SaleData's own fields.
		if((object)obj.GetType() != (object)typeof(SaleData)) ThrowUnexpectedSubtype(typeof(SaleData), obj.GetType());
		var num1 = obj.Id;
		// A zero Id is omitted, so on reading it stays whatever the target object already held,
		// which is 0 for a fresh instance.
		if(num1 != (int)0L) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num1, dest);
		}
		var str1 = obj.Info;
		// A null Info is omitted, while an empty string is still written as a zero-length field.
		if(str1 != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(str1, dest);
		}
	}
	/// <summary>
	/// Reads fields into obj, or into a new SaleData when obj is null; fields missing from the
	/// input leave obj's existing values untouched, so passing an instance merges the input into
	/// it.
	/// </summary>
	static SaleData Read(SaleData obj, ProtoReader src) {
		int field;
		// ReadFieldHeader yields 0 at the end of the message or the current sub-item, which ends
		// the loop.
		while((field = src.ReadFieldHeader()) > 0) {
			String str1;
			switch(field) {
				case 1:
					// The instance is created only when the first field arrives and is passed to
					// NoteObject before any of its fields are set.
					if(obj == null) {
						var o1 = new SaleData();
						ProtoReader.NoteObject(o1, src);
						obj = o1;
					}
					var num2 = src.ReadInt32();
					obj.Id = num2;
					continue;
				case 2:
					if(obj == null) {
						var o2 = new SaleData();
						ProtoReader.NoteObject(o2, src);
						obj = o2;
					}
					str1 = src.ReadString();
					// A null string leaves the earlier Info value in place.
					if(str1 != null) obj.Info = str1;
					continue;
				// Unknown field numbers are consumed with SkipField so that input carrying extra
				// fields still reads; the object is created here too so the result is non-null.
				default:
					if(obj == null) {
						var o3 = new SaleData();
						ProtoReader.NoteObject(o3, src);
						obj = o3;
					}
					src.SkipField();
					continue;
			}
		}
		// An input with no fields still produces a registered SaleData with default values rather
		// than null.
		if(obj == null) {
			var o4 = new SaleData();
			ProtoReader.NoteObject(o4, src);
			obj = o4;
		}
		return obj;
	}

	/// <summary>
	/// Writes fifteen fields numbered 1 to 15; the writer kind per field (SByte for 3 and 7, Int16
	/// for 10, Single for 8 and 9, DateTime for 11 and 12) must match the reader used in
	/// Read(ShopData).
	/// </summary>
	static void Write(ShopData obj, ProtoWriter dest) {
		if((object)obj.GetType() != (object)typeof(ShopData)) ThrowUnexpectedSubtype(typeof(ShopData), obj.GetType());
		var str1 = obj.Id;
		if(str1 != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(str1, dest);
		}
		var str2 = obj.ImgId;
		if(str2 != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(str2, dest);
		}
		var num1 = obj.ObjectKind;
		// (int)0L is plain 0; the ObjectKind value widens to int for the comparison.
		if(num1 != (int)0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteSByte(num1, dest);
		}
		var num2 = obj.ObjectId;
		if(num2 != (int)0L) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		var num3 = obj.ObjectCount;
		if(num3 != (int)0L) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
		var num4 = obj.CountBonus;
		if(num4 != (int)0L) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num4, dest);
		}
		var num5 = obj.PriceType;
		if(num5 != (int)0L) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteSByte(num5, dest);
		}
		var num6 = obj.Price;
		// The float is compared as a double, so both 0.0f and -0.0f are omitted, while NaN, which
		// is unequal to zero, is written.
		if((double)num6 != 0.0) {
			// Fixed32 stores the single as exactly four bytes whatever its value; for example,
			// 1.5f takes four payload bytes after the header.
			ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num6, dest);
		}
		var num7 = obj.Discount;
		if((double)num7 != 0.0) {
			ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num7, dest);
		}
		var num8 = obj.ImgSaleId;
		if(num8 != (int)0L) {
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			// The Int16 value goes out as a varint like the wider integers; the reader's ReadInt16
			// narrows it back.
			ProtoWriter.WriteInt16(num8, dest);
		}
		// A null StartTime writes nothing; a set one goes out as a length-delimited nested message
		// built by BclHelpers.WriteDateTime, hence WireType.String.
		DateTime? nullable1 = obj.StartTime;
		if(nullable1.HasValue) {
			var objValue = nullable1.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
			BclHelpers.WriteDateTime(objValue, dest);
		}
		// The same local is reused for EndTime, field 12, under the same null rule.
		nullable1 = obj.EndTime;
		if(nullable1.HasValue) {
			var objValue = nullable1.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
			BclHelpers.WriteDateTime(objValue, dest);
		}
		var num9 = obj.BuyCnt;
		if(num9 != (int)0L) {
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num9, dest);
		}
		var num10 = obj.PlayerBuyCnt;
		if(num10 != (int)0L) {
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num10, dest);
		}
		var str3 = obj.MarketId;
		if(str3 != null) {
			ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
			ProtoWriter.WriteString(str3, dest);
		}
	}
	/// <summary>
	/// Mirrors Write(ShopData) field for field; each of cases 1 to 15 lazily creates the instance,
	/// reads with the matching reader kind and assigns the value.
	/// </summary>
	static ShopData Read(ShopData obj, ProtoReader src) {
		int field;
		while((field = src.ReadFieldHeader()) > 0) {
			// str1 is declared once per loop pass and shared by the three string cases, 1, 2 and
			// 15.
			String str1;
			switch(field) {
				case 1:
					if(obj == null) {
						var o1 = new ShopData();
						ProtoReader.NoteObject(o1, src);
						obj = o1;
					}
					str1 = src.ReadString();
					if(str1 != null) obj.Id = str1;
					continue;
				case 2:
					if(obj == null) {
						var o2 = new ShopData();
						ProtoReader.NoteObject(o2, src);
						obj = o2;
					}
					str1 = src.ReadString();
					if(str1 != null) obj.ImgId = str1;
					continue;
				case 3:
					if(obj == null) {
						var o3 = new ShopData();
						ProtoReader.NoteObject(o3, src);
						obj = o3;
					}
					var num1 = src.ReadSByte();
					obj.ObjectKind = num1;
					continue;
				case 4:
					if(obj == null) {
						var o4 = new ShopData();
						ProtoReader.NoteObject(o4, src);
						obj = o4;
					}
					var num2 = src.ReadInt32();
					obj.ObjectId = num2;
					continue;
				case 5:
					if(obj == null) {
						var o5 = new ShopData();
						ProtoReader.NoteObject(o5, src);
						obj = o5;
					}
					var num3 = src.ReadInt32();
					obj.ObjectCount = num3;
					continue;
				case 6:
					if(obj == null) {
						var o6 = new ShopData();
						ProtoReader.NoteObject(o6, src);
						obj = o6;
					}
					var num4 = src.ReadInt32();
					obj.CountBonus = num4;
					continue;
				case 7:
					if(obj == null) {
						var o7 = new ShopData();
						ProtoReader.NoteObject(o7, src);
						obj = o7;
					}
					var num5 = src.ReadSByte();
					obj.PriceType = num5;
					continue;
				case 8:
					if(obj == null) {
						var o8 = new ShopData();
						ProtoReader.NoteObject(o8, src);
						obj = o8;
					}
					var num6 = src.ReadSingle();
					obj.Price = num6;
					continue;
				case 9:
					if(obj == null) {
						var o9 = new ShopData();
						ProtoReader.NoteObject(o9, src);
						obj = o9;
					}
					var num7 = src.ReadSingle();
					obj.Discount = num7;
					continue;
				case 10:
					if(obj == null) {
						var o10 = new ShopData();
						ProtoReader.NoteObject(o10, src);
						obj = o10;
					}
					var num8 = src.ReadInt16();
					obj.ImgSaleId = num8;
					continue;
				case 11:
					if(obj == null) {
						var o11 = new ShopData();
						ProtoReader.NoteObject(o11, src);
						obj = o11;
					}
					// nullable1 is declared in this case but assigned again in case 12, which C#
					// allows because the whole switch block is one scope; assigning the read
					// DateTime sets HasValue.
					DateTime? nullable1 = BclHelpers.ReadDateTime(src);
					obj.StartTime = nullable1;
					continue;
				case 12:
					if(obj == null) {
						var o12 = new ShopData();
						ProtoReader.NoteObject(o12, src);
						obj = o12;
					}
					nullable1 = BclHelpers.ReadDateTime(src);
					obj.EndTime = nullable1;
					continue;
				case 13:
					if(obj == null) {
						var o13 = new ShopData();
						ProtoReader.NoteObject(o13, src);
						obj = o13;
					}
					var num9 = src.ReadInt32();
					obj.BuyCnt = num9;
					continue;
				case 14:
					if(obj == null) {
						var o14 = new ShopData();
						ProtoReader.NoteObject(o14, src);
						obj = o14;
					}
					var num10 = src.ReadInt32();
					obj.PlayerBuyCnt = num10;
					continue;
				case 15:
					if(obj == null) {
						var o15 = new ShopData();
						ProtoReader.NoteObject(o15, src);
						obj = o15;
					}
					str1 = src.ReadString();
					if(str1 != null) obj.MarketId = str1;
					continue;
				default:
					if(obj == null) {
						var o16 = new ShopData();
						ProtoReader.NoteObject(o16, src);
						obj = o16;
					}
					src.SkipField();
					continue;
			}
		}
		if(obj == null) {
			var o17 = new ShopData();
			ProtoReader.NoteObject(o17, src);
			obj = o17;
		}
		return obj;
	}

	/// <summary>
	/// Writes four Int16 slot counts under numbers 2 to 5; neither method uses number 1, so a field
	/// 1 in the input falls to the default case and is skipped.
	/// </summary>
	static void Write(SlotExtensionData obj, ProtoWriter dest) {
		if((object)obj.GetType() != (object)typeof(SlotExtensionData)) ThrowUnexpectedSubtype(typeof(SlotExtensionData), obj.GetType());
		var num1 = obj.UnitExSlot;
		if(num1 != (int)0L) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt16(num1, dest);
		}
		var num2 = obj.PartsExSlot;
		if(num2 != (int)0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt16(num2, dest);
		}
		var num3 = obj.TrainingExSlot;
		if(num3 != (int)0L) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt16(num3, dest);
		}
		var num4 = obj.ItemExSlot;
		if(num4 != (int)0L) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt16(num4, dest);
		}
	}
	/// <summary>
	/// Reads the four counts back with ReadInt16; a message holding none of them yields a fresh
	/// SlotExtensionData with its default values.
	/// </summary>
	static SlotExtensionData Read(SlotExtensionData obj, ProtoReader src) {
		int field;
		while((field = src.ReadFieldHeader()) > 0) {
			switch(field) {
				case 2:
					if(obj == null) {
						var o1 = new SlotExtensionData();
						ProtoReader.NoteObject(o1, src);
						obj = o1;
					}
					var num2 = src.ReadInt16();
					obj.UnitExSlot = num2;
					continue;
				case 3:
					if(obj == null) {
						var o2 = new SlotExtensionData();
						ProtoReader.NoteObject(o2, src);
						obj = o2;
					}
					var num3 = src.ReadInt16();
					obj.PartsExSlot = num3;
					continue;
				case 4:
					if(obj == null) {
						var o3 = new SlotExtensionData();
						ProtoReader.NoteObject(o3, src);
						obj = o3;
					}
					var num4 = src.ReadInt16();
					obj.TrainingExSlot = num4;
					continue;
				case 5:
					if(obj == null) {
						var o4 = new SlotExtensionData();
						ProtoReader.NoteObject(o4, src);
						obj = o4;
					}
					var num5 = src.ReadInt16();
					obj.ItemExSlot = num5;
					continue;
				default:
					if(obj == null) {
						var o5 = new SlotExtensionData();
						ProtoReader.NoteObject(o5, src);
						obj = o5;
					}
					src.SkipField();
					continue;
			}
		}
		if(obj == null) {
			var o6 = new SlotExtensionData();
			ProtoReader.NoteObject(o6, src);
			obj = o6;
		}
		return obj;
	}

	/// <summary>
	/// Writes eight Int64 serial numbers under fields 1 and 3 to 9 (2 is unused), then each
	/// TeamSkills element as a repeated field 10.
	/// </summary>
	static void Write(TeamData obj, ProtoWriter dest) {
		if((object)obj.GetType() != (object)typeof(TeamData)) ThrowUnexpectedSubtype(typeof(TeamData), obj.GetType());
		var num1 = obj.TeamSn;
		if(num1 != 0L) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		}
		var num2 = obj.TopPartsSn;
		if(num2 != 0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num2, dest);
		}
		var num3 = obj.WeaponPartsSn;
		if(num3 != 0L) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num3, dest);
		}
		var num4 = obj.LegPartsSn;
		if(num4 != 0L) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num4, dest);
		}
		var num5 = obj.SetPartsSn;
		if(num5 != 0L) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num5, dest);
		}
		var num6 = obj.CommanderUnitSn;
		if(num6 != 0L) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num6, dest);
		}
		var num7 = obj.AttackerUnitSn;
		if(num7 != 0L) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num7, dest);
		}
		var num8 = obj.DriverUnitSn;
		if(num8 != 0L) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num8, dest);
		}
		// A null array writes no field 10, and null elements are skipped, so [a, null, b] writes
		// two entries and reads back as a two-element array with b at index 1.
		var arr1 = obj.TeamSkills;
		if(arr1 != null) {
			var arr2 = arr1;
			for(var i1 = 0; i1 < arr2.Length; i1++) {
				var obj1 = arr2[i1];
				if(obj1 != null) {
					ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
					// StartSubItem opens a length-delimited block for the nested TeamSkill and
					// returns a token that EndSubItem must receive after the nested Write
					// finishes, so the pair must stay around that call.
					var token1 = ProtoWriter.StartSubItem(obj1, dest);
					Write(obj1, dest);
					ProtoWriter.EndSubItem(token1, dest);
				}
			}
		}
	}
	/// <summary>
	/// Reads the serial numbers and gathers field 10 entries into TeamSkills; when an existing obj
	/// is passed in, its current skills stay at the front of the new array.
	/// </summary>
	static TeamData Read(TeamData obj, ProtoReader src) {
		int field;
		while((field = src.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
					if(obj == null) {
						var o1 = new TeamData();
						ProtoReader.NoteObject(o1, src);
						obj = o1;
					}
					var num2 = src.ReadInt64();
					obj.TeamSn = num2;
					continue;
				case 3:
					if(obj == null) {
						var o3 = new TeamData();
						ProtoReader.NoteObject(o3, src);
						obj = o3;
					}
					var num3 = src.ReadInt64();
					obj.TopPartsSn = num3;
					continue;
				case 4:
					if(obj == null) {
						var o4 = new TeamData();
						ProtoReader.NoteObject(o4, src);
						obj = o4;
					}
					var num4 = src.ReadInt64();
					obj.WeaponPartsSn = num4;
					continue;
				case 5:
					if(obj == null) {
						var o5 = new TeamData();
						ProtoReader.NoteObject(o5, src);
						obj = o5;
					}
					var num5 = src.ReadInt64();
					obj.LegPartsSn = num5;
					continue;
				case 6:
					if(obj == null) {
						var o6 = new TeamData();
						ProtoReader.NoteObject(o6, src);
						obj = o6;
					}
					var num6 = src.ReadInt64();
					obj.SetPartsSn = num6;
					continue;
				case 7:
					if(obj == null) {
						var o7 = new TeamData();
						ProtoReader.NoteObject(o7, src);
						obj = o7;
					}
					var num7 = src.ReadInt64();
					obj.CommanderUnitSn = num7;
					continue;
				case 8:
					if(obj == null) {
						var o8 = new TeamData();
						ProtoReader.NoteObject(o8, src);
						obj = o8;
					}
					var num8 = src.ReadInt64();
					obj.AttackerUnitSn = num8;
					continue;
				case 9:
					if(obj == null) {
						var o9 = new TeamData();
						ProtoReader.NoteObject(o9, src);
						obj = o9;
					}
					var num9 = src.ReadInt64();
					obj.DriverUnitSn = num9;
					continue;
				case 10:
					if(obj == null) {
						var o10 = new TeamData();
						ProtoReader.NoteObject(o10, src);
						obj = o10;
					}
					// The current array is captured so that new entries are appended to it rather
					// than replacing it.
					var arr1 = obj.TeamSkills;
					int length1;
					int num10;
					TeamSkill[] arr3;
					{
						var list1 = new List<TeamSkill>();
						// The outer loop has already consumed the first field 10 header, so the
						// do-while reads at least one skill before it checks for more.
						num10 = src.FieldNumber;
						// TryReadFieldHeader consumes the next header only when it is also field
						// 10, so a run of consecutive skills is collected in one pass and any
						// other header is left for the outer loop.
						do {
							var list2 = list1;
							var token1 = ProtoReader.StartSubItem(src);
							// Passing null makes the TeamSkill reader create a fresh element each
							// time.
							var obj2 = Read((TeamSkill)null, src);
							ProtoReader.EndSubItem(token1, src);
							list2.Add(obj2);
						}
						while(src.TryReadFieldHeader(num10));
						// The new array holds the old elements and then the new ones: with 2
						// existing skills and 3 read, its length is 5, with the old skills at 0
						// and 1 and the new ones at 2 to 4. A later, non-adjacent run of field 10
						// enters this case again and appends once more.
						arr3 = new TeamSkill[(length1 = (arr1 == null ? 0 : arr1.Length)) + list1.Count];
						if(length1 != 0) arr1.CopyTo(arr3, 0);
						list1.CopyTo(arr3, length1);
					}
					// arr3 is never null at this point, so TeamSkills is replaced by the combined
					// array each time this case runs.
					if(arr3 != null) obj.TeamSkills = arr3;
					continue;
				default:
					if(obj == null) {
						var o11 = new TeamData();
						ProtoReader.NoteObject(o11, src);
						obj = o11;
					}
					src.SkipField();
					continue;
			}
		}
		if(obj == null) {
			var o12 = new TeamData();
			ProtoReader.NoteObject(o12, src);
			obj = o12;
		}
		return obj;
	}

	/// <summary>
	/// Writes TeamSn as field 1 and the two HP values as fields 3 and 4; field 2 is unused, and on
	/// reading it falls to SkipField.
	/// </summary>
	static void Write(TeamResultData obj, ProtoWriter dest) {
		if((object)obj.GetType() != (object)typeof(TeamResultData)) ThrowUnexpectedSubtype(typeof(TeamResultData), obj.GetType());
		var num1 = obj.TeamSn;
		if(num1 != 0L) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		}
		var num2 = obj.MaxHP;
		if(num2 != (int)0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		var num3 = obj.RemainedHP;
		if(num3 != (int)0L) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
	}
	/// <summary>
	/// Reads the three values back with the same integer widths as the writer, 64-bit for TeamSn
	/// and 32-bit for the HP values.
	/// </summary>
	static TeamResultData Read(TeamResultData obj, ProtoReader src) {
		int field;
		while((field = src.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
					if(obj == null) {
						var o1 = new TeamResultData();
						ProtoReader.NoteObject(o1, src);
						obj = o1;
					}
					var num2 = src.ReadInt64();
					obj.TeamSn = num2;
					continue;
				case 3:
					if(obj == null) {
						var o3 = new TeamResultData();
						ProtoReader.NoteObject(o3, src);
						obj = o3;
					}
					var num3 = src.ReadInt32();
					obj.MaxHP = num3;
					continue;
				case 4:
					if(obj == null) {
						var o4 = new TeamResultData();
						ProtoReader.NoteObject(o4, src);
						obj = o4;
					}
					var num4 = src.ReadInt32();
					obj.RemainedHP = num4;
					continue;
				default:
					if(obj == null) {
						var o5 = new TeamResultData();
						ProtoReader.NoteObject(o5, src);
						obj = o5;
					}
					src.SkipField();
					continue;
			}
		}
		if(obj == null) {
			var o6 = new TeamResultData();
			ProtoReader.NoteObject(o6, src);
			obj = o6;
		}
		return obj;
	}

	/// <summary>
	/// Writes one skill entry and is reached from Write(TeamData) inside a sub-item; when UnitSn
	/// and SkillId are both zero, nothing is written and the sub-item has length 0.
	/// </summary>
	static void Write(TeamSkill obj, ProtoWriter dest) {
		if((object)obj.GetType() != (object)typeof(TeamSkill)) ThrowUnexpectedSubtype(typeof(TeamSkill), obj.GetType());
		var num1 = obj.UnitSn;
		if(num1 != 0L) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		}
		var num2 = obj.SkillId;
		if(num2 != (int)0L) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
	}
	/// <summary>
	/// Reads one skill from inside the sub-item opened by Read(TeamData); the end of that sub-item
	/// makes ReadFieldHeader return 0, so an empty sub-item still yields a new TeamSkill.
	/// </summary>
	static TeamSkill Read(TeamSkill obj, ProtoReader src) {
		int field;
		while((field = src.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
					if(obj == null) {
						var o1 = new TeamSkill();
						ProtoReader.NoteObject(o1, src);
						obj = o1;
					}
					var num2 = src.ReadInt64();
					obj.UnitSn = num2;
					continue;
				case 2:
					if(obj == null) {
						var o2 = new TeamSkill();
						ProtoReader.NoteObject(o2, src);
						obj = o2;
					}
					var num3 = src.ReadInt32();
					obj.SkillId = num3;
					continue;
				default:
					if(obj == null) {
						var o3 = new TeamSkill();
						ProtoReader.NoteObject(o3, src);
						obj = o3;
					}
					src.SkipField();
					continue;
			}
		}
		if(obj == null) {
			var o4 = new TeamSkill();
			ProtoReader.NoteObject(o4, src);
			obj = o4;
		}
		return obj;
	}

	/// <summary>
	/// Writes TitleId as field 2 and Title as field 3; number 1 is unused by both methods.
	/// </summary>
	static void Write(TitleData obj, ProtoWriter dest) {
		if((object)obj.GetType() != (object)typeof(TitleData)) ThrowUnexpectedSubtype(typeof(TitleData), obj.GetType());
		var num1 = obj.TitleId;
		if(num1 != (int)0L) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num1, dest);
		}
		var str1 = obj.Title;
		if(str1 != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(str1, dest);
		}
	}
	/// <summary>
	/// A null string read for field 3 leaves Title unchanged, as with the other string fields.
	/// </summary>
	static TitleData Read(TitleData obj, ProtoReader src) {
		int field;
		while((field = src.ReadFieldHeader()) > 0) {
			String str1;
			switch(field) {
				case 2:
					if(obj == null) {
						var o1 = new TitleData();
						ProtoReader.NoteObject(o1, src);
						obj = o1;
					}
					var num2 = src.ReadInt32();
					obj.TitleId = num2;
					continue;
				case 3:
					if(obj == null) {
						var o2 = new TitleData();
						ProtoReader.NoteObject(o2, src);
						obj = o2;
					}
					str1 = src.ReadString();
					if(str1 != null) obj.Title = str1;
					continue;
				default:
					if(obj == null) {
						var o3 = new TitleData();
						ProtoReader.NoteObject(o3, src);
						obj = o3;
					}
					src.SkipField();
					continue;
			}
		}
		if(obj == null) {
			var o4 = new TitleData();
			ProtoReader.NoteObject(o4, src);
			obj = o4;
		}
		return obj;
	}

	/// <summary>
	/// Writes three unit serials under fields 2 to 4 and three experience values under fields 5 to
	/// 7, omitting each one that is zero.
	/// </summary>
	static void Write(TrainingData obj, ProtoWriter dest) {
		if((object)obj.GetType() != (object)typeof(TrainingData)) ThrowUnexpectedSubtype(typeof(TrainingData), obj.GetType());
		var num1 = obj.UnitSn1;
		if(num1 != 0L) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num1, dest);
		}
		var num2 = obj.UnitSn2;
		if(num2 != 0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num2, dest);
		}
		var num3 = obj.UnitSn3;
		if(num3 != 0L) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num3, dest);
		}
		var num4 = obj.UnitExp1;
		if(num4 != (int)0L) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num4, dest);
		}
		var num5 = obj.UnitExp2;
		if(num5 != (int)0L) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num5, dest);
		}
		var num6 = obj.UnitExp3;
		if(num6 != (int)0L) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num6, dest);
		}
	}
	/// <summary>
	/// Reads fields 2 to 7 back, using 64-bit reads for the serials and 32-bit reads for the
	/// experience values; field 1 and any unknown number go to SkipField.
	/// </summary>
	static TrainingData Read(TrainingData obj, ProtoReader src) {
		int field;
		while((field = src.ReadFieldHeader()) > 0) {
			switch(field) {
				case 2:
					if(obj == null) {
						var o1 = new TrainingData();
						ProtoReader.NoteObject(o1, src);
						obj = o1;
					}
					var num2 = src.ReadInt64();
					obj.UnitSn1 = num2;
					continue;
				case 3:
					if(obj == null) {
						var o2 = new TrainingData();
						ProtoReader.NoteObject(o2, src);
						obj = o2;
					}
					var num3 = src.ReadInt64();
					obj.UnitSn2 = num3;
					continue;
				case 4:
					if(obj == null) {
						var o3 = new TrainingData();
						ProtoReader.NoteObject(o3, src);
						obj = o3;
					}
					var num4 = src.ReadInt64();
					obj.UnitSn3 = num4;
					continue;
				case 5:
					if(obj == null) {
						var o4 = new TrainingData();
						ProtoReader.NoteObject(o4, src);
						obj = o4;
					}
					var num5 = src.ReadInt32();
					obj.UnitExp1 = num5;
					continue;
				case 6:
					if(obj == null) {
						var o5 = new TrainingData();
						ProtoReader.NoteObject(o5, src);
						obj = o5;
					}
					var num6 = src.ReadInt32();
					obj.UnitExp2 = num6;
					continue;
				case 7:
					if(obj == null) {
						var o6 = new TrainingData();
						ProtoReader.NoteObject(o6, src);
						obj = o6;
					}
					var num7 = src.ReadInt32();
					obj.UnitExp3 = num7;
					continue;
				default:
					if(obj == null) {
						var o7 = new TrainingData();
						ProtoReader.NoteObject(o7, src);
						obj = o7;
					}
					src.SkipField();
					continue;
			}
		}
		if(obj == null) {
			var o8 = new TrainingData();
			ProtoReader.NoteObject(o8, src);
			obj = o8;
		}
		return obj;
	}
}
