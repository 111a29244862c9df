/*
 * Envelope that wraps a Protocol body with the user id, a retry count and a ticks stamp that mixes
 * the clock with a counter shared by all instances.
 */
using System;
using System.Text;
using ProtoBuf;

/// <summary>
/// プロトコルリクエスト
/// </summary>
[ProtoContract]
public class ProtocolReq
{
	/// <summary>
	/// Rolling counter that goes into the low byte of Ticks; it is static, so every request built
	/// through the value-setting constructor advances the same counter.
	/// </summary>
	private static byte sequence = 0;

	/// <summary>
	/// ユーザー識別番号
	/// </summary>
	[ProtoMember(1)]
	public long Suid { get; set; }

	/// <summary>
	/// クライアント側Ticks値
	/// </summary>
	[ProtoMember(2)]
	public long Ticks { get; set; }

	/// <summary>
	/// リトライ回数
	/// </summary>
	[ProtoMember(3)]
	public byte Retry { get; set; }

	/// <summary>
	/// プロトコル
	/// </summary>
	[ProtoMember(4)]
	public Protocol Protocol { get; set; }

    /// <summary>
    /// Leaves every field at its default and does not advance the shared sequence.
    /// </summary>
    public ProtocolReq() { }

	public ProtocolReq(long suid, Protocol protocol)
	{
		Suid = suid;
		Retry = 0;
		Protocol = protocol;

		// On a little-endian machine this yields (clock ticks << 8 | sequence) with the sign bit
		// cleared, which drops the clock's top byte: ticks 0x0102030405060708 with sequence 5 give
		// 0x0203040506070805.
		byte[] b = BitConverter.GetBytes(DateTime.Now.Ticks);
		Buffer.BlockCopy(b, 0, b, 1, 7);
		b[0] = sequence;
		b[7] &= 0x7F;
		Ticks = BitConverter.ToInt64(b, 0);

		// Advances after use and wraps 255 to 0, so any 256 consecutive stamps all have different
		// low bytes.
		if (sequence < 255) sequence++;
		else sequence = 0;
	}
}
