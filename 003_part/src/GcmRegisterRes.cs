/*
 * Empty response that shares the GcmRegister protocol ID with its request.
 */
using ProtoBuf;

[ProtoContract]
public class GcmRegisterRes : Protocol
{
	public GcmRegisterRes() : base(ProtocolID.GcmRegister) {}
}
