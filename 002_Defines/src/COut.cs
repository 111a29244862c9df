/*
 * Builds a binary message in a growable in-memory buffer. Each Add or Push call appends one value
 * at the stream position through a BinaryWriter and returns the same object, so calls chain.
 * Numbers become bytes through BitConverter, passing first through NetEndian swaps when
 * NetEndian.IsBigEndian is set, and strings are UTF-8 encoded. The overloads with an out position
 * report where a value was written, and Replace can later overwrite those bytes without moving the
 * write cursor, so a placeholder can be filled in once later data is known. ToArray copies out
 * everything from the start up to the current position.
 */
using System;
using System.IO;
using System.Text;
using System.Resources;

public class COut
{
	/// <summary>
	/// Holds every byte written; its Position is both the next write point and the end of what
	/// ToArray and ReplacePacket treat as written data.
	/// </summary>
	private MemoryStream _stream = null;
	private BinaryWriter _writer = null;
	/// <summary>
	/// The single UTF-8 encoding used by every string overload, both for the bytes and for
	/// AddString's byte count.
	/// </summary>
	private Encoding _encoder = Encoding.GetEncoding("utf-8");
	public COut() 
	{
		_stream = new MemoryStream();
		_writer = new BinaryWriter(_stream);
	}

	/// <summary>
	/// lBuffSize only sets the starting capacity; the MemoryStream still grows past it as data is
	/// pushed.
	/// </summary>
	public COut(int lBuffSize) 
	{
		_stream = new MemoryStream(lBuffSize);
		_writer = new BinaryWriter(_stream);
	}

	/// <summary>
	/// Read and set as int, so positions above int.MaxValue can't be expressed; setting it moves
	/// where the next Push writes.
	/// </summary>
	public int Seek {
		get {
			return (int)_stream.Position;
		}
		set {
			_stream.Position = (long)value;
		}
	}

	/// <summary>
	/// This is the furthest byte ever written, which can exceed Seek after Seek has been moved
	/// back.
	/// </summary>
	public int Length {
		get {
			return (int)_stream.Length;
		}
	}

	/// <summary>
	/// Copies bytes 0 to Seek-1 rather than the whole stream, then restores the cursor so writing
	/// can continue. Example: after AddInt and AddShort, Seek is 6 and 6 bytes come back; if Seek
	/// were set back to 4, only the first 4 would.
	/// </summary>
	public byte[] ToArray()
	{
		byte[] data = new byte[Seek];
		int pos = Seek;
		Seek = 0;
		_stream.Read(data, 0, pos);
		Seek = pos;

		return data;
	}

	/// <summary>
	/// The result is iOffset+iSize long, with the first iOffset bytes left zero and stream bytes
	/// from 0 copied after them; for example (2,4) gives two zeros followed by stream bytes 0 to 3.
	/// </summary>
	public byte[] ToArray(int iOffset, int iSize)
	{
		byte[] data = new byte[iOffset + iSize];
		int pos = Seek;
		Seek = 0;
		_stream.Read(data, iOffset, iSize);
		Seek = pos;

		return data;
	}


	/// <summary>
	/// 流指针Seek到0
	/// </summary>
	public void ResetSeek() 
	{
		_stream.Position = 0;
	}


	public bool IsValid() {
		return true;
	}



	/// <summary>
	/// Every Add method forwards to the matching Push overload and returns this, so a message can
	/// be built as new COut().AddInt(1).AddString(s).
	/// </summary>
	public COut AddBool(bool arg) {
		Push(arg);
		return this;
	}


	public COut AddByte(byte arg) {
		Push(arg);
		return this;
	}


	public COut AddShort(short arg) {
		Push(arg);
		return this;
	}


	public COut AddInt(int arg) {
		Push(arg);
		return this;
	}

	public COut AddInt64(long arg) {
		
		Push(arg);
		return this;
	}

	public COut AddUshort(ushort arg) {
		Push(arg);
		return this;
	}


	public COut AddUint(uint arg) {
		Push(arg);
		return this;
	}

	public COut AddUint64(ulong arg) {
		Push(arg);
		return this;
	}

	public COut AddFloat(float arg)
	{
		Push(arg);
		return this;
	}

	public COut AddDouble(double arg) {
		Push(arg);
		return this;
	}

	public COut AddBytes(byte[] arg) {
		Push(arg);
		return this;
	}

	public COut AddBytes(int iLength, byte[] arg) {
		Push(iLength, arg);
		return this;
	}


	public COut AddChars(char[] arg) {
		Push(arg);
		return this;
	}

	public COut AddChars(int iLength, char[] arg) {
		Push(iLength, arg);
		return this;
	}

	/// <summary>
	/// The prefix is the byte count of the UTF-8 body, as CIn reads it. For "é" that means a
	/// prefix of 2 followed by 2 bytes.
	/// </summary>
	public COut AddString(string arg) {
		Push(_encoder.GetByteCount(arg), arg, "utf-8");
		return this;
	}

	/// <summary>
	/// BinaryWriter stores a bool as a single byte, 1 or 0.
	/// </summary>
	public COut Push(bool arg) {
		_writer.Write(arg);
		return this;
	}

	public COut Push(byte arg) {
		_writer.Write(arg);
		return this;
	}

	/// <summary>
	/// BitConverter uses the machine's byte order; NetEndian swaps the value first only when its
	/// flag is set. Sizes are fixed, e.g. a short takes 2 bytes, an int 4 and a long 8.
	/// </summary>
	public COut Push(short arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt16(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		_writer.Write(bytes);
		return this;
	}

	public COut Push(int arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt32(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		_writer.Write(bytes);
		return this;
	}

	public COut Push(long arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt64(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		_writer.Write(bytes);
		return this;
	}

	public COut Push(ushort arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt16(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		_writer.Write(bytes);
		return this;
	}

	public COut Push(uint arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt32(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		_writer.Write(bytes);
		return this;
	}

	public COut Push(ulong arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt64(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		_writer.Write(bytes);
		return this;
	}

	/// <summary>
	/// Floating values are swapped by reversing their BitConverter bytes and rebuilding the number,
	/// because here the NetEndian helpers are called only for integer types.
	/// </summary>
	public COut Push(float arg) {
		if (NetEndian.IsBigEndian) {
			byte[] bytes = BitConverter.GetBytes(arg);
			Array.Reverse(bytes);
			arg = BitConverter.ToSingle(bytes, 0);
		}
		byte[] bys = BitConverter.GetBytes(arg);
		_writer.Write(bys);
		return this;
	}

	public COut Push(double arg) {
		if (NetEndian.IsBigEndian) {
			byte[] bytes = BitConverter.GetBytes(arg);
			Array.Reverse(bytes);
			arg = BitConverter.ToDouble(bytes, 0);
		}
		byte[] bys = BitConverter.GetBytes(arg);
		_writer.Write(bys);
		return this;
	}

	/// <summary>
	/// On the big-endian path the array is copied before reversing, so the caller's array is left
	/// as it was; the whole array is reversed end to end.
	/// </summary>
	public COut Push(byte[] arg) {
		if (NetEndian.IsBigEndian) {
			byte[] _arg = new byte[arg.Length];
			System.Buffer.BlockCopy(arg, 0, _arg, 0, arg.Length);

			System.Array.Reverse(_arg);
			_writer.Write(_arg);
		}
		else {
			_writer.Write(arg);
		}

		return this;
	}

	/// <summary>
	/// The 4-byte length goes straight through BinaryWriter with no NetEndian swap. After it, only
	/// the first iLength bytes of arg are written, so arg must hold at least that many or
	/// BinaryWriter throws. On the big-endian path arg itself is reversed.
	/// </summary>
	public COut Push(uint iLength, byte[] arg) {
		
		_writer.Write(iLength);
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(arg);
		}
		_writer.Write(arg, 0, (int)iLength);

		return this;
	}

	public COut Push(int iLength, byte[] arg) {
		return Push((uint)iLength, arg);
	}

	/// <summary>
	/// Without the flag, BinaryWriter.Write(char[]) encodes the chars with the writer's default
	/// UTF-8 encoding. With it, the raw two bytes of each char are copied and the whole buffer is
	/// reversed.
	/// </summary>
	public COut Push(char[] arg) {
		if (NetEndian.IsBigEndian) {
			int iLengthPerByte = arg.Length * 2;
			byte[] _arg = new byte[iLengthPerByte];
			System.Buffer.BlockCopy(arg, 0, _arg, 0, iLengthPerByte);

			System.Array.Reverse(_arg);
			_writer.Write(_arg);
		}
		else {
			_writer.Write(arg);
		}

		return this;
	}

	public COut Push(uint iLength, char[] arg) {
		_writer.Write(iLength);
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(arg);
		}
		_writer.Write(arg, 0, (int)iLength);

		return this;
	}

	public COut Push(int iLength, char[] arg) {
		return Push((uint)iLength, arg);
	}

	/// <summary>
	/// No length prefix is written, so the reader must know the size. On the big-endian path
	/// neighbouring bytes swap in pairs and an odd last byte stays put, e.g. [a,b,c] becomes
	/// [b,a,c].
	/// </summary>
	public COut Push(string arg, string codepage = "utf-8") {
		byte[] _arg = _encoder.GetBytes(arg);
		if (NetEndian.IsBigEndian) {
			byte[] _argEndian = (byte[])_arg.Clone();
			for ( int iCount_Asc = 0; iCount_Asc + 1 < _argEndian.Length; iCount_Asc += 2 )
			{
				_argEndian[iCount_Asc] = _arg[iCount_Asc+1];
				_argEndian[iCount_Asc+1] = _arg[iCount_Asc];
			}
			_arg = _argEndian;
		}

		_writer.Write(_arg);

		return this;
	}

	/// <summary>
	/// iLength is written as given and the whole encoded body follows whatever its value, so it
	/// must equal the UTF-8 byte count, as AddString passes.
	/// </summary>
	public COut Push(uint iLength, string arg, string codepage = "utf-8") {
		byte[] _arg = _encoder.GetBytes(arg);
		if (NetEndian.IsBigEndian) {
			byte[] _argEndian = (byte[])_arg.Clone();

            for ( int iCount_Asc = 0; iCount_Asc + 1 < _argEndian.Length; iCount_Asc += 2 )
			{
				_argEndian[iCount_Asc] = _arg[iCount_Asc+1];
				_argEndian[iCount_Asc+1] = _arg[iCount_Asc];
			}
			_arg = _argEndian;
		}

		_writer.Write(iLength);
		_writer.Write(_arg);

		return this;
	}

	public COut Push(int iLength, string arg, string codepage = "utf-8") {
		return Push((uint)iLength, arg, codepage);
	}
	
	/// <summary>
	/// The out overloads take the position before writing, so iRetPos is the first byte of the
	/// value; passing it to the matching Replace overwrites that value later.
	/// </summary>
	public COut Push(bool arg, out int iRetPos) {
		byte[] ary = new byte[1];
		ary[0] = (byte)(arg ? 1 : 0);
		iRetPos = (int)_stream.Position;
		_writer.Write(ary);
		return this;
	}

	public COut Push(byte arg, out int iRetPos) {
		byte[] ary = new byte[1];
		ary[0] = arg;
		iRetPos = (int)_stream.Position;
		_writer.Write(ary);
		return this;
	}

	public COut Push(short arg, out int iRetPos) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt16(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		iRetPos = (int)_stream.Position;
		_writer.Write(bytes);
		return this;
	}

	public COut Push(int arg, out int iRetPos) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt32(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		iRetPos = (int)_stream.Position;
		_writer.Write(bytes);
		return this;
	}

	public COut Push(long arg, out int iRetPos) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt64(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		iRetPos = (int)_stream.Position;
		_writer.Write(bytes);
		return this;
	}

	public COut Push(ushort arg, out int iRetPos) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt16(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		iRetPos = (int)_stream.Position;
		_writer.Write(bytes);
		return this;
	}

	public COut Push(uint arg, out int iRetPos) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt32(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		iRetPos = (int)_stream.Position;
		_writer.Write(bytes);
		return this;
	}

	public COut Push(ulong arg, out int iRetPos) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt64(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		iRetPos = (int)_stream.Position;
		_writer.Write(bytes);
		return this;
	}

	public COut Push(float arg, out int iRetPos) {
		if (NetEndian.IsBigEndian) {
			byte[] bytes = BitConverter.GetBytes(arg);
			Array.Reverse(bytes);
			arg = BitConverter.ToSingle(bytes, 0);
		}

		byte[] bys = BitConverter.GetBytes(arg);
		iRetPos = (int)_stream.Position;
		_writer.Write(bys);
		return this;
	}

	public COut Push(double arg, out int iRetPos) {
		if (NetEndian.IsBigEndian) {
			byte[] bytes = BitConverter.GetBytes(arg);
			Array.Reverse(bytes);
			arg = BitConverter.ToDouble(bytes, 0);
		}

		byte[] bys = BitConverter.GetBytes(arg);
		iRetPos = (int)_stream.Position;
		_writer.Write(bys);
		return this;
	}

	/// <summary>
	/// Here arg is copied first and the copy is what gets reversed and written.
	/// </summary>
	public COut Push(byte[] arg, out int iRetPos) {
		byte[] _arg = new byte[arg.Length];
		System.Buffer.BlockCopy(arg, 0, _arg, 0, arg.Length);
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(_arg);
		}
		iRetPos = (int)_stream.Position;
		_writer.Write(_arg);

		return this;
	}

	/// <summary>
	/// The prefix written here is iLength. iRetPos points past that prefix,
	/// at the first data byte.
	/// </summary>
	public COut Push(uint iLength, byte[] arg, out int iRetPos) {
		byte[] _arg = new byte[arg.Length];
		System.Buffer.BlockCopy(arg, 0, _arg, 0, arg.Length);

		_writer.Write(iLength);
		iRetPos = (int)_stream.Position;
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(arg);
		}
		
		_writer.Write(arg, 0, (int)iLength);

		return this;
	}

	/// <summary>
	/// Always writes the raw two bytes of each char, so 3 chars take 6 bytes.
	/// </summary>
	public COut Push(char[] arg, out int iRetPos) {
		byte[] _arg = new byte[arg.Length * 2];
		System.Buffer.BlockCopy(arg, 0, _arg, 0, arg.Length * 2);
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(_arg);
		}
		iRetPos = (int)_stream.Position;
		_writer.Write(_arg);

		return this;
	}

	/// <summary>
	/// Writes the 4-byte prefix, records the position after it, then the first iLength chars of arg
	/// encoded by BinaryWriter.
	/// </summary>
	public COut Push(uint iLength, char[] arg, out int iRetPos) {
		byte[] _arg = new byte[arg.Length];
		System.Buffer.BlockCopy(arg, 0, _arg, 0, arg.Length);

		_writer.Write(iLength);
		iRetPos = (int)_stream.Position;
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(arg);
		}
		
		_writer.Write(arg, 0, (int)iLength);

		return this;
	}

	public COut Push(string arg, out int iRetPos, string codepage = "utf-8") {
		byte[] _arg = _encoder.GetBytes(arg);
		if (NetEndian.IsBigEndian) {
			byte[] _argEndian = (byte[])_arg.Clone();
			for (int iCount_Asc = 0; iCount_Asc + 1 < _argEndian.Length; iCount_Asc += 2)
			{
				_argEndian[iCount_Asc] = _arg[iCount_Asc + 1];
				_argEndian[iCount_Asc + 1] = _arg[iCount_Asc];
			}
			_arg = _argEndian;
		}
		iRetPos = (int)_stream.Position;
		_writer.Write(_arg);

		return this;
	}

	/// <summary>
	/// iRetPos is taken after the 4-byte prefix, so it points at the first body byte.
	/// </summary>
	public COut Push(uint iLength, string arg, out int iRetPos, string codepage = "utf-8") {
		byte[] _arg = _encoder.GetBytes(arg);
		if (NetEndian.IsBigEndian) {
			byte[] _argEndian = (byte[])_arg.Clone();
			for (int iCount_Asc = 0; iCount_Asc + 1 < _argEndian.Length; iCount_Asc += 2)
			{
				_argEndian[iCount_Asc] = _arg[iCount_Asc + 1];
				_argEndian[iCount_Asc + 1] = _arg[iCount_Asc];
			}
			_arg = _argEndian;
		}

		_writer.Write(iLength);
		iRetPos = (int)_stream.Position;
		_writer.Write(_arg);

		return this;
	}

	/// <summary>
	/// Each Replace builds the bytes its Push counterpart would write and hands them to
	/// ReplacePacket, returning false when they don't fit inside data already written.
	/// </summary>
	public bool Replace(int iPos, bool arg) {
		byte[] ary = new byte[1];
		ary[0] = (byte)(arg ? 1 : 0);
		return ReplacePacket(iPos, ary);
	}

	public bool Replace(int iPos, byte arg) {
		byte[] ary = new byte[1];
		ary[0] = arg;
		return ReplacePacket(iPos, ary);
	}

	public bool Replace(int iPos, short arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt16(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		return ReplacePacket(iPos, bytes);
	}

	public bool Replace(int iPos, int arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt32(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		return ReplacePacket(iPos, bytes);
	}

	public bool Replace(int iPos, long arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapInt64(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		return ReplacePacket(iPos, bytes);
	}

	public bool Replace(int iPos, ushort arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt16(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		return ReplacePacket(iPos, bytes);
	}

	public bool Replace(int iPos, uint arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt32(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		return ReplacePacket(iPos, bytes);
	}

	public bool Replace(int iPos, ulong arg) {
		if (NetEndian.IsBigEndian) {
			arg = NetEndian.SwapUInt64(arg);
		}
		byte[] bytes = BitConverter.GetBytes(arg);
		return ReplacePacket(iPos, bytes);
	}

	public bool Replace(int iPos, float arg) {
		if (NetEndian.IsBigEndian) {
			byte[] bytes = BitConverter.GetBytes(arg);
			Array.Reverse(bytes);
			arg = BitConverter.ToSingle(bytes, 0);
		}
		byte[] bys = BitConverter.GetBytes(arg);
		return ReplacePacket(iPos, bys);
	}

	public bool Replace(int iPos, double arg) {
		if (NetEndian.IsBigEndian) {
			byte[] bytes = BitConverter.GetBytes(arg);
			Array.Reverse(bytes);
			arg = BitConverter.ToDouble(bytes, 0);
		}
		byte[] bys = BitConverter.GetBytes(arg);
		return ReplacePacket(iPos, bys);
	}

	public bool Replace(int iPos, byte[] arg) {
		byte[] _arg = new byte[arg.Length];
		System.Buffer.BlockCopy(arg, 0, _arg, 0, arg.Length);
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(_arg);
		}

		return ReplacePacket(iPos, _arg);
	}

	public bool Replace(int iPos, char[] arg) {
		byte[] _arg = new byte[arg.Length * 2];
		System.Buffer.BlockCopy(arg, 0, _arg, 0, arg.Length * 2);
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(_arg);
		}

		return ReplacePacket(iPos, _arg);
	}

	/// <summary>
	/// On the big-endian path the whole encoded array is reversed end to end, not swapped in pairs
	/// as in Push(string).
	/// </summary>
	public bool Replace(int iPos, string arg, string codepage = "utf-8") {
		byte[] _arg = _encoder.GetBytes(arg);
		if (NetEndian.IsBigEndian) {
			System.Array.Reverse(_arg);
		}
		return ReplacePacket(iPos, _arg);
	}

	/// <summary>
	/// Only bytes before the current position can be overwritten, so iPos plus the size must not
	/// pass it. Example: with Seek at 6, an int at 2 ends at 6 and succeeds, while an int at 4
	/// would end at 8 and returns false. The cursor is then put back so later pushes still append.
	/// </summary>
	protected bool ReplacePacket(int iPos, byte[] data) {
		int iSize = data.Length;
		if (iPos + iSize > _stream.Position) {
			return false;
		}

		long originPos = _stream.Position;//获得流指针位置
		_stream.Position = iPos;
		_writer.Write(data, 0, iSize);
		_stream.Position = originPos;

		return true;
	}   
}
