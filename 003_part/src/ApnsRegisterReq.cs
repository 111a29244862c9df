/*
 * Request sent under the ApnsRegister protocol ID, carrying a DeviceToken string, a SleepMode flag
 * and an int nationCode.
 */
using ProtoBuf;

[ProtoContract]
public class ApnsRegisterReq : Protocol
{
	public ApnsRegisterReq() : base(ProtocolID.ApnsRegister) {}

    [ProtoMember(1)]
   	public string DeviceToken { get; set; }

    [ProtoMember(2)]
   	public bool SleepMode { get; set; }

	[ProtoMember(3)]
   	public int nationCode { get; set; }
}
