/*
 * Request under the GcmUnregister ID that sends one RegistrationID string.
 */
using ProtoBuf;

[ProtoContract]
public class GcmUnregisterReq : Protocol
{
	public GcmUnregisterReq() : base(ProtocolID.GcmUnregister) {}

    [ProtoMember(1)]
   	public string RegistrationID { get; set; }

}
