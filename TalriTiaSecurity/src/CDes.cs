/*
 * Encrypts and decrypts with DES a slice of a stream, a string, or a whole file, returning bytes
 * or Base64 text or writing an output file. Each public overload that takes key and IV strings
 * turns them into bytes with ASCII and calls a private core method. Each overload without them
 * goes through a private wrapper that supplies DES_KEY_64 and DES_IV_64, then follows the same
 * path. Every core method pushes input through a write-mode CryptoStream and reads the result only
 * after closing it, because closing writes the final padded block. The string methods log
 * exceptions and return an empty string, while the others let exceptions reach the caller.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using TalriTia.Utility;

namespace TalriTia.Security
{
    //=========================================================================
    // 用DES算法將一個Stream、檔案和字串進行對稱加密和解密
    public class CDes
    {
        /// <summary>
        /// ASCII encoding gives one byte per character, so these 8 characters become the 8-byte key
        /// DES needs; a key of any other length makes creating the transform throw.
        /// </summary>
        private const string DES_KEY_64 = "CHANGEME";
        /// <summary>
        /// Also 8 characters, matching the 8-byte DES block size that the IV must have.
        /// </summary>
        private const string DES_IV_64 = "CHANGEIV";
        /// <summary>
        /// Chunk size in bytes for reading input files; it does not limit memory when a whole
        /// file's result is returned as an array.
        /// </summary>
        private const int READ_FILE_BUFFER_LEN = 1024;

        #region DES加密和解密核心方法

        // _EncryptStream: DES加密核心方法
        static byte[] _EncryptStream(Stream msStreamIn, int iOffset, int iLength, byte[] btKey, byte[] btIV)
        {
            // DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, so the output is
            // the input rounded up to a multiple of 8, plus a full block when already a multiple:
            // 10 bytes give 16, and 16 give 24.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream msOut = new MemoryStream();
            CryptoStream cs = new CryptoStream(msOut, des.CreateEncryptor(btKey, btIV), CryptoStreamMode.Write);
            byte[] btIn = new byte[iLength];
            // Seeks to iOffset from the start of the stream, not from its current position, so the
            // stream must support seeking.
            msStreamIn.Seek(iOffset, SeekOrigin.Begin);
            msStreamIn.Read(btIn, 0, iLength);
            cs.Write(btIn, 0, btIn.Length);
            // Closing flushes the final padded block into msOut, and reading msOut earlier would
            // miss it; ToArray still works even though closing cs also closes msOut.
            cs.Close();
            return msOut.ToArray();
        }

        // _DecryptStream: DES解密核心方法
        static byte[] _DecryptStream(Stream msStreamIn, int iOffset, int iLength, byte[] btKey, byte[] btIV)
        {
            // The slice must be whole 8-byte blocks made with the same key and IV, or the padding
            // check fails at cs.Close and a CryptographicException reaches the caller.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream msOut = new MemoryStream();
            CryptoStream cs = new CryptoStream(msOut, des.CreateDecryptor(btKey, btIV), CryptoStreamMode.Write);
            byte[] btIn = new byte[iLength];
            msStreamIn.Seek(iOffset, SeekOrigin.Begin);
            msStreamIn.Read(btIn, 0, iLength);
            cs.Write(btIn, 0, btIn.Length);
            cs.Close();
            return msOut.ToArray();
        }
        // _EncryptString: DES加密核心方法
        static string _EncryptString(string strData, byte[] btKey, byte[] btIV)
        {
            try
            {
                // Text becomes bytes through Encoding.Default, so decryption only restores the
                // text where the default encoding is the same.
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(btKey, btIV), CryptoStreamMode.Write);
                byte[] inData = Encoding.Default.GetBytes(strData);
                cs.Write(inData, 0, inData.Length);
                cs.Close();
                byte[] outData = ms.ToArray();
                // Base64 makes the ciphertext printable: 5 bytes of text pad to 8 bytes, which
                // encode as 12 characters.
                return Convert.ToBase64String(outData, 0, outData.Length);
            }
            catch (System.Exception e)
            {
                // Failure is logged and turned into an empty string, which success never returns
                // here because even empty input yields one 8-byte block.
                CDebugOut.Default.DisplayMsg(false, CDebugOut.LEVEL.FATAL, "Exception", e);
                return "";
            }
        }

        // _DecryptString: DES解密核心方法
        static string _DecryptString(string strData, byte[] btKey, byte[] btIV)
        {
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(btKey, btIV), CryptoStreamMode.Write);
                // Invalid Base64 throws FormatException here, and a wrong key or damaged data
                // throws at cs.Close; both land in the catch below.
                byte[] inData = Convert.FromBase64String(strData);
                cs.Write(inData, 0, inData.Length);
                cs.Close();
                byte[] outData = ms.ToArray();
                return Encoding.Default.GetString(outData);
            }
            catch (System.Exception e)
            {
                CDebugOut.Default.DisplayMsg(false, CDebugOut.LEVEL.FATAL, "Exception", e);
                // An empty result means either failure or an empty original string, and callers
                // can't tell the two apart.
                return "";
            }
        }

        // _EncryptFile: DES加密核心方法
        static byte[] _EncryptFile(string inName, byte[] btKey, byte[] btIV)
        {
            // The whole ciphertext builds up in ms, so memory use grows with the file size.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(btKey, btIV), CryptoStreamMode.Write);
            byte[] inBuffer = new byte[READ_FILE_BUFFER_LEN];
            long wpos = 0;
            int rpos = 0;
            FileStream fsr = new FileStream(inName, FileMode.Open, FileAccess.Read);
            // wpos counts bytes read so far, and the loop ends once it reaches the file length,
            // which is read again on each check.
            while (wpos < fsr.Length)
            {
                rpos = fsr.Read(inBuffer, 0, READ_FILE_BUFFER_LEN);
                cs.Write(inBuffer, 0, rpos);
                wpos += rpos;
            }
            fsr.Close();
            // Close completes the padding before ToArray takes the bytes.
            cs.Close();
            return ms.ToArray();
        }

        // _DecryptFile: DES解密核心方法
        static byte[] _DecryptFile(string inName, byte[] btKey, byte[] btIV)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            // The transform is kept in ct so that the finally block can dispose it along with the
            // CryptoStream.
            ICryptoTransform ct = des.CreateDecryptor(btKey, btIV);
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            byte[] inBuffer = new byte[READ_FILE_BUFFER_LEN];
            long wpos = 0;
            int rpos = 0;
            FileStream fsr = new FileStream(inName, FileMode.Open, FileAccess.Read);
            try
            {
                while (wpos < fsr.Length)
                {
                    rpos = fsr.Read(inBuffer, 0, READ_FILE_BUFFER_LEN);
                    cs.Write(inBuffer, 0, rpos);
                    wpos += rpos;
                }
                // Closing here runs the padding check, so a wrong key or corrupt file throws at
                // this point, and the finally still releases the file and crypto objects.
                cs.Close();
            }
            finally
            {
                fsr.Close();
                // The nested try makes sure ct is disposed even if disposing cs throws.
                try
                {
                    cs.Dispose();
                }
                finally
                {
                    ct.Dispose();
                }
            }
            return ms.ToArray();
        }

        // _EncryptFile: DES加密核心方法
        static void _EncryptFile(string inName, string outName, byte[] btKey, byte[] btIV)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // OpenOrCreate keeps an existing file, so SetLength(0) empties it; otherwise a shorter
            // output would leave old bytes at its end.
            FileStream fsw = new FileStream(outName, FileMode.OpenOrCreate, FileAccess.Write);
            fsw.SetLength(0);
            // Encrypted bytes go straight into the output file rather than into memory.
            CryptoStream cs = new CryptoStream(fsw, des.CreateEncryptor(btKey, btIV), CryptoStreamMode.Write);
            byte[] inBuffer = new byte[READ_FILE_BUFFER_LEN];
            long wpos = 0;
            int rpos = 0;
            try
            {
                FileStream fsr = new FileStream(inName, FileMode.Open, FileAccess.Read);
                while (wpos < fsr.Length)
                {
                    rpos = fsr.Read(inBuffer, 0, READ_FILE_BUFFER_LEN);
                    cs.Write(inBuffer, 0, rpos);
                    wpos += rpos;
                }
                fsr.Close();
                // Closing cs writes the last padded block and also closes fsw; the finally closes
                // fsw when an exception skipped this, leaving a partial output file.
                cs.Close();
            }
            finally
            {
                fsw.Close();
            }
        }

        // _DecryptFile: DES解密核心方法
        static void _DecryptFile(string inName, string outName, byte[] btKey, byte[] btIV)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // The target is emptied first and decrypted bytes are written as they come, so a wrong
            // key fails at cs.Close after most of the output has already been written.
            FileStream fsw = new FileStream(outName, FileMode.OpenOrCreate, FileAccess.Write);
            fsw.SetLength(0);
            CryptoStream cs = new CryptoStream(fsw, des.CreateDecryptor(btKey, btIV), CryptoStreamMode.Write);
            byte[] inBuffer = new byte[READ_FILE_BUFFER_LEN];
            long wpos = 0;
            int rpos = 0;
            try
            {
                FileStream fsr = new FileStream(inName, FileMode.Open, FileAccess.Read);
                while (wpos < fsr.Length)
                {
                    rpos = fsr.Read(inBuffer, 0, READ_FILE_BUFFER_LEN);
                    cs.Write(inBuffer, 0, rpos);
                    wpos += rpos;
                }
                fsr.Close();
                cs.Close();
            }
            finally
            {
                fsw.Close();
            }
        }

        #endregion

        #region DES加密和解密公共方法

        // DES加密方法
        public static byte[] EncryptStream(Stream msStreamIn, int iOffset, int iLength, string strKey, string strIV)
        {
            // ASCII turns characters outside its range into '?', so the key and IV strings must be
            // 8 plain ASCII characters to give distinct 8-byte values.
            byte[] btKey = Encoding.ASCII.GetBytes(strKey);
            byte[] btIV = Encoding.ASCII.GetBytes(strIV);
            return _EncryptStream(msStreamIn, iOffset, iLength, btKey, btIV);
        }

        // DES解密方法
        public static byte[] DecryptStream(Stream msStreamIn, int iOffset, int iLength, string strKey, string strIV)
        {
            byte[] btKey = Encoding.ASCII.GetBytes(strKey);
            byte[] btIV = Encoding.ASCII.GetBytes(strIV);
            return _DecryptStream(msStreamIn, iOffset, iLength, btKey, btIV);
        }

        // DES加密方法
        static byte[] _EncryptStream(Stream msStreamIn, int iOffset, int iLength)
        {
            // Routes the built-in key and IV through the public string overload, so both paths
            // share the same conversion.
            return EncryptStream(msStreamIn, iOffset, iLength, DES_KEY_64, DES_IV_64);
        }
        // DES解密方法
        static byte[] _DecryptStream(Stream msStreamIn, int iOffset, int iLength)
        {
            return DecryptStream(msStreamIn, iOffset, iLength, DES_KEY_64, DES_IV_64);
        }
        /// <summary>
        /// Output decrypts only with the built-in key and IV, through DecryptStream's matching
        /// overload or the same constants.
        /// </summary>
        public static byte[] EncryptStream(Stream msStreamIn, int iOffset, int iLength)
        {
            return _EncryptStream(msStreamIn, iOffset, iLength);
        }
        public static byte[] DecryptStream(Stream msStreamIn, int iOffset, int iLength)
        {
            return _DecryptStream(msStreamIn, iOffset, iLength);
        }

        // DES加密字符串方法
        public static string EncryptString(string strData, string strKey, string strIV)
        {
            byte[] btKey = Encoding.ASCII.GetBytes(strKey);
            byte[] btIV = Encoding.ASCII.GetBytes(strIV);
            return _EncryptString(strData, btKey, btIV);
        }
        // DES解密字符串方法
        public static string DecryptString(string strData, string strKey, string strIV)
        {
            byte[] btKey = Encoding.ASCII.GetBytes(strKey);
            byte[] btIV = Encoding.ASCII.GetBytes(strIV);
            return _DecryptString(strData, btKey, btIV);
        }

        // DES加密字符串方法
        static string _EncryptString(string strData)
        {
            // Uses the same built-in key and IV as the stream and file overloads.
            return EncryptString(strData, DES_KEY_64, DES_IV_64);
        }

        // DES解密字符串方法
        static string _DecryptString(string strData)
        {
            return DecryptString(strData, DES_KEY_64, DES_IV_64);
        }

        /// <summary>
        /// Result is Base64 text, or empty if encryption failed.
        /// </summary>
        public static string EncryptString(string strData)
        {
            return _EncryptString(strData);
        }

        /// <summary>
        /// Takes Base64 made by EncryptString(strData); any failure gives an empty string instead
        /// of an exception.
        /// </summary>
        public static string DecryptString(string strData)
        {
            return _DecryptString(strData);
        }

        // DES加密檔案方法
        public static byte[] EncryptFile(string inName, string strKey, string strIV)
        {
            byte[] btKey = Encoding.ASCII.GetBytes(strKey);
            byte[] btIV = Encoding.ASCII.GetBytes(strIV);
            // Returns the entire ciphertext as an array; the overloads taking outName write to a
            // file instead.
            return _EncryptFile(inName, btKey, btIV);
        }

        // DES解密檔案方法
        public static byte[] DecryptFile(string inName, string strKey, string strIV)
        {
            byte[] btKey = Encoding.ASCII.GetBytes(strKey);
            byte[] btIV = Encoding.ASCII.GetBytes(strIV);
            return _DecryptFile(inName, btKey, btIV);
        }

        // DES加密檔案方法
        static byte[] _EncryptFile(string inName)
        {
            return EncryptFile(inName, DES_KEY_64, DES_IV_64);
        }

        // DES解密檔案方法
        static byte[] _DecryptFile(string inName)
        {
            return DecryptFile(inName, DES_KEY_64, DES_IV_64);
        }

        /// <summary>
        /// The whole file is encrypted in memory with the built-in key and IV.
        /// </summary>
        public static byte[] EncryptFile(string inName)
        {
            return _EncryptFile(inName);
        }

        public static byte[] DecryptFile(string inName)
        {
            return _DecryptFile(inName);
        }

        // DES加密檔案方法
        public static void EncryptFile(string inName, string outName, string strKey, string strIV)
        {
            byte[] btKey = Encoding.ASCII.GetBytes(strKey);
            byte[] btIV = Encoding.ASCII.GetBytes(strIV);
            // Writes to outName instead of returning bytes, overwriting any existing file there.
            _EncryptFile(inName, outName, btKey, btIV);
        }

        // DES解密檔案方法
        public static void DecryptFile(string inName, string outName, string strKey, string strIV)
        {
            byte[] btKey = Encoding.ASCII.GetBytes(strKey);
            byte[] btIV = Encoding.ASCII.GetBytes(strIV);
            _DecryptFile(inName, outName, btKey, btIV);
        }

        // DES加密檔案方法
        static void _EncryptFile(string inName, string outName)
        {
            EncryptFile(inName, outName, DES_KEY_64, DES_IV_64);
        }

        // DES解密檔案方法
        static void _DecryptFile(string inName, string outName)
        {
            DecryptFile(inName, outName, DES_KEY_64, DES_IV_64);
        }

        /// <summary>
        /// Encrypts inName into outName with the built-in key and IV.
        /// </summary>
        public static void EncryptFile(string inName, string outName)
        {
            _EncryptFile(inName, outName);
        }

        /// <summary>
        /// Reverses EncryptFile(inName, outName) only if both sides use the built-in key and IV.
        /// </summary>
        public static void DecryptFile(string inName, string outName)
        {
            _DecryptFile(inName, outName);
        }

        #endregion
    }
}
