/*
 * Serializes and deserializes five message types with the protobuf wire format, one pair of static
 * Write and Read methods per type. Each Write checks that the object is exactly the expected type,
 * then emits fields in ascending field-number order. Numeric and boolean fields are left out when
 * they are zero or false, while every DateTime field is always written. Each Read loops over field
 * headers until the reader reports no more, dispatches on the field number, and creates and
 * registers an instance the first time one is needed. GMBuffDiffList nests GMEventBuffData items
 * through StartSubItem/EndSubItem and the Write/Read overloads that take GMEventBuffData.
 */
using System;
using System.Collections.Generic;

using global::ProtoBuf;
using global::ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Writes GatyaSetting2 as fields 1 to 37. Because zero and false values are omitted, a reader
	/// that gets no bytes for a field leaves that property at its current value: the default of a
	/// freshly created instance, or whatever an object passed into Read already held.
	/// </summary>
	private static void Write(GatyaSetting2 obj, ProtoWriter writer)
	{
		// Only the exact type is accepted. A derived instance makes ThrowUnexpectedSubtype throw
		// instead of being silently written as the base type, which would lose whatever state the
		// derived type adds.
		if (obj.GetType() != typeof(GatyaSetting2))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GatyaSetting2), obj.GetType());
		}
		// Field 1 is a varint tag and value. For example, GatyaId 5 becomes header byte 0x08 ((1
		// << 3) | 0 for Variant) followed by 0x05. GatyaId 0 produces no bytes at all.
		int num = obj.GatyaId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		// Booleans are only written when true. A false value and an absent field read back the
		// same way, so false never appears on the wire.
		bool isReSale = obj.IsReSale;
		if (isReSale)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isReSale, writer);
		}
		bool isRealMoney = obj.IsRealMoney;
		if (isRealMoney)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isRealMoney, writer);
		}
		bool isTamahagane = obj.IsTamahagane;
		if (isTamahagane)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isTamahagane, writer);
		}
		// A short goes through WriteInt16 as a varint with the Variant wire type. It is skipped
		// when it is 0, so only nonzero costs reach the stream. Fields 8, 11, 14, 17, 20, 23 and
		// 26 follow the same pattern.
		short tamahaganeCost = obj.TamahaganeCost;
		if (tamahaganeCost != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt16(tamahaganeCost, writer);
		}
		// A byte goes out as a varint. It is skipped at 0, so any round count from 1 to 255 is
		// written. The other round fields (9, 12, 15, 18, 21, 24) behave alike.
		byte tamahaganeRound = obj.TamahaganeRound;
		if (tamahaganeRound != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteByte(tamahaganeRound, writer);
		}
		bool isTamahaganes = obj.IsTamahaganes;
		if (isTamahaganes)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isTamahaganes, writer);
		}
		short tamahaganesCost = obj.TamahaganesCost;
		if (tamahaganesCost != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt16(tamahaganesCost, writer);
		}
		byte tamahaganesRound = obj.TamahaganesRound;
		if (tamahaganesRound != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteByte(tamahaganesRound, writer);
		}
		bool isTicket = obj.IsTicket;
		if (isTicket)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isTicket, writer);
		}
		short ticketCost = obj.TicketCost;
		if (ticketCost != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteInt16(ticketCost, writer);
		}
		byte ticketRound = obj.TicketRound;
		if (ticketRound != 0)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteByte(ticketRound, writer);
		}
		bool isSSRTicket = obj.IsSSRTicket;
		if (isSSRTicket)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isSSRTicket, writer);
		}
		short sSRTicketCost = obj.SSRTicketCost;
		if (sSRTicketCost != 0)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
			ProtoWriter.WriteInt16(sSRTicketCost, writer);
		}
		byte sSRTicketRound = obj.SSRTicketRound;
		if (sSRTicketRound != 0)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
			ProtoWriter.WriteByte(sSRTicketRound, writer);
		}
		bool isFp = obj.IsFp;
		if (isFp)
		{
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isFp, writer);
		}
		short fpCost = obj.FpCost;
		if (fpCost != 0)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
			ProtoWriter.WriteInt16(fpCost, writer);
		}
		byte fpRound = obj.FpRound;
		if (fpRound != 0)
		{
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
			ProtoWriter.WriteByte(fpRound, writer);
		}
		bool isFame = obj.IsFame;
		if (isFame)
		{
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isFame, writer);
		}
		short fameCost = obj.FameCost;
		if (fameCost != 0)
		{
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
			ProtoWriter.WriteInt16(fameCost, writer);
		}
		byte fameRound = obj.FameRound;
		if (fameRound != 0)
		{
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
			ProtoWriter.WriteByte(fameRound, writer);
		}
		bool isFames = obj.IsFames;
		if (isFames)
		{
			ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isFames, writer);
		}
		short famesCost = obj.FamesCost;
		if (famesCost != 0)
		{
			ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
			ProtoWriter.WriteInt16(famesCost, writer);
		}
		byte famesRound = obj.FamesRound;
		if (famesRound != 0)
		{
			ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
			ProtoWriter.WriteByte(famesRound, writer);
		}
		// Field 25 is a boolean flag, written only when true, like the other Is* fields above.
		bool isConsiderationTamahagane = obj.IsConsiderationTamahagane;
		if (isConsiderationTamahagane)
		{
			ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isConsiderationTamahagane, writer);
		}
		short considerationTamahaganeCost = obj.ConsiderationTamahaganeCost;
		if (considerationTamahaganeCost != 0)
		{
			ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
			ProtoWriter.WriteInt16(considerationTamahaganeCost, writer);
		}
		// Unlike the fields above, the dates have no default check and are always written.
		// BclHelpers.WriteDateTime encodes the value as a nested length-delimited item, which is
		// why the header uses WireType.String. Field 27's header is (27 << 3) | 2 = 218, which
		// takes two varint bytes: 0xDA 0x01.
		DateTime startDate = obj.StartDate;
		ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
		BclHelpers.WriteDateTime(startDate, writer);
		DateTime endDate = obj.EndDate;
		ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
		BclHelpers.WriteDateTime(endDate, writer);
		// Fields 29 and 30 repeat the always-written date pattern of 27 and 28. Every
		// GatyaSetting2 message therefore carries at least these four date items, even when every
		// other property is at its default.
		DateTime unlockStartDate = obj.UnlockStartDate;
		ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
		BclHelpers.WriteDateTime(unlockStartDate, writer);
		DateTime unlockEndDate = obj.UnlockEndDate;
		ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
		BclHelpers.WriteDateTime(unlockEndDate, writer);
		// From here on, the remaining integer fields (31 to 37) go back to omitting zero values.
		int pickupImageCount = obj.PickupImageCount;
		if (pickupImageCount != 0)
		{
			ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
			ProtoWriter.WriteInt32(pickupImageCount, writer);
		}
		int cardImageCount = obj.CardImageCount;
		if (cardImageCount != 0)
		{
			ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
			ProtoWriter.WriteInt32(cardImageCount, writer);
		}
		byte gatyaType = obj.GatyaType;
		if (gatyaType != 0)
		{
			ProtoWriter.WriteFieldHeader(33, WireType.Variant, writer);
			ProtoWriter.WriteByte(gatyaType, writer);
		}
		// Target is signed and written with WriteSByte. Any nonzero value, including negative ones
		// such as -1, passes the check and is written.
		sbyte target = obj.Target;
		if (target != 0)
		{
			ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
			ProtoWriter.WriteSByte(target, writer);
		}
		int linkGatyaID = obj.LinkGatyaID;
		if (linkGatyaID != 0)
		{
			ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
			ProtoWriter.WriteInt32(linkGatyaID, writer);
		}
		int durationTime = obj.DurationTime;
		if (durationTime != 0)
		{
			ProtoWriter.WriteFieldHeader(36, WireType.Variant, writer);
			ProtoWriter.WriteInt32(durationTime, writer);
		}
		// BuyCnt is field 37, the highest number Read recognizes for this type. Adding a field
		// means adding a branch to Read's dispatch chain as well.
		short buyCnt = obj.BuyCnt;
		if (buyCnt != 0)
		{
			ProtoWriter.WriteFieldHeader(37, WireType.Variant, writer);
			ProtoWriter.WriteInt16(buyCnt, writer);
		}
	}

	/// <summary>
	/// Reads a GatyaSetting2 from the current message or sub-item. If obj is non-null, fields
	/// present in the stream overwrite its properties and absent ones keep their values, so the
	/// call merges into the existing object. If obj is null, a new instance is created as soon as
	/// the first header is read.
	/// </summary>
	private static GatyaSetting2 Read(GatyaSetting2 obj, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns a positive field number for each field and 0 once the message or
		// sub-item is exhausted, which ends the loop. The fields may arrive in any order, and a
		// repeated number simply overwrites the earlier value.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// The nested comparisons act as a switch over field numbers 1 to 37. The innermost
			// else handles any other number, and each matching branch sits at the nesting depth of
			// its number.
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (num != 10)
												{
													if (num != 11)
													{
														if (num != 12)
														{
															if (num != 13)
															{
																if (num != 14)
																{
																	if (num != 15)
																	{
																		if (num != 16)
																		{
																			if (num != 17)
																			{
																				if (num != 18)
																				{
																					if (num != 19)
																					{
																						if (num != 20)
																						{
																							if (num != 21)
																							{
																								if (num != 22)
																								{
																									if (num != 23)
																									{
																										if (num != 24)
																										{
																											if (num != 25)
																											{
																												if (num != 26)
																												{
																													if (num != 27)
																													{
																														if (num != 28)
																														{
																															if (num != 29)
																															{
																																if (num != 30)
																																{
																																	if (num != 31)
																																	{
																																		if (num != 32)
																																		{
																																			if (num != 33)
																																			{
																																				if (num != 34)
																																				{
																																					if (num != 35)
																																					{
																																						if (num != 36)
																																						{
																																							if (num != 37)
																																							{
																																								// An unrecognized field number still forces the
																																								// object into existence before SkipField consumes
																																								// the value according to its wire type. Data
																																								// carrying extra fields can therefore be read
																																								// without failing.
																																								if (obj == null)
																																								{
																																									// Every branch uses this same create-then-NoteObject
																																									// sequence. It registers the new instance with the
																																									// reader before any property is assigned, so the
																																									// first field of any kind produces the object.
																																									GatyaSetting2 gatyaSetting39 = new GatyaSetting2();
																																									ProtoReader.NoteObject(gatyaSetting39, reader);
																																									obj = gatyaSetting39;
																																								}
																																								reader.SkipField();
																																							}
																																							else
																																							{
																																								if (obj == null)
																																								{
																																									GatyaSetting2 gatyaSetting = new GatyaSetting2();
																																									ProtoReader.NoteObject(gatyaSetting, reader);
																																									obj = gatyaSetting;
																																								}
																																								// ReadInt16 parses the varint written by WriteInt16
																																								// for field 37.
																																								short buyCnt = reader.ReadInt16();
																																								obj.BuyCnt = buyCnt;
																																							}
																																						}
																																						else
																																						{
																																							if (obj == null)
																																							{
																																								GatyaSetting2 gatyaSetting2 = new GatyaSetting2();
																																								ProtoReader.NoteObject(gatyaSetting2, reader);
																																								obj = gatyaSetting2;
																																							}
																																							// Field 36 is read as a 32-bit integer, mirroring
																																							// WriteInt32 in the writer.
																																							int durationTime = reader.ReadInt32();
																																							obj.DurationTime = durationTime;
																																						}
																																					}
																																					else
																																					{
																																						if (obj == null)
																																						{
																																							GatyaSetting2 gatyaSetting3 = new GatyaSetting2();
																																							ProtoReader.NoteObject(gatyaSetting3, reader);
																																							obj = gatyaSetting3;
																																						}
																																						int linkGatyaID = reader.ReadInt32();
																																						obj.LinkGatyaID = linkGatyaID;
																																					}
																																				}
																																				else
																																				{
																																					if (obj == null)
																																					{
																																						GatyaSetting2 gatyaSetting4 = new GatyaSetting2();
																																						ProtoReader.NoteObject(gatyaSetting4, reader);
																																						obj = gatyaSetting4;
																																					}
																																					// ReadSByte mirrors WriteSByte, so a negative Target
																																					// written by Write reads back with its sign.
																																					sbyte target = reader.ReadSByte();
																																					obj.Target = target;
																																				}
																																			}
																																			else
																																			{
																																				if (obj == null)
																																				{
																																					GatyaSetting2 gatyaSetting5 = new GatyaSetting2();
																																					ProtoReader.NoteObject(gatyaSetting5, reader);
																																					obj = gatyaSetting5;
																																				}
																																				// GatyaType, field 33, is a byte varint written only
																																				// when nonzero.
																																				byte gatyaType = reader.ReadByte();
																																				obj.GatyaType = gatyaType;
																																			}
																																		}
																																		else
																																		{
																																			if (obj == null)
																																			{
																																				GatyaSetting2 gatyaSetting6 = new GatyaSetting2();
																																				ProtoReader.NoteObject(gatyaSetting6, reader);
																																				obj = gatyaSetting6;
																																			}
																																			// Field 32 is the card image count; field 31, just
																																			// below, is the pickup image count. Both are Int32
																																			// varints.
																																			int cardImageCount = reader.ReadInt32();
																																			obj.CardImageCount = cardImageCount;
																																		}
																																	}
																																	else
																																	{
																																		if (obj == null)
																																		{
																																			GatyaSetting2 gatyaSetting7 = new GatyaSetting2();
																																			ProtoReader.NoteObject(gatyaSetting7, reader);
																																			obj = gatyaSetting7;
																																		}
																																		int pickupImageCount = reader.ReadInt32();
																																		obj.PickupImageCount = pickupImageCount;
																																	}
																																}
																																else
																																{
																																	if (obj == null)
																																	{
																																		GatyaSetting2 gatyaSetting8 = new GatyaSetting2();
																																		ProtoReader.NoteObject(gatyaSetting8, reader);
																																		obj = gatyaSetting8;
																																	}
																																	// BclHelpers.ReadDateTime consumes the
																																	// length-delimited item that WriteDateTime produced
																																	// for field 30. The same call is used for fields 27
																																	// to 29.
																																	DateTime unlockEndDate = BclHelpers.ReadDateTime(reader);
																																	obj.UnlockEndDate = unlockEndDate;
																																}
																															}
																															else
																															{
																																if (obj == null)
																																{
																																	GatyaSetting2 gatyaSetting9 = new GatyaSetting2();
																																	ProtoReader.NoteObject(gatyaSetting9, reader);
																																	obj = gatyaSetting9;
																																}
																																DateTime unlockStartDate = BclHelpers.ReadDateTime(reader);
																																obj.UnlockStartDate = unlockStartDate;
																															}
																														}
																														else
																														{
																															if (obj == null)
																															{
																																GatyaSetting2 gatyaSetting10 = new GatyaSetting2();
																																ProtoReader.NoteObject(gatyaSetting10, reader);
																																obj = gatyaSetting10;
																															}
																															DateTime endDate = BclHelpers.ReadDateTime(reader);
																															obj.EndDate = endDate;
																														}
																													}
																													else
																													{
																														if (obj == null)
																														{
																															GatyaSetting2 gatyaSetting11 = new GatyaSetting2();
																															ProtoReader.NoteObject(gatyaSetting11, reader);
																															obj = gatyaSetting11;
																														}
																														DateTime startDate = BclHelpers.ReadDateTime(reader);
																														obj.StartDate = startDate;
																													}
																												}
																												else
																												{
																													if (obj == null)
																													{
																														GatyaSetting2 gatyaSetting12 = new GatyaSetting2();
																														ProtoReader.NoteObject(gatyaSetting12, reader);
																														obj = gatyaSetting12;
																													}
																													// Field 26 has a short cost but sits next to its
																													// flag, field 25. Unlike the other flag groups, it
																													// has no matching round field.
																													short considerationTamahaganeCost = reader.ReadInt16();
																													obj.ConsiderationTamahaganeCost = considerationTamahaganeCost;
																												}
																											}
																											else
																											{
																												if (obj == null)
																												{
																													GatyaSetting2 gatyaSetting13 = new GatyaSetting2();
																													ProtoReader.NoteObject(gatyaSetting13, reader);
																													obj = gatyaSetting13;
																												}
																												// Field 25 is a boolean. Write emits it only when
																												// true, so reading it normally yields true.
																												bool isConsiderationTamahagane = reader.ReadBoolean();
																												obj.IsConsiderationTamahagane = isConsiderationTamahagane;
																											}
																										}
																										else
																										{
																											if (obj == null)
																											{
																												GatyaSetting2 gatyaSetting14 = new GatyaSetting2();
																												ProtoReader.NoteObject(gatyaSetting14, reader);
																												obj = gatyaSetting14;
																											}
																											byte famesRound = reader.ReadByte();
																											obj.FamesRound = famesRound;
																										}
																									}
																									else
																									{
																										if (obj == null)
																										{
																											GatyaSetting2 gatyaSetting15 = new GatyaSetting2();
																											ProtoReader.NoteObject(gatyaSetting15, reader);
																											obj = gatyaSetting15;
																										}
																										short famesCost = reader.ReadInt16();
																										obj.FamesCost = famesCost;
																									}
																								}
																								else
																								{
																									if (obj == null)
																									{
																										GatyaSetting2 gatyaSetting16 = new GatyaSetting2();
																										ProtoReader.NoteObject(gatyaSetting16, reader);
																										obj = gatyaSetting16;
																									}
																									// Fields 22 to 24 form a flag/cost/round group, like
																									// the groups at 4 to 6, 7 to 9, 10 to 12, 13 to 15,
																									// 16 to 18 and 19 to 21.
																									bool isFames = reader.ReadBoolean();
																									obj.IsFames = isFames;
																								}
																							}
																							else
																							{
																								if (obj == null)
																								{
																									GatyaSetting2 gatyaSetting17 = new GatyaSetting2();
																									ProtoReader.NoteObject(gatyaSetting17, reader);
																									obj = gatyaSetting17;
																								}
																								byte fameRound = reader.ReadByte();
																								obj.FameRound = fameRound;
																							}
																						}
																						else
																						{
																							if (obj == null)
																							{
																								GatyaSetting2 gatyaSetting18 = new GatyaSetting2();
																								ProtoReader.NoteObject(gatyaSetting18, reader);
																								obj = gatyaSetting18;
																							}
																							short fameCost = reader.ReadInt16();
																							obj.FameCost = fameCost;
																						}
																					}
																					else
																					{
																						if (obj == null)
																						{
																							GatyaSetting2 gatyaSetting19 = new GatyaSetting2();
																							ProtoReader.NoteObject(gatyaSetting19, reader);
																							obj = gatyaSetting19;
																						}
																						bool isFame = reader.ReadBoolean();
																						obj.IsFame = isFame;
																					}
																				}
																				else
																				{
																					if (obj == null)
																					{
																						GatyaSetting2 gatyaSetting20 = new GatyaSetting2();
																						ProtoReader.NoteObject(gatyaSetting20, reader);
																						obj = gatyaSetting20;
																					}
																					byte fpRound = reader.ReadByte();
																					obj.FpRound = fpRound;
																				}
																			}
																			else
																			{
																				if (obj == null)
																				{
																					GatyaSetting2 gatyaSetting21 = new GatyaSetting2();
																					ProtoReader.NoteObject(gatyaSetting21, reader);
																					obj = gatyaSetting21;
																				}
																				// The cost fields in every group are read as Int16,
																				// matching the short properties they were written
																				// from.
																				short fpCost = reader.ReadInt16();
																				obj.FpCost = fpCost;
																			}
																		}
																		else
																		{
																			if (obj == null)
																			{
																				GatyaSetting2 gatyaSetting22 = new GatyaSetting2();
																				ProtoReader.NoteObject(gatyaSetting22, reader);
																				obj = gatyaSetting22;
																			}
																			bool isFp = reader.ReadBoolean();
																			obj.IsFp = isFp;
																		}
																	}
																	else
																	{
																		if (obj == null)
																		{
																			GatyaSetting2 gatyaSetting23 = new GatyaSetting2();
																			ProtoReader.NoteObject(gatyaSetting23, reader);
																			obj = gatyaSetting23;
																		}
																		byte sSRTicketRound = reader.ReadByte();
																		obj.SSRTicketRound = sSRTicketRound;
																	}
																}
																else
																{
																	if (obj == null)
																	{
																		GatyaSetting2 gatyaSetting24 = new GatyaSetting2();
																		ProtoReader.NoteObject(gatyaSetting24, reader);
																		obj = gatyaSetting24;
																	}
																	short sSRTicketCost = reader.ReadInt16();
																	obj.SSRTicketCost = sSRTicketCost;
																}
															}
															else
															{
																if (obj == null)
																{
																	GatyaSetting2 gatyaSetting25 = new GatyaSetting2();
																	ProtoReader.NoteObject(gatyaSetting25, reader);
																	obj = gatyaSetting25;
																}
																// Field 13 is the flag of the 13 to 15 group. Each
																// group's flag, cost and round fields are
																// independent on the wire, so any subset of them may
																// be present.
																bool isSSRTicket = reader.ReadBoolean();
																obj.IsSSRTicket = isSSRTicket;
															}
														}
														else
														{
															if (obj == null)
															{
																GatyaSetting2 gatyaSetting26 = new GatyaSetting2();
																ProtoReader.NoteObject(gatyaSetting26, reader);
																obj = gatyaSetting26;
															}
															byte ticketRound = reader.ReadByte();
															obj.TicketRound = ticketRound;
														}
													}
													else
													{
														if (obj == null)
														{
															GatyaSetting2 gatyaSetting27 = new GatyaSetting2();
															ProtoReader.NoteObject(gatyaSetting27, reader);
															obj = gatyaSetting27;
														}
														short ticketCost = reader.ReadInt16();
														obj.TicketCost = ticketCost;
													}
												}
												else
												{
													if (obj == null)
													{
														GatyaSetting2 gatyaSetting28 = new GatyaSetting2();
														ProtoReader.NoteObject(gatyaSetting28, reader);
														obj = gatyaSetting28;
													}
													bool isTicket = reader.ReadBoolean();
													obj.IsTicket = isTicket;
												}
											}
											else
											{
												if (obj == null)
												{
													GatyaSetting2 gatyaSetting29 = new GatyaSetting2();
													ProtoReader.NoteObject(gatyaSetting29, reader);
													obj = gatyaSetting29;
												}
												byte tamahaganesRound = reader.ReadByte();
												obj.TamahaganesRound = tamahaganesRound;
											}
										}
										else
										{
											if (obj == null)
											{
												GatyaSetting2 gatyaSetting30 = new GatyaSetting2();
												ProtoReader.NoteObject(gatyaSetting30, reader);
												obj = gatyaSetting30;
											}
											short tamahaganesCost = reader.ReadInt16();
											obj.TamahaganesCost = tamahaganesCost;
										}
									}
									else
									{
										if (obj == null)
										{
											GatyaSetting2 gatyaSetting31 = new GatyaSetting2();
											ProtoReader.NoteObject(gatyaSetting31, reader);
											obj = gatyaSetting31;
										}
										// Field 7 starts the second group, whose property names
										// differ from the 4 to 6 group only by a trailing s.
										bool isTamahaganes = reader.ReadBoolean();
										obj.IsTamahaganes = isTamahaganes;
									}
								}
								else
								{
									if (obj == null)
									{
										GatyaSetting2 gatyaSetting32 = new GatyaSetting2();
										ProtoReader.NoteObject(gatyaSetting32, reader);
										obj = gatyaSetting32;
									}
									byte tamahaganeRound = reader.ReadByte();
									obj.TamahaganeRound = tamahaganeRound;
								}
							}
							else
							{
								if (obj == null)
								{
									GatyaSetting2 gatyaSetting33 = new GatyaSetting2();
									ProtoReader.NoteObject(gatyaSetting33, reader);
									obj = gatyaSetting33;
								}
								short tamahaganeCost = reader.ReadInt16();
								obj.TamahaganeCost = tamahaganeCost;
							}
						}
						else
						{
							if (obj == null)
							{
								GatyaSetting2 gatyaSetting34 = new GatyaSetting2();
								ProtoReader.NoteObject(gatyaSetting34, reader);
								obj = gatyaSetting34;
							}
							// Field 4 starts the first flag/cost/round group, fields 4 to 6.
							bool isTamahagane = reader.ReadBoolean();
							obj.IsTamahagane = isTamahagane;
						}
					}
					else
					{
						if (obj == null)
						{
							GatyaSetting2 gatyaSetting35 = new GatyaSetting2();
							ProtoReader.NoteObject(gatyaSetting35, reader);
							obj = gatyaSetting35;
						}
						bool isRealMoney = reader.ReadBoolean();
						obj.IsRealMoney = isRealMoney;
					}
				}
				else
				{
					if (obj == null)
					{
						GatyaSetting2 gatyaSetting36 = new GatyaSetting2();
						ProtoReader.NoteObject(gatyaSetting36, reader);
						obj = gatyaSetting36;
					}
					// Field 2 is a boolean read with ReadBoolean. Its absence leaves IsReSale
					// unchanged.
					bool isReSale = reader.ReadBoolean();
					obj.IsReSale = isReSale;
				}
			}
			else
			{
				if (obj == null)
				{
					GatyaSetting2 gatyaSetting37 = new GatyaSetting2();
					ProtoReader.NoteObject(gatyaSetting37, reader);
					obj = gatyaSetting37;
				}
				// Field 1, the id, lands here. For example, header 0x08 followed by 0x05 yields
				// num 1 and sets GatyaId to 5.
				int gatyaId = reader.ReadInt32();
				obj.GatyaId = gatyaId;
			}
		}
		// When the stream holds no fields at all (an empty message), the loop never runs. This
		// creates an instance so the caller never receives null.
		if (obj == null)
		{
			GatyaSetting2 gatyaSetting38 = new GatyaSetting2();
			ProtoReader.NoteObject(gatyaSetting38, reader);
			obj = gatyaSetting38;
		}
		return obj;
	}

	/// <summary>
	/// GatyaSettingServer has no serialized fields. After the exact-type check nothing is written,
	/// so a round trip always yields an instance in its default state.
	/// </summary>
	private static void Write(GatyaSettingServer obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GatyaSettingServer))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GatyaSettingServer), obj.GetType());
		}
	}

	/// <summary>
	/// Reads GatyaSettingServer by skipping every field it meets. The only effect is creating or
	/// reusing the instance, which is returned non-null even for an empty message.
	/// </summary>
	private static GatyaSettingServer Read(GatyaSettingServer obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// The instance is created on the first header before that field is discarded, matching
			// the lazy-creation pattern used by the other Read methods.
			if (obj == null)
			{
				GatyaSettingServer gatyaSettingServer = new GatyaSettingServer();
				ProtoReader.NoteObject(gatyaSettingServer, reader);
				obj = gatyaSettingServer;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			GatyaSettingServer gatyaSettingServer2 = new GatyaSettingServer();
			ProtoReader.NoteObject(gatyaSettingServer2, reader);
			obj = gatyaSettingServer2;
		}
		return obj;
	}

	/// <summary>
	/// Writes GatyaUnlockFlag as four fields. The id, SSR count and buy count are omitted at 0,
	/// while ExpireDate is always written as a nested date item.
	/// </summary>
	private static void Write(GatyaUnlockFlag obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GatyaUnlockFlag))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GatyaUnlockFlag), obj.GetType());
		}
		int num = obj.GatyaId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		// ExpireDate has no default check, so even an unset DateTime produces field 2 in every
		// message.
		DateTime expireDate = obj.ExpireDate;
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
		BclHelpers.WriteDateTime(expireDate, writer);
		int sSRCount = obj.SSRCount;
		if (sSRCount != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(sSRCount, writer);
		}
		int buyCount = obj.BuyCount;
		if (buyCount != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(buyCount, writer);
		}
	}

	/// <summary>
	/// Reads GatyaUnlockFlag with the same lazy creation and merge behavior as the GatyaSetting2
	/// reader. Fields 1 to 4 are recognized and every other number is skipped.
	/// </summary>
	private static GatyaUnlockFlag Read(GatyaUnlockFlag obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							// An unknown field number is skipped, but it still triggers creation
							// of the object first.
							if (obj == null)
							{
								GatyaUnlockFlag gatyaUnlockFlag6 = new GatyaUnlockFlag();
								ProtoReader.NoteObject(gatyaUnlockFlag6, reader);
								obj = gatyaUnlockFlag6;
							}
							reader.SkipField();
						}
						else
						{
							if (obj == null)
							{
								GatyaUnlockFlag gatyaUnlockFlag = new GatyaUnlockFlag();
								ProtoReader.NoteObject(gatyaUnlockFlag, reader);
								obj = gatyaUnlockFlag;
							}
							// Field 4, the buy count, is a 32-bit varint. An absent field leaves
							// BuyCount at its prior value.
							int buyCount = reader.ReadInt32();
							obj.BuyCount = buyCount;
						}
					}
					else
					{
						if (obj == null)
						{
							GatyaUnlockFlag gatyaUnlockFlag2 = new GatyaUnlockFlag();
							ProtoReader.NoteObject(gatyaUnlockFlag2, reader);
							obj = gatyaUnlockFlag2;
						}
						int sSRCount = reader.ReadInt32();
						obj.SSRCount = sSRCount;
					}
				}
				else
				{
					if (obj == null)
					{
						GatyaUnlockFlag gatyaUnlockFlag3 = new GatyaUnlockFlag();
						ProtoReader.NoteObject(gatyaUnlockFlag3, reader);
						obj = gatyaUnlockFlag3;
					}
					// Field 2 is read with BclHelpers.ReadDateTime, matching the WriteDateTime
					// call in the writer.
					DateTime expireDate = BclHelpers.ReadDateTime(reader);
					obj.ExpireDate = expireDate;
				}
			}
			else
			{
				if (obj == null)
				{
					GatyaUnlockFlag gatyaUnlockFlag4 = new GatyaUnlockFlag();
					ProtoReader.NoteObject(gatyaUnlockFlag4, reader);
					obj = gatyaUnlockFlag4;
				}
				int gatyaId = reader.ReadInt32();
				obj.GatyaId = gatyaId;
			}
		}
		// An empty message still yields a fresh, registered GatyaUnlockFlag rather than null.
		if (obj == null)
		{
			GatyaUnlockFlag gatyaUnlockFlag5 = new GatyaUnlockFlag();
			ProtoReader.NoteObject(gatyaUnlockFlag5, reader);
			obj = gatyaUnlockFlag5;
		}
		return obj;
	}

	/// <summary>
	/// Writes GlobalNoticeData: a long serial number (omitted at 0), the contents string (omitted
	/// only when null), and an update date that is always written.
	/// </summary>
	private static void Write(GlobalNoticeData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GlobalNoticeData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GlobalNoticeData), obj.GetType());
		}
		// The long is checked against 0L and written with WriteInt64 as a varint.
		long noticeSn = obj.NoticeSn;
		if (noticeSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(noticeSn, writer);
		}
		string contents = obj.Contents;
		// Only null suppresses field 2. An empty string is non-null, so it is still written as a
		// zero-length string field.
		if (contents != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(contents, writer);
		}
		DateTime updateDate = obj.UpdateDate;
		ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
		BclHelpers.WriteDateTime(updateDate, writer);
	}

	/// <summary>
	/// Reads GlobalNoticeData, recognizing fields 1 to 3. The passed-in object is updated in place,
	/// or a new one is created lazily.
	/// </summary>
	private static GlobalNoticeData Read(GlobalNoticeData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (obj == null)
						{
							GlobalNoticeData globalNoticeData5 = new GlobalNoticeData();
							ProtoReader.NoteObject(globalNoticeData5, reader);
							obj = globalNoticeData5;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							GlobalNoticeData globalNoticeData = new GlobalNoticeData();
							ProtoReader.NoteObject(globalNoticeData, reader);
							obj = globalNoticeData;
						}
						DateTime updateDate = BclHelpers.ReadDateTime(reader);
						obj.UpdateDate = updateDate;
					}
				}
				else
				{
					if (obj == null)
					{
						GlobalNoticeData globalNoticeData2 = new GlobalNoticeData();
						ProtoReader.NoteObject(globalNoticeData2, reader);
						obj = globalNoticeData2;
					}
					// The null check means Contents is only assigned a string the reader actually
					// returned; otherwise the property keeps its previous value.
					string text = reader.ReadString();
					if (text != null)
					{
						obj.Contents = text;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					GlobalNoticeData globalNoticeData3 = new GlobalNoticeData();
					ProtoReader.NoteObject(globalNoticeData3, reader);
					obj = globalNoticeData3;
				}
				// Field 1 is read as Int64, mirroring WriteInt64 in the writer.
				long noticeSn = reader.ReadInt64();
				obj.NoticeSn = noticeSn;
			}
		}
		// With no fields in the stream, this creates the empty instance that is returned.
		if (obj == null)
		{
			GlobalNoticeData globalNoticeData4 = new GlobalNoticeData();
			ProtoReader.NoteObject(globalNoticeData4, reader);
			obj = globalNoticeData4;
		}
		return obj;
	}

	/// <summary>
	/// Writes GMBuffList as repeated field 1, one length-delimited sub-item per element and not
	/// packed. A null list writes nothing, and so does an empty list, so the reader cannot tell
	/// them apart and leaves GMBuffList as it was.
	/// </summary>
	private static void Write(GMBuffDiffList obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GMBuffDiffList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GMBuffDiffList), obj.GetType());
		}
		List<GMEventBuffData> gMBuffList = obj.GMBuffList;
		if (gMBuffList != null)
		{
			List<GMEventBuffData> list = gMBuffList;
			foreach (GMEventBuffData gMEventBuffData in list)
			{
				// The header is written once per element. For example, three elements produce
				// three field-1 headers, each followed by its own nested item.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem opens a length-delimited item and returns a token. EndSubItem must
				// receive that same token after the element's fields are written, so the length
				// can be completed. The two calls must stay balanced around the nested Write.
				SubItemToken token = ProtoWriter.StartSubItem(gMEventBuffData, writer);
				Write(gMEventBuffData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads GMBuffDiffList, appending every field-1 sub-item to GMBuffList and skipping any other
	/// field number.
	/// </summary>
	private static GMBuffDiffList Read(GMBuffDiffList obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// Any number other than 1 is skipped after the object is created, the same way the
			// other readers handle unknown fields.
			if (num != 1)
			{
				if (obj == null)
				{
					GMBuffDiffList gMBuffDiffList = new GMBuffDiffList();
					ProtoReader.NoteObject(gMBuffDiffList, reader);
					obj = gMBuffDiffList;
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					GMBuffDiffList gMBuffDiffList2 = new GMBuffDiffList();
					ProtoReader.NoteObject(gMBuffDiffList2, reader);
					obj = gMBuffDiffList2;
				}
				// list2 keeps the original reference. Comparing it later with list shows whether a
				// new list had to be allocated here.
				List<GMEventBuffData> list = obj.GMBuffList;
				List<GMEventBuffData> list2 = list;
				// A new list is allocated only when the property is null. An existing list is
				// appended to in place, so items already present in a passed-in object are kept.
				if (list == null)
				{
					list = new List<GMEventBuffData>();
				}
				// The field number is captured so that TryReadFieldHeader can take consecutive
				// field-1 headers inside the do/while. A header with a different number is not
				// consumed and is left for the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<GMEventBuffData> list3 = list;
					// Each element is a nested length-delimited item. StartSubItem limits the
					// reader to it, and EndSubItem, given the same token, returns to the enclosing
					// message.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null makes the element reader create a fresh GMEventBuffData for
					// every item instead of merging into an existing one.
					GMEventBuffData item = Read((GMEventBuffData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list3.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The list is assigned back only when it was newly allocated. If obj.GMBuffList
				// was null and three items arrive, list2 (null) differs from list, so the new list
				// of 3 is stored. If the existing list already held 2 items, it now holds 5 and no
				// assignment is needed.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					// A later, non-adjacent run of field 1 reaches this branch again. Because
					// GMBuffList is non-null by then, its items are appended to the same list.
					obj.GMBuffList = list2;
				}
			}
		}
		// A message with no fields yields a new GMBuffDiffList whose GMBuffList is left untouched
		// by the reader.
		if (obj == null)
		{
			GMBuffDiffList gMBuffDiffList3 = new GMBuffDiffList();
			ProtoReader.NoteObject(gMBuffDiffList3, reader);
			obj = gMBuffDiffList3;
		}
		return obj;
	}
}
