/*
 * Empty response that shares the ApnsRegister protocol ID with its request.
 */
using ProtoBuf;

[ProtoContract]
public class ApnsRegisterRes : Protocol
{
	public ApnsRegisterRes() : base(ProtocolID.ApnsRegister) {}
}
