/*
 * Hand-written protobuf-net serialization for several mission request and response messages, as
 * static Read and Write overloads on the ProtoSerializer type model. Each writer checks the
 * runtime type and emits non-default fields in ascending field-number order. Nested objects and
 * list elements are written as length-delimited sub-items through the matching Write overload.
 * Each reader loops over field headers and dispatches on the field number, creating and
 * registering its target only when the first field arrives. It skips unknown fields and returns a
 * fresh instance when the input is empty. Two base request and response types carry a raid
 * subtype, nested under a high field number that the base writer emits before its own fields.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Decodes fields 8 through 22 of UpdateSpecialMissionRes into obj, or into a new instance when
	/// obj is null, and returns it. When obj is passed in, its current values are merged: scalar
	/// fields are overwritten and list fields are appended to.
	/// </summary>
	private static UpdateSpecialMissionRes Read(UpdateSpecialMissionRes obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. Each pass handles one header, or one run of equal headers for the list fields.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			// The nested tests map field numbers as follows: 8 ResultGainItem, 9 ResultPlayerData,
			// 10 ResultUnits, 11 CharacterExpUp, 12 PlayerExpUp, 13 MaterialUp, 14 GainMaterial,
			// 15 RestFuel, 16 MaxFuel, 17 NextCharge, 18 UnitSlot, 19 PartsSlot, 20
			// OccurMaterialFever, 21 RewardObject and 22 Rank. Any other number, including 1 to 7,
			// falls through to the innermost branch.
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
											if (field != 16)
											{
												if (field != 17)
												{
													if (field != 18)
													{
														if (field != 19)
														{
															if (field != 20)
															{
																if (field != 21)
																{
																	if (field != 22)
																	{
																		// For an unrecognised field, the instance is still
																		// created so the result is not null, and SkipField
																		// then steps over the payload according to the wire
																		// type in the header.
																		if (obj == null)
																		{
																			// Every branch repeats this lazy creation.
																			// NoteObject registers the new instance with the
																			// reader before any of its fields are assigned.
																			UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
																			ProtoReader.NoteObject(created, reader);
																			obj = created;
																		}
																		reader.SkipField();
																	}
																	else
																	{
																		if (obj == null)
																		{
																			UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
																			ProtoReader.NoteObject(created, reader);
																			obj = created;
																		}
																		byte rank = reader.ReadByte();
																		obj.Rank = rank;
																	}
																}
																else
																{
																	if (obj == null)
																	{
																		UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
																		ProtoReader.NoteObject(created, reader);
																		obj = created;
																	}
																	// An existing list on the property is appended to in
																	// place. A new list is made only when the property
																	// is null.
																	List<RewardObjectData> list = obj.RewardObject;
																	List<RewardObjectData> original = list;
																	if (list == null)
																	{
																		list = new List<RewardObjectData>();
																	}
																	int fieldNumber = reader.FieldNumber;
																	// The header of the first element has already been
																	// consumed. TryReadFieldHeader consumes the next
																	// header only when it carries the same field number,
																	// so a run of adjacent entries is read in this one
																	// loop. A later, non-adjacent entry with the same
																	// number comes back through the outer loop and is
																	// appended to the same list.
																	do
																	{
																		List<RewardObjectData> target = list;
																		SubItemToken token = ProtoReader.StartSubItem(reader);
																		// Each element starts from the default value rather
																		// than from an existing object. StartSubItem and
																		// EndSubItem bound the reader to that element's
																		// length-delimited bytes.
																		RewardObjectData item = ProtoSerializer.Read(default(RewardObjectData), reader);
																		ProtoReader.EndSubItem(token, reader);
																		target.Add(item);
																	}
																	while (reader.TryReadFieldHeader(fieldNumber));
																	// When the property already held a list, the items
																	// went into it in place, so the setter is skipped.
																	// Only a newly created list is assigned back. For
																	// example, with RewardObject null and three adjacent
																	// field-21 entries, a new list of three items is
																	// assigned.
																	if (original == list)
																	{
																		list = null;
																	}
																	if (list != null)
																	{
																		obj.RewardObject = list;
																	}
																}
															}
															else
															{
																if (obj == null)
																{
																	UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
																	ProtoReader.NoteObject(created, reader);
																	obj = created;
																}
																bool occurMaterialFever = reader.ReadBoolean();
																obj.OccurMaterialFever = occurMaterialFever;
															}
														}
														else
														{
															if (obj == null)
															{
																UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
																ProtoReader.NoteObject(created, reader);
																obj = created;
															}
															short partsSlot = reader.ReadInt16();
															obj.PartsSlot = partsSlot;
														}
													}
													else
													{
														if (obj == null)
														{
															UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
															ProtoReader.NoteObject(created, reader);
															obj = created;
														}
														short unitSlot = reader.ReadInt16();
														obj.UnitSlot = unitSlot;
													}
												}
												else
												{
													if (obj == null)
													{
														UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
														ProtoReader.NoteObject(created, reader);
														obj = created;
													}
													// NextCharge is decoded by BclHelpers.ReadDateTime,
													// the counterpart of the BclHelpers.WriteDateTime
													// call used by the UpdateMissionFailedRes writer.
													DateTime nextCharge = BclHelpers.ReadDateTime(reader);
													obj.NextCharge = nextCharge;
												}
											}
											else
											{
												if (obj == null)
												{
													UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
													ProtoReader.NoteObject(created, reader);
													obj = created;
												}
												short maxFuel = reader.ReadInt16();
												obj.MaxFuel = maxFuel;
											}
										}
										else
										{
											if (obj == null)
											{
												UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
												ProtoReader.NoteObject(created, reader);
												obj = created;
											}
											short restFuel = reader.ReadInt16();
											obj.RestFuel = restFuel;
										}
									}
									else
									{
										if (obj == null)
										{
											UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
											ProtoReader.NoteObject(created, reader);
											obj = created;
										}
										int gainMaterial = reader.ReadInt32();
										obj.GainMaterial = gainMaterial;
									}
								}
								else
								{
									if (obj == null)
									{
										UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
										ProtoReader.NoteObject(created, reader);
										obj = created;
									}
									int materialUp = reader.ReadInt32();
									obj.MaterialUp = materialUp;
								}
							}
							else
							{
								if (obj == null)
								{
									UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
									ProtoReader.NoteObject(created, reader);
									obj = created;
								}
								int playerExpUp = reader.ReadInt32();
								obj.PlayerExpUp = playerExpUp;
							}
						}
						else
						{
							if (obj == null)
							{
								UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							int characterExpUp = reader.ReadInt32();
							obj.CharacterExpUp = characterExpUp;
						}
					}
					else
					{
						if (obj == null)
						{
							UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						List<ResultUnit> list = obj.ResultUnits;
						List<ResultUnit> original = list;
						if (list == null)
						{
							list = new List<ResultUnit>();
						}
						int fieldNumber = reader.FieldNumber;
						do
						{
							List<ResultUnit> target = list;
							SubItemToken token = ProtoReader.StartSubItem(reader);
							ResultUnit item = ProtoSerializer.Read(default(ResultUnit), reader);
							ProtoReader.EndSubItem(token, reader);
							target.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						if (original == list)
						{
							list = null;
						}
						if (list != null)
						{
							obj.ResultUnits = list;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Unlike list elements, the existing ResultPlayerData is passed into Read, so
					// the sub-message is merged onto it. A new ResultPlayer comes into being only
					// when the property is null. The property is set only when the result is
					// non-null.
					ResultPlayer resultPlayerData = obj.ResultPlayerData;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					ResultPlayer resultPlayer = ProtoSerializer.Read(resultPlayerData, reader);
					ProtoReader.EndSubItem(token, reader);
					if (resultPlayer != null)
					{
						obj.ResultPlayerData = resultPlayer;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					UpdateSpecialMissionRes created = new UpdateSpecialMissionRes();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				List<ResultGainItem> list = obj.ResultGainItem;
				List<ResultGainItem> original = list;
				if (list == null)
				{
					list = new List<ResultGainItem>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<ResultGainItem> target = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					ResultGainItem item = ProtoSerializer.Read(default(ResultGainItem), reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (original == list)
				{
					list = null;
				}
				if (list != null)
				{
					obj.ResultGainItem = list;
				}
			}
		}
		// When the input has no field at all, the loop body never runs and a default instance is
		// created here, so the method does not return null.
		if (obj == null)
		{
			UpdateSpecialMissionRes result = new UpdateSpecialMissionRes();
			ProtoReader.NoteObject(result, reader);
			obj = result;
		}
		return obj;
	}

	/// <summary>
	/// Encodes DropObjectReq as EpisodeId (1), Difficulty (2), Teams (3) and FriendTeams (4). Only
	/// the exact type is accepted; any derived runtime type goes to ThrowUnexpectedSubtype, because
	/// this type has no subtype field.
	/// </summary>
	private static void Write(DropObjectReq obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(DropObjectReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DropObjectReq), obj.GetType());
		}
		// Zero values produce no bytes. A reader that gets no field 1 or 2 leaves whatever value
		// the new or merged instance already holds.
		int episodeId = obj.EpisodeId;
		if (episodeId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(episodeId, writer);
		}
		short difficulty = obj.Difficulty;
		if (difficulty != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt16(difficulty, writer);
		}
		// A null list and an empty list both write nothing. Each element gets its own field-3
		// header with the length-delimited wire type and is wrapped in a sub-item; EndSubItem
		// completes that element's length.
		List<TeamData> teams = obj.Teams;
		if (teams != null)
		{
			List<TeamData> list = teams;
			int i = 0;
			int count = list.Count;
			while (i < count)
			{
				TeamData teamData = list[i];
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(teamData, writer);
				ProtoSerializer.Write(teamData, writer);
				ProtoWriter.EndSubItem(token, writer);
				i++;
			}
		}
		// FriendTeams follows the same per-element pattern under field 4, after all the Teams
		// entries.
		List<BattleFriendDetailData> friendTeams = obj.FriendTeams;
		if (friendTeams != null)
		{
			List<BattleFriendDetailData> list = friendTeams;
			int i = 0;
			int count = list.Count;
			while (i < count)
			{
				BattleFriendDetailData battleFriendDetailData = list[i];
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(battleFriendDetailData, writer);
				ProtoSerializer.Write(battleFriendDetailData, writer);
				ProtoWriter.EndSubItem(token, writer);
				i++;
			}
		}
	}

	/// <summary>
	/// Decodes DropObjectReq: 1 is EpisodeId as int32, 2 is Difficulty as int16, 3 is the Teams
	/// list and 4 is the FriendTeams list. Other fields are skipped. Lists are appended to when obj
	/// already holds them.
	/// </summary>
	private static DropObjectReq Read(DropObjectReq obj, ProtoBuf.ProtoReader reader)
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
								DropObjectReq created = new DropObjectReq();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							// Unknown field numbers are stepped over rather than rejected, so
							// extra fields in the input do not stop decoding.
							reader.SkipField();
						}
						else
						{
							if (obj == null)
							{
								DropObjectReq created = new DropObjectReq();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							// FriendTeams elements are each read as their own sub-item and added
							// to the existing list, or to a new one that is then assigned.
							List<BattleFriendDetailData> list = obj.FriendTeams;
							List<BattleFriendDetailData> original = list;
							if (list == null)
							{
								list = new List<BattleFriendDetailData>();
							}
							int fieldNumber = reader.FieldNumber;
							do
							{
								List<BattleFriendDetailData> target = list;
								SubItemToken token = ProtoReader.StartSubItem(reader);
								BattleFriendDetailData item = ProtoSerializer.Read(default(BattleFriendDetailData), reader);
								ProtoReader.EndSubItem(token, reader);
								target.Add(item);
							}
							while (reader.TryReadFieldHeader(fieldNumber));
							if (original == list)
							{
								list = null;
							}
							if (list != null)
							{
								obj.FriendTeams = list;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							DropObjectReq created = new DropObjectReq();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						List<TeamData> list = obj.Teams;
						List<TeamData> original = list;
						if (list == null)
						{
							list = new List<TeamData>();
						}
						int fieldNumber = reader.FieldNumber;
						do
						{
							List<TeamData> target = list;
							SubItemToken token = ProtoReader.StartSubItem(reader);
							TeamData item = ProtoSerializer.Read(default(TeamData), reader);
							ProtoReader.EndSubItem(token, reader);
							target.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						if (original == list)
						{
							list = null;
						}
						if (list != null)
						{
							obj.Teams = list;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						DropObjectReq created = new DropObjectReq();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Difficulty is a short here, matching the WriteInt16 in the writer above.
					short difficulty = reader.ReadInt16();
					obj.Difficulty = difficulty;
				}
			}
			else
			{
				if (obj == null)
				{
					DropObjectReq created = new DropObjectReq();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int episodeId = reader.ReadInt32();
				obj.EpisodeId = episodeId;
			}
		}
		// An empty message still yields a registered default DropObjectReq.
		if (obj == null)
		{
			DropObjectReq result = new DropObjectReq();
			ProtoReader.NoteObject(result, reader);
			obj = result;
		}
		return obj;
	}

	/// <summary>
	/// Encodes DropObjectRes: each DropObjects element under field 1, then DropObjectCount under
	/// field 2 when it is non-zero. DropObjectCount is taken from the property as it stands and is
	/// not computed from the list here.
	/// </summary>
	private static void Write(DropObjectRes obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(DropObjectRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DropObjectRes), obj.GetType());
		}
		List<DropObjectData> dropObjects = obj.DropObjects;
		if (dropObjects != null)
		{
			List<DropObjectData> list = dropObjects;
			int i = 0;
			int count = list.Count;
			while (i < count)
			{
				DropObjectData dropObjectData = list[i];
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(dropObjectData, writer);
				ProtoSerializer.Write(dropObjectData, writer);
				ProtoWriter.EndSubItem(token, writer);
				i++;
			}
		}
		byte dropObjectCount = obj.DropObjectCount;
		if (dropObjectCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(dropObjectCount, writer);
		}
	}

	/// <summary>
	/// Decodes DropObjectRes: field 1 appends DropObjectData elements and field 2 sets
	/// DropObjectCount from a byte. Everything else is skipped.
	/// </summary>
	private static DropObjectRes Read(DropObjectRes obj, ProtoBuf.ProtoReader reader)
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
						DropObjectRes created = new DropObjectRes();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						DropObjectRes created = new DropObjectRes();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					byte dropObjectCount = reader.ReadByte();
					obj.DropObjectCount = dropObjectCount;
				}
			}
			else
			{
				if (obj == null)
				{
					DropObjectRes created = new DropObjectRes();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// The same append-or-create list handling as the other readers: only a newly
				// created list is assigned back to DropObjects.
				List<DropObjectData> list = obj.DropObjects;
				List<DropObjectData> original = list;
				if (list == null)
				{
					list = new List<DropObjectData>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<DropObjectData> target = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					DropObjectData item = ProtoSerializer.Read(default(DropObjectData), reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (original == list)
				{
					list = null;
				}
				if (list != null)
				{
					obj.DropObjects = list;
				}
			}
		}
		if (obj == null)
		{
			DropObjectRes result = new DropObjectRes();
			ProtoReader.NoteObject(result, reader);
			obj = result;
		}
		return obj;
	}

	/// <summary>
	/// Encodes UpdateMissionFailedReq. When the instance is an UpdateRaidMissionFailedReq, the raid
	/// fields go first, then the base fields 1 to 7 follow at the top level.
	/// </summary>
	private static void Write(UpdateMissionFailedReq obj, ProtoBuf.ProtoWriter writer)
	{
		// The raid part is written as a nested sub-item under field 14111. Its own numbers 5 to 7
		// live in that nested message, so they do not clash with the base fields 5 to 7. Any other
		// derived type throws.
		UpdateRaidMissionFailedReq updateRaidMissionFailedReq = obj as UpdateRaidMissionFailedReq;
		if (obj is UpdateRaidMissionFailedReq)
		{
			ProtoWriter.WriteFieldHeader(14111, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			ProtoSerializer.Write(updateRaidMissionFailedReq, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else
		{
			if (obj.GetType() != typeof(UpdateMissionFailedReq))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(UpdateMissionFailedReq), obj.GetType());
			}
		}
		List<TeamData> teams = obj.Teams;
		if (teams != null)
		{
			List<TeamData> list = teams;
			int i = 0;
			int count = list.Count;
			while (i < count)
			{
				TeamData teamData = list[i];
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(teamData, writer);
				ProtoSerializer.Write(teamData, writer);
				ProtoWriter.EndSubItem(token, writer);
				i++;
			}
		}
		// FailType None is omitted. Retry is written as 1. Any other value reaches
		// ThrowEnumException, so only these two members can be encoded.
		MissionFailType failType = obj.FailType;
		if (failType != MissionFailType.None)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			MissionFailType missionFailType = failType;
			if (missionFailType == MissionFailType.None)
			{
				ProtoWriter.WriteInt32(0, writer);
			}
			else
			{
				if (missionFailType == MissionFailType.Retry)
				{
					ProtoWriter.WriteInt32(1, writer);
				}
				else
				{
					ProtoWriter.ThrowEnumException(writer, missionFailType);
				}
			}
		}
		int episodeId = obj.EpisodeId;
		if (episodeId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(episodeId, writer);
		}
		// Difficulty is a byte on this type, unlike the short on DropObjectReq. Both are written
		// as varints.
		byte difficulty = obj.Difficulty;
		if (difficulty != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteByte(difficulty, writer);
		}
		long episodeSn = obj.EpisodeSn;
		if (episodeSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt64(episodeSn, writer);
		}
		byte partyNo = obj.PartyNo;
		if (partyNo != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteByte(partyNo, writer);
		}
		// Each GMBuffList entry is written as its own field-7 sub-item. A null or empty list
		// writes nothing.
		List<GMEventBuffData> gmBuffList = obj.GMBuffList;
		if (gmBuffList != null)
		{
			List<GMEventBuffData> list = gmBuffList;
			int i = 0;
			int count = list.Count;
			while (i < count)
			{
				GMEventBuffData gmEventBuffData = list[i];
				ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(gmEventBuffData, writer);
				ProtoSerializer.Write(gmEventBuffData, writer);
				ProtoWriter.EndSubItem(token, writer);
				i++;
			}
		}
	}

	/// <summary>
	/// Decodes UpdateMissionFailedReq and may return an UpdateRaidMissionFailedReq when field 14111
	/// is present, so callers can receive the derived type through this signature.
	/// </summary>
	private static UpdateMissionFailedReq Read(UpdateMissionFailedReq obj, ProtoBuf.ProtoReader reader)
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
										if (field != 14111)
										{
											if (obj == null)
											{
												UpdateMissionFailedReq created = new UpdateMissionFailedReq();
												ProtoReader.NoteObject(created, reader);
												obj = created;
											}
											reader.SkipField();
										}
										else
										{
											// Field 14111 can arrive after base fields have
											// already filled a plain UpdateMissionFailedReq. That
											// instance cannot hold the raid data, so a raid
											// instance is created and registered, and
											// ProtoReader.Merge carries the values already read
											// over into it. An existing raid instance is reused.
											// When obj is null, the cast yields null and the raid
											// Read creates a new instance.
											if (obj != null && !(obj is UpdateRaidMissionFailedReq))
											{
												UpdateMissionFailedReq merge = obj;
												UpdateRaidMissionFailedReq updateRaidMissionFailedReq = new UpdateRaidMissionFailedReq();
												ProtoReader.NoteObject(updateRaidMissionFailedReq, reader);
												obj = (UpdateMissionFailedReq)ProtoReader.Merge(reader, merge, updateRaidMissionFailedReq);
											}
											UpdateRaidMissionFailedReq raidRequest = (UpdateRaidMissionFailedReq)obj;
											SubItemToken token = ProtoReader.StartSubItem(reader);
											UpdateRaidMissionFailedReq raidResult = ProtoSerializer.Read(raidRequest, reader);
											ProtoReader.EndSubItem(token, reader);
											// From here on obj is the raid instance, so later base
											// fields are set on it and the derived object is
											// returned. Write emits field 14111 before the base
											// fields.
											obj = raidResult;
										}
									}
									else
									{
										if (obj == null)
										{
											UpdateMissionFailedReq created = new UpdateMissionFailedReq();
											ProtoReader.NoteObject(created, reader);
											obj = created;
										}
										// GMBuffList entries under field 7 are appended in the
										// same way as the other lists.
										List<GMEventBuffData> list = obj.GMBuffList;
										List<GMEventBuffData> original = list;
										if (list == null)
										{
											list = new List<GMEventBuffData>();
										}
										int fieldNumber = reader.FieldNumber;
										do
										{
											List<GMEventBuffData> target = list;
											SubItemToken token = ProtoReader.StartSubItem(reader);
											GMEventBuffData item = ProtoSerializer.Read(default(GMEventBuffData), reader);
											ProtoReader.EndSubItem(token, reader);
											target.Add(item);
										}
										while (reader.TryReadFieldHeader(fieldNumber));
										if (original == list)
										{
											list = null;
										}
										if (list != null)
										{
											obj.GMBuffList = list;
										}
									}
								}
								else
								{
									if (obj == null)
									{
										UpdateMissionFailedReq created = new UpdateMissionFailedReq();
										ProtoReader.NoteObject(created, reader);
										obj = created;
									}
									byte partyNo = reader.ReadByte();
									obj.PartyNo = partyNo;
								}
							}
							else
							{
								if (obj == null)
								{
									UpdateMissionFailedReq created = new UpdateMissionFailedReq();
									ProtoReader.NoteObject(created, reader);
									obj = created;
								}
								long episodeSn = reader.ReadInt64();
								obj.EpisodeSn = episodeSn;
							}
						}
						else
						{
							if (obj == null)
							{
								UpdateMissionFailedReq created = new UpdateMissionFailedReq();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							byte difficulty = reader.ReadByte();
							obj.Difficulty = difficulty;
						}
					}
					else
					{
						if (obj == null)
						{
							UpdateMissionFailedReq created = new UpdateMissionFailedReq();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						int episodeId = reader.ReadInt32();
						obj.EpisodeId = episodeId;
					}
				}
				else
				{
					if (obj == null)
					{
						UpdateMissionFailedReq created = new UpdateMissionFailedReq();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// The enum arrives as a raw int32: 0 maps to None and 1 maps to Retry. Any
					// other number goes to reader.ThrowEnumException with the MissionFailType type
					// and that number.
					int rawValue = reader.ReadInt32();
					MissionFailType failType;
					if (rawValue != 0)
					{
						if (rawValue != 1)
						{
							reader.ThrowEnumException(typeof(MissionFailType), rawValue);
							failType = MissionFailType.None;
						}
						else
						{
							failType = MissionFailType.Retry;
						}
					}
					else
					{
						failType = MissionFailType.None;
					}
					obj.FailType = failType;
				}
			}
			else
			{
				if (obj == null)
				{
					UpdateMissionFailedReq created = new UpdateMissionFailedReq();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Teams under field 1 use the same append-or-create handling as in DropObjectReq,
				// where Teams has field number 3.
				List<TeamData> list = obj.Teams;
				List<TeamData> original = list;
				if (list == null)
				{
					list = new List<TeamData>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<TeamData> target = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					TeamData item = ProtoSerializer.Read(default(TeamData), reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (original == list)
				{
					list = null;
				}
				if (list != null)
				{
					obj.Teams = list;
				}
			}
		}
		if (obj == null)
		{
			UpdateMissionFailedReq result = new UpdateMissionFailedReq();
			ProtoReader.NoteObject(result, reader);
			obj = result;
		}
		return obj;
	}

	/// <summary>
	/// Encodes only the raid-specific fields: RaidMissionSn (5), RaidJoinSn (6) and TargetDamage
	/// entries (7). The base writer calls this inside its field-14111 sub-item and then writes the
	/// shared fields itself.
	/// </summary>
	private static void Write(UpdateRaidMissionFailedReq obj, ProtoBuf.ProtoWriter writer)
	{
		// A type derived further from UpdateRaidMissionFailedReq is rejected here, since no deeper
		// subtype field exists.
		if (obj.GetType() != typeof(UpdateRaidMissionFailedReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdateRaidMissionFailedReq), obj.GetType());
		}
		long raidMissionSn = obj.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt64(raidMissionSn, writer);
		}
		long raidJoinSn = obj.RaidJoinSn;
		if (raidJoinSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt64(raidJoinSn, writer);
		}
		// Each dictionary entry becomes its own field-7 sub-message, written by the
		// KeyValuePair<int, int> overload. Entries come out in the dictionary's enumeration order.
		// A null or empty dictionary writes nothing.
		Dictionary<int, int> targetDamage = obj.TargetDamage;
		if (targetDamage != null)
		{
			using (Dictionary<int, int>.Enumerator enumerator = targetDamage.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, int> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					ProtoSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Decodes the raid-specific fields 5, 6 and 7. When called from the base reader, obj is the
	/// raid instance that may already hold merged base values.
	/// </summary>
	private static UpdateRaidMissionFailedReq Read(UpdateRaidMissionFailedReq obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 5)
			{
				if (field != 6)
				{
					if (field != 7)
					{
						if (obj == null)
						{
							UpdateRaidMissionFailedReq created = new UpdateRaidMissionFailedReq();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							UpdateRaidMissionFailedReq created = new UpdateRaidMissionFailedReq();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						// Entries are added through ICollection<KeyValuePair<int, int>>.Add, which
						// on a Dictionary throws ArgumentException for a key already present. For
						// example, two field-7 entries with key 3, or a key 3 already in an
						// existing dictionary being merged into, raise an exception rather than
						// keeping the later value.
						Dictionary<int, int> targetDamage = obj.TargetDamage;
						Dictionary<int, int> dictionary = targetDamage;
						if (targetDamage == null)
						{
							targetDamage = new Dictionary<int, int>();
						}
						int fieldNumber = reader.FieldNumber;
						do
						{
							ICollection<KeyValuePair<int, int>> collection = targetDamage;
							KeyValuePair<int, int> value = default(KeyValuePair<int, int>);
							SubItemToken token = ProtoReader.StartSubItem(reader);
							KeyValuePair<int, int> item = ProtoSerializer.Read(value, reader);
							ProtoReader.EndSubItem(token, reader);
							collection.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						// As with the lists, an existing dictionary was filled in place, so only a
						// newly created one is assigned to TargetDamage.
						if (dictionary == targetDamage)
						{
							targetDamage = null;
						}
						if (targetDamage != null)
						{
							obj.TargetDamage = targetDamage;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						UpdateRaidMissionFailedReq created = new UpdateRaidMissionFailedReq();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					long raidJoinSn = reader.ReadInt64();
					obj.RaidJoinSn = raidJoinSn;
				}
			}
			else
			{
				if (obj == null)
				{
					UpdateRaidMissionFailedReq created = new UpdateRaidMissionFailedReq();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				long raidMissionSn = reader.ReadInt64();
				obj.RaidMissionSn = raidMissionSn;
			}
		}
		if (obj == null)
		{
			UpdateRaidMissionFailedReq result = new UpdateRaidMissionFailedReq();
			ProtoReader.NoteObject(result, reader);
			obj = result;
		}
		return obj;
	}

	/// <summary>
	/// Encodes UpdateMissionFailedRes. A raid response is nested first under field 14112, then
	/// RestFuel (1), MaxFuel (2) and NextCharge (3) follow at the top level. Any other derived type
	/// throws.
	/// </summary>
	private static void Write(UpdateMissionFailedRes obj, ProtoBuf.ProtoWriter writer)
	{
		UpdateRaidMissionFailedRes updateRaidMissionFailedRes = obj as UpdateRaidMissionFailedRes;
		if (obj is UpdateRaidMissionFailedRes)
		{
			ProtoWriter.WriteFieldHeader(14112, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			ProtoSerializer.Write(updateRaidMissionFailedRes, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else
		{
			if (obj.GetType() != typeof(UpdateMissionFailedRes))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(UpdateMissionFailedRes), obj.GetType());
			}
		}
		// RestFuel and MaxFuel are omitted when zero, like the other scalar fields in this file.
		short restFuel = obj.RestFuel;
		if (restFuel != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt16(restFuel, writer);
		}
		short maxFuel = obj.MaxFuel;
		if (maxFuel != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt16(maxFuel, writer);
		}
		// NextCharge has no default check, so it is written on every call, even for the default
		// DateTime. Its header declares the length-delimited wire type, and
		// BclHelpers.WriteDateTime supplies the encoding.
		DateTime nextCharge = obj.NextCharge;
		ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
		BclHelpers.WriteDateTime(nextCharge, writer);
	}
}
