/*
 * Runs each ChinaUMSPayChannel operation against the ChinaUMSOpenApiServer held by the shared
 * GatewayFixture, so every test in the class sees the same in-memory trade list and issued tokens.
 * Order and RefundOf build inputs with fresh GUID merchant order ids, so tests never trip the
 * server's duplicate-order check on each other's orders. Each test uses its own merchant code, so
 * report queries filtered by mchntNo see only that test's trades. The server leaves every payment
 * waiting, so PaidOrder or an explicit BuyerPays call must come before any refund or settlement
 * check.
 */
namespace PrileVan.Payment.Tests
{
    using Newtonsoft.Json;
    using PrileVan.Payment.Models;
    using PrileVan.Payment.Models.ChinaUMSPay;
    using PrileVan.Payment.PayChannel;
    using PrileVan.Payment.Utils;
    using System;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Xunit;

    /// <summary>
    /// 通过开放平台替身调用 IPayChannel 的每个接口
    /// </summary>
    [Collection(nameof(GatewayFixture))]
    public class ChinaUMSPayChannelTests
    {
        private readonly GatewayFixture _gateway;
        private readonly ChinaUMSPayChannel _channel;

        public ChinaUMSPayChannelTests(GatewayFixture gateway)
        {
            _gateway = gateway;
            // xUnit builds a new instance of this class for each test, so each test gets its own
            // channel while sharing the one server.
            _channel = gateway.Channel();
        }

        /// <summary>
        /// Each call makes a new merchantOrderId. Fixed non-empty terminal and payCode values are
        /// needed because the server's Pay rejects an empty merchantCode, terminalCode, payCode or
        /// merchantOrderId.
        /// </summary>
        private static SubmitPayInputDto Order(string merchantCode, int amount)
        {
            return new SubmitPayInputDto
            {
                merchantCode = merchantCode,
                terminalCode = "T0000001",
                payCode = "134567890123456789",
                merchantOrderId = Guid.NewGuid().ToString("N"),
                transactionAmount = amount
            };
        }

        /// <summary>
        /// The refund gets its own new merchantOrderId, while originalOrderId carries the payment's
        /// merchantOrderId, which is the key the server's Refund uses to find the payment.
        /// refundRequestId comes from the caller because the server refuses a repeated id for the
        /// same payment.
        /// </summary>
        private static RefundPayInputDto RefundOf(SubmitPayInputDto order, string refundRequestId, int amount)
        {
            return new RefundPayInputDto
            {
                merchantCode = order.merchantCode,
                terminalCode = order.terminalCode,
                merchantOrderId = Guid.NewGuid().ToString("N"),
                originalOrderId = order.merchantOrderId,
                refundRequestId = refundRequestId,
                transactionAmount = amount
            };
        }

        /// <summary>
        /// BuyerPays uses Single, so it must follow a successful submit: it throws if no payment
        /// with that merchantOrderId was recorded.
        /// </summary>
        private async Task<SubmitPayInputDto> PaidOrder(string merchantCode, int amount)
        {
            var order = Order(merchantCode, amount);
            Assert.True((await _channel.SubmitPayAsync(order)).IsResultSuccess);
            _gateway.Server.BuyerPays(order.merchantOrderId);
            return order;
        }

        [Fact]
        public async Task SubmitPayRecordsTheOrderAndRefusesARepeatedOrderId()
        {
            var order = Order("898000000000001", 1234);
            var result = await _channel.SubmitPayAsync(order);

            Assert.True(result.IsResultSuccess);
            Assert.Equal(1234, result.transactionAmount);
            Assert.Equal(1234, result.amount);
            Assert.Equal("2", result.queryFlag);
            Assert.False(string.IsNullOrEmpty(result.orderId));
            // The same order object is sent again with its merchantOrderId unchanged, so the
            // server answers with its duplicate merchant order id failure.
            Assert.False((await _channel.SubmitPayAsync(order)).IsResultSuccess);
        }

        [Fact]
        public async Task QueryPayWaitsUntilTheBuyerPays()
        {
            var order = Order("898000000000002", 500);
            await _channel.SubmitPayAsync(order);
            var query = new QueryPayInputDto { merchantCode = order.merchantCode, terminalCode = order.terminalCode, merchantOrderId = order.merchantOrderId };

            // Before BuyerPays the server reports the recorded payment as TRADE_BUYER_WAIT_PAY.
            Assert.Equal("TRADE_BUYER_WAIT_PAY", (await _channel.QueryPayAsync(query)).orderStatus);
            _gateway.Server.BuyerPays(order.merchantOrderId);
            var paid = await _channel.QueryPayAsync(query);
            Assert.True(paid.IsResultSuccess);
            Assert.Equal("TRADE_SUCCESS", paid.orderStatus);
            Assert.Equal(500, paid.amount);
            // No trade matches "unknown" and originalOrderId is empty, so the server's Query
            // returns its order-not-found failure.
            Assert.False((await _channel.QueryPayAsync(new QueryPayInputDto { merchantOrderId = "unknown" })).IsResultSuccess);
        }

        [Fact]
        public async Task RefundsArePaidOnlyUpToThePaidAmount()
        {
            var order = Order("898000000000003", 1000);
            await _channel.SubmitPayAsync(order);
            // This fails on the not-paid check, which the server makes before it reaches the
            // refundRequestId check, so "R1" is not recorded and can be used again below.
            Assert.False((await _channel.RefundPayAsync(RefundOf(order, "R1", 300))).IsResultSuccess);

            _gateway.Server.BuyerPays(order.merchantOrderId);
            var first = await _channel.RefundPayAsync(RefundOf(order, "R1", 300));
            Assert.True(first.IsResultSuccess);
            Assert.Equal(300, first.transactionAmount);
            // Trace: 300 plus 600 makes 900, which is not over 1000, so this refund passes.
            Assert.True((await _channel.RefundPayAsync(RefundOf(order, "R2", 600))).IsResultSuccess);
            // 900 already refunded plus 200 gives 1100, which is over the 1000 paid, so the server
            // refuses it.
            Assert.False((await _channel.RefundPayAsync(RefundOf(order, "R3", 200))).IsResultSuccess);

            var query = await _channel.QueryPayAsync(new QueryPayInputDto { merchantOrderId = order.merchantOrderId });
            // The query finds the payment by its merchantOrderId, and the server adds
            // refundedAmount only to payment rows.
            Assert.Equal(900, query.refundedAmount);
        }

        [Fact]
        public async Task WxMiniProgramOrderReturnsThePayRequest()
        {
            var input = new SubmitWxMiniProgramPayInputDto
            {
                msgId = Guid.NewGuid().ToString("N"),
                merOrderId = Guid.NewGuid().ToString("N"),
                mid = "898000000000004",
                tid = "T0000001",
                totalAmount = 100,
                subAppId = "wx8888888888888888",
                subOpenId = "o-open-id"
            };
            var result = await _channel.SubmitWxMiniProgramPayAsync(input);

            Assert.Equal("SUCCESS", result.errCode);
            Assert.Equal(input.merOrderId, result.merOrderId);
            Assert.Equal(100, result.totalAmount);
            Assert.Equal("wx8888888888888888", result.miniPayRequest.appId);
            // The server builds package as "prepay_id=" followed by the same seqId it returns.
            Assert.Equal("prepay_id=" + result.seqId, result.miniPayRequest.package);
            Assert.False(string.IsNullOrEmpty(result.miniPayRequest.paySign));

            // With subOpenId null the server's required-field check fails and it answers
            // BAD_REQUEST instead of SUCCESS.
            input.subOpenId = null;
            Assert.NotEqual("SUCCESS", (await _channel.SubmitWxMiniProgramPayAsync(input)).errCode);
        }

        [Fact]
        public async Task RealTimeReportListsThePaymentAndItsRefund()
        {
            var order = await PaidOrder("898000000000005", 2000);
            await _channel.RefundPayAsync(RefundOf(order, "R1", 500));
            var input = new QueryRealTimeReportInputDto
            {
                mchntNo = order.merchantCode,
                transBeginTime = DateTime.Now.AddMinutes(-5).ToString("yyyyMMddHHmmss"),
                transEndTime = DateTime.Now.AddMinutes(5).ToString("yyyyMMddHHmmss"),
                pageIdx = "1",
                pageSize = "10"
            };
            var report = await _channel.QueryRealTimeReport(input);

            Assert.True(report.IsResultSuccess);
            // The server sends transAmt in yuan, 2000/100 = 20 and 500/100 = 5, with dealType "01"
            // marking the refund. The test expects the refund row as -5. Rows come in the order
            // the trades were recorded: payment first, then refund.
            Assert.Equal(new[] { 20m, -5m }, report.queryResult.Select(row => row.realTransAmt));

            // The begin time is now an hour ahead while the end time stays five minutes ahead.
            // Begin is later than end, so the server's Report returns 06000002 rather than
            // success.
            input.transBeginTime = DateTime.Now.AddHours(1).ToString("yyyyMMddHHmmss");
            Assert.False((await _channel.QueryRealTimeReport(input)).IsResultSuccess);
        }

        [Fact]
        public async Task StatementsReportListsOnlySettledTrades()
        {
            var order = await PaidOrder("898000000000006", 1500);
            var refund = RefundOf(order, "R1", 500);
            await _channel.RefundPayAsync(refund);
            // This order is never paid, and the settle-detail query lists only trades with Paid
            // set, so it is left out. Refunds are recorded with Paid already true.
            var unpaid = Order(order.merchantCode, 700);
            await _channel.SubmitPayAsync(unpaid);

            var report = await _channel.QueryStatementsReport(new QueryStatementsReportInputDto
            {
                mchntNo = order.merchantCode,
                beginTransDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd"),
                endTransDate = DateTime.Now.AddDays(1).ToString("yyyyMMdd"),
                pageIdx = "1",
                pageSize = "10"
            });

            Assert.True(report.IsResultSuccess);
            Assert.Equal(2, report.total);
            Assert.Equal(new[] { order.merchantOrderId, refund.merchantOrderId }, report.queryResult.Select(row => row.mchntOrderId));
            // transAmt is unsigned here, 1500/100 = 15 and 500/100 = 5. The server puts the sign
            // only in settleAmt.
            Assert.Equal(new[] { 15m, 5m }, report.queryResult.Select(row => row.transAmt));
        }

        [Fact]
        public async Task TokenIsRenewedWhenTheGatewayForgetsIt()
        {
            Assert.True((await _channel.SubmitPayAsync(Order("898000000000007", 100))).IsResultSuccess);
            //另一个应用不能沿用本应用的token
            Assert.False((await _gateway.Channel(GatewayFixture.AppKey, "other-app").SubmitPayAsync(Order("898000000000007", 100))).IsResultSuccess);

            // The restarted server starts with an empty token list, so the channel's cached token
            // now gets errCode 1000. The test expects the next submit to succeed anyway.
            _gateway.Restart();
            Assert.True((await _channel.SubmitPayAsync(Order("898000000000007", 100))).IsResultSuccess);

            _gateway.Restart();
            // The token request is signed with the wrong key, so the fresh server's signature
            // check fails with 1001 and no token is issued.
            var result = await _gateway.Channel("wrong-app-key").SubmitPayAsync(Order("898000000000007", 100));
            Assert.False(result.IsResultSuccess);
        }

        [Fact]
        public async Task GetTokenRenewsAnExpiredTokenAndRetriesWhenTheGatewayIsDown()
        {
            // effectTime two hours back with a 3600-second timeout puts this token past its
            // lifetime, so getToken is expected to fetch a new one from the server.
            var context = new OpenApiContext
            {
                AppId = GatewayFixture.AppId,
                AppKey = GatewayFixture.AppKey,
                ConfigBean = new ConfigBean(),
                OpenServUrl = _gateway.Host + "/",
                CurrentToken = new TokenResponse { accessToken = "expired", effectTime = DateTime.Now.AddHours(-2), timeout = 3600, aheadInterval = 600 }
            };
            Assert.NotEqual("expired", TokenUtils.getToken(context).accessToken);

            // Nothing listens on loopback port 1, so the connection fails and getToken is expected
            // to give null rather than throw.
            context.OpenServUrl = "http://127.0.0.1:1/";
            context.CurrentToken = null;
            Assert.Null(TokenUtils.getToken(context));

            //取不到token时调用失败，网关恢复后同一通道照常调用
            var channel = _gateway.Channel(GatewayFixture.AppKey, "outage-app");
            channel.Host = "http://127.0.0.1:1";
            var failure = await Assert.ThrowsAsync<Exception>(() => channel.SubmitPayAsync(Order("898000000000008", 100)));
            Assert.Equal("获取token失败", failure.Message);
            channel.Host = _gateway.Host;
            // "outage-app" is not the server's appId, so no token is ever issued. The call still
            // reaches the pay endpoint and gets 1000, the server's answer when the Authorization
            // header holds no known, unexpired token. The same channel calls the server again
            // after the earlier failure.
            Assert.Equal("1000", (await channel.SubmitPayAsync(Order("898000000000008", 100))).errCode);
        }

        [Fact]
        public async Task HttpUtilPostsTheTokenRequest()
        {
            var request = JsonConvert.SerializeObject(new TokenRequest(GatewayFixture.AppId, GatewayFixture.AppKey));
            // The server issues tokens on this path without checking the Authorization header, and
            // expiresIn is its fixed 3600 seconds.
            var token = await HttpUtil.PostAsync<TokenResponse>(_gateway.Host + "/v1/token/access", Encoding.UTF8.GetBytes(request));

            Assert.Equal("0000", token.errCode);
            Assert.False(string.IsNullOrEmpty(token.accessToken));
            Assert.True(token.expiresIn > 0);
        }
    }
}
