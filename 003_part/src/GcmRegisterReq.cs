/*
 * Request under the GcmRegister ID with a RegistrationID, a SleepMode flag and nationCode, on the
 * same tags as ApnsRegisterReq.
 */
using ProtoBuf;

[ProtoContract]
public class GcmRegisterReq : Protocol
{
	public GcmRegisterReq() : base(ProtocolID.GcmRegister) {}

    [ProtoMember(1)]
   	public string RegistrationID { get; set; }

    [ProtoMember(2)]
   	public bool SleepMode { get; set; }

	[ProtoMember(3)]
   	public int nationCode { get; set; }
}
