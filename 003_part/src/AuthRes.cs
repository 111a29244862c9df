using System;
using ProtoBuf;

/// <summary>
/// Login reply with the user id, a fresh token, server time and profile flags.
/// </summary>
[ProtoContract]
public class AuthRes : Protocol
{
	/// <summary>
	/// 識別子
	/// </summary>
	[ProtoMember(1)]
	public long Suid { get; set; }

	/// <summary>
	/// 解析用
	/// </summary>
	[ProtoMember(2)]
	public uint Hash { get; set; }

	/// <summary>
	///　新しいユーザートークン
	/// </summary>
	[ProtoMember(3)]
	public string NewUserToken { get; set; }

	/// <summary>
	/// サーバーPC日付
	/// </summary>
	[ProtoMember(4)]
	public DateTime ServerDate { get; set; }

	/// <summary>
	/// パーソナリティ取得フラグ(サーバーで登録テーブルを見て取得)
	/// </summary>
	[ProtoMember(5)]
	public bool GetPersonality { get; set; }

	/// <summary>
	///  誕生月日(0は暫定値で未設定状態)
	/// </summary>
	[ProtoMember(6)]
	public byte Birth { get; set; }

    /// <summary>
    /// Shares the AuthReq id with the login request.
    /// </summary>
    public AuthRes() : base(ProtocolID.Auth) {}
}
