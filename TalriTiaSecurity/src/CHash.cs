/*
 * Computes a non-negative 31-bit BKDR hash of a string's bytes in a chosen encoding, UTF-8 when
 * none is given.
 */
using System.Text;
using System.Security.Cryptography;
using TalriTia.Utility;

namespace TalriTia.Security
{
    //=========================================================================
    // 演算雜湊碼
    public class CHash
    {
        //---------------------------------------------------------------------
        // 取得字串的雜湊碼
        public static uint _GetBKDRHash(string strValue, Encoding encoding)
        {
            // Each byte is folded in as hash * 131 + byte, wrapping in 32 bits unless overflow
            // checking is on; in UTF-8, "ab" gives 97, then 97 * 131 + 98 = 12805.
            uint seed = 131;
            uint BKDRHash = 0;

            byte[] btBuff = encoding.GetBytes(strValue);
            for (int i = 0; i < btBuff.Length; i++)
            {
                BKDRHash = BKDRHash * seed + btBuff[i];
            }
            // Clearing the top bit keeps the result at most 2147483647, so it fits a signed int.
            return (BKDRHash & 0x7FFFFFFF);
        }
        //取得字串的雜湊碼 
        public static uint GetBKDRHash(string strValue, Encoding encoding)
        {
            return _GetBKDRHash(strValue, encoding);
        }
        public static uint GetBKDRHash(string strValue)
        {
            return _GetBKDRHash(strValue, Encoding.UTF8);
        }
        //---------------------------------------------------------------------
    }
}
