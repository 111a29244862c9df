using System;

public class CIn
{
  private System.IO.MemoryStream         _stream     ;   // stream
	private System.IO.BinaryWriter         _writer     ;
	private int						                 _iTotalSize ;
	/// <summary>
	/// One scratch buffer is shared by every fixed-size read; 8 bytes fits the largest value read
	/// (long, ulong, double). Only the first sizeof(T) bytes are meaningful after each read.
	/// </summary>
	private byte[]							           _abyPopTemp = new byte[8 /* Max size for a value type. */];
	private System.Text.Encoding		       _encoder    = System.Text.Encoding.GetEncoding("utf-8");

	/// <summary>
	/// Default constructor.
	/// </summary>
	public CIn()
	{
		_stream = new System.IO.MemoryStream();
		_writer = new System.IO.BinaryWriter(_stream);
	}
	
	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="abyData">Data array</param>
	public CIn(byte[] abyData)
	{
		// Initialize a steam.
		int iLength = abyData.Length;
		_stream = new System.IO.MemoryStream(iLength);
		_writer = new System.IO.BinaryWriter(_stream);

		_stream.Write(abyData, 0/* offset */, iLength);
		// Write left Position at the end; reset it so reads start at the first byte.
		_stream.Position = 0 /* Starting position. */;
	}
	
	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="abyData">Data array</param>
	/// <param name="iBuffSize">Buffer size</param>
	public CIn(byte[] abyData, int iBuffSize)
	{
		// Intitialize a steam.
		_stream = new System.IO.MemoryStream(iBuffSize);
		_writer = new System.IO.BinaryWriter(_stream);
		_stream.Write(abyData, 0, iBuffSize);

		// Writing left Position at iBuffSize; reset it so reads start at the first byte.
		_stream.Position = 0;
	}

	/// <summary>
	/// Seek position of a stream.
	/// </summary>
	public int Seek {
		get {
			return (int)_stream.Position;
		}
	}

	/// <summary>
	/// Stream length
	/// </summary>
	public int Length {
		get {
			return _iTotalSize;
		}
	}

	/// <summary>
	/// Remain length of the stream.
	/// </summary>
	public int RemainSize {
		get {
      return (int)(_iTotalSize - _stream.Position) ;
    }
	}

  /// <summary>
  /// Exposes a writer on the same stream; writing through it moves the Position that the Pop and
  /// Read methods use.
  /// </summary>
  public System.IO.BinaryWriter writer
  {
    get { return _writer ; }
  }

	/// <summary>
	/// Primary function that set data to a stream.
	/// </summary>
	public void SetBuffer(byte[] abyData)
	{
    int iLength = abyData.Length;
		// Writing from offset 0 reuses the existing stream. A shorter buffer overwrites only its
		// own length and does not shrink the stream.
		_stream.Seek(0, System.IO.SeekOrigin.Begin);
		_stream.Write(abyData, 0, iLength);

		// Rewind after writing so the next Pop or Read starts at the first received byte.
		_stream.Seek(0, System.IO.SeekOrigin.Begin);
	  // _iTotalSize is the logical length that Length, RemainSize and ToArrayRemain report. Only
	  // SetBuffer sets it to a data length, so after either data constructor Length stays 0.
	  _iTotalSize = iLength;
	}

	/// <summary>
	/// Convert stream to byte array.
	/// </summary>
	/// <returns>Byte data array</returns>
	public byte[] ToArray()
	{
		return _stream.ToArray();
	}

	/// <summary>
	/// Convert remain stream to byte array.
	/// </summary>
	/// <returns>Byte data array</returns>
	public byte[] ToArrayRemain()
	{
		// Copies from the current Position up to the logical length; the read advances Position by
		// the bytes copied.
		int iCopySize = (int)(Length - _stream.Position);
		byte[] abyBuffer = new byte[iCopySize];
		_stream.Read(abyBuffer, 0, iCopySize);
		return abyBuffer;
	}

	/// <summary>
	/// Check if a stream is valid.
	/// </summary>
	public bool IsValid() {
		return true;
	}

	/// <summary>
	/// Reset seek position of a stream to be 0.
	/// </summary>
	public void ResetSeek() 
	{
		// Clears the logical length as well as the position, so Length and RemainSize both read 0
		// until the next SetBuffer.
		_iTotalSize = 0;
		_stream.Position = 0;
	}

	/// <summary>
	/// Checks that a length read from a stream fits in the unread part of it.
	/// </summary>
	private int CheckLength(long lLength)
	{
		if (lLength < 0 || lLength > _stream.Length - _stream.Position) {
			throw new System.IO.EndOfStreamException();
		}
		return (int)lLength;
	}

	/// <summary>
	/// Gets 1byte data out.
	/// </summary>
	public CIn Pop(out byte arg) 
	{
		// Stream.ReadByte returns -1 at end of stream, and the byte cast turns that into 255.
		arg = (byte)_stream.ReadByte();
        
		return this ;
	}

    /// <summary>
    /// Gets 2byte data out.
    /// </summary>
    public CIn Pop(out Int16 arg)
    {
        // The wire order is little-endian. For bytes 01 02 the conversion gives 0x0201 on a
        // little-endian device; on a big-endian device the swap below produces the same value.
        _stream.Read(_abyPopTemp, 0, sizeof(Int16));
        arg = System.BitConverter.ToInt16(_abyPopTemp, 0);
        
        if (NetEndian.IsBigEndian) {
            arg = NetEndian.SwapInt16(arg);
        }
    
        return this ;
    }

	/// <summary>
	/// Gets 4byte data out.
	/// </summary>
	public CIn Pop(out int arg) 
	{
        _stream.Read(_abyPopTemp, 0, sizeof(int));
        arg = System.BitConverter.ToInt32(_abyPopTemp, 0);
        
        if (NetEndian.IsBigEndian) {
            arg = NetEndian.SwapInt32(arg);
        }

        return this ;
	}

    /// <summary>
    /// Gets 8byte data out.
    /// </summary>
    public CIn Pop(out Int64 arg)
    {
        _stream.Read(_abyPopTemp, 0, sizeof(Int64));
        arg = System.BitConverter.ToInt64(_abyPopTemp, 0);

        if (NetEndian.IsBigEndian) {
            arg = NetEndian.SwapInt64(arg);
        }

        return this ;
    }    

    /// <summary>
    /// Gets 2byte data out.
    /// </summary>
    public CIn Pop(out UInt16 arg) 
    {
        _stream.Read(_abyPopTemp, 0, sizeof(UInt16));
        arg = System.BitConverter.ToUInt16(_abyPopTemp, 0);
        
        if (NetEndian.IsBigEndian) {
            arg = NetEndian.SwapUInt16(arg);
        }

        return this ;
    }

    /// <summary>
    /// Gets 4byte data out.
    /// </summary>
	public CIn Pop(out uint arg) 
	{
        _stream.Read(_abyPopTemp, 0, sizeof(uint));
        arg = System.BitConverter.ToUInt32(_abyPopTemp, 0);
        
        if (NetEndian.IsBigEndian) {
            arg = NetEndian.SwapUInt32(arg);
        }

        return this ;
	}

    /// <summary>
    /// Gets 8byte data out.
    /// </summary>
    public CIn Pop(out UInt64 arg)
    {
        _stream.Read(_abyPopTemp, 0, sizeof(UInt64));
        arg = System.BitConverter.ToUInt64(_abyPopTemp, 0);

        if (NetEndian.IsBigEndian) {
            arg = NetEndian.SwapUInt64(arg);
        }

        return this ;
    }  

    /// <summary>
    /// Gets boolean type data out.
    /// </summary>
	public CIn Pop(out bool arg)
    {
        _abyPopTemp[0] = (byte)_stream.ReadByte();
        // ToBoolean is false only for a zero byte; any other value, including 255 from an
        // end-of-stream read, is true.
        arg = System.BitConverter.ToBoolean(_abyPopTemp, 0);
        
        return this ;
	}

    /// <summary>
    /// Gets 4byte float data out.
    /// </summary>
	public CIn Pop(out float arg) 
	{
        _stream.Read(_abyPopTemp, 0, sizeof(float));
        arg = System.BitConverter.ToSingle(_abyPopTemp, 0);
        
        if (NetEndian.IsBigEndian)
        {
            // The .NET framework uses the byte order of the system's architecture. With LittleEndian it's the byte order of X86 architectures.
            // Reverse the byte buffer to get it to BigEndian before converting it to a float.
            byte[] bytes = System.BitConverter.GetBytes(arg);
            System.Array.Reverse(bytes);
            arg = System.BitConverter.ToSingle(bytes, 0);
        }

        return this ;
	}

    /// <summary>
    /// Gets 8byte double data out.
    /// </summary>
    public CIn Pop(out double arg)
    {
        _stream.Read(_abyPopTemp, 0, sizeof(double));
        arg = System.BitConverter.ToDouble(_abyPopTemp, 0);

        if (NetEndian.IsBigEndian) 
        {
            // The .NET framework uses the byte order of the system's architecture. With LittleEndian it's the byte order of X86 architectures.
            // Reverse the byte buffer to get it to BigEndian before converting it to a double.
            byte[] bytes = System.BitConverter.GetBytes(arg);
            System.Array.Reverse(bytes);
            arg = System.BitConverter.ToDouble(bytes, 0);
        }

        return this ;
    }

	/// <summary>
	/// Gets byte array out.
	/// </summary>
	public CIn Pop(out byte[] arg)
	{
		int iLength;
		// A 4-byte length prefix comes first, then that many raw bytes.
		Pop(out iLength);
		CheckLength(iLength);
		
		arg = new byte[iLength];
		_stream.Read(arg, 0, iLength);
        
		return this ;
	}

	/// <summary>
	/// Gets byte array out with determined length.
	/// </summary>
	public CIn Pop(int iLength, out byte[] arg)
	{
		// Fixed-length reads skip CheckLength. A negative length throws on array allocation, and
		// if fewer bytes remain than requested, the rest of the array stays zero.
		arg = new byte[iLength];
		_stream.Read(arg, 0, iLength);
        
		return this ;
	}

	/// <summary>
	/// Gets byte array out.
	/// </summary>
	public CIn Pop(out int iLength, out byte[] arg)
	{	
		Pop(out iLength);
		CheckLength(iLength);
		
		arg = new byte[iLength];
		_stream.Read(arg, 0, iLength);
        
		return this ;
	}

	/// <summary>
	/// Gets byte array out with determined length.
	/// </summary>
	public CIn Pop(uint iLength, out byte[] arg)
	{
		// uint lengths above int.MaxValue allocate here but fail when cast for Read.
		arg = new byte[iLength];
		_stream.Read(arg, 0, (int)iLength);
        
		return this ;
	}

	/// <summary>
	/// Gets byte array out.
	/// </summary>
	public CIn Pop(out uint iLength, out byte[] arg)
	{	
		Pop(out iLength);
		// The uint is widened to long, so values above int.MaxValue are rejected rather than
		// wrapping negative.
		CheckLength(iLength);

		arg = new byte[iLength];
		_stream.Read(arg, 0, (int)iLength);
        
		return this ;
	}

	/// <summary>
	/// Gets char array out.
	/// </summary>
	public CIn Pop(out char[] arg)
	{
		int iLength;
		Pop(out iLength);
		CheckLength(iLength);

		byte[] temp = new byte[iLength];
		_stream.Read(temp, 0, iLength);
		arg = new char[iLength];
		// Each byte becomes one char, so byte values 0 to 255 map to U+0000 to U+00FF with no
		// multi-byte decoding.
		for (int i = 0; i < iLength; i++)
			arg[i] = (char)temp[i];

		return this ;
	}

	/// <summary>
	/// Gets char array out with determined length.
	/// </summary>
	public CIn Pop(int iLength, out char[] arg)
	{
		arg = new char[iLength];

		byte[] temp = new byte[iLength];
		_stream.Read(temp, 0, iLength);
		for (int i = 0; i < iLength; i++)
			arg[i] = (char)temp[i];

		return this ;
	}

	/// <summary>
	/// Gets char array out.
	/// </summary>
	public CIn Pop(out int iLength, out char[] arg)
	{
		Pop(out iLength);
		CheckLength(iLength);

		byte[] temp = new byte[iLength];
		_stream.Read(temp, 0, iLength);
		arg = new char[iLength];
		for (int i = 0; i < iLength; i++)
			arg[i] = (char)temp[i];
        
		return this ;
	}

	/// <summary>
	/// Gets string out.
	/// </summary>
	public CIn Pop(out string arg)
	{
		int iLength = 0;
		Pop(out iLength);
		// The prefix counts bytes, not characters.
		CheckLength(iLength);

			byte[] temp = new byte[iLength];
			_stream.Read(temp, 0, iLength);

			if (NetEndian.IsBigEndian) 
			{
				// utf16-BE를 읽어들임
				System.Text.Encoding encoder = new System.Text.UnicodeEncoding(true, true, true);
				arg = encoder.GetString(temp, 0, iLength);
			} 
			else  
			{
				// BOM 이 들어있지 않아야 한다.
				arg = _encoder.GetString(temp, 0, iLength);;
			}
		
		return this;
	}

	/// <summary>
	/// Pop 1byte from a stream.
	/// </summary>
	public byte ReadByte()
	{
		return (byte)_stream.ReadByte();
	}

	/// <summary>
	/// Pop 1byte from a stream.
	/// </summary>
	public sbyte ReadSByte() 
	{
		return (sbyte)_stream.ReadByte();
	}

	/// <summary>
	/// Pop 2byte from a stream.
	/// </summary>
	public short ReadShort() 
	{	
		_stream.Read(_abyPopTemp, 0, sizeof(short));
		short value = System.BitConverter.ToInt16(_abyPopTemp, 0);
        
		if (NetEndian.IsBigEndian) {
			value = NetEndian.SwapInt16(value);
		}

		return value;
	}

	/// <summary>
	/// Pop 4byte from a stream.
	/// </summary>
	public int ReadInt()
	{
		_stream.Read(_abyPopTemp, 0, sizeof(int));
        int value = System.BitConverter.ToInt32(_abyPopTemp, 0);
        
		if (NetEndian.IsBigEndian) {
			value = NetEndian.SwapInt32(value);
		}
        
		return value;
	}

	/// <summary>
	/// Pop 8byte from a stream.
	/// </summary>
	public long ReadInt64()
	{	
		_stream.Read(_abyPopTemp, 0, sizeof(Int64));
        long value = System.BitConverter.ToInt64(_abyPopTemp, 0);
        
		if (NetEndian.IsBigEndian) {
			value = NetEndian.SwapInt64(value);
		}
        
		return value;
	}

	/// <summary>
	/// Pop 2byte from a stream.
	/// </summary>
	public ushort ReadUshort() 
	{
		_stream.Read(_abyPopTemp, 0, sizeof(UInt16));
		ushort value = System.BitConverter.ToUInt16(_abyPopTemp, 0);

		if (NetEndian.IsBigEndian) {
			value = NetEndian.SwapUInt16(value);
		}
        
		return value;
	}

	/// <summary>
	/// Pop 4byte from a stream.
	/// </summary>
	public uint ReadUint() 
	{
		_stream.Read(_abyPopTemp, 0, sizeof(uint));
		uint value = System.BitConverter.ToUInt32(_abyPopTemp, 0);
        
		if (NetEndian.IsBigEndian) {
			value = NetEndian.SwapUInt32(value);
		}
        
		return value;
	}

	/// <summary>
	/// Pop 8byte from a stream.
	/// </summary>
	public ulong ReadUint64() 
	{
		_stream.Read(_abyPopTemp, 0, sizeof(UInt64));
        ulong value = System.BitConverter.ToUInt64(_abyPopTemp, 0);

		if (NetEndian.IsBigEndian) {
			value = NetEndian.SwapUInt64(value);
		}
        
		return value;
	}

	/// <summary>
	/// Pop 1byte from a stream.
	/// </summary>
	public bool ReadBool() 
	{
		_abyPopTemp[0] = (byte)_stream.ReadByte();
		bool value = System.BitConverter.ToBoolean(_abyPopTemp, 0);

		return value;
	}

	/// <summary>
	/// Pop 4byte from a stream.
	/// </summary>
	public float ReadFloat() 
	{
		_stream.Read(_abyPopTemp, 0, sizeof(float));
		float value = System.BitConverter.ToSingle(_abyPopTemp, 0);    
        
		if (NetEndian.IsBigEndian)
		{
			// The .NET framework uses the byte order of the system's architecture. With LittleEndian it's the byte order of X86 architectures.
			// Reverse the byte buffer to get it to BigEndian before converting it to a float.
			byte[] bytes = System.BitConverter.GetBytes(value);
			System.Array.Reverse(bytes);
			value = System.BitConverter.ToSingle(bytes, 0);
		}
   
		return value;
	}

	/// <summary>
	/// Pop 8byte from a stream.
	/// </summary>
	public double ReadDouble() 
	{
		_stream.Read(_abyPopTemp, 0, sizeof(double));
		double value = System.BitConverter.ToDouble(_abyPopTemp, 0);    
        
		if (NetEndian.IsBigEndian)
		{
			// The .NET framework uses the byte order of the system's architecture. With LittleEndian it's the byte order of X86 architectures.
			// Reverse the byte buffer to get it to BigEndian before converting it to a double.
			byte[] bytes = System.BitConverter.GetBytes(value);
			System.Array.Reverse(bytes);
			value = System.BitConverter.ToDouble(bytes, 0);
		}
   
		return value;
	}

    public byte[] ReadBytes(int iLength)
    {
        byte[] aby = new byte[iLength];
        _stream.Read(aby, 0, iLength);
        return aby;
    }

    public char[] ReadChars(int iLength)
    {
        char[] value = new char[iLength];
        
        byte[] temp = new byte[iLength];
        _stream.Read(temp, 0, iLength);
        for (int i = 0; i < iLength; i++)
            value[i] = (char)temp[i];

        return value;
    }

	/// <summary>
	/// Pop Datetime from a stream.
	/// </summary>
	public System.DateTime ReadDateTime()
	{
		long lTicks = ReadInt64() ;

		// Zero or negative tick counts map to DateTime.MinValue. Positive counts above
		// DateTime.MaxValue.Ticks make the constructor throw ArgumentOutOfRangeException.
		if (0 < lTicks) {
			return new System.DateTime(lTicks) ;
		} 
		else {
			return System.DateTime.MinValue ;
		}
	}

	/// <summary>
	/// Pop string from a stream.
	/// </summary>
	public string ReadString()
	{
		int iLength = ReadInt();
		CheckLength(iLength);
        
		// 문자열 길이(char 배열 길이)가 0일 경우에는 패스
		if (0 == iLength) {
			return string.Empty;
		}

        string value;
		
		byte[] temp = new byte[iLength];
		
		_stream.Read(temp, 0, iLength);

		if (NetEndian.IsBigEndian) 
		{
			// utf16-BE를 읽어들임
			System.Text.Encoding encoder = new System.Text.UnicodeEncoding(true, true, true);
			value = encoder.GetString(temp, 0, iLength);
		} 
		else  
		{
			// BOM 이 들어있지 않아야 한다.
			value = _encoder.GetString(temp, 0, iLength);
		}
		
		return value;
	}
    
	/// <summary>
	/// Pop string from a stream.
	/// </summary>
	public string ReadString(int iLength)
	{
        // The byte count comes from the caller and is not checked against the remaining stream.
        string value;
        
		byte[] temp = new byte[iLength];
		
		_stream.Read(temp, 0, iLength);
		
		if (NetEndian.IsBigEndian) 
		{
			// utf16-BE를 읽어들임
			System.Text.Encoding encoder = new System.Text.UnicodeEncoding(true, true, true);
			value = encoder.GetString(temp, 0, iLength);
		} 
		else  
		{
			// BOM 이 들어있지 않아야 한다.
			value = _encoder.GetString(temp, 0, iLength);
		}
		
		return value;
	}
}
