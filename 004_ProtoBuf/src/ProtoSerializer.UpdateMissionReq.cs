public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
	private static void Write(UpdateMissionReq obj, ProtoBuf.ProtoWriter writer) {
		UpdateStoryMissionReq storyReq = obj as UpdateStoryMissionReq;
		if (obj is UpdateStoryMissionReq) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(111, ProtoBuf.WireType.String, writer);
			// The sub-item is opened with null rather than obj because its content is the same
			// instance already being written, not a separate member object. The returned token
			// must be passed to EndSubItem to close the length prefix.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(storyReq, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		} else {
			UpdateDailyMissionReq dailyReq = obj as UpdateDailyMissionReq;
			if (obj is UpdateDailyMissionReq) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(113, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				Write(dailyReq, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			} else {
				UpdateEventMission2Req eventReq = obj as UpdateEventMission2Req;
				if (obj is UpdateEventMission2Req) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(114, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					Write(eventReq, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				} else {
					UpdateSpecialMissionReq specialReq = obj as UpdateSpecialMissionReq;
					if (obj is UpdateSpecialMissionReq) {
						ProtoBuf.ProtoWriter.WriteFieldHeader(115, ProtoBuf.WireType.String, writer);
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
						Write(specialReq, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					} else if (obj.GetType() != typeof (UpdateMissionReq)) {
						ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (UpdateMissionReq), obj.GetType());
					}
				}
			}
		}
		// Scalars are written only when non-zero. A reader that sees no field 1 leaves EpisodeId
		// at its default, so zero round-trips without any bytes.
		int episodeId = obj.EpisodeId;
		if (episodeId != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(episodeId, writer);
		}
		// Byte fields go through WriteByte as varints on the Variant wire type, so values 0 to 255
		// take one or two bytes. Zero is omitted like the other scalars.
		byte difficulty = obj.Difficulty;
		if (difficulty != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteByte(difficulty, writer);
		}
		long episodeSn = obj.EpisodeSn;
		if (episodeSn != 0L) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(episodeSn, writer);
		}
		byte partyNo = obj.PartyNo;
		if (partyNo != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteByte(partyNo, writer);
		}
		// Each buff is written as its own field 5 entry, not as one packed block. A null list and
		// an empty list both produce no bytes, and the reader then leaves GMBuffList unchanged
		// rather than setting an empty list.
		System.Collections.Generic.List<GMEventBuffData> buffList = obj.GMBuffList;
		if (buffList != null) {
			System.Collections.Generic.List<GMEventBuffData> buffs = buffList;
			foreach (GMEventBuffData buff in buffs) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				// Member objects are passed to StartSubItem, unlike the subtype envelopes above,
				// which pass null.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(buff, writer);
				Write(buff, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	/// <summary>
	/// Reads field headers until ReadFieldHeader returns zero, which marks the end of this message
	/// or sub-item. The instance is created lazily on the first field so that a subtype tag can
	/// replace it. Example: a story message arrives as field 111 then field 1. At 111, obj is still
	/// null, so the cast yields null and the nested Read builds an UpdateStoryMissionReq. Field 1
	/// then sets EpisodeId on that derived object. Each created object is registered with the
	/// reader through NoteObject.
	/// </summary>
	private static UpdateMissionReq Read(UpdateMissionReq obj, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			int intValue;
			switch (field) {
				case 1:
				{
					if (obj == null) {
						UpdateMissionReq created = new UpdateMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					intValue = reader.ReadInt32();
					obj.EpisodeId = intValue;
					continue;
				}
				case 2:
				{
					if (obj == null) {
						UpdateMissionReq created = new UpdateMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					byte byteValue = reader.ReadByte();
					obj.Difficulty = byteValue;
					continue;
				}
				case 3:
				{
					if (obj == null) {
						UpdateMissionReq created = new UpdateMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					long longValue = reader.ReadInt64();
					obj.EpisodeSn = longValue;
					continue;
				}
				case 4:
				{
					if (obj == null) {
						UpdateMissionReq created = new UpdateMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					byte byteValue = reader.ReadByte();
					obj.PartyNo = byteValue;
					continue;
				}
				case 5:
				{
					if (obj == null) {
						UpdateMissionReq created = new UpdateMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					System.Collections.Generic.List<GMEventBuffData> list = obj.GMBuffList;
					System.Collections.Generic.List<GMEventBuffData> original = list;
					if (list == null) {
						list = new System.Collections.Generic.List<GMEventBuffData>();
					}
					// The field number is kept so that TryReadFieldHeader can consume further
					// consecutive field 5 headers in the same pass. A different header stops the
					// loop and is left for the outer switch.
					intValue = reader.FieldNumber;
					do {
						System.Collections.Generic.List<GMEventBuffData> target = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each buff is read from a null seed, so the nested Read creates a new
						// GMEventBuffData per entry instead of merging into an earlier one.
						GMEventBuffData item = Read((GMEventBuffData)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						target.Add(item);
					} while (reader.TryReadFieldHeader(intValue));
					// Items are appended to an existing list in place, and the property is
					// assigned only when a new list was created. Example: if GMBuffList is null
					// and two entries are read, original is null and list is new, so the new
					// two-item list is assigned. If GMBuffList already held three, it now holds
					// five and no assignment is needed.
					original = original == list ? null : list;
					if (original != null) {
						obj.GMBuffList = original;
					}
					continue;
				}
				case 111:
				{
					// A new story object is created here when an instance already exists, either
					// because base fields arrived before the tag or because obj is a different
					// subtype. Merge carries the data read so far into the new object. When obj is
					// null, the cast below yields null and the nested Read creates the story
					// object itself.
					if (obj != null && !(obj is UpdateStoryMissionReq)) {
						ProtoBuf.ProtoReader currentReader = reader;
						UpdateMissionReq baseObj = obj;
						UpdateStoryMissionReq subObj = new UpdateStoryMissionReq();
						ProtoBuf.ProtoReader.NoteObject(subObj, reader);
						obj = (UpdateMissionReq)ProtoBuf.ProtoReader.Merge(currentReader, baseObj, subObj);
					}
					// This cast cannot fail: obj is null, already a story request, or the merged
					// result of the branch above.
					UpdateStoryMissionReq storyReq = (UpdateStoryMissionReq)obj;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					UpdateStoryMissionReq readStory = Read(storyReq, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// The derived object returned by the nested read replaces obj. Later base
					// fields in this loop are set on it, and it becomes the method's result.
					obj = readStory;
					continue;
				}
				case 113:
				{
					if (obj != null && !(obj is UpdateDailyMissionReq)) {
						ProtoBuf.ProtoReader currentReader = reader;
						UpdateMissionReq baseObj = obj;
						UpdateDailyMissionReq subObj = new UpdateDailyMissionReq();
						ProtoBuf.ProtoReader.NoteObject(subObj, reader);
						obj = (UpdateMissionReq)ProtoBuf.ProtoReader.Merge(currentReader, baseObj, subObj);
					}
					UpdateDailyMissionReq dailyReq = (UpdateDailyMissionReq)obj;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					UpdateDailyMissionReq readDaily = Read(dailyReq, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					obj = readDaily;
					continue;
				}
				case 114:
				{
					if (obj != null && !(obj is UpdateEventMission2Req)) {
						ProtoBuf.ProtoReader currentReader = reader;
						UpdateMissionReq baseObj = obj;
						UpdateEventMission2Req subObj = new UpdateEventMission2Req();
						ProtoBuf.ProtoReader.NoteObject(subObj, reader);
						obj = (UpdateMissionReq)ProtoBuf.ProtoReader.Merge(currentReader, baseObj, subObj);
					}
					UpdateEventMission2Req eventReq = (UpdateEventMission2Req)obj;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					UpdateEventMission2Req readEvent = Read(eventReq, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					obj = readEvent;
					continue;
				}
				case 115:
				{
					if (obj != null && !(obj is UpdateSpecialMissionReq)) {
						ProtoBuf.ProtoReader currentReader = reader;
						UpdateMissionReq baseObj = obj;
						UpdateSpecialMissionReq subObj = new UpdateSpecialMissionReq();
						ProtoBuf.ProtoReader.NoteObject(subObj, reader);
						obj = (UpdateMissionReq)ProtoBuf.ProtoReader.Merge(currentReader, baseObj, subObj);
					}
					UpdateSpecialMissionReq specialReq = (UpdateSpecialMissionReq)obj;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					UpdateSpecialMissionReq readSpecial = Read(specialReq, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					obj = readSpecial;
					continue;
				}
				// Unknown field numbers are skipped instead of rejected, so messages carrying
				// extra fields still parse. The object is still created, so the result is
				// non-null.
				default:
				{
					if (obj == null) {
						UpdateMissionReq created = new UpdateMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		// Reached when the message had no fields at all; an empty payload still yields a default
		// UpdateMissionReq.
		if (obj == null) {
			UpdateMissionReq created = new UpdateMissionReq();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes story fields 4 to 9 after an optional raid envelope at 14041. These numbers live
	/// inside the story sub-item, so they do not clash with the base fields 1 to 5. Any story
	/// subtype other than raid throws.
	/// </summary>
	private static void Write(UpdateStoryMissionReq obj, ProtoBuf.ProtoWriter writer) {
		UpdateRaidMissionReq raidReq = obj as UpdateRaidMissionReq;
		if (obj is UpdateRaidMissionReq) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(14041, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(raidReq, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		} else if (obj.GetType() != typeof (UpdateStoryMissionReq)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (UpdateStoryMissionReq), obj.GetType());
		}
		// Drop serial numbers are written unpacked, one header per value. The story reader accepts
		// both this form and the packed form.
		System.Collections.Generic.List<long> dropSns = obj.DropSns;
		if (dropSns != null) {
			System.Collections.Generic.List<long> drops = dropSns;
			foreach (long dropSn in drops) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(dropSn, writer);
			}
		}
		// Each team is its own field 5 sub-item carrying the team object, so an empty or null list
		// writes nothing.
		System.Collections.Generic.List<TeamData> teams = obj.Teams;
		if (teams != null) {
			System.Collections.Generic.List<TeamData> teamList = teams;
			foreach (TeamData team in teamList) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(team, writer);
				Write(team, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		System.Collections.Generic.List<int> bonusSns = obj.BonusSns;
		if (bonusSns != null) {
			System.Collections.Generic.List<int> bonuses = bonusSns;
			foreach (int bonusSn in bonuses) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(bonusSn, writer);
			}
		}
		System.Collections.Generic.List<BattleFriendDetailData> friendTeams = obj.FriendTeams;
		if (friendTeams != null) {
			System.Collections.Generic.List<BattleFriendDetailData> friends = friendTeams;
			foreach (BattleFriendDetailData friend in friends) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(friend, writer);
				Write(friend, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Zero PlayTime is omitted, and the reader then leaves the property at its default.
		int playTime = obj.PlayTime;
		if (playTime != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(playTime, writer);
		}
		System.Collections.Generic.List<TeamResultData> episodeResult = obj.EpisodeResult;
		if (episodeResult != null) {
			System.Collections.Generic.List<TeamResultData> results = episodeResult;
			foreach (TeamResultData result in results) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(result, writer);
				Write(result, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	/// <summary>
	/// Uses the same lazy-creation loop as the base reader, but for story fields. It is reached
	/// with a null seed when the base reader meets tag 111. It returns either a story object or, if
	/// tag 14041 appears, a raid object that replaces it.
	/// </summary>
	private static UpdateStoryMissionReq Read(UpdateStoryMissionReq obj, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 4:
				{
					if (obj == null) {
						UpdateStoryMissionReq created = new UpdateStoryMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					System.Collections.Generic.List<long> list = obj.DropSns;
					System.Collections.Generic.List<long> original = list;
					if (list == null) {
						list = new System.Collections.Generic.List<long>();
					}
					// Both encodings of a repeated int64 are accepted. A Variant header means one
					// value per header, repeated while the next header has the same number. A
					// String header means a packed block of back-to-back varints, read until
					// HasSubValue reports the block is exhausted. Either form appends to the same
					// list.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int fieldNumber = reader.FieldNumber;
						do {
							list.Add(reader.ReadInt64());
						} while (reader.TryReadFieldHeader(fieldNumber));
					} else {
						// The packed block is length-delimited, so it is opened as a sub-item and
						// must be closed with its token before the next header is read.
						ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							list.Add(reader.ReadInt64());
						}
						ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
					}
					// As with the other lists, the property is set only when a new list had to be
					// created; an existing list was filled in place.
					original = original == list ? null : list;
					if (original != null) {
						obj.DropSns = original;
					}
					continue;
				}
				case 5:
				{
					if (obj == null) {
						UpdateStoryMissionReq created = new UpdateStoryMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					System.Collections.Generic.List<TeamData> list = obj.Teams;
					System.Collections.Generic.List<TeamData> original = list;
					if (list == null) {
						list = new System.Collections.Generic.List<TeamData>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<TeamData> target = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each team entry is read from a null seed, so a new TeamData is created
						// per entry.
						TeamData item = Read((TeamData)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						target.Add(item);
					} while (reader.TryReadFieldHeader(fieldNumber));
					original = original == list ? null : list;
					if (original != null) {
						obj.Teams = original;
					}
					continue;
				}
				case 6:
				{
					if (obj == null) {
						UpdateStoryMissionReq created = new UpdateStoryMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					System.Collections.Generic.List<int> list = obj.BonusSns;
					System.Collections.Generic.List<int> original = list;
					if (list == null) {
						list = new System.Collections.Generic.List<int>();
					}
					// BonusSns follows the same packed-or-unpacked rule as DropSns, reading 32-bit
					// values.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int fieldNumber = reader.FieldNumber;
						do {
							list.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(fieldNumber));
					} else {
						ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							list.Add(reader.ReadInt32());
						}
						ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
					}
					original = original == list ? null : list;
					if (original != null) {
						obj.BonusSns = original;
					}
					continue;
				}
				case 7:
				{
					if (obj == null) {
						UpdateStoryMissionReq created = new UpdateStoryMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					System.Collections.Generic.List<BattleFriendDetailData> list = obj.FriendTeams;
					System.Collections.Generic.List<BattleFriendDetailData> original = list;
					if (list == null) {
						list = new System.Collections.Generic.List<BattleFriendDetailData>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<BattleFriendDetailData> target = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						BattleFriendDetailData item = Read((BattleFriendDetailData)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						target.Add(item);
					} while (reader.TryReadFieldHeader(fieldNumber));
					original = original == list ? null : list;
					if (original != null) {
						obj.FriendTeams = original;
					}
					continue;
				}
				case 8:
				{
					if (obj == null) {
						UpdateStoryMissionReq created = new UpdateStoryMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// A later field 8 in the same message overwrites an earlier one, so only the
					// last value is kept.
					int playTime = reader.ReadInt32();
					obj.PlayTime = playTime;
					continue;
				}
				case 9:
				{
					if (obj == null) {
						UpdateStoryMissionReq created = new UpdateStoryMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					System.Collections.Generic.List<TeamResultData> list = obj.EpisodeResult;
					System.Collections.Generic.List<TeamResultData> original = list;
					if (list == null) {
						list = new System.Collections.Generic.List<TeamResultData>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<TeamResultData> target = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						TeamResultData item = Read((TeamResultData)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						target.Add(item);
					} while (reader.TryReadFieldHeader(fieldNumber));
					original = original == list ? null : list;
					if (original != null) {
						obj.EpisodeResult = original;
					}
					continue;
				}
				case 14041:
				{
					// This is the same upgrade as in the base reader: a story object built before
					// the raid tag is merged into a new raid object, so fields already read carry
					// over.
					if (obj != null && !(obj is UpdateRaidMissionReq)) {
						ProtoBuf.ProtoReader currentReader = reader;
						UpdateStoryMissionReq baseObj = obj;
						UpdateRaidMissionReq subObj = new UpdateRaidMissionReq();
						ProtoBuf.ProtoReader.NoteObject(subObj, reader);
						obj = (UpdateStoryMissionReq)ProtoBuf.ProtoReader.Merge(currentReader, baseObj, subObj);
					}
					UpdateRaidMissionReq raidReq = (UpdateRaidMissionReq)obj;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					UpdateRaidMissionReq readRaid = Read(raidReq, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					obj = readRaid;
					continue;
				}
				default:
				{
					if (obj == null) {
						UpdateStoryMissionReq created = new UpdateStoryMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			UpdateStoryMissionReq created = new UpdateStoryMissionReq();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Raid requests have no registered subtypes, so any derived type throws. Otherwise the method
	/// writes the two serial numbers when non-zero, and each damage entry as its own field 3
	/// sub-item.
	/// </summary>
	private static void Write(UpdateRaidMissionReq obj, ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof (UpdateRaidMissionReq)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (UpdateRaidMissionReq), obj.GetType());
		}
		long raidMissionSn = obj.RaidMissionSn;
		if (raidMissionSn != 0L) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(raidMissionSn, writer);
		}
		long raidJoinSn = obj.RaidJoinSn;
		if (raidJoinSn != 0L) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(raidJoinSn, writer);
		}
		System.Collections.Generic.Dictionary<int, int> targetDamage = obj.TargetDamage;
		if (targetDamage != null) {
			System.Collections.Generic.Dictionary<int, int> damages = targetDamage;
			// Each key/value pair is serialized by the Write overload for KeyValuePair<int,int>,
			// inside a sub-item opened with null. Entries are written in dictionary enumeration
			// order.
			foreach (System.Collections.Generic.KeyValuePair<int, int> pair in damages) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				Write(pair, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	/// <summary>
	/// Reads raid fields lazily like the other readers, so an empty message yields a default raid
	/// object.
	/// </summary>
	private static UpdateRaidMissionReq Read(UpdateRaidMissionReq obj, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			long longValue;
			switch (field) {
				case 1:
				{
					if (obj == null) {
						UpdateRaidMissionReq created = new UpdateRaidMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// The longValue variable declared outside the switch is reused by fields 1 and
					// 2.
					longValue = reader.ReadInt64();
					obj.RaidMissionSn = longValue;
					continue;
				}
				case 2:
				{
					if (obj == null) {
						UpdateRaidMissionReq created = new UpdateRaidMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					longValue = reader.ReadInt64();
					obj.RaidJoinSn = longValue;
					continue;
				}
				case 3:
				{
					if (obj == null) {
						UpdateRaidMissionReq created = new UpdateRaidMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					System.Collections.Generic.Dictionary<int, int> dict = obj.TargetDamage;
					System.Collections.Generic.Dictionary<int, int> original = dict;
					if (dict == null) {
						dict = new System.Collections.Generic.Dictionary<int, int>();
					}
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.Dictionary<int, int> target = dict;
						// Each entry is read from a default pair seed. The pair is then added
						// through ICollection<KeyValuePair>.Add, which for a Dictionary throws
						// when the key is already present. So a stream repeating a key, or naming
						// a key already in an existing TargetDamage, fails rather than
						// overwriting.
						System.Collections.Generic.KeyValuePair<int, int> defaultPair = default(System.Collections.Generic.KeyValuePair<int, int>);
						System.Collections.Generic.KeyValuePair<int, int> seed = defaultPair;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						System.Collections.Generic.KeyValuePair<int, int> pair = Read(seed, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, int>>)target).Add(pair);
					} while (reader.TryReadFieldHeader(fieldNumber));
					// A new dictionary is assigned only when one had to be created; an existing
					// one is filled in place.
					original = original == dict ? null : dict;
					if (original != null) {
						obj.TargetDamage = original;
					}
					continue;
				}
				default:
				{
					if (obj == null) {
						UpdateRaidMissionReq created = new UpdateRaidMissionReq();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			UpdateRaidMissionReq created = new UpdateRaidMissionReq();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes daily request fields: DailyId at 1, then drop numbers, teams, bonuses, friend teams,
	/// play time and results at fields 5 to 10. Each of those is one higher than the matching story
	/// field. A daily request reached through the base writer lands inside the 113 envelope, and
	/// any subtype of it throws here.
	/// </summary>
	private static void Write(UpdateDailyMissionReq obj, ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof (UpdateDailyMissionReq)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (UpdateDailyMissionReq), obj.GetType());
		}
		// DailyId is a byte written as a varint and omitted when zero.
		byte dailyId = obj.DailyId;
		if (dailyId != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteByte(dailyId, writer);
		}
		System.Collections.Generic.List<long> dropSns = obj.DropSns;
		// Drop serial numbers are written unpacked, one field 5 header per value, and a null or
		// empty list writes nothing.
		if (dropSns != null) {
			System.Collections.Generic.List<long> drops = dropSns;
			foreach (long dropSn in drops) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(dropSn, writer);
			}
		}
		System.Collections.Generic.List<TeamData> teams = obj.Teams;
		if (teams != null) {
			System.Collections.Generic.List<TeamData> teamList = teams;
			foreach (TeamData team in teamList) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(team, writer);
				Write(team, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		System.Collections.Generic.List<int> bonusSns = obj.BonusSns;
		if (bonusSns != null) {
			System.Collections.Generic.List<int> bonuses = bonusSns;
			foreach (int bonusSn in bonuses) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(bonusSn, writer);
			}
		}
		System.Collections.Generic.List<BattleFriendDetailData> friendTeams = obj.FriendTeams;
		if (friendTeams != null) {
			System.Collections.Generic.List<BattleFriendDetailData> friends = friendTeams;
			foreach (BattleFriendDetailData friend in friends) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(friend, writer);
				Write(friend, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Zero PlayTime is skipped, as in the story writer.
		int playTime = obj.PlayTime;
		if (playTime != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(playTime, writer);
		}
		System.Collections.Generic.List<TeamResultData> episodeResult = obj.EpisodeResult;
		if (episodeResult != null) {
			System.Collections.Generic.List<TeamResultData> results = episodeResult;
			foreach (TeamResultData result in results) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(result, writer);
				Write(result, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
}
