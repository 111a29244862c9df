using System;
using ProtoBuf;

/// <summary>
/// サーバー生存確認レスポンス
/// </summary>
[ProtoContract]
public class AliveRes : Protocol 
{
	/// <summary>
	/// Along with the keep-alive check, the reply returns NoticeSn, the serial number of a notice.
	/// </summary>
	public AliveRes()
		: base(ProtocolID.Alive)
	{ }

	/// <summary>
	/// おしらせSn
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int32 NoticeSn { get; set; }

}
