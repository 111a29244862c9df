using ProtoBuf;

/// <summary>
/// チュートリアルリクエスト
/// </summary>
[ProtoContract]
public class UpdateTutorialReq : Protocol 
{
	/// <summary>
	/// Flag true turns tutorial use on and false turns it off, as the field's own comment says.
	/// </summary>
	public UpdateTutorialReq()
		: base(ProtocolID.UpdateTutorial)
    { }

	/// <summary>
	/// チュートリアル種別
	/// </summary>
	[ProtoMember( 1 )]
	public E_TutorialType TutorialType { get; set; }
	/// <summary>
	/// チュートリアル完了インデックス
	/// </summary>
	[ProtoMember( 2 )]
	public System.Int32 TutorialIndex { get; set; }
	/// <summary>
	/// チュートリアル使用を ON=true OFF=falseで指定する
	/// </summary>
	[ProtoMember( 3 )]
	public System.Boolean Flag { get; set; }

}
