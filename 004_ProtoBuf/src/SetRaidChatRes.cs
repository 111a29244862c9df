/*
 * Empty response message; serialization writes and reads no fields for it.
 */
using ProtoBuf;
using System;

[Serializable]
public class SetRaidChatRes : ProtoBufModel
{
}
