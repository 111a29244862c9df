using ProtoBuf;

/// <summary>
/// チュートリアルUIリクエスト
/// </summary>
[ProtoContract]
public class UpdateTutorialUiReq : Protocol 
{
	/// <summary>
	/// Ui holds the UI operation as an opaque byte array in protobuf field 1.
	/// </summary>
	public UpdateTutorialUiReq()
		: base(ProtocolID.UpdateTutorialUi)
    { }

	/// <summary>
	/// UI操作
	/// </summary>
	[ProtoMember( 1 )]
	public System.Byte[] Ui { get; set; }

}
