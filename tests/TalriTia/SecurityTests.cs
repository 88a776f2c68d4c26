/*
 * Checks the TalriTia DES helpers against fixed outputs and by round trips. String, file-to-file
 * and wrong-key-length cases are all covered. The same class checks MD5 and SHA1 against standard
 * digests and one BKDR hash value.
 */
using System;
using System.IO;
using System.Text;
using TalriTia.Security;
using Xunit;

namespace Tests.TalriTia
{
    public class SecurityTests
    {
        /// <summary>
        /// GetTempFileName creates an empty file, so passing null still gives a destination that
        /// exists.
        /// </summary>
        static string TempFile(byte[] content)
        {
            string path = Path.GetTempFileName();
            if (content != null) File.WriteAllBytes(path, content);
            return path;
        }

        [Fact]
        public void DesStringsMatchKnownVectorsAndRoundTrip()
        {
            Assert.Equal(Convert.ToBase64String(Convert.FromHexString("9b73383dbdb36c6338048c08edee24d7")),
                CDes.EncryptString("12345678"));
            Assert.Equal("yBkEhtM0sPlgvRfgBJF5hw==", CDes.EncryptString("Hello World", "CHANGEME", "CHANGEIV"));

            Assert.Equal("planet farm", CDes.DecryptString(CDes.EncryptString("planet farm")));
            string enc = CDes.EncryptString("planet farm", "ABCDEFGH", "12345678");
            Assert.NotEqual(CDes.EncryptString("planet farm"), enc);
            Assert.Equal("planet farm", CDes.DecryptString(enc, "ABCDEFGH", "12345678"));
        }

        [Fact]
        public void DesFileToFileRoundTrips()
        {
            byte[] content = Encoding.UTF8.GetBytes(new string('x', 3000) + "end");
            // The destination is pre-filled with 5000 bytes, more than the 3003-byte input.
            // Matching bytes afterwards therefore show that EncryptFile replaces the old content
            // rather than writing over its start.
            string src = TempFile(content), enc = TempFile(new byte[5000]), dec = TempFile(null);
            try
            {
                CDes.EncryptFile(src, enc);
                // The one-argument EncryptFile returns the encrypted bytes, and these must equal
                // what the two-argument form wrote.
                Assert.Equal(CDes.EncryptFile(src), File.ReadAllBytes(enc));
                CDes.DecryptFile(enc, dec);
                Assert.Equal(content, File.ReadAllBytes(dec));
            }
            finally { File.Delete(src); File.Delete(enc); File.Delete(dec); }
        }

        [Fact]
        public void DesKeyNotEightCharsTakesErrorPath()
        {
            // A key that is not eight characters long makes both string forms return an empty
            // string, while the stream form throws.
            Assert.Equal("", CDes.EncryptString("data", "SHORT", "CHANGEIV"));
            Assert.Equal("", CDes.DecryptString("yBkEhtM0sPlgvRfgBJF5hw==", "TOOLONGKEY", "CHANGEIV"));
            Assert.ThrowsAny<Exception>(() => CDes.EncryptStream(new MemoryStream(new byte[8]), 0, 8, "SHORT", "CHANGEIV"));
        }

        [Fact]
        public void Md5MatchesStandardVectors()
        {
            Assert.Equal("D41D8CD98F00B204E9800998ECF8427E", CMd5.EncodeString(""));
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", CMd5.EncodeString("abc"));
            string path = TempFile(Encoding.ASCII.GetBytes("message digest"));
            try { Assert.Equal("F96B697D7CB7938D525A2F31AAF161D0", CMd5.EncodeFile(path)); }
            finally { File.Delete(path); }
            Assert.Equal("", CMd5.EncodeFile(path));   // missing file: logged, empty result
        }

        [Fact]
        public void Sha1MatchesStandardVectors()
        {
            Assert.Equal("DA39A3EE5E6B4B0D3255BFEF95601890AFD80709", CSHA1.EncodeString(""));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", CSHA1.EncodeString("abc"));
            Assert.Equal("84983E441C3BD26EBAAE4AA1F95129E5E54670F1",
                CSHA1.EncodeString("abcdbcdecdefdefgefghfghighijhijkijkljklmklmnlmnomnopnopq"));

            byte[] data = Encoding.ASCII.GetBytes("xxabcyy");
            // Offset 2 and count 3 select "abc" from the buffer, so the digest equals that of
            // "abc". Offset 2 with count 10 runs past the 7 bytes and is rejected.
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", CSHA1.EncodeStream(new MemoryStream(data), 2, 3));
            Assert.Throws<ArgumentException>(() => CSHA1.EncodeStream(new MemoryStream(data), 2, 10));
        }

        [Fact]
        public void BkdrHashOfKnownString()
        {
            // This matches folding the character codes with multiplier 131, starting from zero:
            // (97*131 + 98)*131 + 99 = 1677554.
            Assert.Equal(1677554u, CHash.GetBKDRHash("abc"));
        }
    }
}
