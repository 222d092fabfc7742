/*
 * Derives password hashes as GUIDs and turns user ids into URL-safe protected tokens and back.
 * Both hash methods XOR the UTF-8 password bytes with the GUID's 16 bytes, and MakeHash also with
 * the bytes of hashKey. Inputs shorter than the longest are padded with 255, and the MD5 digest of
 * the combined array becomes the returned Guid. EncodeUserId and TryDecodeUserId work as a pair: a
 * token decodes only under the same "ID" purpose and machine key settings that produced it.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
namespace FAQFrameworks
{
    public class AuthenticationUtil
    {
        const string hashKey = "<HASH_KEY>";
        //字符串密码，和guid的值进行 按位异或
        public static Guid MakeHash(Guid newGuid, string password)
        {
            //先把字符串转化为字符数组
            byte[] bs = Encoding.UTF8.GetBytes(password);
            byte[] guidbs = newGuid.ToByteArray();//不变化
            //创建一个两者数组长度的最大值
            byte[] hashkeybytes = Encoding.UTF8.GetBytes(hashKey);

            // The combined array is as long as the longest input; e.g. a 5-byte password with the
            // 16-byte GUID gives 16 bytes if hashKey is no longer, and the missing positions take
            // the 255 defaults below.
            int max = Math.Max(Math.Max(bs.Length, guidbs.Length), hashkeybytes.Length);
            byte[] hashbytes = new byte[max];
            //然后循环数组，分别取得两个数组的每个元素
            for (int i = 0; i < max; i++)
            {
                // 255 is used for any array that has no byte at position i, so the remaining bytes
                // there are inverted rather than passed through unchanged.
                byte b1 = 255, b2 = 255, b3 = 255;
                if (i < bs.Length)
                {
                    b1 = bs[i];
                }
                if (i < guidbs.Length)
                {
                    b2 = guidbs[i];
                }
                if (i < hashkeybytes.Length)
                {
                    b3 = hashkeybytes[i];
                }
                //然后进行按位异或
                byte newByte = (byte)(b1 ^ b2 ^ b3);
                //然后赋值给新的数组
                hashbytes[i] = newByte;
            }
            //这个数组是不定长的
            //用一种方法，生成16个byte的数组
            MD5 md5 = MD5.Create();
            byte[] resultBytes = md5.ComputeHash(hashbytes);
            // MD5 always yields 16 bytes, which is exactly the length the Guid byte-array
            // constructor requires.
            Guid result = new Guid(resultBytes);
            return result;
        }

        /// <summary>
        /// Works like MakeHash without hashKey. E.g. password "ab" gives 2 bytes, so max is 16:
        /// bytes 0-1 are password XOR GUID, and bytes 2-15 are GUID XOR 255.
        /// UserManager.ValidateUser compares this method's string form with the stored password.
        /// </summary>
        public static Guid MakeMD5Hash(Guid newGuid, string password)
        {
            //先转化为字符数组
            byte[] bs = Encoding.UTF8.GetBytes(password);
            byte[] guidBytes = newGuid.ToByteArray();
            int max = Math.Max(bs.Length, guidBytes.Length);
            byte[] hashbytes = new byte[max];
            for (int i = 0; i < max; i++)
            {
                byte b1 = 255, b2 = 255;
                if (i < bs.Length)
                {
                    b1 = bs[i];
                }
                if (i < guidBytes.Length)
                {
                    b2 = guidBytes[i];
                }
                byte newByte = (byte)(b1 ^ b2);
                hashbytes[i] = newByte;
            }
            MD5 md5 = MD5.Create();
            byte[] resultBytes = md5.ComputeHash(hashbytes);
            Guid result = new Guid(resultBytes);
            return result;
        }


        //加密基本算法
        public static string EncodeUserId(int userId)
        {
            // The int's 4 bytes are protected under the purpose "ID", and UrlTokenEncode makes the
            // result fit in a URL.
            return HttpServerUtility.UrlTokenEncode(MachineKey.Protect(BitConverter.GetBytes(userId), "ID"));
        }

        //解密
        public static bool TryDecodeUserId(string str, out int i)
        {
            // An out parameter must be assigned on every path, including the false return from the
            // catch.
            i = 0;
            try
            {
                i = BitConverter.ToInt32(MachineKey.Unprotect(HttpServerUtility.UrlTokenDecode(str), "ID"), 0);
                return true;
            }
            catch
            {
                // Any exception from decoding the token, unprotecting it or converting the bytes
                // ends here with i still 0.
                return false;
            }
        }
    }
}
