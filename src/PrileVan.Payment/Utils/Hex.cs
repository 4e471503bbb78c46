/*
 * Formats bytes as a hex string without separators.
 */
namespace PrileVan.Payment.Utils
{
    using System;


    /// <summary>
    /// 字节数组, 基本数据类型转换相关
    /// </summary>
    public class Hex
    {
        public static string ByteArrayToHexString(byte[] data, bool toLowerCase = true)
        {
            // BitConverter gives "0A-FF"; removing the dashes leaves "0AFF", which is returned as
            // "0aff" by default.
            String result = BitConverter.ToString(data).Replace("-", String.Empty);
            if (!toLowerCase)
            {
                return result.ToUpper();
            }
            return result.ToLower();
        }
    }
}
