using System.Buffers.Binary;

/// <summary>
/// Byte order for CIn and COut: their data is little-endian, so a big-endian host swaps each number.
/// </summary>
public static class NetEndian
{
    public static bool IsBigEndian
    {
        get { return !System.BitConverter.IsLittleEndian; }
    }

    public static short SwapInt16(short value) { return BinaryPrimitives.ReverseEndianness(value); }
    public static int SwapInt32(int value) { return BinaryPrimitives.ReverseEndianness(value); }
    public static long SwapInt64(long value) { return BinaryPrimitives.ReverseEndianness(value); }
    public static ushort SwapUInt16(ushort value) { return BinaryPrimitives.ReverseEndianness(value); }
    public static uint SwapUInt32(uint value) { return BinaryPrimitives.ReverseEndianness(value); }
    public static ulong SwapUInt64(ulong value) { return BinaryPrimitives.ReverseEndianness(value); }
}
