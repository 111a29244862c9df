using ProtoBuf;

/// <summary>
/// Login request; identifies the account, device, store and client versions.
/// </summary>
[ProtoContract]
public class AuthReq : Protocol
{
	/// <summary>
	/// ユーザータイプ（0：初期ユーザー/1：ＦＢ/2：その他？）
	/// </summary>
	[ProtoMember(1)]
	public int UserType { get; set; }

	/// <summary>
	/// ユーザーID（FacebookのUser_IDとか）
	/// </summary>
	[ProtoMember(2)]
	public string UserId { get; set; }

	/// <summary>
	///　ユーザートークン（FacebookのUser_Tokenとか）
	/// </summary>
	[ProtoMember(3)]
	public string UserToken { get; set; }

	/// <summary>
	/// OS0::IOSの場合は1
	/// </summary>
	[ProtoMember(4)]
	public DeviceOS Os { get; set; }

	/// <summary>
	/// iTunes:0	GooglePlay:1
	/// </summary>
	[ProtoMember(5)]
	public Market Market { get; set; }

	/// <summary>
	/// アプリバージョン
	/// </summary>
	[ProtoMember(6)]
	public string AppVersion { get; set; }
	
	/// <summary>
	/// パッチバージョン
	/// </summary>
	[ProtoMember(7)]
	public string PatchVersion { get; set; }

	/// <summary>
	/// suid変更の時にsuidを入れる
	/// </summary>
	[ProtoMember(8)]
	public long ChangeSuid { get; set; }

    /// <summary>
    /// Device description string sent at login.
    /// </summary>
    [ProtoMember(9)]
    public string DeviceInfo { get; set; }

    /// <summary>
    /// Routed by the AuthReq id.
    /// </summary>
    public AuthReq() : base(ProtocolID.Auth) {}
}
