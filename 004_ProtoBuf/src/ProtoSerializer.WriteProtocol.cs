/*
 * Writes any Protocol message with protobuf-net, putting the subclass's own fields in a nested,
 * length-delimited field and the base ProtocolID in field 1 after it. The static Write tests the
 * runtime type against 340 message classes, in 170 request/response pairs. On the first match it
 * does four things: writes a field header with that class's number, opens a sub-item on the same
 * ProtoWriter, calls the Write overload for that class and closes the sub-item. A value whose type
 * is exactly Protocol skips the nesting, and any other unlisted subtype makes it throw. A reader
 * must use the same numbers to rebuild the right class, so a number here can't be changed or
 * reused on its own.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel {
    /// <summary>
    /// Writes only the fields of a Protocol message body into dest, never a header for the message
    /// itself, so the caller must already be positioned inside that body. A null obj fails every
    /// is-test and then reaches obj.GetType(), which throws NullReferenceException. The tests run
    /// top to bottom, so a class derived from a listed class would be written under the first
    /// ancestor that matches, not under its own number. A message near the end of the chain passes
    /// up to 340 type tests before it matches, and a plain Protocol passes all of them.
    /// </summary>
    private static void Write(Protocol obj, ProtoWriter dest) {
    // The order of these branches changes no bytes, because only one can match a given object. It
    // matters only for derived classes, as described above, and for how many tests run.
    if(obj is HandShakeReq) {
    // Field numbers pick the class the reader rebuilds, and WireType.String marks the field as
    // length-delimited, so the nested payload carries a byte-length prefix. Worked tag: 1011 × 8 +
    // 2 = 8090, which is the varint bytes 9A 3F (26 + 63 × 128).
    ProtoWriter.WriteFieldHeader(1011, WireType.String, dest);
    // The token marks where this nested block starts. It must go to the EndSubItem of the same
    // branch, and blocks close in the reverse of the order they opened, because the overload
    // called next may open nested blocks of its own.
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    // The cast is what makes the compiler bind the HandShakeReq overload. Without it, the call
    // would bind back to this Write(Protocol, ProtoWriter) and recurse with no end. Whatever that
    // overload writes lands inside the open sub-item.
    Write((HandShakeReq)obj, dest);
    // Closing the block completes its length prefix, so that field 1, written further down, falls
    // outside the nested payload. If the overload wrote nothing, the field is just the tag and a
    // zero length: 9A 3F 00.
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is HandShakeRes) {
    // In this pair the response is the request number plus one: 1012 gives tag 8098, the bytes A2
    // 3F (34 + 63 × 128).
    ProtoWriter.WriteFieldHeader(1012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    // Same step as for every class: the cast sends control into the overload for this response
    // type, and its output goes into the block opened just above.
    Write((HandShakeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RegisterReq) {
    // 1021 gives tag 1021 × 8 + 2 = 8170, which is the bytes EA 3F (106 + 63 × 128). The tens
    // digit goes up by one for each request/response pair in this range.
    ProtoWriter.WriteFieldHeader(1021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RegisterReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RegisterRes) {
    // 1022 gives tag 8178, the bytes F2 3F (114 + 63 × 128).
    ProtoWriter.WriteFieldHeader(1022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RegisterRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AuthReq) {
    // 1031 gives tag 8250. That is past 63 × 128 + 127, so the second byte rises: 58 + 64 × 128
    // gives the bytes BA 40.
    ProtoWriter.WriteFieldHeader(1031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AuthReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AuthRes) {
    // 1032 gives tag 8258, the bytes C2 40 (66 + 64 × 128).
    ProtoWriter.WriteFieldHeader(1032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AuthRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AliveReq) {
    // 1041 gives tag 8330, the bytes 8A 41 (10 + 65 × 128).
    ProtoWriter.WriteFieldHeader(1041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AliveReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AliveRes) {
    // 1042 gives tag 8338, the bytes 92 41 (18 + 65 × 128).
    ProtoWriter.WriteFieldHeader(1042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AliveRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ErrorStringReq) {
    // 1051 gives tag 8410, the bytes DA 41 (90 + 65 × 128). This is the fifth and last pair
    // numbered in the 1000s.
    ProtoWriter.WriteFieldHeader(1051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ErrorStringReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ErrorStringRes) {
    // 1052 gives tag 8418, the bytes E2 41 (98 + 65 × 128).
    ProtoWriter.WriteFieldHeader(1052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ErrorStringRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GcmRegisterReq) {
    // The 2000s start here with four pairs. 2011 gives tag 16090, the bytes DA 7D (90 + 125 ×
    // 128), which still fits in two bytes.
    ProtoWriter.WriteFieldHeader(2011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GcmRegisterReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GcmRegisterRes) {
    // 2012 gives tag 16098, the bytes E2 7D (98 + 125 × 128).
    ProtoWriter.WriteFieldHeader(2012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GcmRegisterRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GcmUnregisterReq) {
    // 2021 gives tag 16170, the bytes AA 7E (42 + 126 × 128).
    ProtoWriter.WriteFieldHeader(2021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GcmUnregisterReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GcmUnregisterRes) {
    ProtoWriter.WriteFieldHeader(2022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GcmUnregisterRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ApnsRegisterReq) {
    // 2031 gives tag 16250, the bytes FA 7E (122 + 126 × 128).
    ProtoWriter.WriteFieldHeader(2031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ApnsRegisterReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ApnsRegisterRes) {
    ProtoWriter.WriteFieldHeader(2032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ApnsRegisterRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetPatchListReq) {
    // 2041 gives tag 16330, the bytes CA 7F (74 + 127 × 128).
    ProtoWriter.WriteFieldHeader(2041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetPatchListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetPatchListRes) {
    // 2042 gives tag 16338, the bytes D2 7F (82 + 127 × 128). This is the last header here that
    // takes two bytes, because a two-byte varint ends at 16383, that is, field 2047 with wire type
    // 2. Every header from 3011 on takes three.
    ProtoWriter.WriteFieldHeader(2042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetPatchListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingBalanceReq) {
    // The 3000s hold seven pairs, 3011 through 3072. 3011 gives tag 24090, the three bytes 9A BC
    // 01 (26 + 60 × 128 + 1 × 16384).
    ProtoWriter.WriteFieldHeader(3011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingBalanceReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingBalanceRes) {
    // 3012 gives tag 24098, the bytes A2 BC 01 (34 + 60 × 128 + 16384).
    ProtoWriter.WriteFieldHeader(3012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingBalanceRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingCheckReq) {
    // 3021 gives tag 24170, the bytes EA BC 01 (106 + 60 × 128 + 16384).
    ProtoWriter.WriteFieldHeader(3021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingCheckReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingCheckRes) {
    ProtoWriter.WriteFieldHeader(3022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingCheckRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingChargeReq) {
    // 3031 gives tag 24250, the bytes BA BD 01 (58 + 61 × 128 + 16384).
    ProtoWriter.WriteFieldHeader(3031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingChargeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingChargeRes) {
    ProtoWriter.WriteFieldHeader(3032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingChargeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingGoodsReq) {
    // 3041 gives tag 24330, the bytes 8A BE 01 (10 + 62 × 128 + 16384).
    ProtoWriter.WriteFieldHeader(3041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingGoodsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingGoodsRes) {
    ProtoWriter.WriteFieldHeader(3042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingGoodsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingApplyReq) {
    // 3051 gives tag 24410, the bytes DA BE 01 (90 + 62 × 128 + 16384).
    ProtoWriter.WriteFieldHeader(3051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingApplyReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingApplyRes) {
    ProtoWriter.WriteFieldHeader(3052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingApplyRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingBirthReq) {
    // 3061 gives tag 24490, the bytes AA BF 01 (42 + 63 × 128 + 16384).
    ProtoWriter.WriteFieldHeader(3061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingBirthReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BillingBirthRes) {
    ProtoWriter.WriteFieldHeader(3062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BillingBirthRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TotalChargedBonusReq) {
    // 3071 gives tag 24570, the bytes FA BF 01 (122 + 63 × 128 + 16384). It closes the 3000s.
    ProtoWriter.WriteFieldHeader(3071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TotalChargedBonusReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TotalChargedBonusRes) {
    ProtoWriter.WriteFieldHeader(3072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TotalChargedBonusRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartGameReq) {
    // The only pair in the 4000s. 4011 gives tag 32090, the bytes DA FA 01 (90 + 122 × 128 +
    // 16384).
    ProtoWriter.WriteFieldHeader(4011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartGameReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartGameRes) {
    // 4012 gives tag 32098, the bytes E2 FA 01 (98 + 122 × 128 + 16384).
    ProtoWriter.WriteFieldHeader(4012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartGameRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ChangePlayerNameReq) {
    // The 5000s hold two pairs. 5011 gives tag 40090, the bytes 9A B9 02 (26 + 57 × 128 + 2 ×
    // 16384).
    ProtoWriter.WriteFieldHeader(5011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ChangePlayerNameReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ChangePlayerNameRes) {
    ProtoWriter.WriteFieldHeader(5012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ChangePlayerNameRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PersonalityReq) {
    // 5021 gives tag 40170, the bytes EA B9 02 (106 + 57 × 128 + 32768).
    ProtoWriter.WriteFieldHeader(5021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PersonalityReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PersonalityRes) {
    ProtoWriter.WriteFieldHeader(5022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PersonalityRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTeamPreparedReq) {
    // The 6000s shown here begin at 6021 and hold seven pairs, through 6082. 6021 gives tag 48170,
    // the bytes AA F8 02 (42 + 120 × 128 + 2 × 16384).
    ProtoWriter.WriteFieldHeader(6021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    // The UpdateTeamPreparedReq overload decides the body. This method only supplies the field
    // number around it and the base field after it.
    Write((UpdateTeamPreparedReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTeamPreparedRes) {
    ProtoWriter.WriteFieldHeader(6022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTeamPreparedRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTeamListReq) {
    ProtoWriter.WriteFieldHeader(6031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTeamListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTeamListRes) {
    ProtoWriter.WriteFieldHeader(6032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTeamListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTeamSkillReq) {
    ProtoWriter.WriteFieldHeader(6041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTeamSkillReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTeamSkillRes) {
    ProtoWriter.WriteFieldHeader(6042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTeamSkillRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetTeamReq) {
    // 6051 gives tag 48410, the bytes 9A FA 02 (26 + 122 × 128 + 32768).
    ProtoWriter.WriteFieldHeader(6051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetTeamReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetTeamRes) {
    ProtoWriter.WriteFieldHeader(6052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetTeamRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdatePartyTypeReq) {
    ProtoWriter.WriteFieldHeader(6061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdatePartyTypeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdatePartyTypeRes) {
    ProtoWriter.WriteFieldHeader(6062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdatePartyTypeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateFriendWeaponTypeReq) {
    ProtoWriter.WriteFieldHeader(6071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateFriendWeaponTypeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateFriendWeaponTypeRes) {
    ProtoWriter.WriteFieldHeader(6072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateFriendWeaponTypeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdatePartyNameReq) {
    // 6081 gives tag 48650, the bytes 8A FC 02 (10 + 124 × 128 + 32768). It is the last request in
    // the 6000s.
    ProtoWriter.WriteFieldHeader(6081, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdatePartyNameReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdatePartyNameRes) {
    ProtoWriter.WriteFieldHeader(6082, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdatePartyNameRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitEvolutionReq) {
    // The 7000s are the largest block before the 43000s: 15 pairs, from 7021 to 7192. 7021 gives
    // tag 56170, the bytes EA B6 03 (106 + 54 × 128 + 3 × 16384).
    ProtoWriter.WriteFieldHeader(7021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitEvolutionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitEvolutionRes) {
    ProtoWriter.WriteFieldHeader(7022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitEvolutionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitLevelRaiseReq) {
    // 7031 gives tag 56250, the bytes BA B7 03 (58 + 55 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(7031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitLevelRaiseReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitLevelRaiseRes) {
    ProtoWriter.WriteFieldHeader(7032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitLevelRaiseRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitBreakReq) {
    ProtoWriter.WriteFieldHeader(7041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitBreakReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitBreakRes) {
    ProtoWriter.WriteFieldHeader(7042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitBreakRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitLockReq) {
    // 7051 gives tag 56410, the bytes DA B8 03 (90 + 56 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(7051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitLockReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitLockRes) {
    ProtoWriter.WriteFieldHeader(7052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitLockRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitSuccessionReq) {
    ProtoWriter.WriteFieldHeader(7061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitSuccessionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitSuccessionRes) {
    ProtoWriter.WriteFieldHeader(7062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitSuccessionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitRecruitPaidReq) {
    // Here the numbers step from 7062 to 7081, so no pair in this chain uses 7071 or 7072. 7081
    // gives tag 56650, the bytes CA BA 03 (74 + 58 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(7081, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitRecruitPaidReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitRecruitPaidRes) {
    ProtoWriter.WriteFieldHeader(7082, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitRecruitPaidRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateUnitImageReq) {
    // The next step jumps from 7082 to 7111. 7111 gives tag 56890, the bytes BA BC 03 (58 + 60 ×
    // 128 + 49152).
    ProtoWriter.WriteFieldHeader(7111, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateUnitImageReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateUnitImageRes) {
    ProtoWriter.WriteFieldHeader(7112, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateUnitImageRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdatePartnerReq) {
    ProtoWriter.WriteFieldHeader(7121, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdatePartnerReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdatePartnerRes) {
    ProtoWriter.WriteFieldHeader(7122, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdatePartnerRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitRecruitPaidUnlockReq) {
    // 7131 gives tag 57050, the bytes DA BD 03 (90 + 61 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(7131, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitRecruitPaidUnlockReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitRecruitPaidUnlockRes) {
    ProtoWriter.WriteFieldHeader(7132, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitRecruitPaidUnlockRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetUnitReq) {
    ProtoWriter.WriteFieldHeader(7141, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetUnitReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetUnitRes) {
    ProtoWriter.WriteFieldHeader(7142, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetUnitRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitPerkUpdateReq) {
    // 7151 gives tag 57210, the bytes FA BE 03 (122 + 62 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(7151, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitPerkUpdateReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitPerkUpdateRes) {
    ProtoWriter.WriteFieldHeader(7152, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitPerkUpdateRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitPerkListReq) {
    ProtoWriter.WriteFieldHeader(7161, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitPerkListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitPerkListRes) {
    ProtoWriter.WriteFieldHeader(7162, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitPerkListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitPerkPosUpdateReq) {
    ProtoWriter.WriteFieldHeader(7171, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitPerkPosUpdateReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitPerkPosUpdateRes) {
    ProtoWriter.WriteFieldHeader(7172, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitPerkPosUpdateRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitKeepInReq) {
    // 7181 gives tag 57450, the bytes EA C0 03 (106 + 64 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(7181, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitKeepInReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitKeepInRes) {
    ProtoWriter.WriteFieldHeader(7182, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitKeepInRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitKeepOutReq) {
    ProtoWriter.WriteFieldHeader(7191, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitKeepOutReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitKeepOutRes) {
    // 7192 gives tag 57538, the bytes C2 C1 03 (66 + 65 × 128 + 49152). It is the last number in
    // the 7000s.
    ProtoWriter.WriteFieldHeader(7192, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitKeepOutRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsLockReq) {
    // The 8000s hold seven pairs, 8021 through 8082. 8021 gives tag 64170, the bytes AA F5 03 (42
    // + 117 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(8021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsLockReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsLockRes) {
    ProtoWriter.WriteFieldHeader(8022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsLockRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsDestructionReq) {
    ProtoWriter.WriteFieldHeader(8031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsDestructionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsDestructionRes) {
    ProtoWriter.WriteFieldHeader(8032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsDestructionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsDevelopReq) {
    ProtoWriter.WriteFieldHeader(8041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsDevelopReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsDevelopRes) {
    ProtoWriter.WriteFieldHeader(8042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsDevelopRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsUpgradeReq) {
    // 8051 gives tag 64410, the bytes 9A F7 03 (26 + 119 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(8051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsUpgradeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsUpgradeRes) {
    ProtoWriter.WriteFieldHeader(8052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsUpgradeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsColorReq) {
    ProtoWriter.WriteFieldHeader(8061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsColorReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsColorRes) {
    ProtoWriter.WriteFieldHeader(8062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsColorRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsKeepInReq) {
    ProtoWriter.WriteFieldHeader(8071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsKeepInReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsKeepInRes) {
    ProtoWriter.WriteFieldHeader(8072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsKeepInRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsKeepOutReq) {
    // 8081 gives tag 64650, the bytes 8A F9 03 (10 + 121 × 128 + 49152).
    ProtoWriter.WriteFieldHeader(8081, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsKeepOutReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartsKeepOutRes) {
    ProtoWriter.WriteFieldHeader(8082, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartsKeepOutRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetGrowthObjectReq) {
    // The 9000s hold two pairs. 9011 gives tag 72090, the bytes 9A B3 04 (26 + 51 × 128 + 4 ×
    // 16384).
    ProtoWriter.WriteFieldHeader(9011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetGrowthObjectReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetGrowthObjectRes) {
    ProtoWriter.WriteFieldHeader(9012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetGrowthObjectRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GrowthObjectUpgradeReq) {
    ProtoWriter.WriteFieldHeader(9021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GrowthObjectUpgradeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GrowthObjectUpgradeRes) {
    ProtoWriter.WriteFieldHeader(9022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GrowthObjectUpgradeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is QuestListReq) {
    // Field numbers reach five digits here. The tag still takes three bytes: 10011 gives tag
    // 80090, the bytes DA F1 04 (90 + 113 × 128 + 4 × 16384).
    ProtoWriter.WriteFieldHeader(10011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((QuestListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is QuestListRes) {
    ProtoWriter.WriteFieldHeader(10012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((QuestListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is QuestRewardReq) {
    // Numbering goes from 10012 straight to 10031. 10031 gives tag 80250, the bytes FA F2 04 (122
    // + 114 × 128 + 65536).
    ProtoWriter.WriteFieldHeader(10031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((QuestRewardReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is QuestRewardRes) {
    ProtoWriter.WriteFieldHeader(10032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((QuestRewardRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AchievementListReq) {
    // The 11000s repeat the shape of the 10000s: pairs at 11011 and 11031. 11011 gives tag 88090,
    // the bytes 9A E0 05 (26 + 64 × 128 + 5 × 16384).
    ProtoWriter.WriteFieldHeader(11011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AchievementListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AchievementListRes) {
    ProtoWriter.WriteFieldHeader(11012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AchievementListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AchievementRewardReq) {
    ProtoWriter.WriteFieldHeader(11031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AchievementRewardReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AchievementRewardRes) {
    ProtoWriter.WriteFieldHeader(11032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AchievementRewardRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendListReq) {
    // The 12000s hold eleven pairs, 12011 through 12112, with no gaps in the tens digit. 12011
    // gives tag 96090, the bytes DA EE 05 (90 + 110 × 128 + 5 × 16384).
    ProtoWriter.WriteFieldHeader(12011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendListRes) {
    ProtoWriter.WriteFieldHeader(12012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendInvitationsReq) {
    ProtoWriter.WriteFieldHeader(12021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendInvitationsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendInvitationsRes) {
    ProtoWriter.WriteFieldHeader(12022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendInvitationsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRequestReq) {
    ProtoWriter.WriteFieldHeader(12031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRequestReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRequestRes) {
    ProtoWriter.WriteFieldHeader(12032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRequestRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRequestsReq) {
    ProtoWriter.WriteFieldHeader(12041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRequestsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRequestsRes) {
    ProtoWriter.WriteFieldHeader(12042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRequestsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendAllowReq) {
    // 12051 gives tag 96410, the bytes 9A F1 05 (26 + 113 × 128 + 81920).
    ProtoWriter.WriteFieldHeader(12051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendAllowReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendAllowRes) {
    ProtoWriter.WriteFieldHeader(12052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendAllowRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRejectReq) {
    ProtoWriter.WriteFieldHeader(12061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRejectReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRejectRes) {
    ProtoWriter.WriteFieldHeader(12062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRejectRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRejectAllReq) {
    ProtoWriter.WriteFieldHeader(12071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRejectAllReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRejectAllRes) {
    ProtoWriter.WriteFieldHeader(12072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRejectAllRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendDeleteReq) {
    ProtoWriter.WriteFieldHeader(12081, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendDeleteReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendDeleteRes) {
    ProtoWriter.WriteFieldHeader(12082, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendDeleteRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendSearchReq) {
    ProtoWriter.WriteFieldHeader(12091, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendSearchReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendSearchRes) {
    ProtoWriter.WriteFieldHeader(12092, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendSearchRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRandomReq) {
    // 12101 gives tag 96810, the bytes AA F4 05 (42 + 116 × 128 + 81920). Here the
    // tens-and-hundreds part moves past 09 to 10.
    ProtoWriter.WriteFieldHeader(12101, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRandomReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendRandomRes) {
    ProtoWriter.WriteFieldHeader(12102, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendRandomRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendDetailDataReq) {
    ProtoWriter.WriteFieldHeader(12111, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendDetailDataReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FriendDetailDataRes) {
    // 12112 gives tag 96898, the bytes 82 F5 05 (2 + 117 × 128 + 81920). It is the last number in
    // the 12000s.
    ProtoWriter.WriteFieldHeader(12112, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FriendDetailDataRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ShopItemBuyReq) {
    // The 13000s shown begin at 13031 and hold six pairs. 13031 gives tag 104250, the bytes BA AE
    // 06 (58 + 46 × 128 + 6 × 16384).
    ProtoWriter.WriteFieldHeader(13031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ShopItemBuyReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ShopItemBuyRes) {
    ProtoWriter.WriteFieldHeader(13032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ShopItemBuyRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is EventBuffSkillReq) {
    ProtoWriter.WriteFieldHeader(13041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((EventBuffSkillReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is EventBuffSkillRes) {
    ProtoWriter.WriteFieldHeader(13042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((EventBuffSkillRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is CheckShopBuyCountReq) {
    ProtoWriter.WriteFieldHeader(13051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((CheckShopBuyCountReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is CheckShopBuyCountRes) {
    ProtoWriter.WriteFieldHeader(13052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((CheckShopBuyCountRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BonusGatyaGroupListReq) {
    ProtoWriter.WriteFieldHeader(13061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BonusGatyaGroupListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BonusGatyaGroupListRes) {
    ProtoWriter.WriteFieldHeader(13062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BonusGatyaGroupListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BonusGatyaListReq) {
    // 13071 gives tag 104570, the bytes FA B0 06 (122 + 48 × 128 + 98304).
    ProtoWriter.WriteFieldHeader(13071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BonusGatyaListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BonusGatyaListRes) {
    ProtoWriter.WriteFieldHeader(13072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BonusGatyaListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BonusGatyaLevelListReq) {
    ProtoWriter.WriteFieldHeader(13081, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BonusGatyaLevelListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BonusGatyaLevelListRes) {
    ProtoWriter.WriteFieldHeader(13082, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BonusGatyaLevelListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is DropObjectReq) {
    // The 14000s begin at 14071. 14071 gives tag 112570, the bytes BA EF 06 (58 + 110 × 128 +
    // 98304).
    ProtoWriter.WriteFieldHeader(14071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((DropObjectReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is DropObjectRes) {
    ProtoWriter.WriteFieldHeader(14072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((DropObjectRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateMissionFailedReq) {
    ProtoWriter.WriteFieldHeader(14081, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateMissionFailedReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateMissionFailedRes) {
    ProtoWriter.WriteFieldHeader(14082, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateMissionFailedRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateRaidGhostReq) {
    ProtoWriter.WriteFieldHeader(14091, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateRaidGhostReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateRaidGhostRes) {
    ProtoWriter.WriteFieldHeader(14092, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateRaidGhostRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateMissionReq) {
    // This pair breaks the usual ending: the request ends in 0 and the response in 1 (14910,
    // 14911) instead of 1 and 2. 14910 gives tag 119282, the bytes F2 A3 07 (114 + 35 × 128 + 7 ×
    // 16384).
    ProtoWriter.WriteFieldHeader(14910, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateMissionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateMissionRes) {
    // 14911 gives tag 119290, the bytes FA A3 07 (122 + 35 × 128 + 114688). Readers must expect
    // these two numbers exactly as written; they don't follow the neighbouring pattern.
    ProtoWriter.WriteFieldHeader(14911, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateMissionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetStoryMissionsReq) {
    // The 15000s hold seven pairs, 15011 through 15072. 15011 gives tag 120090, the bytes 9A AA 07
    // (26 + 42 × 128 + 114688).
    ProtoWriter.WriteFieldHeader(15011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetStoryMissionsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetStoryMissionsRes) {
    ProtoWriter.WriteFieldHeader(15012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetStoryMissionsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetEventMissionsReq) {
    ProtoWriter.WriteFieldHeader(15021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetEventMissionsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetEventMissionsRes) {
    ProtoWriter.WriteFieldHeader(15022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetEventMissionsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetSpecialMissionsReq) {
    ProtoWriter.WriteFieldHeader(15031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetSpecialMissionsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetSpecialMissionsRes) {
    ProtoWriter.WriteFieldHeader(15032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetSpecialMissionsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetDailyMissionsReq) {
    ProtoWriter.WriteFieldHeader(15041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetDailyMissionsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetDailyMissionsRes) {
    ProtoWriter.WriteFieldHeader(15042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetDailyMissionsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetMissionTeamsReq) {
    ProtoWriter.WriteFieldHeader(15051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetMissionTeamsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetMissionTeamsRes) {
    ProtoWriter.WriteFieldHeader(15052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetMissionTeamsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is DailyMissionUnlockReq) {
    // 15061 gives tag 120490, the bytes AA AD 07 (42 + 45 × 128 + 114688).
    ProtoWriter.WriteFieldHeader(15061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((DailyMissionUnlockReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is DailyMissionUnlockRes) {
    ProtoWriter.WriteFieldHeader(15062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((DailyMissionUnlockRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetEventMissionBannerReq) {
    ProtoWriter.WriteFieldHeader(15071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetEventMissionBannerReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetEventMissionBannerRes) {
    ProtoWriter.WriteFieldHeader(15072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetEventMissionBannerRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MaterialFeverReq) {
    // The numbering skips the 16000s and continues at 17011, which gives tag 136090, the bytes 9A
    // A7 08 (26 + 39 × 128 + 8 × 16384).
    ProtoWriter.WriteFieldHeader(17011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MaterialFeverReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MaterialFeverRes) {
    ProtoWriter.WriteFieldHeader(17012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MaterialFeverRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ChangeAdjutantReq) {
    // 18011 gives tag 144090, the bytes DA E5 08 (90 + 101 × 128 + 131072). It is the only pair in
    // the 18000s.
    ProtoWriter.WriteFieldHeader(18011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ChangeAdjutantReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ChangeAdjutantRes) {
    ProtoWriter.WriteFieldHeader(18012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ChangeAdjutantRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TitleListReq) {
    // The 19000s hold two pairs, 19011 and 19021. 19011 gives tag 152090, the bytes 9A A4 09 (26 +
    // 36 × 128 + 9 × 16384).
    ProtoWriter.WriteFieldHeader(19011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TitleListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TitleListRes) {
    ProtoWriter.WriteFieldHeader(19012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TitleListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TitleChangeReq) {
    ProtoWriter.WriteFieldHeader(19021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TitleChangeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TitleChangeRes) {
    ProtoWriter.WriteFieldHeader(19022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TitleChangeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartStoryMissionReq) {
    // The 20000s hold five pairs, 20011 through 20052. 20011 gives tag 160090, the bytes DA E2 09
    // (90 + 98 × 128 + 147456).
    ProtoWriter.WriteFieldHeader(20011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartStoryMissionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartStoryMissionRes) {
    ProtoWriter.WriteFieldHeader(20012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartStoryMissionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartEventMissionReq) {
    ProtoWriter.WriteFieldHeader(20021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartEventMissionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartEventMissionRes) {
    ProtoWriter.WriteFieldHeader(20022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartEventMissionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartSpecialMissionReq) {
    ProtoWriter.WriteFieldHeader(20031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartSpecialMissionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartSpecialMissionRes) {
    ProtoWriter.WriteFieldHeader(20032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartSpecialMissionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartRaidMissionReq) {
    // 20041 gives tag 160330, the bytes CA E4 09 (74 + 100 × 128 + 147456).
    ProtoWriter.WriteFieldHeader(20041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartRaidMissionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartRaidMissionRes) {
    ProtoWriter.WriteFieldHeader(20042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartRaidMissionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartDailyMissionReq) {
    ProtoWriter.WriteFieldHeader(20051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartDailyMissionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is StartDailyMissionRes) {
    ProtoWriter.WriteFieldHeader(20052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((StartDailyMissionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetFuelReq) {
    // The 21000s begin at 21021, not 21011. 21021 gives tag 168170, the bytes EA A1 0A (106 + 33 ×
    // 128 + 10 × 16384).
    ProtoWriter.WriteFieldHeader(21021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetFuelReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetFuelRes) {
    ProtoWriter.WriteFieldHeader(21022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetFuelRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRepeatBaseInfoReq) {
    ProtoWriter.WriteFieldHeader(21031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRepeatBaseInfoReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRepeatBaseInfoRes) {
    ProtoWriter.WriteFieldHeader(21032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRepeatBaseInfoRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxListReq) {
    // No pair here uses the 22000s. The five mailbox pairs run 23011 to 23052. 23011 gives tag
    // 184090, the bytes 9A 9E 0B (26 + 30 × 128 + 11 × 16384).
    ProtoWriter.WriteFieldHeader(23011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxListRes) {
    ProtoWriter.WriteFieldHeader(23012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxReceiveAllReq) {
    ProtoWriter.WriteFieldHeader(23021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxReceiveAllReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxReceiveAllRes) {
    ProtoWriter.WriteFieldHeader(23022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxReceiveAllRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxReceiveResourceReq) {
    ProtoWriter.WriteFieldHeader(23031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxReceiveResourceReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxReceiveResourceRes) {
    ProtoWriter.WriteFieldHeader(23032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxReceiveResourceRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxReceiveSelectedReq) {
    // 23041 gives tag 184330, the bytes 8A A0 0B (10 + 32 × 128 + 180224).
    ProtoWriter.WriteFieldHeader(23041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxReceiveSelectedReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxReceiveSelectedRes) {
    ProtoWriter.WriteFieldHeader(23042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxReceiveSelectedRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxCountReq) {
    ProtoWriter.WriteFieldHeader(23051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxCountReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is MailBoxCountRes) {
    ProtoWriter.WriteFieldHeader(23052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((MailBoxCountRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TrainingGetUnitsReq) {
    // The 24000s hold four pairs. 24011 gives tag 192090, the bytes DA DC 0B (90 + 92 × 128 +
    // 180224).
    ProtoWriter.WriteFieldHeader(24011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TrainingGetUnitsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TrainingGetUnitsRes) {
    ProtoWriter.WriteFieldHeader(24012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TrainingGetUnitsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TrainingUnlockReq) {
    ProtoWriter.WriteFieldHeader(24021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TrainingUnlockReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TrainingUnlockRes) {
    ProtoWriter.WriteFieldHeader(24022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TrainingUnlockRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TrainingAddUnitReq) {
    ProtoWriter.WriteFieldHeader(24031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TrainingAddUnitReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TrainingAddUnitRes) {
    ProtoWriter.WriteFieldHeader(24032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TrainingAddUnitRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TrainingRemoveUnitReq) {
    ProtoWriter.WriteFieldHeader(24041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TrainingRemoveUnitReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is TrainingRemoveUnitRes) {
    ProtoWriter.WriteFieldHeader(24042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((TrainingRemoveUnitRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetItemSlotReq) {
    // The 25000s hold seven pairs, 25011 through 25072. 25011 gives tag 200090, the bytes 9A 9B 0C
    // (26 + 27 × 128 + 12 × 16384).
    ProtoWriter.WriteFieldHeader(25011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetItemSlotReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetItemSlotRes) {
    ProtoWriter.WriteFieldHeader(25012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetItemSlotRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ItemSlotUpdateReq) {
    ProtoWriter.WriteFieldHeader(25021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ItemSlotUpdateReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ItemSlotUpdateRes) {
    ProtoWriter.WriteFieldHeader(25022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ItemSlotUpdateRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UseItemUnitReq) {
    ProtoWriter.WriteFieldHeader(25031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UseItemUnitReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UseItemUnitRes) {
    ProtoWriter.WriteFieldHeader(25032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UseItemUnitRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UseItemBattleReq) {
    ProtoWriter.WriteFieldHeader(25041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UseItemBattleReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UseItemBattleRes) {
    ProtoWriter.WriteFieldHeader(25042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UseItemBattleRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ItemSlotUnlockReq) {
    ProtoWriter.WriteFieldHeader(25051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ItemSlotUnlockReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ItemSlotUnlockRes) {
    ProtoWriter.WriteFieldHeader(25052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ItemSlotUnlockRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartySlotUnlockReq) {
    ProtoWriter.WriteFieldHeader(25061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartySlotUnlockReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is PartySlotUnlockRes) {
    ProtoWriter.WriteFieldHeader(25062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((PartySlotUnlockRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UseItemReq) {
    // 25071 gives tag 200570, the bytes FA 9E 0C (122 + 30 × 128 + 196608). It is the last request
    // in the 25000s.
    ProtoWriter.WriteFieldHeader(25071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UseItemReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UseItemRes) {
    ProtoWriter.WriteFieldHeader(25072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UseItemRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BaseListReq) {
    // The 26000s hold two pairs. 26011 gives tag 208090, the bytes DA D9 0C (90 + 89 × 128 +
    // 196608).
    ProtoWriter.WriteFieldHeader(26011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BaseListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BaseListRes) {
    ProtoWriter.WriteFieldHeader(26012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BaseListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BaseUpdateReq) {
    ProtoWriter.WriteFieldHeader(26021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BaseUpdateReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BaseUpdateRes) {
    ProtoWriter.WriteFieldHeader(26022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BaseUpdateRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is NoticeListReq) {
    // The 27000s hold eight pairs, 27011 through 27082. 27011 gives tag 216090, the bytes 9A 98 0D
    // (26 + 24 × 128 + 13 × 16384).
    ProtoWriter.WriteFieldHeader(27011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((NoticeListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is NoticeListRes) {
    ProtoWriter.WriteFieldHeader(27012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((NoticeListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BannerListReq) {
    ProtoWriter.WriteFieldHeader(27021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BannerListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BannerListRes) {
    ProtoWriter.WriteFieldHeader(27022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BannerListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LiveNoticeReq) {
    ProtoWriter.WriteFieldHeader(27031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LiveNoticeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LiveNoticeRes) {
    ProtoWriter.WriteFieldHeader(27032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LiveNoticeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is NewNoticeCountReq) {
    ProtoWriter.WriteFieldHeader(27041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((NewNoticeCountReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is NewNoticeCountRes) {
    ProtoWriter.WriteFieldHeader(27042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((NewNoticeCountRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is EventAnnounceReq) {
    ProtoWriter.WriteFieldHeader(27051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((EventAnnounceReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is EventAnnounceRes) {
    ProtoWriter.WriteFieldHeader(27052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((EventAnnounceRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is SetLastEventAnnounceReq) {
    ProtoWriter.WriteFieldHeader(27061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((SetLastEventAnnounceReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is SetLastEventAnnounceRes) {
    ProtoWriter.WriteFieldHeader(27062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((SetLastEventAnnounceRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AdjutantNoticeReq) {
    ProtoWriter.WriteFieldHeader(27071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AdjutantNoticeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is AdjutantNoticeRes) {
    ProtoWriter.WriteFieldHeader(27072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((AdjutantNoticeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RankWeeklyReq) {
    // 27081 gives tag 216650, the bytes CA 9C 0D (74 + 28 × 128 + 212992).
    ProtoWriter.WriteFieldHeader(27081, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RankWeeklyReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RankWeeklyRes) {
    ProtoWriter.WriteFieldHeader(27082, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RankWeeklyRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetInventoryListReq) {
    // 28011 gives tag 224090, the bytes DA D6 0D (90 + 86 × 128 + 212992). It is the only pair in
    // the 28000s.
    ProtoWriter.WriteFieldHeader(28011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetInventoryListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetInventoryListRes) {
    ProtoWriter.WriteFieldHeader(28012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetInventoryListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTutorialReq) {
    // The numbering skips the 29000s. The six pairs here run 30011 to 30062. 30011 gives tag
    // 240090, the bytes DA D3 0E (90 + 83 × 128 + 14 × 16384).
    ProtoWriter.WriteFieldHeader(30011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTutorialReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTutorialRes) {
    ProtoWriter.WriteFieldHeader(30012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTutorialRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetTutorialReq) {
    ProtoWriter.WriteFieldHeader(30021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetTutorialReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetTutorialRes) {
    ProtoWriter.WriteFieldHeader(30022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetTutorialRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTutorialSequenceReq) {
    ProtoWriter.WriteFieldHeader(30031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTutorialSequenceReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTutorialSequenceRes) {
    ProtoWriter.WriteFieldHeader(30032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTutorialSequenceRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTutorialUiReq) {
    ProtoWriter.WriteFieldHeader(30041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTutorialUiReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTutorialUiRes) {
    ProtoWriter.WriteFieldHeader(30042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTutorialUiRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTutorialBattleReq) {
    ProtoWriter.WriteFieldHeader(30051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTutorialBattleReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateTutorialBattleRes) {
    ProtoWriter.WriteFieldHeader(30052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateTutorialBattleRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateSawDramaReq) {
    // 30061 gives tag 240490, the bytes EA D6 0E (106 + 86 × 128 + 229376).
    ProtoWriter.WriteFieldHeader(30061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateSawDramaReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UpdateSawDramaRes) {
    ProtoWriter.WriteFieldHeader(30062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UpdateSawDramaRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetLoginBonusReq) {
    // Single pairs follow in the 31000s, 33000s, 34000s, 35000s and 38000s, and two pairs in the
    // 36000s. 31011 gives tag 248090, the bytes 9A 92 0F (26 + 18 × 128 + 15 × 16384).
    ProtoWriter.WriteFieldHeader(31011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetLoginBonusReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetLoginBonusRes) {
    ProtoWriter.WriteFieldHeader(31012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetLoginBonusRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BattleContinueReq) {
    // 33011 gives tag 264090, the bytes 9A 8F 10 (26 + 15 × 128 + 16 × 16384).
    ProtoWriter.WriteFieldHeader(33011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BattleContinueReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is BattleContinueRes) {
    ProtoWriter.WriteFieldHeader(33012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((BattleContinueRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FuelTankUseReq) {
    // This single pair begins at 34021. 34021 gives tag 272170, the bytes AA CE 10 (42 + 78 × 128
    // + 262144).
    ProtoWriter.WriteFieldHeader(34021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FuelTankUseReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FuelTankUseRes) {
    ProtoWriter.WriteFieldHeader(34022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FuelTankUseRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetBattleFriendListReq) {
    // 35011 gives tag 280090, the bytes 9A 8C 11 (26 + 12 × 128 + 17 × 16384).
    ProtoWriter.WriteFieldHeader(35011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetBattleFriendListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetBattleFriendListRes) {
    ProtoWriter.WriteFieldHeader(35012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetBattleFriendListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetGalleryListReq) {
    // 36011 gives tag 288090, the bytes DA CA 11 (90 + 74 × 128 + 278528).
    ProtoWriter.WriteFieldHeader(36011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetGalleryListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetGalleryListRes) {
    ProtoWriter.WriteFieldHeader(36012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetGalleryListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetGalleryUnitFlagReq) {
    ProtoWriter.WriteFieldHeader(36021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetGalleryUnitFlagReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetGalleryUnitFlagRes) {
    ProtoWriter.WriteFieldHeader(36022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetGalleryUnitFlagRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ServerTimeReq) {
    // 38011 gives tag 304090, the bytes DA C7 12 (90 + 71 × 128 + 18 × 16384).
    ProtoWriter.WriteFieldHeader(38011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ServerTimeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is ServerTimeRes) {
    ProtoWriter.WriteFieldHeader(38012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((ServerTimeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidInviteListReq) {
    // The 40000s hold eleven pairs. 40011 through 40020 run one after another rather than by tens.
    // 40011 gives tag 320090, the bytes DA C4 13 (90 + 68 × 128 + 19 × 16384).
    ProtoWriter.WriteFieldHeader(40011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidInviteListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidInviteListRes) {
    ProtoWriter.WriteFieldHeader(40012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidInviteListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidMyInfoReq) {
    // 40013 follows 40012 directly. With this run, a request number ending in 1 is not a rule a
    // reader can rely on; only the exact numbers count.
    ProtoWriter.WriteFieldHeader(40013, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidMyInfoReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidMyInfoRes) {
    ProtoWriter.WriteFieldHeader(40014, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidMyInfoRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidMissionRewardReq) {
    // 40015 gives tag 320122, the bytes FA C4 13 (122 + 68 × 128 + 311296).
    ProtoWriter.WriteFieldHeader(40015, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidMissionRewardReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidMissionRewardRes) {
    ProtoWriter.WriteFieldHeader(40016, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidMissionRewardRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidMissionNoticeReq) {
    ProtoWriter.WriteFieldHeader(40017, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidMissionNoticeReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidMissionNoticeRes) {
    ProtoWriter.WriteFieldHeader(40018, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidMissionNoticeRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidInviteReq) {
    // 40019 gives tag 320154, the bytes 9A C5 13 (26 + 69 × 128 + 311296). Its response 40020 ends
    // in 0.
    ProtoWriter.WriteFieldHeader(40019, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidInviteReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidInviteRes) {
    ProtoWriter.WriteFieldHeader(40020, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidInviteRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRaidMissionsReq) {
    // After the consecutive run, numbering returns to steps of ten at 40031.
    ProtoWriter.WriteFieldHeader(40031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRaidMissionsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRaidMissionsRes) {
    ProtoWriter.WriteFieldHeader(40032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRaidMissionsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRaidMissionInfoReq) {
    ProtoWriter.WriteFieldHeader(40041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRaidMissionInfoReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRaidMissionInfoRes) {
    ProtoWriter.WriteFieldHeader(40042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRaidMissionInfoRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidJoinListReq) {
    // 40043 and 40044 sit between 40042 and 40051 rather than on a multiple of ten.
    ProtoWriter.WriteFieldHeader(40043, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidJoinListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is RaidJoinListRes) {
    ProtoWriter.WriteFieldHeader(40044, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((RaidJoinListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRaidGhostsReq) {
    ProtoWriter.WriteFieldHeader(40051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRaidGhostsReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRaidGhostsRes) {
    ProtoWriter.WriteFieldHeader(40052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRaidGhostsRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is SetRaidChatReq) {
    // 40101 gives tag 320810, the bytes AA CA 13 (42 + 74 × 128 + 311296).
    ProtoWriter.WriteFieldHeader(40101, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((SetRaidChatReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is SetRaidChatRes) {
    ProtoWriter.WriteFieldHeader(40102, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((SetRaidChatRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRaidChatReq) {
    ProtoWriter.WriteFieldHeader(40111, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRaidChatReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetRaidChatRes) {
    ProtoWriter.WriteFieldHeader(40112, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetRaidChatRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FGatyaListReq) {
    // The 41000s hold two pairs, 41111 and 41121. 41111 gives tag 328890, the bytes BA 89 14 (58 +
    // 19 × 128 + 20 × 16384).
    ProtoWriter.WriteFieldHeader(41111, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FGatyaListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FGatyaListRes) {
    ProtoWriter.WriteFieldHeader(41112, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FGatyaListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FGatyaReq) {
    ProtoWriter.WriteFieldHeader(41121, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FGatyaReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is FGatyaRes) {
    ProtoWriter.WriteFieldHeader(41122, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((FGatyaRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetGatyaSetting2Req) {
    // The 42000s hold four pairs: 42011, then 42031, 42041 and 42051. 42011 gives tag 336090, the
    // bytes DA 81 14 (90 + 3 × 128 + 327680).
    ProtoWriter.WriteFieldHeader(42011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetGatyaSetting2Req)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is GetGatyaSetting2Res) {
    ProtoWriter.WriteFieldHeader(42012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((GetGatyaSetting2Res)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitRecruitPaid2Req) {
    // UnitRecruitPaid2Req has its own number, 42031, separate from UnitRecruitPaidReq at 7081.
    // Each class is matched only by its own is-test.
    ProtoWriter.WriteFieldHeader(42031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitRecruitPaid2Req)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitRecruitPaid2Res) {
    ProtoWriter.WriteFieldHeader(42032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitRecruitPaid2Res)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UseItemUnit2Req) {
    ProtoWriter.WriteFieldHeader(42041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UseItemUnit2Req)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UseItemUnit2Res) {
    ProtoWriter.WriteFieldHeader(42042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UseItemUnit2Res)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitLevelRaise2Req) {
    ProtoWriter.WriteFieldHeader(42051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitLevelRaise2Req)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is UnitLevelRaise2Res) {
    ProtoWriter.WriteFieldHeader(42052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((UnitLevelRaise2Res)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionCreateReq) {
    // The 43000s are the largest block, with 20 pairs from 43011 to 43202. 43011 gives tag 344090,
    // the bytes 9A 80 15 (26 + 0 × 128 + 21 × 16384).
    ProtoWriter.WriteFieldHeader(43011, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionCreateReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionCreateRes) {
    ProtoWriter.WriteFieldHeader(43012, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionCreateRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionInfoReq) {
    ProtoWriter.WriteFieldHeader(43021, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionInfoReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionInfoRes) {
    ProtoWriter.WriteFieldHeader(43022, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionInfoRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionListReq) {
    ProtoWriter.WriteFieldHeader(43031, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionListRes) {
    ProtoWriter.WriteFieldHeader(43032, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionSearchReq) {
    ProtoWriter.WriteFieldHeader(43041, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionSearchReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionSearchRes) {
    ProtoWriter.WriteFieldHeader(43042, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionSearchRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionDetailInfoReq) {
    ProtoWriter.WriteFieldHeader(43051, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionDetailInfoReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionDetailInfoRes) {
    ProtoWriter.WriteFieldHeader(43052, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionDetailInfoRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionJoinReq) {
    // 43061 gives tag 344490, the bytes AA 83 15 (42 + 3 × 128 + 344064).
    ProtoWriter.WriteFieldHeader(43061, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionJoinReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionJoinRes) {
    ProtoWriter.WriteFieldHeader(43062, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionJoinRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionScoutReq) {
    ProtoWriter.WriteFieldHeader(43071, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionScoutReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionScoutRes) {
    ProtoWriter.WriteFieldHeader(43072, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionScoutRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionAcceptReq) {
    ProtoWriter.WriteFieldHeader(43081, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionAcceptReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionAcceptRes) {
    ProtoWriter.WriteFieldHeader(43082, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionAcceptRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionRefuseReq) {
    ProtoWriter.WriteFieldHeader(43091, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionRefuseReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionRefuseRes) {
    ProtoWriter.WriteFieldHeader(43092, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionRefuseRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionRejectReq) {
    ProtoWriter.WriteFieldHeader(43101, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionRejectReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionRejectRes) {
    ProtoWriter.WriteFieldHeader(43102, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionRejectRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionMemberReq) {
    // 43111 gives tag 344890, the bytes BA 86 15 (58 + 6 × 128 + 344064).
    ProtoWriter.WriteFieldHeader(43111, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionMemberReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionMemberRes) {
    ProtoWriter.WriteFieldHeader(43112, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionMemberRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionJoinListReq) {
    ProtoWriter.WriteFieldHeader(43121, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionJoinListReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionJoinListRes) {
    ProtoWriter.WriteFieldHeader(43122, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionJoinListRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionBreakReq) {
    ProtoWriter.WriteFieldHeader(43131, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionBreakReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionBreakRes) {
    ProtoWriter.WriteFieldHeader(43132, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionBreakRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionPositionReq) {
    ProtoWriter.WriteFieldHeader(43141, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionPositionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionPositionRes) {
    ProtoWriter.WriteFieldHeader(43142, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionPositionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionJoinConditionReq) {
    ProtoWriter.WriteFieldHeader(43151, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionJoinConditionReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionJoinConditionRes) {
    ProtoWriter.WriteFieldHeader(43152, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionJoinConditionRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionNameReq) {
    // 43161 gives tag 345290, the bytes CA 89 15 (74 + 9 × 128 + 344064).
    ProtoWriter.WriteFieldHeader(43161, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionNameReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionNameRes) {
    ProtoWriter.WriteFieldHeader(43162, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionNameRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionIntroReq) {
    ProtoWriter.WriteFieldHeader(43171, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionIntroReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionIntroRes) {
    ProtoWriter.WriteFieldHeader(43172, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionIntroRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionMaterialReq) {
    ProtoWriter.WriteFieldHeader(43181, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionMaterialReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionMaterialRes) {
    ProtoWriter.WriteFieldHeader(43182, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionMaterialRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionRankingReq) {
    ProtoWriter.WriteFieldHeader(43191, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionRankingReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionRankingRes) {
    ProtoWriter.WriteFieldHeader(43192, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionRankingRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionChatReq) {
    // 43201 gives tag 345610, the bytes 8A 8C 15 (10 + 12 × 128 + 344064).
    ProtoWriter.WriteFieldHeader(43201, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionChatReq)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj is LegionChatRes) {
    // 43202 is the largest field number here. Its tag is 345618, the bytes 92 8C 15 (18 + 12 × 128
    // + 21 × 16384). Three bytes still cover fields up to 262143, so every header in the chain
    // takes at most three bytes.
    ProtoWriter.WriteFieldHeader(43202, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
    Write((LegionChatRes)obj, dest);
    ProtoWriter.EndSubItem(token, dest);
    } else if(obj.GetType() != typeof(Protocol)) {
    // Any other unmatched subtype stops the write with an exception. Nothing has been written for
    // it yet, because no header precedes this check.
    TypeModel.ThrowUnexpectedSubtype(typeof(Protocol), obj.GetType());
    }
    // The base part runs after whichever branch matched. So when both are present, the nested
    // field comes before field 1 in the output, and protobuf readers accept fields in any order.
    ProtocolID protocolId = obj.ProtocolID;
        // Zero counts as the default and is left out entirely. A reader that finds no field 1 sees
        // ProtocolID as 0, so writing it would add bytes and no information.
        if(protocolId != 0) {
            // Field 1 with WireType.Variant gives tag 1 × 8 + 0 = 8, the single byte 08. It is
            // only written when a value follows.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // Enum.IsDefined is true only for values declared in ProtocolID. So an integer cast
            // into the enum that matches no declared member goes to the throw below, not onto the
            // wire.
            if(Enum.IsDefined(typeof(ProtocolID), protocolId)) {
                // The int value is written as a varint: for example, 300 becomes AC 02 (44 + 2 ×
                // 128). A negative int32 takes ten bytes under protobuf's varint rules.
                ProtoWriter.WriteInt32((int)protocolId, dest);
            } else {
                // Throws for an undeclared value. By this point the header for field 1 has already
                // gone to dest, so the output is incomplete when the exception escapes.
                ProtoWriter.ThrowEnumException(dest, protocolId);
            }
        }
    }
}
