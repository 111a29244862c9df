/*
 * Protobuf request for UpdateSawDrama that sends one byte array, SawDrama, as member 1.
 */
using System;
using ProtoBuf;

/// <summary>
/// SAWDRAMAリクエスト
/// </summary>
[ProtoContract]
public class UpdateSawDramaReq : Protocol 
{
	public UpdateSawDramaReq()
		: base(ProtocolID.UpdateSawDrama)
    { }

	/// <summary>
	/// 視聴したストーリーに紐付くフラグ情報
	/// </summary>
	[ProtoMember( 1 )]
	public System.Byte[] SawDrama { get; set; }

}
