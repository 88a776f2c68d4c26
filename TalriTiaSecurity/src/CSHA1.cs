/*
 * Computes a SHA-1 digest of a string or of a byte range of a stream and returns it as 40
 * uppercase hex characters. _EncodeStream resets five chaining words with sha1_init and hands each
 * full 64-byte block to sha1_transform. It then pads the tail, appends the bit length and runs a
 * final transform. sha1_transform folds a block into h0 to h4 with the helpers F1 to F4, rol, M
 * and R. The chaining words are ThreadStatic, so calls on different threads keep separate state.
 */
using System;
using System.IO;

namespace TalriTia.Security
{
    /// <summary>
    /// sha1 加密功能類。
    /// </summary>
    public class CSHA1
    {
        /// <summary>
        /// Added in rounds 0-19, 20-39, 40-59 and 60-79 respectively, as sha1_transform shows.
        /// </summary>
        private const uint K1 = 0x5A827999;
        private const uint K2 = 0x6ED9EBA1;
        private const uint K3 = 0x8F1BBCDC;
        private const uint K4 = 0xCA62C1D6;

        /// <summary>
        /// Chaining state of the digest in progress; each thread has its own copy, and every digest
        /// begins by resetting it.
        /// </summary>
        [ThreadStatic]
        private static uint h0, h1, h2, h3, h4;

        /// <summary>
        /// 字串加密為 sha1 散列。
        /// </summary>
        /// <param name="strData">待轉換的字串。</param>
        /// <returns>sha1 散列值。</returns>
        /// <example>
        /// <code>
        /// CSHA1.EncodeString("Hello Wrold");
        /// </code>
        /// </example>
        public static string EncodeString(string strData)
        {
            // Bytes come from Encoding.Default, so the digest of non-ASCII text depends on the
            // system's default encoding; a null string makes GetBytes throw.
            byte[] ms = System.Text.Encoding.Default.GetBytes(strData);
            MemoryStream stream = new MemoryStream(ms);

            return _EncodeStream(stream, 0, ms.Length);
        }

        /// <summary>
        /// 檔案流轉換為 sha1 散列。
        /// </summary>
        /// <param name="stream">檔案流對象。</param>
        /// <param name="index">流中開始讀取的位置。</param>
        /// <param name="count">需要讀取的總字數。</param>
        /// <returns>sha1 散列值。</returns>
        /// <example>
        /// <code>
        /// CSHA1.EncodeStream(ms, 0L, ms.Length);
        /// </code>
        /// </example>
        public static string EncodeStream(Stream stream, long index, long count)
        {
            return _EncodeStream(stream, index, count);
        }

        /// <summary>
        /// 檔案流轉換為 sha1 散列。
        /// </summary>
        /// <param name="stream">檔案流對象。</param>
        /// <param name="index">流中開始讀取的位置。</param>
        /// <param name="count">需要讀取的總字數。</param>
        /// <returns>sha1 散列值。</returns>
        private static string _EncodeStream(Stream stream, long index, long count)
        {
            if (stream == null)
                throw new ArgumentNullException();

            // Only one 64-byte block is buffered; size counts every byte taken, so size % 64 is
            // the next fill position.
            byte[] block = new byte[64];
            ulong size = 0;

            // initialize h with the magic constants
            sha1_init();

            // skip bytes up to index
            while (index-- > 0 && stream.ReadByte() >= 0) ;
            // Skipping starts at the stream's current position. A full skip leaves index at -1,
            // and 0 or more means the stream ended early: with index 2 and a 1-byte stream, the
            // second read returns -1 at index 0, so this throws.
            if (index >= 0)
                throw new ArgumentException("", "index");

            // count is tested before each read so no byte past the range is consumed, and a block
            // is hashed as soon as its 64th byte lands.
            int i;

            // read a maximum of 'count' bytes
            while (count > 0 && (i = stream.ReadByte()) != -1)
            {
                count--;
                block[size++ % 64] = (byte)i;
                if (size % 64 == 0)
                    sha1_transform(block);
            }

            // Reaching end of stream before count bytes is an error, not a shorter digest.
            if (count > 0)
                throw new ArgumentException("", "count");

            //pad out to 56 mod 64
            ulong j = size % 64;

            // A single 1 bit (0x80) marks the end of data, then zeros up to byte 56 leave room for
            // the 8-byte length; for "abc", size 3 puts 0x80 at byte 3 and zeros at 4 to 55.
            block[j++] = 0x80;

            // If 0x80 landed at byte 56 or later, the length can't fit, so this block is
            // zero-filled and hashed and a fresh block of 56 zeros takes it; with size % 64 = 55,
            // 0x80 fills byte 55, j is 56, and no extra block is needed.
            if (j > 56)
            {
                while (j < 64)
                    block[j++] = 0;
                sha1_transform(block);

                for (int n = 0; n < 56; n++)
                {
                    block[n] = 0;
                }
            }
            else
            {
                while (j < 56)
                    block[j++] = 0;
            }

            // append length in bits and transform
            size *= 8;

            // The length in bits goes big-endian into bytes 56 to 63: for "abc", size is 24 and
            // only block[63] is nonzero.
            block[56] = (byte)(size >> 56);
            block[57] = (byte)((size >> 48) & 0xFF);
            block[58] = (byte)((size >> 40) & 0xFF);
            block[59] = (byte)((size >> 32) & 0xFF);
            block[60] = (byte)((size >> 24) & 0xFF);
            block[61] = (byte)((size >> 16) & 0xFF);
            block[62] = (byte)((size >> 8) & 0xFF);
            block[63] = (byte)(size & 0xFF);
            sha1_transform(block);

            // On a little-endian machine BitConverter emits each word low byte first; joining h4
            // down to h0 and letting Rev reverse the 20 byte pairs puts h0 first, each word high
            // byte first. A word 0x67452301 shows as 01-23-45-67 and ends up as 67452301.
            return Rev(string.Format("{0}-{1}-{2}-{3}-{4}", new object[] 
            {
                BitConverter.ToString(BitConverter.GetBytes(h4)),  BitConverter.ToString(BitConverter.GetBytes(h3)),
                BitConverter.ToString(BitConverter.GetBytes(h2)),  BitConverter.ToString(BitConverter.GetBytes(h1)),
                BitConverter.ToString(BitConverter.GetBytes(h0))
            }).Replace("-", ""));
        }

        private static uint F1(uint x, uint y, uint z)
        {
            // Chooses each bit from y where x is 1 and from z where x is 0; used in rounds 0-19.
            return (z ^ (x & (y ^ z)));
        }
        private static uint F2(uint x, uint y, uint z)
        {
            // Parity of the three words for rounds 20-39; F4 computes the same for rounds 60-79.
            return x ^ y ^ z;
        }
        private static uint F3(uint x, uint y, uint z)
        {
            // Majority: a bit is 1 where at least two of x, y and z are 1; used in rounds 40-59.
            return ((x & y) | (z & (x | y)));
        }
        private static uint F4(uint x, uint y, uint z)
        {
            return (x ^ y ^ z);
        }

        private static uint rol(uint x, int n)
        {
            // Rotates left by n bits; callers pass 1, 5 or 30.
            return (((x) << (n)) | ((x) >> (32 - (n))));
        }

        private static uint M(uint[] x, int i)
        {
            // Builds the schedule in a 16-word ring: slot i & 15 still holds word i-16, which is
            // XORed with words i-14, i-8 and i-3, rotated by 1 and stored back. For i = 16 this
            // combines slots 0, 2, 8 and 13 and overwrites slot 0.
            uint r = x[(i) & 0x0f] ^ x[((i) - 14) & 0x0f] ^ x[((i) - 8) & 0x0f] ^ x[((i) - 3) & 0x0f];
            return x[(i) & 0x0f] = rol(r, 1);
        }
        private static void R(uint a, ref uint b, ref uint e, uint f, uint k, uint m)
        {
            // Adds rol(a, 5), f, the constant and the schedule word into e, then rotates b by 30;
            // the caller evaluates f before b changes.
            e += rol(a, 5) + f + k + m;
            b = rol(b, 30);
        }

        private static void sha1_init()
        {
            // Starting chaining values, which _EncodeStream sets before every digest.
            h0 = 0x67452301;
            h1 = 0xEFCDAB89;
            h2 = 0x98BADCFE;
            h3 = 0x10325476;
            h4 = 0xC3D2E1F0;
        }

        private static void sha1_transform(byte[] block)
        {
            uint a, b, c, d, e;
            uint[] x = new uint[16];

            a = h0;
            b = h1;
            c = h2;
            d = h3;
            e = h4;

            // Reversing each four bytes before BitConverter yields the big-endian word SHA-1
            // expects, on a little-endian machine.
            for (int i = 0, j = 0; i < 16; i++, j += 4)
                x[i] = BitConverter.ToUInt32(new byte[] { block[j + 3], block[j + 2], block[j + 1], block[j] }, 0);

            // Rounds rotate the roles of a to e through the arguments instead of moving values:
            // (a, b, e), (e, a, d), (d, e, c), (c, d, b), (b, c, a) repeats every five rounds;
            // rounds 0-15 take block words directly.
            R(a, ref b, ref e, F1(b, c, d), K1, x[0]);
            R(e, ref a, ref d, F1(a, b, c), K1, x[1]);
            R(d, ref e, ref c, F1(e, a, b), K1, x[2]);
            R(c, ref d, ref b, F1(d, e, a), K1, x[3]);
            R(b, ref c, ref a, F1(c, d, e), K1, x[4]);
            R(a, ref b, ref e, F1(b, c, d), K1, x[5]);
            R(e, ref a, ref d, F1(a, b, c), K1, x[6]);
            R(d, ref e, ref c, F1(e, a, b), K1, x[7]);
            R(c, ref d, ref b, F1(d, e, a), K1, x[8]);
            R(b, ref c, ref a, F1(c, d, e), K1, x[9]);
            R(a, ref b, ref e, F1(b, c, d), K1, x[10]);
            R(e, ref a, ref d, F1(a, b, c), K1, x[11]);
            R(d, ref e, ref c, F1(e, a, b), K1, x[12]);
            R(c, ref d, ref b, F1(d, e, a), K1, x[13]);
            R(b, ref c, ref a, F1(c, d, e), K1, x[14]);
            R(a, ref b, ref e, F1(b, c, d), K1, x[15]);
            // From round 16, M rewrites the ring in place, so it must be called in increasing i
            // order as here.
            R(e, ref a, ref d, F1(a, b, c), K1, M(x, 16));
            R(d, ref e, ref c, F1(e, a, b), K1, M(x, 17));
            R(c, ref d, ref b, F1(d, e, a), K1, M(x, 18));
            R(b, ref c, ref a, F1(c, d, e), K1, M(x, 19));
            // Rounds 20-39 switch to parity and K2.
            R(a, ref b, ref e, F2(b, c, d), K2, M(x, 20));
            R(e, ref a, ref d, F2(a, b, c), K2, M(x, 21));
            R(d, ref e, ref c, F2(e, a, b), K2, M(x, 22));
            R(c, ref d, ref b, F2(d, e, a), K2, M(x, 23));
            R(b, ref c, ref a, F2(c, d, e), K2, M(x, 24));
            R(a, ref b, ref e, F2(b, c, d), K2, M(x, 25));
            R(e, ref a, ref d, F2(a, b, c), K2, M(x, 26));
            R(d, ref e, ref c, F2(e, a, b), K2, M(x, 27));
            R(c, ref d, ref b, F2(d, e, a), K2, M(x, 28));
            R(b, ref c, ref a, F2(c, d, e), K2, M(x, 29));
            R(a, ref b, ref e, F2(b, c, d), K2, M(x, 30));
            R(e, ref a, ref d, F2(a, b, c), K2, M(x, 31));
            R(d, ref e, ref c, F2(e, a, b), K2, M(x, 32));
            R(c, ref d, ref b, F2(d, e, a), K2, M(x, 33));
            R(b, ref c, ref a, F2(c, d, e), K2, M(x, 34));
            R(a, ref b, ref e, F2(b, c, d), K2, M(x, 35));
            R(e, ref a, ref d, F2(a, b, c), K2, M(x, 36));
            R(d, ref e, ref c, F2(e, a, b), K2, M(x, 37));
            R(c, ref d, ref b, F2(d, e, a), K2, M(x, 38));
            R(b, ref c, ref a, F2(c, d, e), K2, M(x, 39));
            // Rounds 40-59 use majority and K3.
            R(a, ref b, ref e, F3(b, c, d), K3, M(x, 40));
            R(e, ref a, ref d, F3(a, b, c), K3, M(x, 41));
            R(d, ref e, ref c, F3(e, a, b), K3, M(x, 42));
            R(c, ref d, ref b, F3(d, e, a), K3, M(x, 43));
            R(b, ref c, ref a, F3(c, d, e), K3, M(x, 44));
            R(a, ref b, ref e, F3(b, c, d), K3, M(x, 45));
            R(e, ref a, ref d, F3(a, b, c), K3, M(x, 46));
            R(d, ref e, ref c, F3(e, a, b), K3, M(x, 47));
            R(c, ref d, ref b, F3(d, e, a), K3, M(x, 48));
            R(b, ref c, ref a, F3(c, d, e), K3, M(x, 49));
            R(a, ref b, ref e, F3(b, c, d), K3, M(x, 50));
            R(e, ref a, ref d, F3(a, b, c), K3, M(x, 51));
            R(d, ref e, ref c, F3(e, a, b), K3, M(x, 52));
            R(c, ref d, ref b, F3(d, e, a), K3, M(x, 53));
            R(b, ref c, ref a, F3(c, d, e), K3, M(x, 54));
            R(a, ref b, ref e, F3(b, c, d), K3, M(x, 55));
            R(e, ref a, ref d, F3(a, b, c), K3, M(x, 56));
            R(d, ref e, ref c, F3(e, a, b), K3, M(x, 57));
            R(c, ref d, ref b, F3(d, e, a), K3, M(x, 58));
            R(b, ref c, ref a, F3(c, d, e), K3, M(x, 59));
            // Rounds 60-79 use parity again with K4.
            R(a, ref b, ref e, F4(b, c, d), K4, M(x, 60));
            R(e, ref a, ref d, F4(a, b, c), K4, M(x, 61));
            R(d, ref e, ref c, F4(e, a, b), K4, M(x, 62));
            R(c, ref d, ref b, F4(d, e, a), K4, M(x, 63));
            R(b, ref c, ref a, F4(c, d, e), K4, M(x, 64));
            R(a, ref b, ref e, F4(b, c, d), K4, M(x, 65));
            R(e, ref a, ref d, F4(a, b, c), K4, M(x, 66));
            R(d, ref e, ref c, F4(e, a, b), K4, M(x, 67));
            R(c, ref d, ref b, F4(d, e, a), K4, M(x, 68));
            R(b, ref c, ref a, F4(c, d, e), K4, M(x, 69));
            R(a, ref b, ref e, F4(b, c, d), K4, M(x, 70));
            R(e, ref a, ref d, F4(a, b, c), K4, M(x, 71));
            R(d, ref e, ref c, F4(e, a, b), K4, M(x, 72));
            R(c, ref d, ref b, F4(d, e, a), K4, M(x, 73));
            R(b, ref c, ref a, F4(c, d, e), K4, M(x, 74));
            R(a, ref b, ref e, F4(b, c, d), K4, M(x, 75));
            R(e, ref a, ref d, F4(a, b, c), K4, M(x, 76));
            R(d, ref e, ref c, F4(e, a, b), K4, M(x, 77));
            R(c, ref d, ref b, F4(d, e, a), K4, M(x, 78));
            R(b, ref c, ref a, F4(c, d, e), K4, M(x, 79));

            // Adding this block's result to the chaining words carries state into the next block,
            // and each sum wraps in 32 bits.
            h0 += a;
            h1 += b;
            h2 += c;
            h3 += d;
            h4 += e;
        }

        private static string Rev(string str)
        {
            string rv = string.Empty;
            // Prepends each two-character pair, reversing the order of the pairs but not their
            // characters; it needs at least 40 characters, and _EncodeStream passes exactly 40.
            for (int i = 0; i < 40; i += 2)
            {
                rv = str.Substring(i, 2) + rv;
            }
            return rv;
        }
    }
}
