/*
 * Request that names a unit by its long UnitSn and gives an Int16 ImageId.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class UpdateUnitImageReq : Protocol
{
	public UpdateUnitImageReq() : base(ProtocolID.UpdateUnitImage) {}

    [ProtoMember(1)]
   	public long UnitSn { get; set; }

    [ProtoMember(2)]
   	public Int16 ImageId { get; set; }

}
