/*
 * Carries the state of one API call. GetOpenApiContext fills in the URL parts, credentials, config
 * and token; HttpUtil.PostAsync then reads ApiServiceUrl and CurrentToken and writes back Request
 * and, on success, Response. Each request gets its own context, which is not shared between calls,
 * so its fields are plain unsynchronized properties.
 */
namespace PrileVan.Payment.Models.ChinaUMSPay
{
    using PrileVan.Payment.Models;
    using System;
    using System.Collections.Generic;

    public class OpenApiContext
    {

        /// <summary>
        /// RequestId is a 32-character hex GUID without dashes, set per context.
        /// </summary>
        private string requestId;
        /**
         * TOKEN缓存
         */
        private TokenResponse currentToken;
        /**
         * 请求开始时间
         */
        private Int64 startTime;
        /**
         * 请求结束时间
         */
        private Int64 endTime;
        private String request;

        private Dictionary<string, Object> params_;

        private string response;
        /**
         * 接口名称
         */
        private string apiMethodName;
        /**
         * 调用服务码
         */
        private string serviceCode;
        /**
         * openServUrl
         */
        private string openServUrl;
        /**
         * 版本号
         */
        private string version;
        /**
         * 应用ID
         */
        private string appId;
        /**
         * 应用秘钥
         */
        private string appKey;
        /**
         * 沙箱秘钥
         */
        private string sandboxKey;

        /**
         * 配置参数
         */
        private ConfigBean configBean;

        private string apiServiceUrl;
        public string RequestId
        {
            get { return requestId; }
            set { requestId = value; }
        }

        public TokenResponse CurrentToken { get => currentToken; set => currentToken = value; }
        /// <summary>
        /// StartTime holds DateTime.Now.ToFileTime(), a count of 100-nanosecond intervals since
        /// 1601 UTC, not Unix milliseconds.
        /// </summary>
        public long StartTime { get => startTime; set => startTime = value; }
        public long EndTime { get => endTime; set => endTime = value; }
        public string Request { get => request; set => request = value; }
        public string Response { get => response; set => response = value; }
        public Dictionary<string, object> Params_ { get => params_; set => params_ = value; }
        public string ApiMethodName { get => apiMethodName; set => apiMethodName = value; }
        /// <summary>
        /// ServiceCode is the path after the version, e.g. "/poslink/transaction/pay".
        /// </summary>
        public string ServiceCode { get => serviceCode; set => serviceCode = value; }
        public string OpenServUrl { get => openServUrl; set => openServUrl = value; }
        public string Version { get => version; set => version = value; }
        public string AppId { get => appId; set => appId = value; }
        public string AppKey { get => appKey; set => appKey = value; }
        public string SandboxKey { get => sandboxKey; set => sandboxKey = value; }
        public ConfigBean ConfigBean { get => configBean; set => configBean = value; }
        public string ApiServiceUrl { get => apiServiceUrl; set => apiServiceUrl = value; }
    }
}
