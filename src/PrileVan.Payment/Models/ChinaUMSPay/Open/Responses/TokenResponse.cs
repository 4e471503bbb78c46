/*
 * Holds the token endpoint's reply: the access token, its lifetime in seconds from effectTime, the
 * gateway timeout in milliseconds, and how many seconds before expiry it should be refreshed.
 */
using System;

namespace PrileVan.Payment.Models.ChinaUMSPay
{
    public class TokenResponse : OpenApiResponse
    {
        //获取到的accessToken
        public string accessToken { get; set; }

        /**
         * 
         * 单位：秒
         * accessToken有效时长
         * 
         */
        public int expiresIn { get; set; }

        /**
         * 
         * accessToken生效时间
         * 
         */
        public DateTime effectTime { get; set; }

        /**
         * 
         * 开放平台网关请求超时时间，毫秒
         * 
         */
        public int timeout { get; set; }
        /**
          * 
          * 提前刷新时间（单位.s）
          * 
          */
        public int aheadInterval { get; set; }
    }
}
