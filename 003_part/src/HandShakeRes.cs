using ProtoBuf;

/// <summary>
/// Handshake reply with the version verdict and four token keys.
/// </summary>
[ProtoContract]
public class HandShakeRes : Protocol
{
	/// <summary>
	/// False when the server rejects the client's versions.
	/// </summary>
	[ProtoMember(1)]
	public bool VersionOK { get; set; }

	/// <summary>
	///　トークンはじめ
	/// </summary>
	[ProtoMember(2)]
	public uint Key1 { get; set; }

	/// <summary>
	///　トークンはじめ
	/// </summary>
	[ProtoMember(3)]
	public uint Key2 { get; set; }

	/// <summary>
	///　トークンはじめ
	/// </summary>
	[ProtoMember(4)]
	public uint Key3 { get; set; }

	/// <summary>
	///　トークンはじめ
	/// </summary>
	[ProtoMember(5)]
	public uint Key4 { get; set; }

    /// <summary>
    /// Shares the HandShakeReq id with the request.
    /// </summary>
    public HandShakeRes() : base(ProtocolID.HandShake) {}
}
