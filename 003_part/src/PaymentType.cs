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
}
