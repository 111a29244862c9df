/*
 * Serializes and deserializes a group of raid mission message types with protobuf-net's low-level
 * ProtoReader and ProtoWriter API, as part of a TypeModel subclass. Each Read overload loops over
 * field headers in the current message, picks the property by field number and assigns the decoded
 * value. It creates the target object on demand, registers it with NoteObject and skips field
 * numbers it does not handle. Each Write overload first rejects subclasses, then emits fields in
 * ascending field-number order and mostly omits zero, false or null values. Nested messages and
 * lists go through StartSubItem/EndSubItem pairs and call the matching overload of Read or Write
 * for the element type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Merges fields 1 to 8 of the current message into object_, or into a fresh RaidMissionData
	/// when object_ is null. A field number seen twice simply overwrites the earlier value, so the
	/// last occurrence wins. Fields absent from the stream keep whatever value the object already
	/// had or was constructed with.
	/// </summary>
	private static RaidMissionData Read(RaidMissionData object_, ProtoReader reader_)
	{
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
		// ends the loop. Otherwise it has consumed the tag, and FieldNumber and the wire type
		// describe the payload that follows.
		while (reader_.ReadFieldHeader() > 0)
		{
			int field;
			// Nested inequality tests act as a switch on field number. Each matching branch both
			// reads the payload and assigns it, so exactly one read happens per header.
			if ((field = reader_.FieldNumber) != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (field != 5)
							{
								if (field != 6)
								{
									if (field != 7)
									{
										if (field != 8)
										{
											// Unknown field numbers still force the object into
											// existence, and SkipField consumes the payload
											// according to its wire type. Without the skip, the
											// next ReadFieldHeader would land inside that payload
											// and misread everything after it.
											if (object_ == null)
											{
												object_ = new RaidMissionData();
												// The new instance is registered with the reader
												// right after creation and before any property is
												// set, so protobuf-net's object tracking sees the
												// same reference that is returned.
												ProtoReader.NoteObject(object_, reader_);
											}
											reader_.SkipField();
										}
										else
										{
											if (object_ == null)
											{
												object_ = new RaidMissionData();
												ProtoReader.NoteObject(object_, reader_);
											}
											// Field 8 and field 7 are both DateTime values read
											// through BclHelpers, which decode protobuf-net's own
											// DateTime encoding rather than a plain varint.
											object_.EndDate = BclHelpers.ReadDateTime(reader_);
										}
									}
									else
									{
										if (object_ == null)
										{
											object_ = new RaidMissionData();
											ProtoReader.NoteObject(object_, reader_);
										}
										object_.StartDate = BclHelpers.ReadDateTime(reader_);
									}
								}
								else
								{
									if (object_ == null)
									{
										object_ = new RaidMissionData();
										ProtoReader.NoteObject(object_, reader_);
									}
									// Field 6 is a 64-bit varint, unlike the 32-bit fields 2 to 5.
									object_.LastAttackSuid = reader_.ReadInt64();
								}
							}
							else
							{
								if (object_ == null)
								{
									object_ = new RaidMissionData();
									ProtoReader.NoteObject(object_, reader_);
								}
								object_.MaxHp = reader_.ReadInt32();
							}
						}
						else
						{
							if (object_ == null)
							{
								object_ = new RaidMissionData();
								ProtoReader.NoteObject(object_, reader_);
							}
							object_.Hp = reader_.ReadInt32();
						}
					}
					else
					{
						if (object_ == null)
						{
							object_ = new RaidMissionData();
							ProtoReader.NoteObject(object_, reader_);
						}
						object_.Level = reader_.ReadInt32();
					}
				}
				else
				{
					if (object_ == null)
					{
						object_ = new RaidMissionData();
						ProtoReader.NoteObject(object_, reader_);
					}
					object_.RaidMissionId = reader_.ReadInt32();
				}
			}
			else
			{
				if (object_ == null)
				{
					object_ = new RaidMissionData();
					ProtoReader.NoteObject(object_, reader_);
				}
				object_.RaidSn = reader_.ReadInt64();
			}
		}
		// An empty message, with no headers at all, still yields a new default object rather than
		// null, so callers never receive null from this method.
		if (object_ == null)
		{
			object_ = new RaidMissionData();
			ProtoReader.NoteObject(object_, reader_);
		}
		return object_;
	}

	/// <summary>
	/// Writes up to three varint fields. Each field is skipped when its value is 0, so a reader
	/// rebuilding the object leaves that property at its constructed value.
	/// </summary>
	private static void Write(RaidMissionEnemyData object_, ProtoWriter writer)
	{
		// Only the exact type is accepted. A subclass instance throws, because this writer only
		// knows the base type's fields and would silently drop the rest.
		if (object_.GetType() != typeof(RaidMissionEnemyData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionEnemyData), object_.GetType());
		}
		int enemyId = object_.EnemyId;
		if (enemyId != 0)
		{
			// Field header plus value: for field 1 with wire type Variant the tag byte is (1 << 3)
			// | 0 = 8, followed by the varint of EnemyId.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(enemyId, writer);
		}
		int hp = object_.Hp;
		if (hp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(hp, writer);
		}
		int maxHp = object_.MaxHp;
		if (maxHp != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(maxHp, writer);
		}
	}

	/// <summary>
	/// Reads the three fields that Write(RaidMissionEnemyData) emits, using the same numbers 1 to 3
	/// and the same Int32 decoding.
	/// </summary>
	private static RaidMissionEnemyData Read(RaidMissionEnemyData object_, ProtoReader reader_)
	{
		while (reader_.ReadFieldHeader() > 0)
		{
			int field;
			if ((field = reader_.FieldNumber) != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (object_ == null)
						{
							object_ = new RaidMissionEnemyData();
							ProtoReader.NoteObject(object_, reader_);
						}
						reader_.SkipField();
					}
					else
					{
						if (object_ == null)
						{
							object_ = new RaidMissionEnemyData();
							ProtoReader.NoteObject(object_, reader_);
						}
						object_.MaxHp = reader_.ReadInt32();
					}
				}
				else
				{
					if (object_ == null)
					{
						object_ = new RaidMissionEnemyData();
						ProtoReader.NoteObject(object_, reader_);
					}
					object_.Hp = reader_.ReadInt32();
				}
			}
			else
			{
				if (object_ == null)
				{
					object_ = new RaidMissionEnemyData();
					ProtoReader.NoteObject(object_, reader_);
				}
				object_.EnemyId = reader_.ReadInt32();
			}
		}
		if (object_ == null)
		{
			object_ = new RaidMissionEnemyData();
			ProtoReader.NoteObject(object_, reader_);
		}
		return object_;
	}

	/// <summary>
	/// IsFirst is a byte but travels as a varint, and a value of 0 writes nothing.
	/// </summary>
	private static void Write(RaidMissionFirst object_, ProtoWriter writer)
	{
		if (object_.GetType() != typeof(RaidMissionFirst))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionFirst), object_.GetType());
		}
		int result = object_.Result;
		if (result != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(result, writer);
		}
		byte isFirst = object_.IsFirst;
		if (isFirst != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(isFirst, writer);
		}
	}

	/// <summary>
	/// Field 1 fills Result and field 2 fills IsFirst. Any other field is skipped.
	/// </summary>
	private static RaidMissionFirst Read(RaidMissionFirst object_, ProtoReader reader_)
	{
		while (reader_.ReadFieldHeader() > 0)
		{
			int field;
			if ((field = reader_.FieldNumber) != 1)
			{
				if (field != 2)
				{
					if (object_ == null)
					{
						object_ = new RaidMissionFirst();
						ProtoReader.NoteObject(object_, reader_);
					}
					reader_.SkipField();
				}
				else
				{
					if (object_ == null)
					{
						object_ = new RaidMissionFirst();
						ProtoReader.NoteObject(object_, reader_);
					}
					// ReadByte must pair with WriteByte on the writing side. A varint larger than
					// a byte in this field would not fit the property.
					object_.IsFirst = reader_.ReadByte();
				}
			}
			else
			{
				if (object_ == null)
				{
					object_ = new RaidMissionFirst();
					ProtoReader.NoteObject(object_, reader_);
				}
				object_.Result = reader_.ReadInt32();
			}
		}
		if (object_ == null)
		{
			object_ = new RaidMissionFirst();
			ProtoReader.NoteObject(object_, reader_);
		}
		return object_;
	}

	/// <summary>
	/// The string field is written only when the reference is non-null, while the two point totals
	/// are written only when non-zero.
	/// </summary>
	private static void Write(RaidMissionInfoData object_, ProtoWriter writer)
	{
		if (object_.GetType() != typeof(RaidMissionInfoData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionInfoData), object_.GetType());
		}
		string mvpUserName = object_.MvpUserName;
		if (mvpUserName != null)
		{
			// Strings use wire type String, which is length-delimited: tag (1 << 3) | 2 = 10, then
			// a length, then the UTF-8 bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(mvpUserName, writer);
		}
		int mvpPoint = object_.MvpPoint;
		if (mvpPoint != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mvpPoint, writer);
		}
		int totalPoint = object_.TotalPoint;
		if (totalPoint != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(totalPoint, writer);
		}
	}

	private static RaidMissionInfoData Read(RaidMissionInfoData object_, ProtoReader reader_)
	{
		while (reader_.ReadFieldHeader() > 0)
		{
			int field;
			if ((field = reader_.FieldNumber) != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (object_ == null)
						{
							object_ = new RaidMissionInfoData();
							ProtoReader.NoteObject(object_, reader_);
						}
						reader_.SkipField();
					}
					else
					{
						if (object_ == null)
						{
							object_ = new RaidMissionInfoData();
							ProtoReader.NoteObject(object_, reader_);
						}
						object_.TotalPoint = reader_.ReadInt32();
					}
				}
				else
				{
					if (object_ == null)
					{
						object_ = new RaidMissionInfoData();
						ProtoReader.NoteObject(object_, reader_);
					}
					object_.MvpPoint = reader_.ReadInt32();
				}
			}
			else
			{
				if (object_ == null)
				{
					object_ = new RaidMissionInfoData();
					ProtoReader.NoteObject(object_, reader_);
				}
				// The assignment happens only for a non-null result, so an already populated
				// MvpUserName is never replaced by null.
				string text = reader_.ReadString();
				if (text != null)
				{
					object_.MvpUserName = text;
				}
			}
		}
		if (object_ == null)
		{
			object_ = new RaidMissionInfoData();
			ProtoReader.NoteObject(object_, reader_);
		}
		return object_;
	}

	/// <summary>
	/// Writes the 15 fields of a list entry in ascending order. Two of them are repeated nested
	/// messages, and EndDate is the one field written regardless of its value.
	/// </summary>
	private static void Write(RaidMissionListData object_, ProtoWriter writer)
	{
		if (object_.GetType() != typeof(RaidMissionListData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionListData), object_.GetType());
		}
		byte raidMissionState = object_.RaidMissionState;
		if (raidMissionState != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteByte(raidMissionState, writer);
		}
		long raidMissionSn = object_.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(raidMissionSn, writer);
		}
		int raidMissionId = object_.RaidMissionId;
		if (raidMissionId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(raidMissionId, writer);
		}
		int episodeId = object_.EpisodeId;
		if (episodeId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(episodeId, writer);
		}
		DateTime endDate = object_.EndDate;
		// EndDate has no default check, so field 5 is always present in the output even when the
		// DateTime is its default value.
		ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
		BclHelpers.WriteDateTime(endDate, writer);
		// Level, JoinCount and MyJoinCount are shorts written with WriteInt16. The reader uses
		// ReadInt16 for fields 6, 9 and 12, so both sides must keep the same width.
		short level = object_.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt16(level, writer);
		}
		int hpCur = object_.HpCur;
		if (hpCur != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(hpCur, writer);
		}
		int hpMax = object_.HpMax;
		if (hpMax != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(hpMax, writer);
		}
		short joinCount = object_.JoinCount;
		if (joinCount != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt16(joinCount, writer);
		}
		long ownerSuid = object_.OwnerSuid;
		if (ownerSuid != 0L)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt64(ownerSuid, writer);
		}
		string ownerName = object_.OwnerName;
		if (ownerName != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(ownerName, writer);
		}
		short myJoinCount = object_.MyJoinCount;
		if (myJoinCount != 0)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteInt16(myJoinCount, writer);
		}
		// A bool field appears only when true, and a reader that sees no field 13 keeps MinDamage
		// as constructed.
		bool minDamage = object_.MinDamage;
		if (minDamage)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(minDamage, writer);
		}
		// A null list writes nothing, and so does an empty one, since the loop body never runs.
		// Each element gets its own field 14 header, which is the unpacked repeated-message form:
		// for field 14 with wire type String the tag is (14 << 3) | 2 = 114.
		List<RaidMissionEnemyData> enemyList = object_.EnemyList;
		if (enemyList != null)
		{
			foreach (RaidMissionEnemyData raidMissionEnemyData in enemyList)
			{
				ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
				// StartSubItem begins a length-prefixed region and returns a token. EndSubItem
				// with that token closes it and fixes the length, so the pair must stay balanced
				// and in order around the nested Write.
				SubItemToken token = ProtoWriter.StartSubItem(raidMissionEnemyData, writer);
				// The static type RaidMissionEnemyData selects the Write overload defined earlier
				// in this class. The GMEventBuffData loop below picks its own overload the same
				// way.
				ProtoSerializer.Write(raidMissionEnemyData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<GMEventBuffData> gMBuffList = object_.GMBuffList;
		if (gMBuffList != null)
		{
			foreach (GMEventBuffData gMEventBuffData in gMBuffList)
			{
				ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(gMEventBuffData, writer);
				ProtoSerializer.Write(gMEventBuffData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads all 15 fields of a list entry. Scalars overwrite, while the two repeated message
	/// fields append to any existing list.
	/// </summary>
	private static RaidMissionListData Read(RaidMissionListData object_, ProtoReader reader_)
	{
		while (reader_.ReadFieldHeader() > 0)
		{
			int field;
			if ((field = reader_.FieldNumber) != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (field != 5)
							{
								if (field != 6)
								{
									if (field != 7)
									{
										if (field != 8)
										{
											if (field != 9)
											{
												if (field != 10)
												{
													if (field != 11)
													{
														if (field != 12)
														{
															if (field != 13)
															{
																if (field != 14)
																{
																	if (field != 15)
																	{
																		if (object_ == null)
																		{
																			object_ = new RaidMissionListData();
																			ProtoReader.NoteObject(object_, reader_);
																		}
																		reader_.SkipField();
																	}
																	else
																	{
																		if (object_ == null)
																		{
																			object_ = new RaidMissionListData();
																			ProtoReader.NoteObject(object_, reader_);
																		}
																		// The property is read first so that elements are
																		// appended to an existing list. A new list is
																		// created only when the property is null, and
																		// originalList remembers which case applied.
																		List<GMEventBuffData> list = object_.GMBuffList;
																		List<GMEventBuffData> originalList = list;
																		if (list == null)
																		{
																			list = new List<GMEventBuffData>();
																		}
																		// The field number is captured before the loop
																		// because TryReadFieldHeader compares each following
																		// header against it. Consecutive field 15 entries
																		// are all consumed here, and a different header is
																		// left for the outer loop. If field 15 entries are
																		// interleaved with other fields, this branch runs
																		// again and keeps appending to the same, now
																		// non-null, list.
																		int fieldNumber = reader_.FieldNumber;
																		do
																		{
																			// Each element is its own length-delimited sub-item.
																			// StartSubItem limits the nested Read to that
																			// element's bytes, and EndSubItem checks that it
																			// consumed exactly them.
																			SubItemToken token = ProtoReader.StartSubItem(reader_);
																			// Passing null makes the nested Read build a fresh
																			// element for every entry instead of merging into a
																			// shared one.
																			GMEventBuffData item = ProtoSerializer.Read((GMEventBuffData)null, reader_);
																			ProtoReader.EndSubItem(token, reader_);
																			list.Add(item);
																		}
																		while (reader_.TryReadFieldHeader(fieldNumber));
																		// The property is set only when a new list was
																		// created, for example a null GMBuffList with 3
																		// entries in the stream yields a new 3-element list
																		// assigned once.
																		if (originalList != list)
																		{
																			object_.GMBuffList = list;
																		}
																	}
																}
																else
																{
																	if (object_ == null)
																	{
																		object_ = new RaidMissionListData();
																		ProtoReader.NoteObject(object_, reader_);
																	}
																	// Same append-or-create pattern as field 15, applied
																	// to EnemyList for field 14, with elements decoded
																	// by Read(RaidMissionEnemyData).
																	List<RaidMissionEnemyData> enemyList = object_.EnemyList;
																	List<RaidMissionEnemyData> originalList = enemyList;
																	if (enemyList == null)
																	{
																		enemyList = new List<RaidMissionEnemyData>();
																	}
																	int fieldNumber = reader_.FieldNumber;
																	do
																	{
																		SubItemToken token = ProtoReader.StartSubItem(reader_);
																		RaidMissionEnemyData item = ProtoSerializer.Read((RaidMissionEnemyData)null, reader_);
																		ProtoReader.EndSubItem(token, reader_);
																		enemyList.Add(item);
																	}
																	while (reader_.TryReadFieldHeader(fieldNumber));
																	if (originalList != enemyList)
																	{
																		object_.EnemyList = enemyList;
																	}
																}
															}
															else
															{
																if (object_ == null)
																{
																	object_ = new RaidMissionListData();
																	ProtoReader.NoteObject(object_, reader_);
																}
																object_.MinDamage = reader_.ReadBoolean();
															}
														}
														else
														{
															if (object_ == null)
															{
																object_ = new RaidMissionListData();
																ProtoReader.NoteObject(object_, reader_);
															}
															object_.MyJoinCount = reader_.ReadInt16();
														}
													}
													else
													{
														if (object_ == null)
														{
															object_ = new RaidMissionListData();
															ProtoReader.NoteObject(object_, reader_);
														}
														// As with other strings, only a non-null result is
														// assigned, so a prior OwnerName stays otherwise.
														string text = reader_.ReadString();
														if (text != null)
														{
															object_.OwnerName = text;
														}
													}
												}
												else
												{
													if (object_ == null)
													{
														object_ = new RaidMissionListData();
														ProtoReader.NoteObject(object_, reader_);
													}
													object_.OwnerSuid = reader_.ReadInt64();
												}
											}
											else
											{
												if (object_ == null)
												{
													object_ = new RaidMissionListData();
													ProtoReader.NoteObject(object_, reader_);
												}
												object_.JoinCount = reader_.ReadInt16();
											}
										}
										else
										{
											if (object_ == null)
											{
												object_ = new RaidMissionListData();
												ProtoReader.NoteObject(object_, reader_);
											}
											object_.HpMax = reader_.ReadInt32();
										}
									}
									else
									{
										if (object_ == null)
										{
											object_ = new RaidMissionListData();
											ProtoReader.NoteObject(object_, reader_);
										}
										object_.HpCur = reader_.ReadInt32();
									}
								}
								else
								{
									if (object_ == null)
									{
										object_ = new RaidMissionListData();
										ProtoReader.NoteObject(object_, reader_);
									}
									// Field 6 is decoded as Int16 to match the short written by
									// Write(RaidMissionListData).
									object_.Level = reader_.ReadInt16();
								}
							}
							else
							{
								if (object_ == null)
								{
									object_ = new RaidMissionListData();
									ProtoReader.NoteObject(object_, reader_);
								}
								// Field 5 uses the same BclHelpers DateTime encoding that the
								// writer always emits.
								object_.EndDate = BclHelpers.ReadDateTime(reader_);
							}
						}
						else
						{
							if (object_ == null)
							{
								object_ = new RaidMissionListData();
								ProtoReader.NoteObject(object_, reader_);
							}
							object_.EpisodeId = reader_.ReadInt32();
						}
					}
					else
					{
						if (object_ == null)
						{
							object_ = new RaidMissionListData();
							ProtoReader.NoteObject(object_, reader_);
						}
						object_.RaidMissionId = reader_.ReadInt32();
					}
				}
				else
				{
					if (object_ == null)
					{
						object_ = new RaidMissionListData();
						ProtoReader.NoteObject(object_, reader_);
					}
					object_.RaidMissionSn = reader_.ReadInt64();
				}
			}
			else
			{
				if (object_ == null)
				{
					object_ = new RaidMissionListData();
					ProtoReader.NoteObject(object_, reader_);
				}
				object_.RaidMissionState = reader_.ReadByte();
			}
		}
		if (object_ == null)
		{
			object_ = new RaidMissionListData();
			ProtoReader.NoteObject(object_, reader_);
		}
		return object_;
	}

	/// <summary>
	/// Uses field numbers 2, 3 and 5 only. A reader of this type skips any fields 1 or 4 that
	/// appear in the stream.
	/// </summary>
	private static void Write(RaidMissionNoticeInfo object_, ProtoWriter writer)
	{
		if (object_.GetType() != typeof(RaidMissionNoticeInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionNoticeInfo), object_.GetType());
		}
		string playerName = object_.PlayerName;
		if (playerName != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(playerName, writer);
		}
		byte noticeType = object_.NoticeType;
		if (noticeType != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteByte(noticeType, writer);
		}
		// ChatInfo is a single nested message written as one length-delimited sub-item under field
		// 5, and only when non-null.
		RaidMissionChat chatInfo = object_.ChatInfo;
		if (chatInfo != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(chatInfo, writer);
			ProtoSerializer.Write(chatInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Reads a notice, merging a nested chat message from field 5 into any ChatInfo already on the
	/// object.
	/// </summary>
	private static RaidMissionNoticeInfo Read(RaidMissionNoticeInfo object_, ProtoReader reader_)
	{
		while (reader_.ReadFieldHeader() > 0)
		{
			int field;
			if ((field = reader_.FieldNumber) != 2)
			{
				if (field != 3)
				{
					if (field != 5)
					{
						if (object_ == null)
						{
							object_ = new RaidMissionNoticeInfo();
							ProtoReader.NoteObject(object_, reader_);
						}
						reader_.SkipField();
					}
					else
					{
						if (object_ == null)
						{
							object_ = new RaidMissionNoticeInfo();
							ProtoReader.NoteObject(object_, reader_);
						}
						// The current ChatInfo is handed to the nested Read so its fields merge
						// into the existing instance. When it is null, the nested Read creates the
						// object.
						RaidMissionChat thing = object_.ChatInfo;
						SubItemToken token = ProtoReader.StartSubItem(reader_);
						RaidMissionChat raidMissionChat = ProtoSerializer.Read(thing, reader_);
						ProtoReader.EndSubItem(token, reader_);
						RaidMissionChat raidMissionChat2 = raidMissionChat;
						// ChatInfo is assigned only for a non-null result, leaving the existing
						// reference otherwise.
						if (raidMissionChat2 != null)
						{
							object_.ChatInfo = raidMissionChat2;
						}
					}
				}
				else
				{
					if (object_ == null)
					{
						object_ = new RaidMissionNoticeInfo();
						ProtoReader.NoteObject(object_, reader_);
					}
					object_.NoticeType = reader_.ReadByte();
				}
			}
			else
			{
				if (object_ == null)
				{
					object_ = new RaidMissionNoticeInfo();
					ProtoReader.NoteObject(object_, reader_);
				}
				string text = reader_.ReadString();
				if (text != null)
				{
					object_.PlayerName = text;
				}
			}
		}
		if (object_ == null)
		{
			object_ = new RaidMissionNoticeInfo();
			ProtoReader.NoteObject(object_, reader_);
		}
		return object_;
	}

	/// <summary>
	/// Writes up to five fields. OccurRaidMission appears only when true, and the numeric fields
	/// appear only when non-zero.
	/// </summary>
	private static void Write(RaidMissionOccurRes object_, ProtoWriter writer)
	{
		if (object_.GetType() != typeof(RaidMissionOccurRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionOccurRes), object_.GetType());
		}
		bool occurRaidMission = object_.OccurRaidMission;
		if (occurRaidMission)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(occurRaidMission, writer);
		}
		long raidMissionSn = object_.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(raidMissionSn, writer);
		}
		short raidMissionEventId = object_.RaidMissionEventId;
		if (raidMissionEventId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			// RaidMissionEventId is a short written with WriteInt16, matching ReadInt16 for field
			// 3 in the reader.
			ProtoWriter.WriteInt16(raidMissionEventId, writer);
		}
		int raidMissionEpisodeId = object_.RaidMissionEpisodeId;
		if (raidMissionEpisodeId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(raidMissionEpisodeId, writer);
		}
		byte raidMissionDifficulty = object_.RaidMissionDifficulty;
		if (raidMissionDifficulty != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteByte(raidMissionDifficulty, writer);
		}
	}

	/// <summary>
	/// Fields 1 to 5 map to the same properties and widths used by Write(RaidMissionOccurRes), and
	/// other numbers are skipped.
	/// </summary>
	private static RaidMissionOccurRes Read(RaidMissionOccurRes object_, ProtoReader reader_)
	{
		while (reader_.ReadFieldHeader() > 0)
		{
			int field;
			if ((field = reader_.FieldNumber) != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (field != 5)
							{
								if (object_ == null)
								{
									object_ = new RaidMissionOccurRes();
									ProtoReader.NoteObject(object_, reader_);
								}
								reader_.SkipField();
							}
							else
							{
								if (object_ == null)
								{
									object_ = new RaidMissionOccurRes();
									ProtoReader.NoteObject(object_, reader_);
								}
								object_.RaidMissionDifficulty = reader_.ReadByte();
							}
						}
						else
						{
							if (object_ == null)
							{
								object_ = new RaidMissionOccurRes();
								ProtoReader.NoteObject(object_, reader_);
							}
							object_.RaidMissionEpisodeId = reader_.ReadInt32();
						}
					}
					else
					{
						if (object_ == null)
						{
							object_ = new RaidMissionOccurRes();
							ProtoReader.NoteObject(object_, reader_);
						}
						object_.RaidMissionEventId = reader_.ReadInt16();
					}
				}
				else
				{
					if (object_ == null)
					{
						object_ = new RaidMissionOccurRes();
						ProtoReader.NoteObject(object_, reader_);
					}
					object_.RaidMissionSn = reader_.ReadInt64();
				}
			}
			else
			{
				if (object_ == null)
				{
					object_ = new RaidMissionOccurRes();
					ProtoReader.NoteObject(object_, reader_);
				}
				// ReadBoolean decodes the varint written by WriteBoolean, and a missing field 1
				// leaves the property as constructed.
				object_.OccurRaidMission = reader_.ReadBoolean();
			}
		}
		if (object_ == null)
		{
			object_ = new RaidMissionOccurRes();
			ProtoReader.NoteObject(object_, reader_);
		}
		return object_;
	}

	/// <summary>
	/// Writes fields 2 to 8, with zero or null values omitted except the final date, which is
	/// always written.
	/// </summary>
	private static void Write(RaidUnitedFriendData object_, ProtoWriter writer)
	{
		if (object_.GetType() != typeof(RaidUnitedFriendData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RaidUnitedFriendData), object_.GetType());
		}
		long suid = object_.Suid;
		if (suid != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(suid, writer);
		}
		string text = object_.Name;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		int level = object_.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(level, writer);
		}
		int titleId = object_.TitleId;
		if (titleId != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(titleId, writer);
		}
		int commanderId = object_.CommanderId;
		if (commanderId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(commanderId, writer);
		}
		// CommanderImageId is a short, written as an Int16 varint under field 7.
		short commanderImageId = object_.CommanderImageId;
		if (commanderImageId != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt16(commanderImageId, writer);
		}
		// LastLoginDate has no default check, so field 8 is emitted on every call, using the
		// BclHelpers DateTime encoding.
		DateTime lastLoginDate = object_.LastLoginDate;
		ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
		BclHelpers.WriteDateTime(lastLoginDate, writer);
	}
}
