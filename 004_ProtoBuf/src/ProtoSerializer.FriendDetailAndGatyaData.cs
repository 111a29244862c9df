/*
 * Hand-coded protobuf-net serializers for six message types, each with a Write that emits
 * non-default values under fixed field tags and a Read that rebuilds an instance from a tag
 * stream. Write checks the exact runtime type, then writes each field as a header followed by its
 * value, in ascending tag order. Read loops over field headers until the message ends, creates the
 * target lazily and registers it with NoteObject, assigns known tags and skips unknown ones.
 * FriendDetailData embeds three FriendUnitData values as length-delimited sub-messages, so its
 * Write and Read call the FriendUnitData overloads between StartSubItem and EndSubItem.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Writes tags 1 to 14 and then 34 and 35, leaving 15 to 33 unused; the reader's tag checks
	/// must match these numbers exactly.
	/// </summary>
	private static void Write(FriendDetailData obj, ProtoWriter writer)
	{
		// Only the exact type is accepted, because a subclass's extra members would be silently
		// dropped; ThrowUnexpectedSubtype raises instead.
		if (obj.GetType() != typeof(FriendDetailData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FriendDetailData), obj.GetType());
		}
		long suid = obj.Suid;
		// A zero Suid is omitted, and Read then leaves the property untouched, so if the
		// constructor sets another default, a written zero comes back as that default.
		if (suid != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(suid, writer);
		}
		string name = obj.Name;
		// A null Name writes nothing, while an empty string is still written as a zero-length
		// value, so the two cases stay distinguishable on the wire.
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		int level = obj.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(level, writer);
		}
		int topPartsId = obj.TopPartsId;
		if (topPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(topPartsId, writer);
		}
		byte topTexture = obj.TopTexture;
		if (topTexture != 0)
		{
			// A byte goes out as a varint; the header here is (5 << 3) | 0 = 40, and a value of
			// 200 takes two bytes because it exceeds 127.
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteByte(topTexture, writer);
		}
		int weaponPartsId = obj.WeaponPartsId;
		if (weaponPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(weaponPartsId, writer);
		}
		byte weaponTexture = obj.WeaponTexture;
		if (weaponTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteByte(weaponTexture, writer);
		}
		int legPartsId = obj.LegPartsId;
		if (legPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(legPartsId, writer);
		}
		byte legTexture = obj.LegTexture;
		if (legTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteByte(legTexture, writer);
		}
		int setPartsId = obj.SetPartsId;
		if (setPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(setPartsId, writer);
		}
		byte setTexture = obj.SetTexture;
		if (setTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteByte(setTexture, writer);
		}
		FriendUnitData commander = obj.Commander;
		if (commander != null)
		{
			// Tag 12 with WireType.String gives header (12 << 3) | 2 = 98; StartSubItem reserves
			// the length prefix and EndSubItem fills it in after the nested Write, so the token
			// must be closed in this order.
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(commander, writer);
			ProtoSerializer.Write(commander, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		FriendUnitData attacker = obj.Attacker;
		if (attacker != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(attacker, writer);
			ProtoSerializer.Write(attacker, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		FriendUnitData driver = obj.Driver;
		if (driver != null)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(driver, writer);
			ProtoSerializer.Write(driver, writer);
			ProtoWriter.EndSubItem(token3, writer);
		}
		// Tag 34 needs a two-byte header: (34 << 3) | 0 = 272, encoded as 0x90 0x02.
		int skillId = obj.SkillId1;
		if (skillId != 0)
		{
			ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
			ProtoWriter.WriteInt32(skillId, writer);
		}
		int skillId2 = obj.SkillId2;
		if (skillId2 != 0)
		{
			ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
			ProtoWriter.WriteInt32(skillId2, writer);
		}
	}

	/// <summary>
	/// obj may be null on entry, in which case an instance is made on the first field or at the
	/// end; otherwise the stream's values are merged into the given object.
	/// </summary>
	private static FriendDetailData Read(FriendDetailData obj, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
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
																	if (field != 34)
																	{
																		if (field != 35)
																		{
																			// Any tag not listed here is skipped so that data
																			// with extra fields still loads; an instance is
																			// still created, so the result is non-null.
																			if (obj == null)
																			{
																				FriendDetailData instance = new FriendDetailData();
																				// NoteObject registers the new instance with the
																				// reader as soon as it exists, before any of its
																				// fields are filled in.
																				ProtoReader.NoteObject(instance, reader);
																				obj = instance;
																			}
																			reader.SkipField();
																		}
																		else
																		{
																			if (obj == null)
																			{
																				FriendDetailData instance = new FriendDetailData();
																				ProtoReader.NoteObject(instance, reader);
																				obj = instance;
																			}
																			// If tag 35 appears more than once, each read
																			// overwrites the last, so the final occurrence wins.
																			int skillId2 = reader.ReadInt32();
																			obj.SkillId2 = skillId2;
																		}
																	}
																	else
																	{
																		if (obj == null)
																		{
																			FriendDetailData instance = new FriendDetailData();
																			ProtoReader.NoteObject(instance, reader);
																			obj = instance;
																		}
																		int skillId = reader.ReadInt32();
																		obj.SkillId1 = skillId;
																	}
																}
																else
																{
																	if (obj == null)
																	{
																		FriendDetailData instance = new FriendDetailData();
																		ProtoReader.NoteObject(instance, reader);
																		obj = instance;
																	}
																	// The current Driver is passed to the nested Read so
																	// its fields are merged into the existing object; if
																	// Driver is null, the nested Read creates a new one.
																	SubItemToken token = ProtoReader.StartSubItem(reader);
																	FriendUnitData value = ProtoSerializer.Read(obj.Driver, reader);
																	ProtoReader.EndSubItem(token, reader);
																	// The nested Read returns its own instance even for
																	// an empty sub-message, so this check only guards
																	// the assignment.
																	if (value != null)
																	{
																		obj.Driver = value;
																	}
																}
															}
															else
															{
																if (obj == null)
																{
																	FriendDetailData instance = new FriendDetailData();
																	ProtoReader.NoteObject(instance, reader);
																	obj = instance;
																}
																SubItemToken token = ProtoReader.StartSubItem(reader);
																// Same merge pattern as Driver: an Attacker already
																// present on obj is updated in place by the nested
																// Read.
																FriendUnitData value2 = ProtoSerializer.Read(obj.Attacker, reader);
																ProtoReader.EndSubItem(token, reader);
																if (value2 != null)
																{
																	obj.Attacker = value2;
																}
															}
														}
														else
														{
															if (obj == null)
															{
																FriendDetailData instance = new FriendDetailData();
																ProtoReader.NoteObject(instance, reader);
																obj = instance;
															}
															SubItemToken token = ProtoReader.StartSubItem(reader);
															// Commander is merged the same way; a repeated tag
															// 12 merges into the object produced by the earlier
															// occurrence instead of replacing it.
															FriendUnitData value3 = ProtoSerializer.Read(obj.Commander, reader);
															ProtoReader.EndSubItem(token, reader);
															if (value3 != null)
															{
																obj.Commander = value3;
															}
														}
													}
													else
													{
														if (obj == null)
														{
															FriendDetailData instance = new FriendDetailData();
															ProtoReader.NoteObject(instance, reader);
															obj = instance;
														}
														byte setTexture = reader.ReadByte();
														obj.SetTexture = setTexture;
													}
												}
												else
												{
													if (obj == null)
													{
														FriendDetailData instance = new FriendDetailData();
														ProtoReader.NoteObject(instance, reader);
														obj = instance;
													}
													int setPartsId = reader.ReadInt32();
													obj.SetPartsId = setPartsId;
												}
											}
											else
											{
												if (obj == null)
												{
													FriendDetailData instance = new FriendDetailData();
													ProtoReader.NoteObject(instance, reader);
													obj = instance;
												}
												byte legTexture = reader.ReadByte();
												obj.LegTexture = legTexture;
											}
										}
										else
										{
											if (obj == null)
											{
												FriendDetailData instance = new FriendDetailData();
												ProtoReader.NoteObject(instance, reader);
												obj = instance;
											}
											int legPartsId = reader.ReadInt32();
											obj.LegPartsId = legPartsId;
										}
									}
									else
									{
										if (obj == null)
										{
											FriendDetailData instance = new FriendDetailData();
											ProtoReader.NoteObject(instance, reader);
											obj = instance;
										}
										byte weaponTexture = reader.ReadByte();
										obj.WeaponTexture = weaponTexture;
									}
								}
								else
								{
									if (obj == null)
									{
										FriendDetailData instance = new FriendDetailData();
										ProtoReader.NoteObject(instance, reader);
										obj = instance;
									}
									int weaponPartsId = reader.ReadInt32();
									obj.WeaponPartsId = weaponPartsId;
								}
							}
							else
							{
								if (obj == null)
								{
									FriendDetailData instance = new FriendDetailData();
									ProtoReader.NoteObject(instance, reader);
									obj = instance;
								}
								byte topTexture = reader.ReadByte();
								obj.TopTexture = topTexture;
							}
						}
						else
						{
							if (obj == null)
							{
								FriendDetailData instance = new FriendDetailData();
								ProtoReader.NoteObject(instance, reader);
								obj = instance;
							}
							int topPartsId = reader.ReadInt32();
							obj.TopPartsId = topPartsId;
						}
					}
					else
					{
						if (obj == null)
						{
							FriendDetailData instance = new FriendDetailData();
							ProtoReader.NoteObject(instance, reader);
							obj = instance;
						}
						int level = reader.ReadInt32();
						obj.Level = level;
					}
				}
				else
				{
					if (obj == null)
					{
						FriendDetailData instance = new FriendDetailData();
						ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					string name = reader.ReadString();
					// A null result leaves any existing Name in place.
					if (name != null)
					{
						obj.Name = name;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					FriendDetailData instance = new FriendDetailData();
					ProtoReader.NoteObject(instance, reader);
					obj = instance;
				}
				long suid = reader.ReadInt64();
				obj.Suid = suid;
			}
		}
		// When the stream holds no fields at all, this still produces a fresh, registered
		// instance, so Read does not return null.
		if (obj == null)
		{
			FriendDetailData instance = new FriendDetailData();
			ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Two fields: a flag under tag 1 and an int under tag 2.
	/// </summary>
	private static void Write(FriendFameData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(FriendFameData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FriendFameData), obj.GetType());
		}
		bool checkGetFame = obj.CheckGetFame;
		// Only true is written; false is the protobuf default and is left off the wire.
		if (checkGetFame)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(checkGetFame, writer);
		}
		int fame = obj.Fame;
		if (fame != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(fame, writer);
		}
	}

	/// <summary>
	/// Same lazy-create-and-dispatch pattern as FriendDetailData, with only tags 1 and 2
	/// recognised.
	/// </summary>
	private static FriendFameData Read(FriendFameData obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (obj == null)
					{
						FriendFameData instance = new FriendFameData();
						ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					// Unknown tags are consumed by SkipField so the next header read starts at the
					// right position.
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						FriendFameData instance = new FriendFameData();
						ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					int fame = reader.ReadInt32();
					obj.Fame = fame;
				}
			}
			else
			{
				if (obj == null)
				{
					FriendFameData instance = new FriendFameData();
					ProtoReader.NoteObject(instance, reader);
					obj = instance;
				}
				bool checkGetFame = reader.ReadBoolean();
				obj.CheckGetFame = checkGetFame;
			}
		}
		if (obj == null)
		{
			FriendFameData instance = new FriendFameData();
			ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Writes the unit record that FriendDetailData nests under tags 12 to 14; within the sub-item
	/// it uses its own tags 1 to 8.
	/// </summary>
	private static void Write(FriendUnitData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(FriendUnitData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FriendUnitData), obj.GetType());
		}
		int unitId = obj.UnitId;
		if (unitId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(unitId, writer);
		}
		int level = obj.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(level, writer);
		}
		sbyte levelRaise = obj.LevelRaise;
		// LevelRaise is signed; only zero is skipped, so negative values are written.
		if (levelRaise != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteSByte(levelRaise, writer);
		}
		short imageId = obj.ImageId;
		// ImageId is a short on both sides: Write uses WriteInt16 and Read uses ReadInt16.
		if (imageId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt16(imageId, writer);
		}
		int perkId1 = obj.PerkId1;
		if (perkId1 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(perkId1, writer);
		}
		int perkId2 = obj.PerkId2;
		if (perkId2 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(perkId2, writer);
		}
		int perkId3 = obj.PerkId3;
		if (perkId3 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(perkId3, writer);
		}
		short friendShipPoint = obj.FriendShipPoint;
		if (friendShipPoint != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt16(friendShipPoint, writer);
		}
	}

	/// <summary>
	/// Called directly for top-level data and by the FriendDetailData reader inside a sub-item,
	/// where the end of the sub-item makes ReadFieldHeader return 0.
	/// </summary>
	private static FriendUnitData Read(FriendUnitData obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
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
											if (obj == null)
											{
												FriendUnitData instance = new FriendUnitData();
												ProtoReader.NoteObject(instance, reader);
												obj = instance;
											}
											// Unrecognised tags are skipped, keeping the reader
											// aligned with the stream.
											reader.SkipField();
										}
										else
										{
											if (obj == null)
											{
												FriendUnitData instance = new FriendUnitData();
												ProtoReader.NoteObject(instance, reader);
												obj = instance;
											}
											// Tag 8 is read back as a short, matching WriteInt16
											// in Write.
											short friendShipPoint = reader.ReadInt16();
											obj.FriendShipPoint = friendShipPoint;
										}
									}
									else
									{
										if (obj == null)
										{
											FriendUnitData instance = new FriendUnitData();
											ProtoReader.NoteObject(instance, reader);
											obj = instance;
										}
										int perkId3 = reader.ReadInt32();
										obj.PerkId3 = perkId3;
									}
								}
								else
								{
									if (obj == null)
									{
										FriendUnitData instance = new FriendUnitData();
										ProtoReader.NoteObject(instance, reader);
										obj = instance;
									}
									int perkId2 = reader.ReadInt32();
									obj.PerkId2 = perkId2;
								}
							}
							else
							{
								if (obj == null)
								{
									FriendUnitData instance = new FriendUnitData();
									ProtoReader.NoteObject(instance, reader);
									obj = instance;
								}
								int perkId1 = reader.ReadInt32();
								obj.PerkId1 = perkId1;
							}
						}
						else
						{
							if (obj == null)
							{
								FriendUnitData instance = new FriendUnitData();
								ProtoReader.NoteObject(instance, reader);
								obj = instance;
							}
							short imageId = reader.ReadInt16();
							obj.ImageId = imageId;
						}
					}
					else
					{
						if (obj == null)
						{
							FriendUnitData instance = new FriendUnitData();
							ProtoReader.NoteObject(instance, reader);
							obj = instance;
						}
						sbyte levelRaise = reader.ReadSByte();
						obj.LevelRaise = levelRaise;
					}
				}
				else
				{
					if (obj == null)
					{
						FriendUnitData instance = new FriendUnitData();
						ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					int level = reader.ReadInt32();
					obj.Level = level;
				}
			}
			else
			{
				if (obj == null)
				{
					FriendUnitData instance = new FriendUnitData();
					ProtoReader.NoteObject(instance, reader);
					obj = instance;
				}
				int unitId = reader.ReadInt32();
				obj.UnitId = unitId;
			}
		}
		if (obj == null)
		{
			FriendUnitData instance = new FriendUnitData();
			ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Tags start at 2; tag 1 is neither written here nor recognised by Read, so the reader skips
	/// it.
	/// </summary>
	private static void Write(FuelData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(FuelData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FuelData), obj.GetType());
		}
		short restFuel = obj.RestFuel;
		if (restFuel != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt16(restFuel, writer);
		}
		short maxFuel = obj.MaxFuel;
		if (maxFuel != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt16(maxFuel, writer);
		}
		// Unlike the other fields, FuelDate has no default check and is written every time, even
		// when it holds DateTime's default value.
		DateTime fuelDate = obj.FuelDate;
		ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
		// BclHelpers encodes the DateTime as a nested length-delimited value, which is why the
		// header uses WireType.String.
		BclHelpers.WriteDateTime(fuelDate, writer);
	}

	/// <summary>
	/// Recognises tags 2, 3 and 4 only; anything else, including tag 1, is skipped.
	/// </summary>
	private static FuelData Read(FuelData obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 2)
			{
				if (field != 3)
				{
					if (field != 4)
					{
						if (obj == null)
						{
							FuelData instance = new FuelData();
							ProtoReader.NoteObject(instance, reader);
							obj = instance;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							FuelData instance = new FuelData();
							ProtoReader.NoteObject(instance, reader);
							obj = instance;
						}
						// ReadDateTime consumes the nested value that WriteDateTime produced under
						// tag 4.
						DateTime fuelDate = BclHelpers.ReadDateTime(reader);
						obj.FuelDate = fuelDate;
					}
				}
				else
				{
					if (obj == null)
					{
						FuelData instance = new FuelData();
						ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					short maxFuel = reader.ReadInt16();
					obj.MaxFuel = maxFuel;
				}
			}
			else
			{
				if (obj == null)
				{
					FuelData instance = new FuelData();
					ProtoReader.NoteObject(instance, reader);
					obj = instance;
				}
				short restFuel = reader.ReadInt16();
				obj.RestFuel = restFuel;
			}
		}
		if (obj == null)
		{
			FuelData instance = new FuelData();
			ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// All four floats use WireType.Fixed32, so each takes exactly four bytes after its header; for
	/// tag 1 the header is (1 &lt;&lt; 3) | 5 = 13.
	/// </summary>
	private static void Write(GainProbability obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GainProbability))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GainProbability), obj.GetType());
		}
		float uR = obj.UR;
		// The comparison treats -0f as equal to 0f, so negative zero is omitted too; NaN is not
		// equal to zero and is written.
		if (uR != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(uR, writer);
		}
		float sSR = obj.SSR;
		if (sSR != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(sSR, writer);
		}
		float sR = obj.SR;
		if (sR != 0f)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(sR, writer);
		}
		float r = obj.R;
		if (r != 0f)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(r, writer);
		}
	}

	/// <summary>
	/// Reads four fixed-width floats under tags 1 to 4; a missing tag leaves that property
	/// untouched.
	/// </summary>
	private static GainProbability Read(GainProbability obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (obj == null)
							{
								GainProbability instance = new GainProbability();
								ProtoReader.NoteObject(instance, reader);
								obj = instance;
							}
							reader.SkipField();
						}
						else
						{
							if (obj == null)
							{
								GainProbability instance = new GainProbability();
								ProtoReader.NoteObject(instance, reader);
								obj = instance;
							}
							// ReadSingle reads the four-byte value written by WriteSingle under
							// the Fixed32 wire type.
							float r = reader.ReadSingle();
							obj.R = r;
						}
					}
					else
					{
						if (obj == null)
						{
							GainProbability instance = new GainProbability();
							ProtoReader.NoteObject(instance, reader);
							obj = instance;
						}
						float sR = reader.ReadSingle();
						obj.SR = sR;
					}
				}
				else
				{
					if (obj == null)
					{
						GainProbability instance = new GainProbability();
						ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					float sSR = reader.ReadSingle();
					obj.SSR = sSR;
				}
			}
			else
			{
				if (obj == null)
				{
					GainProbability instance = new GainProbability();
					ProtoReader.NoteObject(instance, reader);
					obj = instance;
				}
				float uR = reader.ReadSingle();
				obj.UR = uR;
			}
		}
		if (obj == null)
		{
			GainProbability instance = new GainProbability();
			ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// gatyaId is read and written under tag 1 and SSRCount under tag 2; both are left out when
	/// zero.
	/// </summary>
	private static void Write(GatyaDetailData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GatyaDetailData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GatyaDetailData), obj.GetType());
		}
		int gatyaId = obj.gatyaId;
		if (gatyaId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(gatyaId, writer);
		}
		byte sSRCount = obj.SSRCount;
		// SSRCount is a byte, so only 0 to 255 can be stored; it travels as a varint.
		if (sSRCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(sSRCount, writer);
		}
	}

	/// <summary>
	/// Same shape as the other readers: lazy creation on the first field, tags 1 and 2 assigned,
	/// others skipped.
	/// </summary>
	private static GatyaDetailData Read(GatyaDetailData obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (obj == null)
					{
						GatyaDetailData instance = new GatyaDetailData();
						ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						GatyaDetailData instance = new GatyaDetailData();
						ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					// ReadByte reads back the byte that Write emitted for tag 2.
					byte sSRCount = reader.ReadByte();
					obj.SSRCount = sSRCount;
				}
			}
			else
			{
				if (obj == null)
				{
					GatyaDetailData instance = new GatyaDetailData();
					ProtoReader.NoteObject(instance, reader);
					obj = instance;
				}
				int gatyaId = reader.ReadInt32();
				obj.gatyaId = gatyaId;
			}
		}
		// An empty message still produces a registered instance here, matching the other readers.
		if (obj == null)
		{
			GatyaDetailData instance = new GatyaDetailData();
			ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}
}
