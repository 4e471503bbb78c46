// 银联商务开放平台（China UMS open platform）的替身：仅供本地运行和测试，不是真实网关。
// 按 PrileVan.Payment 发送和读取的报文编写，状态只保存在内存中；订单只会等待买家支付，
// 只有测试自己调用 BuyerPays 才会把订单标记为已支付。
namespace ChinaUMSOpenApi
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading.Tasks;

    public class ChinaUMSOpenApiServer
    {
        //accessToken有效时长，单位：秒
        private const int ExpiresIn = 3600;
        private const string TokenPrefix = "OPEN-ACCESS-TOKEN AccessToken=";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _appId;
        private readonly string _appKey;
        //已签发的token及其失效时间
        private readonly ConcurrentDictionary<string, DateTime> _tokens = new ConcurrentDictionary<string, DateTime>();
        //支付和退款交易
        private readonly List<Trade> _trades = new List<Trade>();
        private long _serial;

        private class Trade
        {
            public string MerchantCode;
            public string TerminalCode;
            public string MerchantOrderId;
            public string OrderId;
            public string RetrievalRefNum;
            public DateTime Time;
            public int Amount;
            public bool Paid;
            public int RefundedAmount;
            //退款交易的原支付交易，支付交易为null
            public Trade Original;
            public HashSet<string> RefundRequestIds = new HashSet<string>();
        }

        public ChinaUMSOpenApiServer(string prefix, string appId, string appKey)
        {
            _listener.Prefixes.Add(prefix);
            _appId = appId;
            _appKey = appKey;
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Listen);
        }

        public void Stop()
        {
            _listener.Close();
        }

        /// <summary>
        /// 买家完成支付（仅供测试调用）
        /// </summary>
        public void BuyerPays(string merchantOrderId)
        {
            lock (_trades)
            {
                _trades.Single(t => t.Original == null && t.MerchantOrderId == merchantOrderId).Paid = true;
            }
        }

        private async Task Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                object answer;
                try
                {
                    string body = await new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEndAsync();
                    answer = Answer(context.Request.Url.AbsolutePath, context.Request.Headers["Authorization"], JObject.Parse(body));
                }
                catch (JsonException)
                {
                    answer = Failure("请求报文不是JSON对象");
                }
                var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(data, 0, data.Length);
                context.Response.Close();
            }
        }

        private object Answer(string path, string authorization, JObject request)
        {
            if (path == "/v1/token/access")
            {
                return IssueToken(request);
            }
            DateTime expiry;
            if (authorization == null || !authorization.StartsWith(TokenPrefix)
                || !_tokens.TryGetValue(authorization.Substring(TokenPrefix.Length), out expiry) || expiry < DateTime.Now)
            {
                return new { errCode = "1000", errInfo = "accessToken无效或已过期" };
            }
            lock (_trades)
            {
                switch (path)
                {
                    case "/v6/poslink/transaction/pay": return Pay(request);
                    case "/v6/poslink/transaction/query": return Query(request);
                    case "/v2/poslink/transaction/refund": return Refund(request);
                    case "/v1/netpay/wx/unified-order": return WxUnifiedOrder(request);
                    case "/v1/uis/wf/query-trans": return QueryTrans(request);
                    case "/v1/uis/wf/query-settle-detail": return QuerySettleDetail(request);
                    default: return Failure("未知服务: " + path);
                }
            }
        }

        private static object Failure(string errInfo)
        {
            return new { errCode = "02", errInfo };
        }

        private static string Text(JObject request, string name)
        {
            return (string)request[name];
        }

        /// <summary>
        /// 获取开放平台token：签名为 SHA1(appId + timestamp + nonce + appKey) 的小写十六进制
        /// </summary>
        private object IssueToken(JObject request)
        {
            string appId = Text(request, "appId");
            string signSrc = appId + Text(request, "timestamp") + Text(request, "nonce") + _appKey;
            string signature;
            using (var sha1 = SHA1.Create())
            {
                signature = Convert.ToHexString(sha1.ComputeHash(Encoding.UTF8.GetBytes(signSrc))).ToLowerInvariant();
            }
            if (appId != _appId || Text(request, "signature") != signature)
            {
                return new { errCode = "1001", errInfo = "appId或签名无效" };
            }
            string accessToken = Guid.NewGuid().ToString("N");
            _tokens[accessToken] = DateTime.Now.AddSeconds(ExpiresIn);
            return new { errCode = "0000", errInfo = "成功", accessToken, expiresIn = ExpiresIn };
        }

        private Trade Record(string merchantCode, string terminalCode, string merchantOrderId, int amount, Trade original)
        {
            var time = DateTime.Now;
            var trade = new Trade
            {
                MerchantCode = merchantCode,
                TerminalCode = terminalCode,
                MerchantOrderId = merchantOrderId,
                Amount = amount,
                Original = original,
                Paid = original != null,
                Time = time,
                OrderId = time.ToString("yyyyMMdd") + (++_serial).ToString("D12"),
                RetrievalRefNum = _serial.ToString("D16")
            };
            _trades.Add(trade);
            return trade;
        }

        /// <summary>
        /// 条码支付：订单记录后等待买家支付
        /// </summary>
        private object Pay(JObject request)
        {
            string merchantOrderId = Text(request, "merchantOrderId");
            int amount = (int?)request["transactionAmount"] ?? 0;
            if (new[] { "merchantCode", "terminalCode", "payCode", "merchantOrderId" }.Any(name => string.IsNullOrEmpty(Text(request, name))))
            {
                return Failure("merchantCode、terminalCode、payCode、merchantOrderId不能为空");
            }
            if (amount <= 0)
            {
                return Failure("transactionAmount必须为正整数");
            }
            if (_trades.Any(t => t.MerchantOrderId == merchantOrderId))
            {
                return Failure("商户订单号重复");
            }
            var trade = Record(Text(request, "merchantCode"), Text(request, "terminalCode"), merchantOrderId, amount, null);
            return new
            {
                errCode = "00",
                errInfo = "成功",
                queryFlag = "2",
                orderStatus = "TRADE_BUYER_WAIT_PAY",
                orderId = trade.OrderId,
                retrievalRefNum = trade.RetrievalRefNum,
                transactionTime = trade.Time.ToString("yyyyMMddHHmmss"),
                transactionAmount = amount,
                actualTransactionAmount = amount,
                amount
            };
        }

        /// <summary>
        /// 订单查询：支付按商户订单号或银联订单号，退款按其自身的商户订单号
        /// </summary>
        private object Query(JObject request)
        {
            string merchantOrderId = Text(request, "merchantOrderId");
            string originalOrderId = Text(request, "originalOrderId");
            var trade = _trades.FirstOrDefault(t => (!string.IsNullOrEmpty(merchantOrderId) && t.MerchantOrderId == merchantOrderId)
                || (t.Original == null && !string.IsNullOrEmpty(originalOrderId) && t.OrderId == originalOrderId));
            if (trade == null)
            {
                return Failure("订单不存在");
            }
            var answer = JObject.FromObject(new
            {
                errCode = "00",
                errInfo = "成功",
                orderStatus = trade.Paid ? "TRADE_SUCCESS" : "TRADE_BUYER_WAIT_PAY",
                amount = trade.Amount,
                merchantOrderId = trade.MerchantOrderId,
                orderId = trade.OrderId
            });
            if (trade.Original == null)
            {
                answer["refundedAmount"] = trade.RefundedAmount;
            }
            else
            {
                answer["refundAmonunt"] = trade.Amount;
            }
            return answer;
        }

        /// <summary>
        /// 退款：原交易按原商户订单号查找，累计退款不得超过支付金额
        /// </summary>
        private object Refund(JObject request)
        {
            string originalOrderId = Text(request, "originalOrderId");
            var payment = _trades.FirstOrDefault(t => t.Original == null && t.MerchantOrderId == originalOrderId);
            int amount = (int?)request["transactionAmount"] ?? 0;
            if (payment == null || !payment.Paid)
            {
                return Failure("原交易不存在或未支付");
            }
            if (amount <= 0)
            {
                return Failure("transactionAmount必须为正整数");
            }
            if (payment.RefundedAmount + amount > payment.Amount)
            {
                return Failure("退款金额累计超过原交易金额");
            }
            if (!payment.RefundRequestIds.Add(Text(request, "refundRequestId")))
            {
                return Failure("退货请求号重复");
            }
            var refund = Record(payment.MerchantCode, payment.TerminalCode, Text(request, "merchantOrderId"), amount, payment);
            payment.RefundedAmount += amount;
            return new
            {
                errCode = "00",
                errInfo = "成功",
                transactionAmount = amount,
                orderId = refund.OrderId,
                retrievalRefNum = refund.RetrievalRefNum,
                transactionTime = refund.Time.ToString("yyyyMMddHHmmss")
            };
        }

        /// <summary>
        /// 微信小程序下单：返回小程序调起支付所需的参数，paySign 为 HMAC-SHA256(appKey)
        /// </summary>
        private object WxUnifiedOrder(JObject request)
        {
            string msgId = Text(request, "msgId");
            string merOrderId = Text(request, "merOrderId");
            int totalAmount = (int?)request["totalAmount"] ?? 0;
            if (new[] { "mid", "tid", "merOrderId", "subAppId", "subOpenId" }.Any(name => string.IsNullOrEmpty(Text(request, name))) || totalAmount <= 0)
            {
                return new { errCode = "BAD_REQUEST", errMsg = "mid、tid、merOrderId、subAppId、subOpenId不能为空，totalAmount必须为正整数", msgId, merOrderId };
            }
            string seqId = (++_serial).ToString("D16");
            string appId = Text(request, "subAppId");
            string timeStamp = DateTimeOffset.Now.ToUnixTimeSeconds().ToString();
            string nonceStr = Guid.NewGuid().ToString("N");
            string package = "prepay_id=" + seqId;
            string signType = "HMAC-SHA256";
            string signSrc = "appId=" + appId + "&nonceStr=" + nonceStr + "&package=" + package + "&signType=" + signType + "&timeStamp=" + timeStamp;
            string paySign;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(_appKey)))
            {
                paySign = Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(signSrc)));
            }
            return new
            {
                errCode = "SUCCESS",
                errMsg = "成功",
                msgId,
                merOrderId,
                totalAmount,
                seqId,
                status = "WAIT_BUYER_PAY",
                responseTimestamp = DateTime.Now.ToString("yyyyMMddHHmmss"),
                miniPayRequest = new { appId, timeStamp, nonceStr, package, signType, paySign }
            };
        }

        /// <summary>
        /// 实时交易查询：时间格式 yyyyMMddHHmmss
        /// </summary>
        private object QueryTrans(JObject request)
        {
            if (Text(request, "appId") != _appId)
            {
                return new { respCode = "06000001", respDesc = "appId无效" };
            }
            return Report(request, "transBeginTime", "transEndTime", "yyyyMMddHHmmss", _trades
                .Where(t => Matches(request, "mchntNo", t.MerchantCode) && Matches(request, "termNo", t.TerminalCode)
                    && Matches(request, "mchntOrderId", t.MerchantOrderId) && Matches(request, "refNo", t.RetrievalRefNum)),
                t => new
                {
                    refNo = t.RetrievalRefNum,
                    transDt = t.Time.ToString("yyyyMMdd"),
                    transTm = t.Time.ToString("HHmmss"),
                    transType = t.Original == null ? "消费" : "退货",
                    transAmt = t.Amount / 100m,
                    dealType = t.Original == null ? "00" : "01",
                    termNo = t.TerminalCode,
                    mappNo = t.MerchantCode,
                    merOrderId = t.MerchantOrderId,
                    transStatus = t.Paid ? "TRADE_SUCCESS" : "TRADE_BUYER_WAIT_PAY"
                });
        }

        /// <summary>
        /// 交易明细查询：只含已结算的交易，即已支付的支付及其退款；日期格式 yyyyMMdd
        /// </summary>
        private object QuerySettleDetail(JObject request)
        {
            return Report(request, "beginTransDate", "endTransDate", "yyyyMMdd", _trades
                .Where(t => t.Paid && Matches(request, "mchntNo", t.MerchantCode) && Matches(request, "termNo", t.TerminalCode)
                    && Matches(request, "mchntOrderId", t.MerchantOrderId) && Matches(request, "umsOrderId", t.OrderId)
                    && Matches(request, "refId", t.RetrievalRefNum)),
                t => new
                {
                    transAmt = t.Amount / 100m,
                    settleAmt = (t.Original == null ? t.Amount : -t.Amount) / 100m,
                    mchntOrderId = t.MerchantOrderId,
                    umsOrderId = t.OrderId,
                    refId = t.RetrievalRefNum,
                    termNo = t.TerminalCode,
                    mappNo = t.MerchantCode,
                    transDt = t.Time.ToString("yyyyMMdd"),
                    transTm = t.Time.ToString("HHmmss"),
                    transType = t.Original == null ? "消费" : "退货"
                });
        }

        private static bool Matches(JObject request, string name, string value)
        {
            return string.IsNullOrEmpty(Text(request, name)) || Text(request, name) == value;
        }

        /// <summary>
        /// 按起止时间筛选并分页（pageIdx从1开始）
        /// </summary>
        private static object Report(JObject request, string beginName, string endName, string format, IEnumerable<Trade> trades, Func<Trade, object> row)
        {
            string begin = Text(request, beginName);
            string end = Text(request, endName);
            if (!string.IsNullOrEmpty(begin) && !string.IsNullOrEmpty(end) && string.CompareOrdinal(begin, end) > 0)
            {
                return new { respCode = "06000002", respDesc = "开始时间不能晚于结束时间" };
            }
            var rows = trades.Where(t =>
            {
                string time = t.Time.ToString(format);
                return (string.IsNullOrEmpty(begin) || string.CompareOrdinal(time, begin) >= 0)
                    && (string.IsNullOrEmpty(end) || string.CompareOrdinal(time, end) <= 0);
            }).ToList();
            int pageIdx = Math.Max(1, (int?)request["pageIdx"] ?? 1);
            int pageSize = Math.Max(1, (int?)request["pageSize"] ?? 100);
            return new
            {
                respCode = "06000000",
                respDesc = "成功",
                total = rows.Count,
                finalPage = pageIdx * pageSize >= rows.Count ? "1" : "0",
                queryResult = rows.Skip((pageIdx - 1) * pageSize).Take(pageSize).Select(row).ToList()
            };
        }
    }
}
