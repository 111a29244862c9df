/*
 * Response holding the tutorial sequence plus three byte arrays and one byte; the arrays travel as
 * opaque bytes, and their layout is set outside this class.
 */
using ProtoBuf;

[ProtoContract]
public class GetTutorialRes : Protocol
{
	/// <summary>
	/// チュートリアルの進行状態
	/// </summary>
	[ProtoMember(1)]
	public int Sequence { get; set; }
	[ProtoMember(2)]
	public byte[] Ui { get; set; }
	[ProtoMember(3)]
	public byte[] Battle { get; set; }
	[ProtoMember(4)]
	public byte[] SawDrama { get; set; }
	[ProtoMember(5)]
	public byte Temp { get; set; }

	public GetTutorialRes() : base(ProtocolID.GetTutorial) {}
}
