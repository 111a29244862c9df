/*
 * Encrypts and decrypts a byte range with a key of four 32-bit words. Encrypt packs the bytes into
 * little-endian words, adds the byte count as a last word, mixes all the words in rounds and
 * returns every word as bytes. Decrypt unpacks whole words, undoes the rounds in reverse order,
 * then checks the trailing count before trimming to it. Both directions read the key copied by the
 * constructor through Mx.
 */
using System;

namespace XXTeaUtil
{
    /// <summary>
    /// XXTEA (Corrected Block TEA) over a 128-bit key of four 32-bit words. The bytes are taken as
    /// little-endian words with the byte count appended as one more word, so Decrypt gives back the
    /// exact bytes; a block whose count does not fit is refused with null.
    /// </summary>
    public class XXTea
    {
        const uint Delta = 0x9E3779B9;

        readonly uint[] key = new uint[4];

        public XXTea(uint[] key)
        {
            // Only the first four words of the given key are copied; a shorter key fills only as
            // many words as it has.
            Array.Copy(key, this.key, Math.Min(key.Length, 4));
        }

        public byte[] Encrypt(byte[] data, int offset, int count)
        {
            if (count == 0)
            {
                return new byte[0];
            }
            uint[] v = ToWords(data, offset, count, true);
            EncryptWords(v);
            // The output is whole words plus the count word: 5 bytes give 2 data words and 1 count
            // word, so 12 bytes.
            return ToBytes(v, v.Length * 4);
        }

        public byte[] Decrypt(byte[] data, int offset, int count)
        {
            if (count == 0)
            {
                return new byte[0];
            }
            // Encrypt's output is always a multiple of 4 bytes and at least 8 (one data word plus
            // the count word), so any other length is refused.
            if (count % 4 != 0 || count < 8)
            {
                return null;
            }
            uint[] v = ToWords(data, offset, count, false);
            DecryptWords(v);
            uint length = v[v.Length - 1];
            int max = (v.Length - 1) * 4;
            // The recovered count must fall inside the last data word. For 12 bytes, v has 3 words
            // and max is 8, so only 5 to 8 pass; a wrong key or damaged data usually fails here
            // and gives null.
            if (length > max || length < max - 3)
            {
                return null;
            }
            return ToBytes(v, (int)length);
        }

        uint Mx(uint sum, uint y, uint z, int p, uint e)
        {
            return (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (key[(p & 3) ^ e] ^ z));
        }

        void EncryptWords(uint[] v)
        {
            int n = v.Length - 1;
            uint z = v[n], y, sum = 0, e;
            // With n + 1 words the round count is 6 + 52 / (n + 1): 2 words give 32 rounds, 3
            // words give 23.
            int p, rounds = 6 + 52 / (n + 1);
            while (rounds-- > 0)
            {
                sum += Delta;
                e = (sum >> 2) & 3;
                for (p = 0; p < n; p++)
                {
                    y = v[p + 1];
                    z = v[p] += Mx(sum, y, z, p, e);
                }
                y = v[0];
                // The last word wraps around and mixes with v[0]; p equals n here after the loop.
                z = v[n] += Mx(sum, y, z, p, e);
            }
        }

        void DecryptWords(uint[] v)
        {
            int n = v.Length - 1;
            uint z, y = v[0], e;
            int p, rounds = 6 + 52 / (n + 1);
            // sum starts at the value the encryption ended with and steps back by Delta to zero,
            // so both sides run the same number of rounds; the product wraps in unchecked
            // arithmetic.
            uint sum = unchecked((uint)rounds * Delta);
            while (sum != 0)
            {
                e = (sum >> 2) & 3;
                for (p = n; p > 0; p--)
                {
                    z = v[p - 1];
                    y = v[p] -= Mx(sum, y, z, p, e);
                }
                z = v[n];
                // The loop leaves p at 0, so the first word is undone with the same key choice the
                // encryption used for it.
                y = v[0] -= Mx(sum, y, z, p, e);
                sum -= Delta;
            }
        }

        static uint[] ToWords(byte[] data, int offset, int count, bool withLength)
        {
            int words = (count + 3) / 4;
            uint[] v = new uint[withLength ? words + 1 : words];
            for (int i = 0; i < count; i++)
            {
                // Byte i goes into word i / 4 at bit 8 * (i % 4), so the packing is little-endian
                // whatever the platform's byte order is.
                v[i >> 2] |= (uint)data[offset + i] << ((i & 3) << 3);
            }
            if (withLength)
            {
                v[words] = (uint)count;
            }
            return v;
        }

        static byte[] ToBytes(uint[] v, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                bytes[i] = (byte)(v[i >> 2] >> ((i & 3) << 3));
            }
            return bytes;
        }
    }
}
