/*
 * First exchange under ProtocolID.HandShake, sending the protocol version as a ushort array and
 * the app version string; the reply type reports VersionOK.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class HandShakeReq : Protocol
{
	/// <summary>
	/// プロトコルバージョン
	/// </summary>
	[ProtoMember(1)]
	public ushort[] Version { get; set; }

	/// <summary>
	/// アプリバージョン
	/// </summary>
	[ProtoMember(2)]
	public string AppVersion { get; set; }

    public HandShakeReq() : base(ProtocolID.HandShake) {}
}
