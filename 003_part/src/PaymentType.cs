using ProtoBuf;

/// <summary>
/// Values in the tens mirror the singles with 10 added (1/11, 2/12, 3/13); Fp (4) has no plural.
/// The ProtoEnum Value must equal the enum value or the wire code will differ.
/// </summary>
[ProtoContract(Name=@"PaymentType")]
public enum PaymentType : byte
{
    [ProtoEnum(Name=@"Fame", Value=1)]
    Fame = 1,
    
    [ProtoEnum(Name=@"Fames", Value=11)]
    Fames = 11,

    [ProtoEnum(Name=@"Tamahagane", Value=2)]
    Tamahagane = 2,
    
    [ProtoEnum(Name=@"Tamahaganes", Value=12)]
    Tamahaganes = 12,

    [ProtoEnum(Name=@"Ticket", Value=3)]
    Ticket = 3,

    [ProtoEnum(Name=@"SSRTicket", Value=13)]
    SSRTicket = 13,

    [ProtoEnum(Name=@"Fp", Value=4)]
    Fp = 4,

    [ProtoEnum(Name=@"ConsiderationTamahagane", Value=101)]
    ConsiderationTamahagane = 101,

    // The names the serializer (UnitRecruitPaid2Req) writes, at the numbers it writes for them.
    TAMAHAGANE = 1,
    FREE_TAMAHAGANE = 11,
    FP = 2,
    FREE_FP = 12,
    GATYA_TICKET = 3,
    FREE_GATYA_TICKET = 13,
    SSR_GATYA_TICKET = 4,
    TAMAHAGANE_FP = 101,

    // The recruit screen's names: one draw, ten draws (10 above), ticket, friend points, SSR ticket.
    TAMAHAGANE_ONE_PC = TAMAHAGANE,
    TAMAHAGANE_TEN_PC = FREE_TAMAHAGANE,
    RECRUIT_TICKET_ONE_PC = GATYA_TICKET,
    FRIEND_POINT_ONE_PC = FP,
    SPECIAL_TICKET_ONE_PC = SSR_GATYA_TICKET,
    PT_TAMAHAGANE = TAMAHAGANE_ONE_PC,
    PT_TAMAHAGANE_HOSEI = TAMAHAGANE_TEN_PC,
    PT_GATYA_TICKET = RECRUIT_TICKET_ONE_PC,
    PT_FP = FRIEND_POINT_ONE_PC,
    PT_SSR_GATYA_TICKET = SPECIAL_TICKET_ONE_PC,

    // The billing amounts that the root PaymentType serializer (key 425) writes; no data gives
    // their numbers, so they follow the order of use.
    AM_1000 = 0,
    AM_3300 = 1,
    AM_5000 = 2,
    AM_6600 = 3,
    AM_10000 = 4,
    AM_33000 = 5,
    AM_50000 = 6,
    AM_100000 = 7,
}
