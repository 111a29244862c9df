using System;
using ProtoBuf;

/// <summary>
/// ErrorString情報
/// </summary>
[ProtoContract]
public class ErrorStringReq : Protocol 
{
	/// <summary>
	/// This message sends an error number together with its text to the server.
	/// </summary>
	public ErrorStringReq()
		: base(ProtocolID.ErrorString)
    { }

	/// <summary>
	/// エラー番号
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int32 ErrorCode { get; set; }

	/// <summary>
	/// エラーメッセージ
	/// </summary>
	[ProtoMember( 2 )]
	public System.String ErrorString { get; set; }

}
