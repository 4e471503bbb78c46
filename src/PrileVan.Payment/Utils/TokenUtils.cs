/*
 * Obtains and checks UMS access tokens. getToken returns the context's token if it is still
 * usable; otherwise it calls acquireAccessToken up to the configured number of attempts.
 * acquireAccessToken posts a token request to OpenServUrl + Version + TokenServiceCode and stamps
 * the reply with local time, lifetime and the early-refresh margin that isTokenValid and
 * isTokenTimeout later read.
 */
namespace PrileVan.Payment.Utils
{
    using PrileVan.Payment.Models.ChinaUMSPay;
    using Newtonsoft.Json;
    using System;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Text;

    public class TokenUtils
    {
        public static string generateSignature(string appId, string timestamp, string nonce, string appKey)
        {
            // Concatenates app id, timestamp, nonce and key with no separators, hashes the result
            // with SHA-1 under the platform default encoding, and writes each byte as two
            // lowercase hex digits, giving 40 characters.
            string signSrc = appId + timestamp + nonce + appKey;
            byte[] sourceBytes = Encoding.Default.GetBytes(signSrc);
            HashAlgorithm hashAlgorithm = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] signBytes = hashAlgorithm.ComputeHash(sourceBytes);
            StringBuilder signHex = new StringBuilder();
            foreach (byte b in signBytes)
            {
                signHex.AppendFormat("{0:x2}", b);
            }
            return signHex.ToString();
        }

        public static TokenResponse getToken(OpenApiContext context)
        {
            int times = 0;
            ConfigBean configBean = context.ConfigBean;
            TokenResponse tokenBean = null;
            // Contexts built by GetOpenApiContext have no token yet, so when called from there the
            // retry loop always runs.
            if (isTokenValid(context.CurrentToken) && !isTokenTimeout(context.CurrentToken))
            {
                return context.CurrentToken;
            }
            // With 3 attempts, tries happen at times 1, 2 and 3, with a blocking 200 ms sleep
            // after each of the first two failures; a third failure breaks the loop and null is
            // returned.
            while (times++ < configBean.TokenAcquireReties)
            {
                tokenBean = acquireAccessToken(context);
                if (tokenBean != null || times >= configBean.TokenAcquireReties)
                {
                    break;//not null or exceed the max retry times
                }
                System.Threading.Thread.Sleep(200);

            }
            return tokenBean;
        }

        private static TokenResponse acquireAccessToken(OpenApiContext context)
        {
            var appId = context.AppId;
            var  appKey = context.AppKey;
            ConfigBean configBean = context.ConfigBean;
            var request = JsonConvert.SerializeObject(new TokenRequest(appId, appKey));
            TokenResponse result;
            try
            {
                // Blocks on the async post via Result; any exception from the post or from JSON
                // parsing becomes null so that getToken can retry.
                result = JsonConvert.DeserializeObject<TokenResponse>(HttpUtil.PostAsync(context.OpenServUrl + configBean.Version + configBean.TokenServiceCode, Encoding.UTF8.GetBytes(request)).Result);
            }
            catch (Exception)
            {
                return null;//请求失败，由调用方重试
            }
            if (result == null)
            {
                return null;//响应为空，由调用方重试
            }
            // Lifetime is measured from the local time of receipt, using the server's expiresIn
            // seconds.
            result.effectTime = System.DateTime.Now;
            result.timeout = result.expiresIn;
            result.aheadInterval = configBean.TokenAcquireAheadInterval;
            return result;
        }

        private static bool isTokenValid(TokenResponse tokenBean)
        {
            return tokenBean != null && !string.IsNullOrEmpty(tokenBean.accessToken) &&
                 tokenBean.effectTime != null && tokenBean.timeout > 0 && tokenBean.aheadInterval > 0 && tokenBean.timeout > tokenBean.aheadInterval;
        }

        private static bool isTokenTimeout(TokenResponse tokenBean)
        {
            int costTime = (int)(System.DateTime.Now - tokenBean.effectTime).TotalSeconds;
            // With expiresIn 3600 and the default 600-second margin, the token counts as expired
            // once more than 3000 seconds have passed since effectTime.
            int maxAvaliableTime = tokenBean.timeout - tokenBean.aheadInterval;
            return costTime > maxAvaliableTime;
        }

        private static byte[] ConvertHexStringToByteArray(
            string hexString)
        {
            // Each byte needs two digits, e.g. "0aff" becomes {0x0A, 0xFF}; an odd length throws.
            if (hexString.Length % 2 != 0)
            {
                throw new ArgumentException(String.Format(
                    CultureInfo.InvariantCulture,
                    "The binary key cannot have an odd number of digits: {0}",
                    hexString));
            }
            byte[] data = new byte[hexString.Length / 2];

            for (int index = 0; index < data.Length; index++)
            {
                string byteValue = hexString.Substring(index * 2, 2);
                data[index] = byte.Parse(byteValue,
                    NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }

            return data;
        }
    }
}
