/*
 * Fuel query with no fields of its own beyond the GetFuel protocol ID.
 */
using ProtoBuf;

[ProtoContract]
public class GetFuelReq : Protocol
{
    public GetFuelReq()
        : base(ProtocolID.GetFuel)
    {
    }
}
