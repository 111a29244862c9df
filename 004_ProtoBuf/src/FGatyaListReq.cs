/*
 * Empty request message; ProtoSerializer writes it as a zero-length body.
 */
using ProtoBuf;
using System;

[Serializable]
public class FGatyaListReq : ProtoBufModel
{
}
