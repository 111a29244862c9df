/*
 * Empty response that shares the GcmUnregister protocol ID with its request.
 */
using ProtoBuf;

[ProtoContract]
public class GcmUnregisterRes : Protocol
{
	public GcmUnregisterRes() : base(ProtocolID.GcmUnregister) {}
}
