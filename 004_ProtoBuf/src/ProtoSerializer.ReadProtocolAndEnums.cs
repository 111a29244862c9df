/*
 * Reads the root Protocol message and writes and reads the enums and key-value pairs that message
 * fields carry. Read(Protocol) walks the fields of one message, passing a single instance in obj
 * from case to case: field 1 sets ProtocolID on it, a block of another subtype replaces it with a
 * new instance that Merge fills from the old one, and a block of the current subtype keeps filling
 * it. Each subtype block is read by that type's own Read inside a length-limited scope, so inner
 * field numbers never mix with the outer ones. Read(ProtocolID) checks a number against a fixed
 * list, and the enum and pair helpers each handle one value under fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Reads one Protocol, the mirror of Write(Protocol): the subtype block under its own field number
	/// picks the concrete type, field 1 is the ProtocolID. The instance is made on the first field,
	/// or at the end when none came, so an empty payload reads as a bare Protocol. When base fields
	/// came before the subtype block, Merge carries them over to the subtype instance.
	/// </summary>
	private static Protocol Read(Protocol obj, ProtoReader reader)
	{
		int field;
		// One pass per field header; ReadFieldHeader returns 0 at the end of the message or of the
		// length-limited block it sits in. Fields may come in any order and any number of times,
		// and each case leaves obj as the message read so far.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				{
					// Field 1 may come before any block; obj is then a bare Protocol that a later
					// block's case merges into its subtype. If it comes after a block, obj is
					// already the subtype and only its ProtocolID changes.
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new Protocol(), reader);
					}
					// Only a value with a name in ProtocolID is taken, as Write(Protocol) writes only those.
					int raw = reader.ReadInt32();
					// Example: raw -1 fails the ushort.MinValue test and raw 70000 fails the
					// MaxValue test, and both go to ThrowEnumException with obj untouched; a raw
					// from 0 to 65535 still needs a ProtocolID member of that value.
					if (raw >= ushort.MinValue && raw <= ushort.MaxValue && Enum.IsDefined(typeof(ProtocolID), (ProtocolID)raw))
					{
						obj.ProtocolID = (ProtocolID)raw;
					}
					else
					{
						// ThrowEnumException throws, so a bad ProtocolID ends the whole read
						// rather than skipping the field, and any subtype built so far is never
						// returned.
						reader.ThrowEnumException(typeof(ProtocolID), raw);
					}
					break;
				}
			// Three paths lead into each subtype read. With obj null, the null cast below passes
			// null to Read(HandShakeReq), which then makes the instance. With obj already a
			// HandShakeReq, as after an earlier 1011 block, reading goes on into it. With any
			// other Protocol, the if builds a HandShakeReq and merges obj into it first.
			case 1011:
				{
					// The test is false for null, so a block that comes first in the message
					// causes no merge and no extra instance.
					if (obj != null && !(obj is HandShakeReq))
					{
						HandShakeReq sub = new HandShakeReq();
						// NoteObject registers sub with the reader before Merge fills it, the same
						// order as for every instance this method makes.
						ProtoReader.NoteObject(sub, reader);
						// Merge returns object, hence the cast; its result replaces obj, so the
						// instance built for earlier fields is dropped once its values are carried
						// over.
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					// StartSubItem reads the block's length and limits the reader to it, so the
					// loop in Read(HandShakeReq) ends at the end of the block instead of the end
					// of the message; EndSubItem restores the outer limit, and this loop then
					// moves on to the fields after the block.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The cast cannot fail: after the if, obj is either null or already a
					// HandShakeReq.
					obj = Read((HandShakeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// HandShakeRes takes the number one above HandShakeReq; every request and answer in
			// this switch are paired this way, from 1011 and 1012 up to 43201 and 43202.
			case 1012:
				{
					if (obj != null && !(obj is HandShakeRes))
					{
						HandShakeRes sub = new HandShakeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each subtype Read returns its own type, and neither field 1 nor default
					// changes the type of obj afterwards, so the message returned has the type of
					// the last block read, or stays a bare Protocol when no block came.
					obj = Read((HandShakeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Example: blocks 1011 and then 1021 in one message. The 1011 block leaves a
			// HandShakeReq; here obj is not a RegisterReq, so a RegisterReq is built and Merge is
			// called with the HandShakeReq as source before the 1021 block is read.
			case 1021:
				{
					if (obj != null && !(obj is RegisterReq))
					{
						RegisterReq sub = new RegisterReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RegisterReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Example of the last-block rule: a 1021 block followed by a 1022 block leaves a
			// RegisterRes; the same two blocks in the opposite order leave a RegisterReq.
			case 1022:
				{
					if (obj != null && !(obj is RegisterRes))
					{
						RegisterRes sub = new RegisterRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RegisterRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Block headers for these low numbers take two bytes: field 1031 with wire type 2
			// gives (1031 << 3) | 2 = 8250, sent as BA 40.
			case 1031:
				{
					if (obj != null && !(obj is AuthReq))
					{
						AuthReq sub = new AuthReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AuthReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// An answer block does not depend on its request block; an AuthRes block can be the
			// first field of a message, and obj is then null on arrival here.
			case 1032:
				{
					if (obj != null && !(obj is AuthRes))
					{
						AuthRes sub = new AuthRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AuthRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// When two 1041 blocks follow each other, the second goes the is-AliveReq way: no new
			// instance and no merge, and Read(AliveReq) continues on the instance from the first
			// block.
			case 1041:
				{
					if (obj != null && !(obj is AliveReq))
					{
						AliveReq sub = new AliveReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AliveReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 1042:
				{
					if (obj != null && !(obj is AliveRes))
					{
						AliveRes sub = new AliveRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AliveRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// As everywhere in this switch, the case is chosen only by the block number; the
			// ProtocolID set from field 1 is not compared with it.
			case 1051:
				{
					if (obj != null && !(obj is ErrorStringReq))
					{
						ErrorStringReq sub = new ErrorStringReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ErrorStringReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 1052:
				{
					if (obj != null && !(obj is ErrorStringRes))
					{
						ErrorStringRes sub = new ErrorStringRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ErrorStringRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The next group starts at 2011; its header, (2011 << 3) | 2 = 16090, is still two
			// bytes, DA 7D, as headers stay two bytes up to field 2047.
			case 2011:
				{
					if (obj != null && !(obj is GcmRegisterReq))
					{
						GcmRegisterReq sub = new GcmRegisterReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GcmRegisterReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 2012:
				{
					if (obj != null && !(obj is GcmRegisterRes))
					{
						GcmRegisterRes sub = new GcmRegisterRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GcmRegisterRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Register and unregister are distinct blocks, 2011 and 2021; a message carrying both
			// comes back as whichever came last, built by Merge from the other.
			case 2021:
				{
					if (obj != null && !(obj is GcmUnregisterReq))
					{
						GcmUnregisterReq sub = new GcmUnregisterReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GcmUnregisterReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 2022:
				{
					if (obj != null && !(obj is GcmUnregisterRes))
					{
						GcmUnregisterRes sub = new GcmUnregisterRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GcmUnregisterRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Example: field 1 with a named ProtocolID, then a 2031 block. Case 1 makes a bare
			// Protocol and sets ProtocolID; here obj is not an ApnsRegisterReq, so one is made,
			// noted and merged, then the block is read into it, and the result is an
			// ApnsRegisterReq carrying that ProtocolID.
			case 2031:
				{
					if (obj != null && !(obj is ApnsRegisterReq))
					{
						ApnsRegisterReq sub = new ApnsRegisterReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ApnsRegisterReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The example reversed: a 2032 block first, then field 1. Here obj is null, so
			// Read(ApnsRegisterRes) makes the instance; case 1 then finds obj set and writes
			// ProtocolID onto that ApnsRegisterRes directly, with no merge.
			case 2032:
				{
					if (obj != null && !(obj is ApnsRegisterRes))
					{
						ApnsRegisterRes sub = new ApnsRegisterRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ApnsRegisterRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// A 2041 block followed by a field number with no case, such as 2051, leaves obj a
			// GetPatchListReq: default makes an instance only when obj is null, and otherwise just
			// skips the field.
			case 2041:
				{
					if (obj != null && !(obj is GetPatchListReq))
					{
						GetPatchListReq sub = new GetPatchListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetPatchListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 2042:
				{
					if (obj != null && !(obj is GetPatchListRes))
					{
						GetPatchListRes sub = new GetPatchListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetPatchListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// From field 2048 on, block headers take three bytes: 3011 gives (3011 << 3) | 2 =
			// 24090, sent as 9A BC 01.
			case 3011:
				{
					if (obj != null && !(obj is BillingBalanceReq))
					{
						BillingBalanceReq sub = new BillingBalanceReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingBalanceReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3012:
				{
					if (obj != null && !(obj is BillingBalanceRes))
					{
						BillingBalanceRes sub = new BillingBalanceRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingBalanceRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Example for this case: (3021 << 3) | 2 = 24170, sent as EA BC 01.
			case 3021:
				{
					if (obj != null && !(obj is BillingCheckReq))
					{
						BillingCheckReq sub = new BillingCheckReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingCheckReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3022:
				{
					if (obj != null && !(obj is BillingCheckRes))
					{
						BillingCheckRes sub = new BillingCheckRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingCheckRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Example: a 3031 block followed by a 3032 block. The second case finds a
			// BillingChargeReq, builds a BillingChargeRes and calls Merge with the request as
			// source, so the message returned is the BillingChargeRes.
			case 3031:
				{
					if (obj != null && !(obj is BillingChargeReq))
					{
						BillingChargeReq sub = new BillingChargeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingChargeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3032:
				{
					if (obj != null && !(obj is BillingChargeRes))
					{
						BillingChargeRes sub = new BillingChargeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingChargeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3041:
				{
					if (obj != null && !(obj is BillingGoodsReq))
					{
						BillingGoodsReq sub = new BillingGoodsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingGoodsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3042:
				{
					if (obj != null && !(obj is BillingGoodsRes))
					{
						BillingGoodsRes sub = new BillingGoodsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingGoodsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3051:
				{
					if (obj != null && !(obj is BillingApplyReq))
					{
						BillingApplyReq sub = new BillingApplyReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingApplyReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3052:
				{
					if (obj != null && !(obj is BillingApplyRes))
					{
						BillingApplyRes sub = new BillingApplyRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingApplyRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3061:
				{
					if (obj != null && !(obj is BillingBirthReq))
					{
						BillingBirthReq sub = new BillingBirthReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingBirthReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3062:
				{
					if (obj != null && !(obj is BillingBirthRes))
					{
						BillingBirthRes sub = new BillingBirthRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BillingBirthRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// 3071 and 3072 close this group; a block numbered 3081 has no case and would be
			// skipped by default.
			case 3071:
				{
					if (obj != null && !(obj is TotalChargedBonusReq))
					{
						TotalChargedBonusReq sub = new TotalChargedBonusReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TotalChargedBonusReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 3072:
				{
					if (obj != null && !(obj is TotalChargedBonusRes))
					{
						TotalChargedBonusRes sub = new TotalChargedBonusRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TotalChargedBonusRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// StartGameReq and StartGameRes, 4011 and 4012, are the only pair with block numbers
			// in the 4000s.
			case 4011:
				{
					if (obj != null && !(obj is StartGameReq))
					{
						StartGameReq sub = new StartGameReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartGameReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 4012:
				{
					if (obj != null && !(obj is StartGameRes))
					{
						StartGameRes sub = new StartGameRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartGameRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Example: field 1 before and after a 5011 block sets ProtocolID twice, first on the
			// bare Protocol and then on the ChangePlayerNameReq itself; the second value is the
			// one kept.
			case 5011:
				{
					if (obj != null && !(obj is ChangePlayerNameReq))
					{
						ChangePlayerNameReq sub = new ChangePlayerNameReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ChangePlayerNameReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 5012:
				{
					if (obj != null && !(obj is ChangePlayerNameRes))
					{
						ChangePlayerNameRes sub = new ChangePlayerNameRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ChangePlayerNameRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The Personality enum further down has its own Read, with a byte range check; this
			// case only picks the PersonalityReq message type.
			case 5021:
				{
					if (obj != null && !(obj is PersonalityReq))
					{
						PersonalityReq sub = new PersonalityReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PersonalityReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 5022:
				{
					if (obj != null && !(obj is PersonalityRes))
					{
						PersonalityRes sub = new PersonalityRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PersonalityRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The team group starts at 6021; a block numbered 6011 has no case, goes to default
			// and is skipped.
			case 6021:
				{
					if (obj != null && !(obj is UpdateTeamPreparedReq))
					{
						UpdateTeamPreparedReq sub = new UpdateTeamPreparedReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTeamPreparedReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6022:
				{
					if (obj != null && !(obj is UpdateTeamPreparedRes))
					{
						UpdateTeamPreparedRes sub = new UpdateTeamPreparedRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTeamPreparedRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6031:
				{
					if (obj != null && !(obj is UpdateTeamListReq))
					{
						UpdateTeamListReq sub = new UpdateTeamListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTeamListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6032:
				{
					if (obj != null && !(obj is UpdateTeamListRes))
					{
						UpdateTeamListRes sub = new UpdateTeamListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTeamListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6041:
				{
					if (obj != null && !(obj is UpdateTeamSkillReq))
					{
						UpdateTeamSkillReq sub = new UpdateTeamSkillReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTeamSkillReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6042:
				{
					if (obj != null && !(obj is UpdateTeamSkillRes))
					{
						UpdateTeamSkillRes sub = new UpdateTeamSkillRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTeamSkillRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6051:
				{
					if (obj != null && !(obj is GetTeamReq))
					{
						GetTeamReq sub = new GetTeamReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetTeamReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6052:
				{
					if (obj != null && !(obj is GetTeamRes))
					{
						GetTeamRes sub = new GetTeamRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetTeamRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6061:
				{
					if (obj != null && !(obj is UpdatePartyTypeReq))
					{
						UpdatePartyTypeReq sub = new UpdatePartyTypeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdatePartyTypeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6062:
				{
					if (obj != null && !(obj is UpdatePartyTypeRes))
					{
						UpdatePartyTypeRes sub = new UpdatePartyTypeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdatePartyTypeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6071:
				{
					if (obj != null && !(obj is UpdateFriendWeaponTypeReq))
					{
						UpdateFriendWeaponTypeReq sub = new UpdateFriendWeaponTypeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateFriendWeaponTypeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6072:
				{
					if (obj != null && !(obj is UpdateFriendWeaponTypeRes))
					{
						UpdateFriendWeaponTypeRes sub = new UpdateFriendWeaponTypeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateFriendWeaponTypeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Name changes come in three pairs in different groups: 5011 for the player, 6081 for
			// a party, 43161 for a legion; each block number builds only its own subtype.
			case 6081:
				{
					if (obj != null && !(obj is UpdatePartyNameReq))
					{
						UpdatePartyNameReq sub = new UpdatePartyNameReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdatePartyNameReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 6082:
				{
					if (obj != null && !(obj is UpdatePartyNameRes))
					{
						UpdatePartyNameRes sub = new UpdatePartyNameRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdatePartyNameRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The unit group starts at 7021; blocks numbered 7011, 7071, 7091 or 7101 have no case
			// and go to default.
			case 7021:
				{
					if (obj != null && !(obj is UnitEvolutionReq))
					{
						UnitEvolutionReq sub = new UnitEvolutionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitEvolutionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7022:
				{
					if (obj != null && !(obj is UnitEvolutionRes))
					{
						UnitEvolutionRes sub = new UnitEvolutionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitEvolutionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7031:
				{
					if (obj != null && !(obj is UnitLevelRaiseReq))
					{
						UnitLevelRaiseReq sub = new UnitLevelRaiseReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitLevelRaiseReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7032:
				{
					if (obj != null && !(obj is UnitLevelRaiseRes))
					{
						UnitLevelRaiseRes sub = new UnitLevelRaiseRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitLevelRaiseRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7041:
				{
					if (obj != null && !(obj is UnitBreakReq))
					{
						UnitBreakReq sub = new UnitBreakReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitBreakReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7042:
				{
					if (obj != null && !(obj is UnitBreakRes))
					{
						UnitBreakRes sub = new UnitBreakRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitBreakRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7051:
				{
					if (obj != null && !(obj is UnitLockReq))
					{
						UnitLockReq sub = new UnitLockReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitLockReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7052:
				{
					if (obj != null && !(obj is UnitLockRes))
					{
						UnitLockRes sub = new UnitLockRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitLockRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7061:
				{
					if (obj != null && !(obj is UnitSuccessionReq))
					{
						UnitSuccessionReq sub = new UnitSuccessionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitSuccessionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7062:
				{
					if (obj != null && !(obj is UnitSuccessionRes))
					{
						UnitSuccessionRes sub = new UnitSuccessionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitSuccessionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// UnitRecruitPaidReq (7081) and UnitRecruitPaid2Req (42031) are separate cases; which
			// of the two a message becomes depends only on the block number.
			case 7081:
				{
					if (obj != null && !(obj is UnitRecruitPaidReq))
					{
						UnitRecruitPaidReq sub = new UnitRecruitPaidReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitRecruitPaidReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7082:
				{
					if (obj != null && !(obj is UnitRecruitPaidRes))
					{
						UnitRecruitPaidRes sub = new UnitRecruitPaidRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitRecruitPaidRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// 7111 follows 7082 in this switch, so a 7091 or 7101 block is skipped by default and
			// leaves obj as it was.
			case 7111:
				{
					if (obj != null && !(obj is UpdateUnitImageReq))
					{
						UpdateUnitImageReq sub = new UpdateUnitImageReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateUnitImageReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7112:
				{
					if (obj != null && !(obj is UpdateUnitImageRes))
					{
						UpdateUnitImageRes sub = new UpdateUnitImageRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateUnitImageRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7121:
				{
					if (obj != null && !(obj is UpdatePartnerReq))
					{
						UpdatePartnerReq sub = new UpdatePartnerReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdatePartnerReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7122:
				{
					if (obj != null && !(obj is UpdatePartnerRes))
					{
						UpdatePartnerRes sub = new UpdatePartnerRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdatePartnerRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7131:
				{
					if (obj != null && !(obj is UnitRecruitPaidUnlockReq))
					{
						UnitRecruitPaidUnlockReq sub = new UnitRecruitPaidUnlockReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitRecruitPaidUnlockReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7132:
				{
					if (obj != null && !(obj is UnitRecruitPaidUnlockRes))
					{
						UnitRecruitPaidUnlockRes sub = new UnitRecruitPaidUnlockRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitRecruitPaidUnlockRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7141:
				{
					if (obj != null && !(obj is GetUnitReq))
					{
						GetUnitReq sub = new GetUnitReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetUnitReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7142:
				{
					if (obj != null && !(obj is GetUnitRes))
					{
						GetUnitRes sub = new GetUnitRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetUnitRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7151:
				{
					if (obj != null && !(obj is UnitPerkUpdateReq))
					{
						UnitPerkUpdateReq sub = new UnitPerkUpdateReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitPerkUpdateReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7152:
				{
					if (obj != null && !(obj is UnitPerkUpdateRes))
					{
						UnitPerkUpdateRes sub = new UnitPerkUpdateRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitPerkUpdateRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7161:
				{
					if (obj != null && !(obj is UnitPerkListReq))
					{
						UnitPerkListReq sub = new UnitPerkListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitPerkListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7162:
				{
					if (obj != null && !(obj is UnitPerkListRes))
					{
						UnitPerkListRes sub = new UnitPerkListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitPerkListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7171:
				{
					if (obj != null && !(obj is UnitPerkPosUpdateReq))
					{
						UnitPerkPosUpdateReq sub = new UnitPerkPosUpdateReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitPerkPosUpdateReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7172:
				{
					if (obj != null && !(obj is UnitPerkPosUpdateRes))
					{
						UnitPerkPosUpdateRes sub = new UnitPerkPosUpdateRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitPerkPosUpdateRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Keep-in and keep-out come as unit pairs (7181, 7191) and parts pairs (8071, 8081);
			// each number maps to one subtype.
			case 7181:
				{
					if (obj != null && !(obj is UnitKeepInReq))
					{
						UnitKeepInReq sub = new UnitKeepInReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitKeepInReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7182:
				{
					if (obj != null && !(obj is UnitKeepInRes))
					{
						UnitKeepInRes sub = new UnitKeepInRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitKeepInRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7191:
				{
					if (obj != null && !(obj is UnitKeepOutReq))
					{
						UnitKeepOutReq sub = new UnitKeepOutReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitKeepOutReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 7192:
				{
					if (obj != null && !(obj is UnitKeepOutRes))
					{
						UnitKeepOutRes sub = new UnitKeepOutRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitKeepOutRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The parts group starts at 8021; a block numbered 8011 has no case and is skipped.
			case 8021:
				{
					if (obj != null && !(obj is PartsLockReq))
					{
						PartsLockReq sub = new PartsLockReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsLockReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8022:
				{
					if (obj != null && !(obj is PartsLockRes))
					{
						PartsLockRes sub = new PartsLockRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsLockRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8031:
				{
					if (obj != null && !(obj is PartsDestructionReq))
					{
						PartsDestructionReq sub = new PartsDestructionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsDestructionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8032:
				{
					if (obj != null && !(obj is PartsDestructionRes))
					{
						PartsDestructionRes sub = new PartsDestructionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsDestructionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8041:
				{
					if (obj != null && !(obj is PartsDevelopReq))
					{
						PartsDevelopReq sub = new PartsDevelopReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsDevelopReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8042:
				{
					if (obj != null && !(obj is PartsDevelopRes))
					{
						PartsDevelopRes sub = new PartsDevelopRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsDevelopRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8051:
				{
					if (obj != null && !(obj is PartsUpgradeReq))
					{
						PartsUpgradeReq sub = new PartsUpgradeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsUpgradeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8052:
				{
					if (obj != null && !(obj is PartsUpgradeRes))
					{
						PartsUpgradeRes sub = new PartsUpgradeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsUpgradeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8061:
				{
					if (obj != null && !(obj is PartsColorReq))
					{
						PartsColorReq sub = new PartsColorReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsColorReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8062:
				{
					if (obj != null && !(obj is PartsColorRes))
					{
						PartsColorRes sub = new PartsColorRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsColorRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8071:
				{
					if (obj != null && !(obj is PartsKeepInReq))
					{
						PartsKeepInReq sub = new PartsKeepInReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsKeepInReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8072:
				{
					if (obj != null && !(obj is PartsKeepInRes))
					{
						PartsKeepInRes sub = new PartsKeepInRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsKeepInRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8081:
				{
					if (obj != null && !(obj is PartsKeepOutReq))
					{
						PartsKeepOutReq sub = new PartsKeepOutReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsKeepOutReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 8082:
				{
					if (obj != null && !(obj is PartsKeepOutRes))
					{
						PartsKeepOutRes sub = new PartsKeepOutRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartsKeepOutRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// If field 1 carries a bad ProtocolID after a 9011 block, ThrowEnumException ends the
			// read, and the GetGrowthObjectReq built so far is not returned.
			case 9011:
				{
					if (obj != null && !(obj is GetGrowthObjectReq))
					{
						GetGrowthObjectReq sub = new GetGrowthObjectReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetGrowthObjectReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 9012:
				{
					if (obj != null && !(obj is GetGrowthObjectRes))
					{
						GetGrowthObjectRes sub = new GetGrowthObjectRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetGrowthObjectRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 9021:
				{
					if (obj != null && !(obj is GrowthObjectUpgradeReq))
					{
						GrowthObjectUpgradeReq sub = new GrowthObjectUpgradeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GrowthObjectUpgradeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 9022:
				{
					if (obj != null && !(obj is GrowthObjectUpgradeRes))
					{
						GrowthObjectUpgradeRes sub = new GrowthObjectUpgradeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GrowthObjectUpgradeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Quests use 10011 and 10031 only; a 10021 block goes to default, is skipped, and
			// leaves obj as it was.
			case 10011:
				{
					if (obj != null && !(obj is QuestListReq))
					{
						QuestListReq sub = new QuestListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((QuestListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 10012:
				{
					if (obj != null && !(obj is QuestListRes))
					{
						QuestListRes sub = new QuestListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((QuestListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 10031:
				{
					if (obj != null && !(obj is QuestRewardReq))
					{
						QuestRewardReq sub = new QuestRewardReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((QuestRewardReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 10032:
				{
					if (obj != null && !(obj is QuestRewardRes))
					{
						QuestRewardRes sub = new QuestRewardRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((QuestRewardRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The achievement group has the same shape as the quest group, list at 11011 and
			// reward at 11031, and 11021 is skipped in the same way.
			case 11011:
				{
					if (obj != null && !(obj is AchievementListReq))
					{
						AchievementListReq sub = new AchievementListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AchievementListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 11012:
				{
					if (obj != null && !(obj is AchievementListRes))
					{
						AchievementListRes sub = new AchievementListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AchievementListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 11031:
				{
					if (obj != null && !(obj is AchievementRewardReq))
					{
						AchievementRewardReq sub = new AchievementRewardReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AchievementRewardReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 11032:
				{
					if (obj != null && !(obj is AchievementRewardRes))
					{
						AchievementRewardRes sub = new AchievementRewardRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AchievementRewardRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The friend blocks run in steps of ten from 12011 to 12112, eleven pairs with no gap.
			case 12011:
				{
					if (obj != null && !(obj is FriendListReq))
					{
						FriendListReq sub = new FriendListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12012:
				{
					if (obj != null && !(obj is FriendListRes))
					{
						FriendListRes sub = new FriendListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12021:
				{
					if (obj != null && !(obj is FriendInvitationsReq))
					{
						FriendInvitationsReq sub = new FriendInvitationsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendInvitationsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12022:
				{
					if (obj != null && !(obj is FriendInvitationsRes))
					{
						FriendInvitationsRes sub = new FriendInvitationsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendInvitationsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// FriendRequestReq (12031) and FriendRequestsReq (12041) differ by one letter in their
			// names but are separate subtypes; only the block number chooses between them.
			case 12031:
				{
					if (obj != null && !(obj is FriendRequestReq))
					{
						FriendRequestReq sub = new FriendRequestReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRequestReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12032:
				{
					if (obj != null && !(obj is FriendRequestRes))
					{
						FriendRequestRes sub = new FriendRequestRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRequestRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12041:
				{
					if (obj != null && !(obj is FriendRequestsReq))
					{
						FriendRequestsReq sub = new FriendRequestsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRequestsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12042:
				{
					if (obj != null && !(obj is FriendRequestsRes))
					{
						FriendRequestsRes sub = new FriendRequestsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRequestsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12051:
				{
					if (obj != null && !(obj is FriendAllowReq))
					{
						FriendAllowReq sub = new FriendAllowReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendAllowReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12052:
				{
					if (obj != null && !(obj is FriendAllowRes))
					{
						FriendAllowRes sub = new FriendAllowRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendAllowRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12061:
				{
					if (obj != null && !(obj is FriendRejectReq))
					{
						FriendRejectReq sub = new FriendRejectReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRejectReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12062:
				{
					if (obj != null && !(obj is FriendRejectRes))
					{
						FriendRejectRes sub = new FriendRejectRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRejectRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12071:
				{
					if (obj != null && !(obj is FriendRejectAllReq))
					{
						FriendRejectAllReq sub = new FriendRejectAllReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRejectAllReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12072:
				{
					if (obj != null && !(obj is FriendRejectAllRes))
					{
						FriendRejectAllRes sub = new FriendRejectAllRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRejectAllRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12081:
				{
					if (obj != null && !(obj is FriendDeleteReq))
					{
						FriendDeleteReq sub = new FriendDeleteReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendDeleteReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12082:
				{
					if (obj != null && !(obj is FriendDeleteRes))
					{
						FriendDeleteRes sub = new FriendDeleteRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendDeleteRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12091:
				{
					if (obj != null && !(obj is FriendSearchReq))
					{
						FriendSearchReq sub = new FriendSearchReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendSearchReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12092:
				{
					if (obj != null && !(obj is FriendSearchRes))
					{
						FriendSearchRes sub = new FriendSearchRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendSearchRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12101:
				{
					if (obj != null && !(obj is FriendRandomReq))
					{
						FriendRandomReq sub = new FriendRandomReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRandomReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12102:
				{
					if (obj != null && !(obj is FriendRandomRes))
					{
						FriendRandomRes sub = new FriendRandomRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendRandomRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12111:
				{
					if (obj != null && !(obj is FriendDetailDataReq))
					{
						FriendDetailDataReq sub = new FriendDetailDataReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendDetailDataReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 12112:
				{
					if (obj != null && !(obj is FriendDetailDataRes))
					{
						FriendDetailDataRes sub = new FriendDetailDataRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FriendDetailDataRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The shop group starts at 13031; blocks 13011 and 13021 have no case and are skipped.
			case 13031:
				{
					if (obj != null && !(obj is ShopItemBuyReq))
					{
						ShopItemBuyReq sub = new ShopItemBuyReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ShopItemBuyReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13032:
				{
					if (obj != null && !(obj is ShopItemBuyRes))
					{
						ShopItemBuyRes sub = new ShopItemBuyRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ShopItemBuyRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13041:
				{
					if (obj != null && !(obj is EventBuffSkillReq))
					{
						EventBuffSkillReq sub = new EventBuffSkillReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((EventBuffSkillReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13042:
				{
					if (obj != null && !(obj is EventBuffSkillRes))
					{
						EventBuffSkillRes sub = new EventBuffSkillRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((EventBuffSkillRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13051:
				{
					if (obj != null && !(obj is CheckShopBuyCountReq))
					{
						CheckShopBuyCountReq sub = new CheckShopBuyCountReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((CheckShopBuyCountReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13052:
				{
					if (obj != null && !(obj is CheckShopBuyCountRes))
					{
						CheckShopBuyCountRes sub = new CheckShopBuyCountRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((CheckShopBuyCountRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Three BonusGatya pairs follow, 13061 to 13082, each a subtype of its own.
			case 13061:
				{
					if (obj != null && !(obj is BonusGatyaGroupListReq))
					{
						BonusGatyaGroupListReq sub = new BonusGatyaGroupListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BonusGatyaGroupListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13062:
				{
					if (obj != null && !(obj is BonusGatyaGroupListRes))
					{
						BonusGatyaGroupListRes sub = new BonusGatyaGroupListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BonusGatyaGroupListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13071:
				{
					if (obj != null && !(obj is BonusGatyaListReq))
					{
						BonusGatyaListReq sub = new BonusGatyaListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BonusGatyaListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13072:
				{
					if (obj != null && !(obj is BonusGatyaListRes))
					{
						BonusGatyaListRes sub = new BonusGatyaListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BonusGatyaListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13081:
				{
					if (obj != null && !(obj is BonusGatyaLevelListReq))
					{
						BonusGatyaLevelListReq sub = new BonusGatyaLevelListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BonusGatyaLevelListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 13082:
				{
					if (obj != null && !(obj is BonusGatyaLevelListRes))
					{
						BonusGatyaLevelListRes sub = new BonusGatyaLevelListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BonusGatyaLevelListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// This group starts at 14071; lower 14xxx numbers go to default.
			case 14071:
				{
					if (obj != null && !(obj is DropObjectReq))
					{
						DropObjectReq sub = new DropObjectReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((DropObjectReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 14072:
				{
					if (obj != null && !(obj is DropObjectRes))
					{
						DropObjectRes sub = new DropObjectRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((DropObjectRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// MissionFailType, read further down, is an enum with its own mapping; this case picks
			// only the message type.
			case 14081:
				{
					if (obj != null && !(obj is UpdateMissionFailedReq))
					{
						UpdateMissionFailedReq sub = new UpdateMissionFailedReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateMissionFailedReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 14082:
				{
					if (obj != null && !(obj is UpdateMissionFailedRes))
					{
						UpdateMissionFailedRes sub = new UpdateMissionFailedRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateMissionFailedRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 14091:
				{
					if (obj != null && !(obj is UpdateRaidGhostReq))
					{
						UpdateRaidGhostReq sub = new UpdateRaidGhostReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateRaidGhostReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 14092:
				{
					if (obj != null && !(obj is UpdateRaidGhostRes))
					{
						UpdateRaidGhostRes sub = new UpdateRaidGhostRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateRaidGhostRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// UpdateMissionReq and UpdateMissionRes sit at 14910 and 14911, outside the
			// 14071-to-14092 steps of their neighbours, yet still one apart like every other pair.
			case 14910:
				{
					if (obj != null && !(obj is UpdateMissionReq))
					{
						UpdateMissionReq sub = new UpdateMissionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateMissionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 14911:
				{
					if (obj != null && !(obj is UpdateMissionRes))
					{
						UpdateMissionRes sub = new UpdateMissionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateMissionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Seven mission-list pairs run from 15011 to 15072 in steps of ten.
			case 15011:
				{
					if (obj != null && !(obj is GetStoryMissionsReq))
					{
						GetStoryMissionsReq sub = new GetStoryMissionsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetStoryMissionsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15012:
				{
					if (obj != null && !(obj is GetStoryMissionsRes))
					{
						GetStoryMissionsRes sub = new GetStoryMissionsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetStoryMissionsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15021:
				{
					if (obj != null && !(obj is GetEventMissionsReq))
					{
						GetEventMissionsReq sub = new GetEventMissionsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetEventMissionsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15022:
				{
					if (obj != null && !(obj is GetEventMissionsRes))
					{
						GetEventMissionsRes sub = new GetEventMissionsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetEventMissionsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15031:
				{
					if (obj != null && !(obj is GetSpecialMissionsReq))
					{
						GetSpecialMissionsReq sub = new GetSpecialMissionsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetSpecialMissionsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15032:
				{
					if (obj != null && !(obj is GetSpecialMissionsRes))
					{
						GetSpecialMissionsRes sub = new GetSpecialMissionsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetSpecialMissionsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15041:
				{
					if (obj != null && !(obj is GetDailyMissionsReq))
					{
						GetDailyMissionsReq sub = new GetDailyMissionsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetDailyMissionsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15042:
				{
					if (obj != null && !(obj is GetDailyMissionsRes))
					{
						GetDailyMissionsRes sub = new GetDailyMissionsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetDailyMissionsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15051:
				{
					if (obj != null && !(obj is GetMissionTeamsReq))
					{
						GetMissionTeamsReq sub = new GetMissionTeamsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetMissionTeamsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15052:
				{
					if (obj != null && !(obj is GetMissionTeamsRes))
					{
						GetMissionTeamsRes sub = new GetMissionTeamsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetMissionTeamsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15061:
				{
					if (obj != null && !(obj is DailyMissionUnlockReq))
					{
						DailyMissionUnlockReq sub = new DailyMissionUnlockReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((DailyMissionUnlockReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15062:
				{
					if (obj != null && !(obj is DailyMissionUnlockRes))
					{
						DailyMissionUnlockRes sub = new DailyMissionUnlockRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((DailyMissionUnlockRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15071:
				{
					if (obj != null && !(obj is GetEventMissionBannerReq))
					{
						GetEventMissionBannerReq sub = new GetEventMissionBannerReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetEventMissionBannerReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 15072:
				{
					if (obj != null && !(obj is GetEventMissionBannerRes))
					{
						GetEventMissionBannerRes sub = new GetEventMissionBannerRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetEventMissionBannerRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// MaterialFeverReq and MaterialFeverRes are the only 17xxx pair, and no 16xxx number
			// has a case.
			case 17011:
				{
					if (obj != null && !(obj is MaterialFeverReq))
					{
						MaterialFeverReq sub = new MaterialFeverReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MaterialFeverReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 17012:
				{
					if (obj != null && !(obj is MaterialFeverRes))
					{
						MaterialFeverRes sub = new MaterialFeverRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MaterialFeverRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// ChangeAdjutantReq and ChangeAdjutantRes make up the whole 18xxx group.
			case 18011:
				{
					if (obj != null && !(obj is ChangeAdjutantReq))
					{
						ChangeAdjutantReq sub = new ChangeAdjutantReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ChangeAdjutantReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 18012:
				{
					if (obj != null && !(obj is ChangeAdjutantRes))
					{
						ChangeAdjutantRes sub = new ChangeAdjutantRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ChangeAdjutantRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Two title pairs, list at 19011 and change at 19021.
			case 19011:
				{
					if (obj != null && !(obj is TitleListReq))
					{
						TitleListReq sub = new TitleListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TitleListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 19012:
				{
					if (obj != null && !(obj is TitleListRes))
					{
						TitleListRes sub = new TitleListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TitleListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 19021:
				{
					if (obj != null && !(obj is TitleChangeReq))
					{
						TitleChangeReq sub = new TitleChangeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TitleChangeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 19022:
				{
					if (obj != null && !(obj is TitleChangeRes))
					{
						TitleChangeRes sub = new TitleChangeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TitleChangeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The mission starts run from 20011 to 20052, five pairs.
			case 20011:
				{
					if (obj != null && !(obj is StartStoryMissionReq))
					{
						StartStoryMissionReq sub = new StartStoryMissionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartStoryMissionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 20012:
				{
					if (obj != null && !(obj is StartStoryMissionRes))
					{
						StartStoryMissionRes sub = new StartStoryMissionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartStoryMissionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 20021:
				{
					if (obj != null && !(obj is StartEventMissionReq))
					{
						StartEventMissionReq sub = new StartEventMissionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartEventMissionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 20022:
				{
					if (obj != null && !(obj is StartEventMissionRes))
					{
						StartEventMissionRes sub = new StartEventMissionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartEventMissionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 20031:
				{
					if (obj != null && !(obj is StartSpecialMissionReq))
					{
						StartSpecialMissionReq sub = new StartSpecialMissionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartSpecialMissionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 20032:
				{
					if (obj != null && !(obj is StartSpecialMissionRes))
					{
						StartSpecialMissionRes sub = new StartSpecialMissionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartSpecialMissionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// StartRaidMissionReq sits with the other mission starts at 20041, not in the 40xxx
			// raid group; block numbers place it, names do not.
			case 20041:
				{
					if (obj != null && !(obj is StartRaidMissionReq))
					{
						StartRaidMissionReq sub = new StartRaidMissionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartRaidMissionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 20042:
				{
					if (obj != null && !(obj is StartRaidMissionRes))
					{
						StartRaidMissionRes sub = new StartRaidMissionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartRaidMissionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 20051:
				{
					if (obj != null && !(obj is StartDailyMissionReq))
					{
						StartDailyMissionReq sub = new StartDailyMissionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartDailyMissionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 20052:
				{
					if (obj != null && !(obj is StartDailyMissionRes))
					{
						StartDailyMissionRes sub = new StartDailyMissionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((StartDailyMissionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The fuel group starts at 21021; a 21011 block is skipped by default.
			case 21021:
				{
					if (obj != null && !(obj is GetFuelReq))
					{
						GetFuelReq sub = new GetFuelReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetFuelReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 21022:
				{
					if (obj != null && !(obj is GetFuelRes))
					{
						GetFuelRes sub = new GetFuelRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetFuelRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 21031:
				{
					if (obj != null && !(obj is GetRepeatBaseInfoReq))
					{
						GetRepeatBaseInfoReq sub = new GetRepeatBaseInfoReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRepeatBaseInfoReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 21032:
				{
					if (obj != null && !(obj is GetRepeatBaseInfoRes))
					{
						GetRepeatBaseInfoRes sub = new GetRepeatBaseInfoRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRepeatBaseInfoRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Mail starts at 23011; no 22xxx number has a case.
			case 23011:
				{
					if (obj != null && !(obj is MailBoxListReq))
					{
						MailBoxListReq sub = new MailBoxListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23012:
				{
					if (obj != null && !(obj is MailBoxListRes))
					{
						MailBoxListRes sub = new MailBoxListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23021:
				{
					if (obj != null && !(obj is MailBoxReceiveAllReq))
					{
						MailBoxReceiveAllReq sub = new MailBoxReceiveAllReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxReceiveAllReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23022:
				{
					if (obj != null && !(obj is MailBoxReceiveAllRes))
					{
						MailBoxReceiveAllRes sub = new MailBoxReceiveAllRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxReceiveAllRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23031:
				{
					if (obj != null && !(obj is MailBoxReceiveResourceReq))
					{
						MailBoxReceiveResourceReq sub = new MailBoxReceiveResourceReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxReceiveResourceReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23032:
				{
					if (obj != null && !(obj is MailBoxReceiveResourceRes))
					{
						MailBoxReceiveResourceRes sub = new MailBoxReceiveResourceRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxReceiveResourceRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23041:
				{
					if (obj != null && !(obj is MailBoxReceiveSelectedReq))
					{
						MailBoxReceiveSelectedReq sub = new MailBoxReceiveSelectedReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxReceiveSelectedReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23042:
				{
					if (obj != null && !(obj is MailBoxReceiveSelectedRes))
					{
						MailBoxReceiveSelectedRes sub = new MailBoxReceiveSelectedRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxReceiveSelectedRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23051:
				{
					if (obj != null && !(obj is MailBoxCountReq))
					{
						MailBoxCountReq sub = new MailBoxCountReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxCountReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 23052:
				{
					if (obj != null && !(obj is MailBoxCountRes))
					{
						MailBoxCountRes sub = new MailBoxCountRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((MailBoxCountRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Four training pairs from 24011 to 24042.
			case 24011:
				{
					if (obj != null && !(obj is TrainingGetUnitsReq))
					{
						TrainingGetUnitsReq sub = new TrainingGetUnitsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TrainingGetUnitsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 24012:
				{
					if (obj != null && !(obj is TrainingGetUnitsRes))
					{
						TrainingGetUnitsRes sub = new TrainingGetUnitsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TrainingGetUnitsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 24021:
				{
					if (obj != null && !(obj is TrainingUnlockReq))
					{
						TrainingUnlockReq sub = new TrainingUnlockReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TrainingUnlockReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 24022:
				{
					if (obj != null && !(obj is TrainingUnlockRes))
					{
						TrainingUnlockRes sub = new TrainingUnlockRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TrainingUnlockRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 24031:
				{
					if (obj != null && !(obj is TrainingAddUnitReq))
					{
						TrainingAddUnitReq sub = new TrainingAddUnitReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TrainingAddUnitReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 24032:
				{
					if (obj != null && !(obj is TrainingAddUnitRes))
					{
						TrainingAddUnitRes sub = new TrainingAddUnitRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TrainingAddUnitRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 24041:
				{
					if (obj != null && !(obj is TrainingRemoveUnitReq))
					{
						TrainingRemoveUnitReq sub = new TrainingRemoveUnitReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TrainingRemoveUnitReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 24042:
				{
					if (obj != null && !(obj is TrainingRemoveUnitRes))
					{
						TrainingRemoveUnitRes sub = new TrainingRemoveUnitRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((TrainingRemoveUnitRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Seven item pairs from 25011 to 25072, party slot unlock among them at 25061.
			case 25011:
				{
					if (obj != null && !(obj is GetItemSlotReq))
					{
						GetItemSlotReq sub = new GetItemSlotReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetItemSlotReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25012:
				{
					if (obj != null && !(obj is GetItemSlotRes))
					{
						GetItemSlotRes sub = new GetItemSlotRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetItemSlotRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25021:
				{
					if (obj != null && !(obj is ItemSlotUpdateReq))
					{
						ItemSlotUpdateReq sub = new ItemSlotUpdateReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ItemSlotUpdateReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25022:
				{
					if (obj != null && !(obj is ItemSlotUpdateRes))
					{
						ItemSlotUpdateRes sub = new ItemSlotUpdateRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ItemSlotUpdateRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25031:
				{
					if (obj != null && !(obj is UseItemUnitReq))
					{
						UseItemUnitReq sub = new UseItemUnitReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UseItemUnitReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25032:
				{
					if (obj != null && !(obj is UseItemUnitRes))
					{
						UseItemUnitRes sub = new UseItemUnitRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UseItemUnitRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25041:
				{
					if (obj != null && !(obj is UseItemBattleReq))
					{
						UseItemBattleReq sub = new UseItemBattleReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UseItemBattleReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25042:
				{
					if (obj != null && !(obj is UseItemBattleRes))
					{
						UseItemBattleRes sub = new UseItemBattleRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UseItemBattleRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25051:
				{
					if (obj != null && !(obj is ItemSlotUnlockReq))
					{
						ItemSlotUnlockReq sub = new ItemSlotUnlockReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ItemSlotUnlockReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25052:
				{
					if (obj != null && !(obj is ItemSlotUnlockRes))
					{
						ItemSlotUnlockRes sub = new ItemSlotUnlockRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ItemSlotUnlockRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25061:
				{
					if (obj != null && !(obj is PartySlotUnlockReq))
					{
						PartySlotUnlockReq sub = new PartySlotUnlockReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartySlotUnlockReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25062:
				{
					if (obj != null && !(obj is PartySlotUnlockRes))
					{
						PartySlotUnlockRes sub = new PartySlotUnlockRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((PartySlotUnlockRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25071:
				{
					if (obj != null && !(obj is UseItemReq))
					{
						UseItemReq sub = new UseItemReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UseItemReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 25072:
				{
					if (obj != null && !(obj is UseItemRes))
					{
						UseItemRes sub = new UseItemRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UseItemRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Two base pairs, list at 26011 and update at 26021.
			case 26011:
				{
					if (obj != null && !(obj is BaseListReq))
					{
						BaseListReq sub = new BaseListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BaseListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 26012:
				{
					if (obj != null && !(obj is BaseListRes))
					{
						BaseListRes sub = new BaseListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BaseListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 26021:
				{
					if (obj != null && !(obj is BaseUpdateReq))
					{
						BaseUpdateReq sub = new BaseUpdateReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BaseUpdateReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 26022:
				{
					if (obj != null && !(obj is BaseUpdateRes))
					{
						BaseUpdateRes sub = new BaseUpdateRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BaseUpdateRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Eight notice and ranking pairs from 27011 to 27082.
			case 27011:
				{
					if (obj != null && !(obj is NoticeListReq))
					{
						NoticeListReq sub = new NoticeListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((NoticeListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27012:
				{
					if (obj != null && !(obj is NoticeListRes))
					{
						NoticeListRes sub = new NoticeListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((NoticeListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27021:
				{
					if (obj != null && !(obj is BannerListReq))
					{
						BannerListReq sub = new BannerListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BannerListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27022:
				{
					if (obj != null && !(obj is BannerListRes))
					{
						BannerListRes sub = new BannerListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BannerListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27031:
				{
					if (obj != null && !(obj is LiveNoticeReq))
					{
						LiveNoticeReq sub = new LiveNoticeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LiveNoticeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27032:
				{
					if (obj != null && !(obj is LiveNoticeRes))
					{
						LiveNoticeRes sub = new LiveNoticeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LiveNoticeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27041:
				{
					if (obj != null && !(obj is NewNoticeCountReq))
					{
						NewNoticeCountReq sub = new NewNoticeCountReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((NewNoticeCountReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27042:
				{
					if (obj != null && !(obj is NewNoticeCountRes))
					{
						NewNoticeCountRes sub = new NewNoticeCountRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((NewNoticeCountRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27051:
				{
					if (obj != null && !(obj is EventAnnounceReq))
					{
						EventAnnounceReq sub = new EventAnnounceReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((EventAnnounceReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27052:
				{
					if (obj != null && !(obj is EventAnnounceRes))
					{
						EventAnnounceRes sub = new EventAnnounceRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((EventAnnounceRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27061:
				{
					if (obj != null && !(obj is SetLastEventAnnounceReq))
					{
						SetLastEventAnnounceReq sub = new SetLastEventAnnounceReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((SetLastEventAnnounceReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27062:
				{
					if (obj != null && !(obj is SetLastEventAnnounceRes))
					{
						SetLastEventAnnounceRes sub = new SetLastEventAnnounceRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((SetLastEventAnnounceRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27071:
				{
					if (obj != null && !(obj is AdjutantNoticeReq))
					{
						AdjutantNoticeReq sub = new AdjutantNoticeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AdjutantNoticeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27072:
				{
					if (obj != null && !(obj is AdjutantNoticeRes))
					{
						AdjutantNoticeRes sub = new AdjutantNoticeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((AdjutantNoticeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27081:
				{
					if (obj != null && !(obj is RankWeeklyReq))
					{
						RankWeeklyReq sub = new RankWeeklyReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RankWeeklyReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 27082:
				{
					if (obj != null && !(obj is RankWeeklyRes))
					{
						RankWeeklyRes sub = new RankWeeklyRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RankWeeklyRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// GetInventoryListReq and GetInventoryListRes are the only 28xxx pair.
			case 28011:
				{
					if (obj != null && !(obj is GetInventoryListReq))
					{
						GetInventoryListReq sub = new GetInventoryListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetInventoryListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 28012:
				{
					if (obj != null && !(obj is GetInventoryListRes))
					{
						GetInventoryListRes sub = new GetInventoryListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetInventoryListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Six tutorial pairs from 30011 to 30062; no 29xxx number has a case.
			case 30011:
				{
					if (obj != null && !(obj is UpdateTutorialReq))
					{
						UpdateTutorialReq sub = new UpdateTutorialReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTutorialReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30012:
				{
					if (obj != null && !(obj is UpdateTutorialRes))
					{
						UpdateTutorialRes sub = new UpdateTutorialRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTutorialRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The tutorial pairs here are separate messages; the E_TutorialType enum further down,
			// with its own 1-based numbers, is a different value.
			case 30021:
				{
					if (obj != null && !(obj is GetTutorialReq))
					{
						GetTutorialReq sub = new GetTutorialReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetTutorialReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30022:
				{
					if (obj != null && !(obj is GetTutorialRes))
					{
						GetTutorialRes sub = new GetTutorialRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetTutorialRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30031:
				{
					if (obj != null && !(obj is UpdateTutorialSequenceReq))
					{
						UpdateTutorialSequenceReq sub = new UpdateTutorialSequenceReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTutorialSequenceReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30032:
				{
					if (obj != null && !(obj is UpdateTutorialSequenceRes))
					{
						UpdateTutorialSequenceRes sub = new UpdateTutorialSequenceRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTutorialSequenceRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30041:
				{
					if (obj != null && !(obj is UpdateTutorialUiReq))
					{
						UpdateTutorialUiReq sub = new UpdateTutorialUiReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTutorialUiReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30042:
				{
					if (obj != null && !(obj is UpdateTutorialUiRes))
					{
						UpdateTutorialUiRes sub = new UpdateTutorialUiRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTutorialUiRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30051:
				{
					if (obj != null && !(obj is UpdateTutorialBattleReq))
					{
						UpdateTutorialBattleReq sub = new UpdateTutorialBattleReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTutorialBattleReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30052:
				{
					if (obj != null && !(obj is UpdateTutorialBattleRes))
					{
						UpdateTutorialBattleRes sub = new UpdateTutorialBattleRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateTutorialBattleRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30061:
				{
					if (obj != null && !(obj is UpdateSawDramaReq))
					{
						UpdateSawDramaReq sub = new UpdateSawDramaReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateSawDramaReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 30062:
				{
					if (obj != null && !(obj is UpdateSawDramaRes))
					{
						UpdateSawDramaRes sub = new UpdateSawDramaRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UpdateSawDramaRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// GetLoginBonusReq and GetLoginBonusRes are the only 31xxx pair.
			case 31011:
				{
					if (obj != null && !(obj is GetLoginBonusReq))
					{
						GetLoginBonusReq sub = new GetLoginBonusReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetLoginBonusReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 31012:
				{
					if (obj != null && !(obj is GetLoginBonusRes))
					{
						GetLoginBonusRes sub = new GetLoginBonusRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetLoginBonusRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// BattleContinueReq and BattleContinueRes are the only 33xxx pair; 32xxx numbers have
			// no case.
			case 33011:
				{
					if (obj != null && !(obj is BattleContinueReq))
					{
						BattleContinueReq sub = new BattleContinueReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BattleContinueReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 33012:
				{
					if (obj != null && !(obj is BattleContinueRes))
					{
						BattleContinueRes sub = new BattleContinueRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((BattleContinueRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// FuelTankUseReq starts at 34021; a 34011 block is skipped by default.
			case 34021:
				{
					if (obj != null && !(obj is FuelTankUseReq))
					{
						FuelTankUseReq sub = new FuelTankUseReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FuelTankUseReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 34022:
				{
					if (obj != null && !(obj is FuelTankUseRes))
					{
						FuelTankUseRes sub = new FuelTankUseRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FuelTankUseRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// GetBattleFriendListReq and GetBattleFriendListRes are the only 35xxx pair.
			case 35011:
				{
					if (obj != null && !(obj is GetBattleFriendListReq))
					{
						GetBattleFriendListReq sub = new GetBattleFriendListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetBattleFriendListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 35012:
				{
					if (obj != null && !(obj is GetBattleFriendListRes))
					{
						GetBattleFriendListRes sub = new GetBattleFriendListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetBattleFriendListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Two gallery pairs, list at 36011 and unit flag at 36021.
			case 36011:
				{
					if (obj != null && !(obj is GetGalleryListReq))
					{
						GetGalleryListReq sub = new GetGalleryListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetGalleryListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 36012:
				{
					if (obj != null && !(obj is GetGalleryListRes))
					{
						GetGalleryListRes sub = new GetGalleryListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetGalleryListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 36021:
				{
					if (obj != null && !(obj is GetGalleryUnitFlagReq))
					{
						GetGalleryUnitFlagReq sub = new GetGalleryUnitFlagReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetGalleryUnitFlagReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 36022:
				{
					if (obj != null && !(obj is GetGalleryUnitFlagRes))
					{
						GetGalleryUnitFlagRes sub = new GetGalleryUnitFlagRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetGalleryUnitFlagRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// ServerTimeReq and ServerTimeRes are the only 38xxx pair; 37xxx numbers have no case.
			case 38011:
				{
					if (obj != null && !(obj is ServerTimeReq))
					{
						ServerTimeReq sub = new ServerTimeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ServerTimeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 38012:
				{
					if (obj != null && !(obj is ServerTimeRes))
					{
						ServerTimeRes sub = new ServerTimeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((ServerTimeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// In the raid group, the pairs from 40011 to 40020 use consecutive numbers with no
			// gap, five pairs in ten numbers.
			case 40011:
				{
					if (obj != null && !(obj is RaidInviteListReq))
					{
						RaidInviteListReq sub = new RaidInviteListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidInviteListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40012:
				{
					if (obj != null && !(obj is RaidInviteListRes))
					{
						RaidInviteListRes sub = new RaidInviteListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidInviteListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// RaidMyInfoReq takes 40013, the number right after the 40012 answer rather than ten
			// above the 40011 request.
			case 40013:
				{
					if (obj != null && !(obj is RaidMyInfoReq))
					{
						RaidMyInfoReq sub = new RaidMyInfoReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidMyInfoReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40014:
				{
					if (obj != null && !(obj is RaidMyInfoRes))
					{
						RaidMyInfoRes sub = new RaidMyInfoRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidMyInfoRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40015:
				{
					if (obj != null && !(obj is RaidMissionRewardReq))
					{
						RaidMissionRewardReq sub = new RaidMissionRewardReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidMissionRewardReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40016:
				{
					if (obj != null && !(obj is RaidMissionRewardRes))
					{
						RaidMissionRewardRes sub = new RaidMissionRewardRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidMissionRewardRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40017:
				{
					if (obj != null && !(obj is RaidMissionNoticeReq))
					{
						RaidMissionNoticeReq sub = new RaidMissionNoticeReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidMissionNoticeReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40018:
				{
					if (obj != null && !(obj is RaidMissionNoticeRes))
					{
						RaidMissionNoticeRes sub = new RaidMissionNoticeRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidMissionNoticeRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40019:
				{
					if (obj != null && !(obj is RaidInviteReq))
					{
						RaidInviteReq sub = new RaidInviteReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidInviteReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40020:
				{
					if (obj != null && !(obj is RaidInviteRes))
					{
						RaidInviteRes sub = new RaidInviteRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidInviteRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// From 40031 on, the raid numbers return to steps of ten, except for the join list
			// just below.
			case 40031:
				{
					if (obj != null && !(obj is GetRaidMissionsReq))
					{
						GetRaidMissionsReq sub = new GetRaidMissionsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRaidMissionsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40032:
				{
					if (obj != null && !(obj is GetRaidMissionsRes))
					{
						GetRaidMissionsRes sub = new GetRaidMissionsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRaidMissionsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40041:
				{
					if (obj != null && !(obj is GetRaidMissionInfoReq))
					{
						GetRaidMissionInfoReq sub = new GetRaidMissionInfoReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRaidMissionInfoReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40042:
				{
					if (obj != null && !(obj is GetRaidMissionInfoRes))
					{
						GetRaidMissionInfoRes sub = new GetRaidMissionInfoRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRaidMissionInfoRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// RaidJoinListReq at 40043 sits right after the 40041 and 40042 pair, not ten above
			// it.
			case 40043:
				{
					if (obj != null && !(obj is RaidJoinListReq))
					{
						RaidJoinListReq sub = new RaidJoinListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidJoinListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40044:
				{
					if (obj != null && !(obj is RaidJoinListRes))
					{
						RaidJoinListRes sub = new RaidJoinListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((RaidJoinListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40051:
				{
					if (obj != null && !(obj is GetRaidGhostsReq))
					{
						GetRaidGhostsReq sub = new GetRaidGhostsReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRaidGhostsReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40052:
				{
					if (obj != null && !(obj is GetRaidGhostsRes))
					{
						GetRaidGhostsRes sub = new GetRaidGhostsRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRaidGhostsRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The raid chat pairs sit at 40101 and 40111, well above the other raid blocks.
			case 40101:
				{
					if (obj != null && !(obj is SetRaidChatReq))
					{
						SetRaidChatReq sub = new SetRaidChatReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((SetRaidChatReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40102:
				{
					if (obj != null && !(obj is SetRaidChatRes))
					{
						SetRaidChatRes sub = new SetRaidChatRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((SetRaidChatRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40111:
				{
					if (obj != null && !(obj is GetRaidChatReq))
					{
						GetRaidChatReq sub = new GetRaidChatReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRaidChatReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 40112:
				{
					if (obj != null && !(obj is GetRaidChatRes))
					{
						GetRaidChatRes sub = new GetRaidChatRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetRaidChatRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Two FGatya pairs, list at 41111 and draw at 41121.
			case 41111:
				{
					if (obj != null && !(obj is FGatyaListReq))
					{
						FGatyaListReq sub = new FGatyaListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FGatyaListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 41112:
				{
					if (obj != null && !(obj is FGatyaListRes))
					{
						FGatyaListRes sub = new FGatyaListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FGatyaListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 41121:
				{
					if (obj != null && !(obj is FGatyaReq))
					{
						FGatyaReq sub = new FGatyaReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FGatyaReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 41122:
				{
					if (obj != null && !(obj is FGatyaRes))
					{
						FGatyaRes sub = new FGatyaRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((FGatyaRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// 42011 opens this group; a 42021 block has no case and is skipped.
			case 42011:
				{
					if (obj != null && !(obj is GetGatyaSetting2Req))
					{
						GetGatyaSetting2Req sub = new GetGatyaSetting2Req();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetGatyaSetting2Req)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 42012:
				{
					if (obj != null && !(obj is GetGatyaSetting2Res))
					{
						GetGatyaSetting2Res sub = new GetGatyaSetting2Res();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((GetGatyaSetting2Res)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 42031:
				{
					if (obj != null && !(obj is UnitRecruitPaid2Req))
					{
						UnitRecruitPaid2Req sub = new UnitRecruitPaid2Req();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitRecruitPaid2Req)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 42032:
				{
					if (obj != null && !(obj is UnitRecruitPaid2Res))
					{
						UnitRecruitPaid2Res sub = new UnitRecruitPaid2Res();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitRecruitPaid2Res)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 42041:
				{
					if (obj != null && !(obj is UseItemUnit2Req))
					{
						UseItemUnit2Req sub = new UseItemUnit2Req();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UseItemUnit2Req)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 42042:
				{
					if (obj != null && !(obj is UseItemUnit2Res))
					{
						UseItemUnit2Res sub = new UseItemUnit2Res();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UseItemUnit2Res)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 42051:
				{
					if (obj != null && !(obj is UnitLevelRaise2Req))
					{
						UnitLevelRaise2Req sub = new UnitLevelRaise2Req();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitLevelRaise2Req)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 42052:
				{
					if (obj != null && !(obj is UnitLevelRaise2Res))
					{
						UnitLevelRaise2Res sub = new UnitLevelRaise2Res();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((UnitLevelRaise2Res)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The Legion group runs from 43011 to 43202, twenty pairs in steps of ten.
			case 43011:
				{
					if (obj != null && !(obj is LegionCreateReq))
					{
						LegionCreateReq sub = new LegionCreateReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionCreateReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43012:
				{
					if (obj != null && !(obj is LegionCreateRes))
					{
						LegionCreateRes sub = new LegionCreateRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionCreateRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43021:
				{
					if (obj != null && !(obj is LegionInfoReq))
					{
						LegionInfoReq sub = new LegionInfoReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionInfoReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43022:
				{
					if (obj != null && !(obj is LegionInfoRes))
					{
						LegionInfoRes sub = new LegionInfoRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionInfoRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43031:
				{
					if (obj != null && !(obj is LegionListReq))
					{
						LegionListReq sub = new LegionListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43032:
				{
					if (obj != null && !(obj is LegionListRes))
					{
						LegionListRes sub = new LegionListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43041:
				{
					if (obj != null && !(obj is LegionSearchReq))
					{
						LegionSearchReq sub = new LegionSearchReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionSearchReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43042:
				{
					if (obj != null && !(obj is LegionSearchRes))
					{
						LegionSearchRes sub = new LegionSearchRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionSearchRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43051:
				{
					if (obj != null && !(obj is LegionDetailInfoReq))
					{
						LegionDetailInfoReq sub = new LegionDetailInfoReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionDetailInfoReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43052:
				{
					if (obj != null && !(obj is LegionDetailInfoRes))
					{
						LegionDetailInfoRes sub = new LegionDetailInfoRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionDetailInfoRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Inside this block, Read(LegionJoinReq) takes LegionSn from field 1; if obj is
			// already a LegionJoinReq from an earlier 43061 block, the second LegionSn overwrites
			// the first.
			case 43061:
				{
					if (obj != null && !(obj is LegionJoinReq))
					{
						LegionJoinReq sub = new LegionJoinReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionJoinReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// An empty 43062 block with obj null: Read(LegionJoinRes) sees no header inside the
			// block and makes the LegionJoinRes after its loop, so the message still comes back as
			// that type.
			case 43062:
				{
					if (obj != null && !(obj is LegionJoinRes))
					{
						LegionJoinRes sub = new LegionJoinRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionJoinRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Read(LegionScoutReq) takes TartgetSuid from field 1 of the block; that 1 is local to
			// the block and does not reach case 1 here, because StartSubItem limits the reader to
			// the block.
			case 43071:
				{
					if (obj != null && !(obj is LegionScoutReq))
					{
						LegionScoutReq sub = new LegionScoutReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionScoutReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43072:
				{
					if (obj != null && !(obj is LegionScoutRes))
					{
						LegionScoutRes sub = new LegionScoutRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionScoutRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// LegionAcceptReq and LegionRejectReq (43101) read the same two fields, LegionSn and
			// TargetSuid; only the block number decides which type results.
			case 43081:
				{
					if (obj != null && !(obj is LegionAcceptReq))
					{
						LegionAcceptReq sub = new LegionAcceptReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionAcceptReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43082:
				{
					if (obj != null && !(obj is LegionAcceptRes))
					{
						LegionAcceptRes sub = new LegionAcceptRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionAcceptRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Read(LegionRefuseReq) knows only LegionSn; a field 2 inside this block would be
			// skipped there, not read as a TargetSuid.
			case 43091:
				{
					if (obj != null && !(obj is LegionRefuseReq))
					{
						LegionRefuseReq sub = new LegionRefuseReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionRefuseReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43092:
				{
					if (obj != null && !(obj is LegionRefuseRes))
					{
						LegionRefuseRes sub = new LegionRefuseRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionRefuseRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43101:
				{
					if (obj != null && !(obj is LegionRejectReq))
					{
						LegionRejectReq sub = new LegionRejectReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionRejectReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43102:
				{
					if (obj != null && !(obj is LegionRejectRes))
					{
						LegionRejectRes sub = new LegionRejectRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionRejectRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Read(LegionMemberReq) knows no field, so everything inside this block is skipped,
			// with the block's length bounding the skip.
			case 43111:
				{
					if (obj != null && !(obj is LegionMemberReq))
					{
						LegionMemberReq sub = new LegionMemberReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionMemberReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Read(LegionMemberRes) appends to MemberList; if obj is already a LegionMemberRes
			// from an earlier 43112 block, the entries of both blocks end up in one list, the
			// first block's entries first.
			case 43112:
				{
					if (obj != null && !(obj is LegionMemberRes))
					{
						LegionMemberRes sub = new LegionMemberRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionMemberRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43121:
				{
					if (obj != null && !(obj is LegionJoinListReq))
					{
						LegionJoinListReq sub = new LegionJoinListReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionJoinListReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The same holds for JoinList and ScoutList here: a second 43122 block adds to the
			// lists the first one filled.
			case 43122:
				{
					if (obj != null && !(obj is LegionJoinListRes))
					{
						LegionJoinListRes sub = new LegionJoinListRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionJoinListRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43131:
				{
					if (obj != null && !(obj is LegionBreakReq))
					{
						LegionBreakReq sub = new LegionBreakReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionBreakReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43132:
				{
					if (obj != null && !(obj is LegionBreakRes))
					{
						LegionBreakRes sub = new LegionBreakRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionBreakRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Read(LegionPositionReq) takes TargetSuid from field 1 and Position, a byte, from
			// field 2 of this block.
			case 43141:
				{
					if (obj != null && !(obj is LegionPositionReq))
					{
						LegionPositionReq sub = new LegionPositionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionPositionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43142:
				{
					if (obj != null && !(obj is LegionPositionRes))
					{
						LegionPositionRes sub = new LegionPositionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionPositionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Read(LegionJoinConditionReq) takes PlayTime and PlayStyle as bytes and LimitLevel as
			// a 32-bit int from fields 1 to 3 of this block.
			case 43151:
				{
					if (obj != null && !(obj is LegionJoinConditionReq))
					{
						LegionJoinConditionReq sub = new LegionJoinConditionReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionJoinConditionReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43152:
				{
					if (obj != null && !(obj is LegionJoinConditionRes))
					{
						LegionJoinConditionRes sub = new LegionJoinConditionRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionJoinConditionRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Read(LegionNameReq) takes Name from string field 1 of this block.
			case 43161:
				{
					if (obj != null && !(obj is LegionNameReq))
					{
						LegionNameReq sub = new LegionNameReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionNameReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43162:
				{
					if (obj != null && !(obj is LegionNameRes))
					{
						LegionNameRes sub = new LegionNameRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionNameRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Intro travels as string field 1 inside this block, the layout Write(LegionIntroReq)
			// produces.
			case 43171:
				{
					if (obj != null && !(obj is LegionIntroReq))
					{
						LegionIntroReq sub = new LegionIntroReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionIntroReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43172:
				{
					if (obj != null && !(obj is LegionIntroRes))
					{
						LegionIntroRes sub = new LegionIntroRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionIntroRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43181:
				{
					if (obj != null && !(obj is LegionMaterialReq))
					{
						LegionMaterialReq sub = new LegionMaterialReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionMaterialReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43182:
				{
					if (obj != null && !(obj is LegionMaterialRes))
					{
						LegionMaterialRes sub = new LegionMaterialRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionMaterialRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43191:
				{
					if (obj != null && !(obj is LegionRankingReq))
					{
						LegionRankingReq sub = new LegionRankingReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionRankingReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			case 43192:
				{
					if (obj != null && !(obj is LegionRankingRes))
					{
						LegionRankingRes sub = new LegionRankingRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionRankingRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// The last pair of the switch, 43201 and 43202.
			case 43201:
				{
					if (obj != null && !(obj is LegionChatReq))
					{
						LegionChatReq sub = new LegionChatReq();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionChatReq)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// This is the highest block number; its header (43202 << 3) | 2 = 345618 takes three
			// bytes, 92 8C 15.
			case 43202:
				{
					if (obj != null && !(obj is LegionChatRes))
					{
						LegionChatRes sub = new LegionChatRes();
						ProtoReader.NoteObject(sub, reader);
						obj = (Protocol)ProtoReader.Merge(reader, obj, sub);
					}
					SubItemToken token = ProtoReader.StartSubItem(reader);
					obj = Read((LegionChatRes)obj, reader);
					ProtoReader.EndSubItem(token, reader);
					break;
				}
			// Field numbers with no case, for example 2, 1061 or 6011, land here; obj is made only
			// if still null, so an unknown field before any block yields a bare Protocol that a
			// later block's case then merges into its subtype.
			default:
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new Protocol(), reader);
					}
					// SkipField steps over the value by the wire type in its header, so an unknown
					// length-prefixed block is passed over whole.
					reader.SkipField();
					break;
				}
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new Protocol(), reader);
		}
		return obj;
	}

	/// <summary>
	/// The mirror of Write(ProtocolID): the value after field 1, taken only when its number is listed.
	/// </summary>
	private static ProtocolID Read(ProtocolID value, ProtoReader reader)
	{
		// value is only a starting point: every listed number replaces it and every other number
		// throws, so the argument passed in never comes back.
		int raw = reader.ReadInt32();
		switch (raw)
		{
		// Example: 4301 falls in the last run of cases and comes back as (ProtocolID)4301; 4321,
		// one past that run, throws, as does any negative number.
		case 0:
		case 101: case 102: case 103: case 104: case 105:
		case 201: case 202: case 203: case 204:
		case 301: case 302: case 303: case 304: case 305: case 306: case 307:
		case 401:
		case 501: case 502:
		case 602: case 603: case 604: case 605: case 606: case 607: case 608:
		// The runs are not all complete: 601, 701, 801, 1002, 1102, 1301, 1302, 1405, 1802, 1803,
		// 2101 and 4108 to 4110 have no case, and each goes to default and throws.
		case 702: case 703: case 704: case 705: case 706: case 707: case 708: case 709: case 710:
		case 711: case 712: case 713: case 714: case 715: case 716: case 717: case 718: case 719:
		case 802: case 803: case 804: case 805: case 806: case 807: case 808:
		case 901: case 902:
		case 1001: case 1003:
		case 1101: case 1103:
		case 1201: case 1202: case 1203: case 1204: case 1205: case 1206:
		case 1207: case 1208: case 1209: case 1210: case 1211:
		case 1303: case 1304: case 1305: case 1306: case 1307: case 1308:
		case 1400: case 1401: case 1402: case 1403: case 1404:
		case 1406: case 1407: case 1408: case 1409: case 1410: case 1411:
		case 1501: case 1502: case 1503: case 1504: case 1505: case 1506: case 1507:
		case 1601:
		case 1701:
		case 1801: case 1804:
		case 1901: case 1902:
		case 2001: case 2002: case 2003: case 2004: case 2005:
		case 2102: case 2103:
		case 2201:
		case 2301: case 2302: case 2303: case 2304: case 2305:
		case 2401: case 2402: case 2403: case 2404:
		case 2501: case 2502: case 2503: case 2504: case 2505: case 2506: case 2507:
		case 2601: case 2602:
		case 2701: case 2702: case 2703: case 2704: case 2705: case 2706: case 2707: case 2708:
		case 2801:
		case 3001: case 3002: case 3003: case 3004: case 3005: case 3006:
		case 3101:
		case 3301:
		case 3401: case 3402:
		case 3501:
		case 3601: case 3602:
		case 3801:
		case 3901:
		case 4001: case 4002: case 4003: case 4004: case 4005: case 4006:
		case 4007: case 4008: case 4009: case 4010: case 4011:
		case 4101: case 4102: case 4103: case 4104: case 4105: case 4106: case 4107:
		case 4111: case 4112:
		case 4301: case 4302: case 4303: case 4304: case 4305: case 4306: case 4307:
		case 4308: case 4309: case 4310: case 4311: case 4312: case 4313: case 4314:
		case 4315: case 4316: case 4317: case 4318: case 4319: case 4320:
				// The cast keeps the number as it is; no mapping between the wire number and an
				// enum member takes place here.
				value = (ProtocolID)raw;
				break;
			default:
				// ThrowEnumException throws, so the return below is reached only from a listed
				// case.
				reader.ThrowEnumException(typeof(ProtocolID), raw);
				break;
		}
		return value;
	}

	// The root enums: Write puts the number under field 1, Read takes the number after it. Those the
	// message writers cast are cast here too; those they map member by member are mapped the same way.
	private static void Write(DeviceOS value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// (int)value sends whatever number the enum holds, named member or not; a negative one
		// takes the ten-byte varint form.
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static DeviceOS Read(DeviceOS value, ProtoReader reader)
	{
		// No check is made: any 32-bit number read comes back as a DeviceOS, named or not;
		// example: 99 reads as (DeviceOS)99.
		return (DeviceOS)reader.ReadInt32();
	}

	private static void Write(Market value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static Market Read(Market value, ProtoReader reader)
	{
		// Like DeviceOS, unchecked: a Market number the enum does not name still reads without
		// error.
		return (Market)reader.ReadInt32();
	}

	private static void Write(Personality value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static Personality Read(Personality value, ProtoReader reader)
	{
		// checked((byte)...) throws OverflowException outside 0 to 255: 255 reads, while 256 and
		// -1 throw; inside that range no member check is made.
		return (Personality)checked((byte)reader.ReadInt32());
	}

	private static void Write(LiveNoticeType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static LiveNoticeType Read(LiveNoticeType value, ProtoReader reader)
	{
		// Same byte range as Personality: 0 to 255 read, and anything else throws
		// OverflowException before the enum cast.
		return (LiveNoticeType)checked((byte)reader.ReadInt32());
	}

	private static void Write(QuestState value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static QuestState Read(QuestState value, ProtoReader reader)
	{
		// checked((sbyte)...) allows -128 to 127: -1, sent as a ten-byte varint, reads back as -1,
		// while 128 throws OverflowException.
		return (QuestState)checked((sbyte)reader.ReadInt32());
	}

	private static void Write(MissionFailType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Members are written by name, not by their underlying value, so the wire numbers stay 0
		// and 1 whatever values the enum gives its members; any other value throws instead of
		// writing a number.
		switch (value)
		{
		case MissionFailType.None: ProtoWriter.WriteInt32(0, writer); break;
		case MissionFailType.Retry: ProtoWriter.WriteInt32(1, writer); break;
		default: ProtoWriter.ThrowEnumException(writer, value); break;
		}
	}

	private static MissionFailType Read(MissionFailType value, ProtoReader reader)
	{
		int raw = reader.ReadInt32();
		// The exact inverse of the Write above: 0 gives None, 1 gives Retry, and 2 throws.
		switch (raw)
		{
		case 0: value = MissionFailType.None; break;
		case 1: value = MissionFailType.Retry; break;
		default: reader.ThrowEnumException(typeof(MissionFailType), raw); break;
		}
		return value;
	}

	private static void Write(E_TutorialType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Numbering here starts at 1, Ui 1, Battle 2 and SawDrama 3, so no member is sent as 0.
		switch (value)
		{
		case E_TutorialType.Ui: ProtoWriter.WriteInt32(1, writer); break;
		case E_TutorialType.Battle: ProtoWriter.WriteInt32(2, writer); break;
		case E_TutorialType.SawDrama: ProtoWriter.WriteInt32(3, writer); break;
		default: ProtoWriter.ThrowEnumException(writer, value); break;
		}
	}

	private static E_TutorialType Read(E_TutorialType value, ProtoReader reader)
	{
		int raw = reader.ReadInt32();
		// A 0 on the wire has no case and throws, as does 4.
		switch (raw)
		{
		case 1: value = E_TutorialType.Ui; break;
		case 2: value = E_TutorialType.Battle; break;
		case 3: value = E_TutorialType.SawDrama; break;
		default: reader.ThrowEnumException(typeof(E_TutorialType), raw); break;
		}
		return value;
	}

	private static void Write(UnitType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Commander 0 through Enemy 3, in that order.
		switch (value)
		{
		case UnitType.Commander: ProtoWriter.WriteInt32(0, writer); break;
		case UnitType.Attacker: ProtoWriter.WriteInt32(1, writer); break;
		case UnitType.Driver: ProtoWriter.WriteInt32(2, writer); break;
		case UnitType.Enemy: ProtoWriter.WriteInt32(3, writer); break;
		default: ProtoWriter.ThrowEnumException(writer, value); break;
		}
	}

	private static UnitType Read(UnitType value, ProtoReader reader)
	{
		int raw = reader.ReadInt32();
		// Example: 2 reads as Driver, and 4 throws.
		switch (raw)
		{
		case 0: value = UnitType.Commander; break;
		case 1: value = UnitType.Attacker; break;
		case 2: value = UnitType.Driver; break;
		case 3: value = UnitType.Enemy; break;
		default: reader.ThrowEnumException(typeof(UnitType), raw); break;
		}
		return value;
	}

	private static void Write(ItemSlotState value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Empty 0, Lock 1, UnUsed 2, Exist 3; Empty is the only member sent as 0.
		switch (value)
		{
		case ItemSlotState.Empty: ProtoWriter.WriteInt32(0, writer); break;
		case ItemSlotState.Lock: ProtoWriter.WriteInt32(1, writer); break;
		case ItemSlotState.UnUsed: ProtoWriter.WriteInt32(2, writer); break;
		case ItemSlotState.Exist: ProtoWriter.WriteInt32(3, writer); break;
		default: ProtoWriter.ThrowEnumException(writer, value); break;
		}
	}

	private static ItemSlotState Read(ItemSlotState value, ProtoReader reader)
	{
		int raw = reader.ReadInt32();
		// Example: 3 reads as Exist, and -1 throws.
		switch (raw)
		{
		case 0: value = ItemSlotState.Empty; break;
		case 1: value = ItemSlotState.Lock; break;
		case 2: value = ItemSlotState.UnUsed; break;
		case 3: value = ItemSlotState.Exist; break;
		default: reader.ThrowEnumException(typeof(ItemSlotState), raw); break;
		}
		return value;
	}

	/// <summary>
	/// A pair is a message of its own: field 1 the key, field 2 the value, both always written.
	/// </summary>
	private static void Write(KeyValuePair<int, int> pair, ProtoWriter writer)
	{
		// Both parts are written even at 0, unlike message fields, so the pair (0, 0) still takes
		// four bytes: 08 00 10 00.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(pair.Key, writer);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(pair.Value, writer);
	}

	/// <summary>
	/// Starts from the pair given (default: 0 and 0); a field missing on the wire keeps its part.
	/// </summary>
	private static KeyValuePair<int, int> Read(KeyValuePair<int, int> pair, ProtoReader reader)
	{
		// Example: given (3, 4) and a wire holding only field 2 = 9, the result is (3, 9).
		int key = pair.Key;
		int value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				key = reader.ReadInt32();
				break;
			case 2:
				value = reader.ReadInt32();
				break;
			default:
				reader.SkipField();
				break;
			}
		}
		// KeyValuePair is immutable, so the parts are gathered in locals and a new pair is built
		// at the end; a field sent twice leaves its last value.
		return new KeyValuePair<int, int>(key, value);
	}

	/// <summary>
	/// Field 1 the key; field 2 once for each mission of the list, none for a null list.
	/// </summary>
	private static void Write(KeyValuePair<sbyte, List<MissionData>> pair, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The key is written even at 0; WriteSByte sends a negative key as a ten-byte varint.
		ProtoWriter.WriteSByte(pair.Key, writer);
		List<MissionData> missions = pair.Value;
		if (missions != null)
		{
			foreach (MissionData mission in missions)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				// Each mission becomes its own length-prefixed block under field 2, header 0x12,
				// in list order, filled by Write(MissionData).
				SubItemToken token = ProtoWriter.StartSubItem(mission, writer);
				Write(mission, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Missions are appended to the pair's list; a list is made on the first one when there is none.
	/// </summary>
	private static KeyValuePair<sbyte, List<MissionData>> Read(KeyValuePair<sbyte, List<MissionData>> pair, ProtoReader reader)
	{
		sbyte key = pair.Key;
		// missions is the caller's own list when one was passed, so entries read here are added to
		// that list itself, not to a copy.
		List<MissionData> missions = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				key = reader.ReadSByte();
				break;
			case 2:
				if (missions == null)
				{
					missions = new List<MissionData>();
				}
				// TryReadFieldHeader consumes the next header only if it is field 2 again, so a
				// run of missions is read in one pass; missions after an intervening field 1 come
				// back through the switch and join the same list.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each Read(MissionData) gets null and makes a fresh entry, so no two list
					// items share an instance.
					MissionData mission = Read((MissionData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					missions.Add(mission);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			default:
				reader.SkipField();
				break;
			}
		}
		// With no field 2 on the wire, the pair keeps the list it was given, which may be null.
		return new KeyValuePair<sbyte, List<MissionData>>(key, missions);
	}
}
