/*
 * Request carrying an FGatya id and a round, serialized as fields 1 and 2.
 */
using ProtoBuf;
using System;

[Serializable]
public class FGatyaReq : ProtoBufModel
{
	public int FGatyaId;

	public short Round;
}
