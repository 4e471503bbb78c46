/*
 * Provides SHA-256 and HMAC-SHA256 digests of text, with UTF-8 as the default encoding; the string
 * overloads chain down to the byte-array versions.
 */
namespace PrileVan.Payment.Utils
{
    using System;
    using System.Text;
    using System.Security.Cryptography;



    /// <summary>
    /// 编码工具
    /// </summary>
    public class CryptoUtils
    {
        /// <summary>
        /// 计算字符串SHA-256 的摘要， 以十六进制字符串表示(默认:UTF8).
        /// </summary>
        public static string Sha256Hex(string data)
        {
            return Sha256Hex(data, Encoding.UTF8);
        }

        /// <summary>
        /// 计算字符串SHA-256 的摘要， 以十六进制字符串表示.
        /// </summary>
        public static string Sha256Hex(string data, Encoding encoding)
        {
            return Sha256Hex(encoding.GetBytes(data));
        }

        /// <summary>
        /// 计算字节数组SHA-256 的摘要， 以十六进制字符串表示.
        /// </summary>
        public static string Sha256Hex(byte[] bytes)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                var hashData = sha256.ComputeHash(bytes);
                // Yields 64 lowercase hex characters, since the 32-byte hash goes through Hex's
                // default lowercase formatting.
                return Hex.ByteArrayToHexString(hashData);
            }
        }

        /// <summary>
        /// HMACSHA256摘要
        /// </summary>
        public static string HmacSHA256(string secret, string signData)
        {
            return HmacSHA256(secret, signData, Encoding.UTF8);
        }

        /// <summary>
        /// HMACSHA256摘要
        /// </summary>
        public static string HmacSHA256(string secret, string signData, Encoding encoding)
        {
            var result = string.Empty;
            // The secret's encoded bytes are the HMAC key; the result is Base64, not hex, so a
            // 32-byte MAC becomes 44 characters ending in '='.
            using (var hmacSHA256 = new HMACSHA256(encoding.GetBytes(secret)))
            {
                // Resets the hash state before the single ComputeHash call.
                hmacSHA256.Initialize();
                result = Convert.ToBase64String(hmacSHA256.ComputeHash(encoding.GetBytes(signData)));
            }
            return result;
        }
    }
}
