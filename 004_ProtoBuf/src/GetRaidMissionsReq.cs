/*
 * Empty request message; serialization writes no fields for it.
 */
using ProtoBuf;
using System;

[Serializable]
public class GetRaidMissionsReq : ProtoBufModel
{
}
