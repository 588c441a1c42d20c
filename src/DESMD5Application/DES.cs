/*
 * Encrypts strings with DES into uppercase hex, decrypts that hex back to text, and hashes files
 * with MD5. Both string methods use DES, not MD5, with a shared fixed IV and a key taken as an
 * ASCII string. A string from MD5Encrypt therefore only decrypts through MD5Decrypt with the same
 * key.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;



namespace DESMD5Application
{
    /// <summary>
    ///DES数据加密
    /// </summary>
    public class DES
    {
        public DES()
        {
        }

        /// <summary>
        /// Returns a fixed literal; nothing is generated.
        /// </summary>
        public static string GenerateKey()
        {
            return "CHANGEME";
        }

        /// <summary>
        /// DES加密类
        /// </summary>
        /// <param name="pToEncrypt"></param>
        /// <param name="sKey"></param>
        public static string MD5Encrypt(string pToEncrypt, string sKey)
        {
            // Default provider settings apply (CBC mode, PKCS7 padding), so the cipher output is a
            // whole number of 8-byte blocks.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);

            // DES needs an 8-byte key; if sKey's ASCII form is not 8 bytes, this setter throws.
            des.Key = System.Text.Encoding.ASCII.GetBytes(sKey);

            byte[] rgbIV = { 0x66, 0x11, 0x54, 0x9c, 0x4e, 0x4, 0xd9, 0x20 };

            des.IV = rgbIV;

            MemoryStream ms = new MemoryStream();

            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);

            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();

            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two uppercase hex digits, so 16 cipher bytes give a
                // 32-character string.
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();

            return ret.ToString();
        }


        public static string MD5Decrypt(string pToDecrypt, string sKey)
        {

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            // Expects the hex form MD5Encrypt produces. Every two characters become one byte, and
            // an odd trailing character is ignored.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];

            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            des.Key = System.Text.Encoding.ASCII.GetBytes(sKey);

            byte[] rgbIV = { 0x66, 0x11, 0x54, 0x9c, 0x4e, 0x4, 0xd9, 0x20 };

            des.IV = rgbIV;

            MemoryStream ms = new MemoryStream();

            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);

            // Corrupted input or a different key normally fails the padding check here, which
            // throws.
            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();

            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// 计算文件的MD5值
        /// </summary>
        /// <param name="platform">文件绝对路径</param>
        /// <returns>MD5值16进制字符串</returns>
        public static string MD5Generator(string platform)
        {
            // Opens the file read-only while still letting other readers open it, then hashes the
            // whole stream.
            System.IO.FileStream file = new System.IO.FileStream(platform, FileMode.Open, FileAccess.Read, System.IO.FileShare.Read);

            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

            byte[] MD5 = md5.ComputeHash(file);
            // BitConverter gives uppercase hex pairs joined by hyphens: 47 characters for the
            // 16-byte hash.
            string result = System.BitConverter.ToString(MD5);
            return result;
        }




    }
}
