/*
 * Computes the MD5 digest of a string, in UTF-8 unless an encoding is given, or of a file's
 * contents, and returns it as 32 uppercase hex characters. Public methods forward to private ones.
 * A null string gives an empty result, and so does any exception while hashing a file, after it is
 * logged.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using TalriTia.Utility;

namespace TalriTia.Security
{
    //=========================================================================
    //演算 MD5 雜湊碼
    public class CMd5
    {
        //---------------------------------------------------------------------
        static string _EncodeMd5(byte[] tmpHash)
        {
            if (tmpHash == null)
            {
                return "";
            }

            string strRet = "";
            for (int i = 0; i < tmpHash.Length; i++)
            {
                // ToString("X") drops leading zeros, so PadLeft restores two digits per byte: 0x0A
                // gives "A", then "0A".
                strRet += tmpHash[i].ToString("X").PadLeft(2, '0');
            }
            return strRet;
        }
        //取得字串的 MD5 雜湊碼
        static string _EncodeString(string strValue, Encoding encoding)
        {
            if (strValue == null)
            {
                return "";
            }

            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                byte[] strTemp = encoding.GetBytes(strValue);
                byte[] tmpHash = md5.ComputeHash(strTemp);
                return _EncodeMd5(tmpHash);
            }
        }
        //取得檔案的 MD5 雜湊碼
        static string _EncodeFile(string strFileName)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
 
            try
            {
                // Both the MD5 object and the file are disposed on leaving, including on the
                // return path; FileShare.Read lets other readers keep the file open meanwhile.
                using (md5)
                using (FileStream file = new System.IO.FileStream(strFileName, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    byte[] tmpHash = md5.ComputeHash(file);
                    return _EncodeMd5(tmpHash);
                }
            }
            catch (System.Exception e)
            {
                // Missing or locked files and read errors are logged at FATAL level and become an
                // empty string rather than an exception.
                CDebugOut.Default.DisplayMsg(false, CDebugOut.LEVEL.FATAL, "Exception", e);
            }
            return "";
        }
        //---------------------------------------------------------------------
        //取得字串的 MD5 雜湊碼
        public static string EncodeString(string strValue, Encoding encoding)
        {
            return _EncodeString(strValue, encoding);
        }
        public static string EncodeString(string strValue)
        {
            return _EncodeString(strValue, Encoding.UTF8);
        }
        //取得檔案的 MD5 雜湊碼
        public static string EncodeFile(string strFileName)
        {
            return _EncodeFile(strFileName);
        }
        //---------------------------------------------------------------------
    }
}
