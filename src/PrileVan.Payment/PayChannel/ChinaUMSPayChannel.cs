/*
 * Sends JSON requests to the UMS open API gateway under a shared access token. Each public method
 * picks a path and hands its DTO to ExecuteRequest. ExecuteRequest serializes the DTO without null
 * fields, builds a per-call OpenApiContext through GetOpenApiContext, posts it via HttpUtil and
 * deserializes the reply into the chosen output type. Tokens are cached in a static dictionary
 * shared by all instances, keyed by app id plus config version, and are refreshed when expired or
 * when the server answers with errCode 1000.
 */
namespace PrileVan.Payment.PayChannel
{
    using PrileVan.Payment.Models;
    using PrileVan.Payment.Models.ChinaUMSPay;
    using PrileVan.Payment.Utils;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Concurrent;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    public class ChinaUMSPayChannel : IPayChannel
    {
        private string _appId;
        private string _appKey;

        //正式环境
        private const string HOST = "https://api-mop.chinaums.com";

        //网关地址，默认正式环境
        public string Host { get; set; } = HOST;
        

        /// <summary>
        /// Must be called before any request, because the credentials are copied into every context
        /// and form part of the token cache key.
        /// </summary>
        public void InitApp(string appId, string appKey)
        {
            _appId = appId;
            _appKey = appKey;
        }

        private OpenApiContext GetOpenApiContext(string url, bool isForceRefresh)
        {
            TokenResponse tokenResponse;
            ConfigBean config = new ConfigBean();
            OpenApiContext context = new OpenApiContext();
            context.StartTime = DateTime.Now.ToFileTime();
            context.RequestId = Guid.NewGuid().ToString("N");
            //url 拆分，提取服务器地址、版本号、服务码
            string version = url.Split('/')[3];
            context.OpenServUrl = Regex.Split(url, version, RegexOptions.IgnoreCase)[0];
            context.ApiServiceUrl = url;
            context.Version = version;
            context.AppId = _appId;
            context.AppKey = _appKey;
            context.ConfigBean = config;
            context.ServiceCode = Regex.Split(url, version, RegexOptions.IgnoreCase)[1];
            // A cached token is reused while now is before its effectTime plus timeout seconds.
            // The config's Version is always "v1" here, so the key does not vary with the URL
            // version.
            if (!isForceRefresh && _dicTokenResponse.TryGetValue(_appId + config.Version, out tokenResponse)
                && DateTime.Now < tokenResponse.effectTime.AddSeconds(tokenResponse.timeout))
            {
                context.CurrentToken = tokenResponse;
                return context;
            }
            // Fetched through TokenUtils with retries; a null result after all attempts aborts the
            // call.
            tokenResponse = TokenUtils.getToken(context);
            if (tokenResponse == null)
            {
                throw new Exception("获取token失败");
            }
            // Replaces any earlier token for the key, including on a forced refresh.
            _dicTokenResponse.AddOrUpdate(_appId + config.Version, tokenResponse, (ver,orign)=> { return tokenResponse; });
            context.CurrentToken = tokenResponse;
            return context;
        }

        /// <summary>
        /// Static, so tokens are shared across instances with the same app id; concurrent callers
        /// may each fetch a token, and the last write wins.
        /// </summary>
        static ConcurrentDictionary<string, TokenResponse> _dicTokenResponse = new ConcurrentDictionary<string, TokenResponse>();

        private async Task<string> InternalExecuteRequest(OpenApiContext context, string request)
        {
            var response = await HttpUtil.PostAsync(context, request);
            if (string.IsNullOrEmpty(response))
            {
                throw new Exception("响应为空");
            }
            return response;
        }

        private async Task<OUT> ExecuteRequest<OUT>(string path, object inputDto)
        {
            var url = Host + path;
            // Null properties are left out of the JSON, so unset optional fields such as
            // originalOrderId are simply absent from the body.
            var request = JsonConvert.SerializeObject(inputDto, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            var context = this.GetOpenApiContext(url, false);
            var response = await this.InternalExecuteRequest(context, request);
            var resp = JObject.Parse(response);
            var errCode = resp.SelectToken("errCode")?.Value<string>();
            // errCode "1000" triggers one forced token refresh and a single resend of the same
            // body; the second response is deserialized without its code being checked again.
            if (errCode == "1000")
            {
                context = this.GetOpenApiContext(url, true);
                response = await InternalExecuteRequest(context, request);
            }
            return JsonConvert.DeserializeObject<OUT>(response);
        }

        /// <summary>
        /// 微信条码支付
        /// </summary>
        public async Task<SubmitPayOutputDto> SubmitPayAsync(SubmitPayInputDto inputDto)
        {
            string url = "/v6/poslink/transaction/pay";
            return await this.ExecuteRequest<SubmitPayOutputDto>(url, inputDto);
        }

        /// <summary>
        /// 支付订单查询交易
        /// </summary>
        public async Task<QueryPayOutputDto> QueryPayAsync(QueryPayInputDto inputDto)
        {
            string url = "/v6/poslink/transaction/query";
            return await this.ExecuteRequest<QueryPayOutputDto>(url, inputDto);
        }

        /// <summary>
        /// 统一退款
        /// </summary>
        public async Task<RefundPayOutputDto> RefundPayAsync(RefundPayInputDto inputDto)
        {
            string url = "/v2/poslink/transaction/refund";
            return await this.ExecuteRequest<RefundPayOutputDto>(url, inputDto);
        }

        /// <summary>
        /// 实时交易查询接口
        /// </summary>
        public async Task<QueryRealTimeReportOutputDto> QueryRealTimeReport(QueryRealTimeReportInputDto inputDto)
        {
            string url = "/v1/uis/wf/query-trans";
            // Overwrites the appId on the caller's DTO with the app id given to InitApp.
            inputDto.appId = this._appId;
            return await this.ExecuteRequest<QueryRealTimeReportOutputDto>(url, inputDto);
        }

        /// <summary>
        /// 交易明细查询
        /// </summary>
        public async Task<QueryStatementsReportOutputDto> QueryStatementsReport(QueryStatementsReportInputDto inputDto)
        {
            string url = "/v1/uis/wf/query-settle-detail";
            return await this.ExecuteRequest<QueryStatementsReportOutputDto>(url, inputDto);
        }

        /// <summary>
        /// 微信小程序支付
        /// </summary>
        public async Task<SubmitWxMiniProgramPayOutputDto> SubmitWxMiniProgramPayAsync(SubmitWxMiniProgramPayInputDto inputDto)
        {
            string url = "/v1/netpay/wx/unified-order";
            return await this.ExecuteRequest<SubmitWxMiniProgramPayOutputDto>(url, inputDto);
        }
    }
}
