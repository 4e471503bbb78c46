/*
 * Builds the request for the open-platform token endpoint. The constructor sets the app id, a
 * timestamp and a random nonce, and signs them with the key through TokenUtils.generateSignature.
 * It then clears the key, so the request carries only the signature. The interface methods return
 * fixed values: the service path, version, name and response type, and that no token is needed.
 */
using PrileVan.Payment.Utils;
using System;

namespace PrileVan.Payment.Models.ChinaUMSPay
{

    public class TokenRequest : OpenApiRequest<TokenResponse>
    {
        //开放平台开发者id
        public String appId { get => AppId; set => AppId = value; }

        [ApiField("appId", true, "开放平台开发者id")]
        public String AppId;

        //开放平台开发者key
        [ApiField("appKey", true, "开放平台开发者key")]
        public String AppKey { get => appKey; set => appKey = value; }

        private String appKey;

        //时间戳
        [ApiField("时间戳", true)]
        public String timestamp { get => Timestamp; set => Timestamp = value; }

        private String Timestamp;

        //随机字符串
        [ApiField("随机数", true)]
        public String nonce { get => Nonce; set => Nonce = value; }

        private String Nonce;

        //SHA1签名字符
        [ApiField("SHA1签名字符", true)]
        public String signature { get => Signature; set => Signature = value; }

        private String Signature;

        public TokenRequest(string appId, string appKey)
        {

            AppId = appId;
            this.appKey = appKey;
            // The timestamp is local time as 14 digits, year through second, with no separators.
            Timestamp = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
            Nonce = Guid.NewGuid().ToString("D");//随机字符串
            // The lowercase properties return the fields that were just set, and the key must
            // still be present at this point. This is why the key is cleared only after signing.
            Signature = TokenUtils.generateSignature(this.appId, timestamp, nonce, this.appKey);
            // Assigning AppKey writes the appKey backing field, so the object keeps no key after
            // signing.
            AppKey = null;


        }

        public bool needToken()
        {
            return false;
        }

        public Type responseClass<T>() where T : OpenApiResponse
        {
            return typeof(TokenResponse);
        }

        public string serviceCode()
        {
            return "/token/access";
        }

        public string apiVersion()
        {
            return "v1";
        }
        public string apiMethodName()
        {
            return "获取开放平台token";
        }
    }
}
