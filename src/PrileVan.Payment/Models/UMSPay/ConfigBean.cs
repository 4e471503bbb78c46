/*
 * Holds defaults for the token workflow: a new instance is built for each request in
 * ChinaUMSPayChannel and read by TokenUtils.
 */
namespace PrileVan.Payment.Models.ChinaUMSPay
{
    using System;

    public class ConfigBean
    {

        //C#默认UTF-8
        private string charSet = "UTF-8";

        private bool isProd = false;
        /// <summary>
        /// Version combines with TokenServiceCode to form the token path, e.g. "v1" +
        /// "/token/access", and is part of the channel's token cache key.
        /// </summary>
        private string version = "v1";
        //重试次数
        private int tokenAcquireReties = 3;
        //提前刷新时间
        private int tokenAcquireAheadInterval = 600;

        //获取token-服务码
        private string tokenServiceCode = "/token/access";

        public string CharSet
        {
            get { return charSet; }

            set
            {
                charSet = value;
            }
        }

        public bool IsProd
        {
            get { return isProd; }
            set
            {
                isProd = value;

            }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// TokenUtils.getToken treats this as the total number of acquire attempts, with 200 ms
        /// pauses between failures.
        /// </summary>
        public int TokenAcquireReties
        {
            get { return tokenAcquireReties; }
            set { tokenAcquireReties = value; }
        }

        /// <summary>
        /// Seconds subtracted from a token's lifetime when TokenUtils decides it has expired.
        /// </summary>
        public int TokenAcquireAheadInterval
        {
            get { return tokenAcquireAheadInterval; }
            set { tokenAcquireAheadInterval = value; }
        }

        public string TokenServiceCode
        {
            get { return tokenServiceCode; }
            set { tokenServiceCode = value; }
        }

    }
}
