/*
 * Posts byte or JSON payloads with WebClient and returns the response body as text, including the
 * body of HTTP error responses caught as WebException. One overload sends to a raw URL, which
 * TokenUtils uses for token requests. Another sends an API call with the context's access token
 * and records the request and response on the context. A generic overload deserializes the raw-URL
 * result.
 */
namespace PrileVan.Payment.Utils
{
    using PrileVan.Payment.Models.ChinaUMSPay;
    using Newtonsoft.Json;
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading.Tasks;

    internal class WebClientEx : WebClient
    {
        /// <summary>
        /// 600 * 1000 ms, i.e. ten minutes, applied to both the connect timeout and the read/write
        /// timeout of each request.
        /// </summary>
        public int TimeOut { get; set; } = 600 * 1000;

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = (HttpWebRequest)base.GetWebRequest(address);
            request.Timeout = this.TimeOut;
            request.ReadWriteTimeout = this.TimeOut;
            return request;
        }
    }


    public static class HttpUtil
    {
        public async static Task<string> PostAsync(string url, byte[] data, Action<WebClient> actionSetWebClient = null)
        {
            try
            {
                using (var clt = new WebClientEx())
                {
                    actionSetWebClient?.Invoke(clt);
                    // Set after the callback runs, so it overrides any Content-Type the callback
                    // sets.
                    clt.Headers[HttpRequestHeader.ContentType] = "application/json";
                    var resultData = await clt.UploadDataTaskAsync(url ?? "", data);
                    return Encoding.UTF8.GetString(resultData);
                }
            }
            catch (WebException webEx)
            {
                // A failed HTTP status still yields its body as the result, so callers see the
                // error JSON rather than an exception.
                return await new StreamReader(webEx.Response.GetResponseStream()).ReadToEndAsync();
            }
        }

        public async static Task<string> PostAsync(OpenApiContext context, String request)
        {
            var url = context.ApiServiceUrl;
            context.Request = request;
            var webClient = new WebClientEx();
            try
            {
                var charSet = Encoding.UTF8;

                webClient.Headers.Add("Content-Type", "application/json");
                TokenResponse currentToken = context.CurrentToken;
                // Requires context.CurrentToken to be set; GetOpenApiContext ensures this before
                // posting.
                webClient.Headers.Add("Authorization", "OPEN-ACCESS-TOKEN AccessToken=" + currentToken.accessToken);

                var requestData = charSet.GetBytes(request);

                //for url with multiparams, it is recommended to POST them
                try
                {
                    var responseData = await webClient.UploadDataTaskAsync(url, "POST", requestData);
                    var response = charSet.GetString(responseData);
                    context.Response = response;
                    return response;
                }
                catch (WebException webEx)
                {
                    // The error body is returned but is not stored in context.Response.
                    using (var sr = new StreamReader(webEx.Response.GetResponseStream()))
                    {
                        return await sr.ReadToEndAsync();
                    }
                }
            }
            finally
            {
                webClient?.Dispose();
            }

        }


        public async static Task<T> PostAsync<T>(string url, byte[] data, Action<WebClient> actionSetWebClient = null)
        {
            var result = await PostAsync(url, data, actionSetWebClient);
            // An empty body throws instead of being deserialized to a default value.
            if (string.IsNullOrEmpty(result))
            {
                throw new Exception("响应为空");
            }
            return JsonConvert.DeserializeObject<T>(result);
        }
    }
}
