/*
 * Checks offline the signing and digest helpers that every gateway call relies on. It checks
 * generateSignature against a fixed expected value, and checks that a serialized TokenRequest
 * carries the signature of its own timestamp and nonce.
 */
namespace PrileVan.Payment.Tests
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using PrileVan.Payment.Models.ChinaUMSPay;
    using PrileVan.Payment.Utils;
    using Xunit;

    /// <summary>
    /// 每次调用所依赖的离线规则：token 签名与摘要工具
    /// </summary>
    public class SignatureTests
    {
        [Fact]
        public void TokenSignatureIsLowerCaseSha1OfAppIdTimestampNonceAppKey()
        {
            // printf '%s' 'appid20261210120000nonce-1appkey' | sha1sum
            Assert.Equal("e595c05c5052ab6b29ba54c1fda92e58c813306c",
                TokenUtils.generateSignature("appid", "20261210120000", "nonce-1", "appkey"));

            // TokenRequest makes its own timestamp and nonce, so the expected signature is
            // recomputed from the values it serialized.
            var request = new TokenRequest("appid", "appkey");
            var json = JObject.Parse(JsonConvert.SerializeObject(request));
            Assert.Equal("appid", (string)json["appId"]);
            Assert.Equal(TokenUtils.generateSignature("appid", request.timestamp, request.nonce, "appkey"), (string)json["signature"]);
            // No property of the serialized request holds the app key itself.
            Assert.DoesNotContain(json.Properties(), p => (string)p.Value == "appkey");
        }

        [Fact]
        public void DigestsMatchPublishedVectors()
        {
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", CryptoUtils.Sha256Hex("abc"));
            // RFC 4231 test case 2
            Assert.Equal("W9zBRr9gdU5qBCQmCJV1x1oAPwidJzmDnexYuWTsOEM=", CryptoUtils.HmacSHA256("Jefe", "what do ya want for nothing?"));
            Assert.Equal("ab01", Hex.ByteArrayToHexString(new byte[] { 0xAB, 0x01 }));
            // Passing false switches the output to upper-case hex; the default is lower case.
            Assert.Equal("AB01", Hex.ByteArrayToHexString(new byte[] { 0xAB, 0x01 }, false));
        }
    }
}
