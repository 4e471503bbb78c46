namespace PrileVan.Payment.Models
{
    using PrileVan.Payment.Models.ChinaUMSPay;

    /// <summary>
    /// 统一查询(包括【支付】和【退款】)输出
    /// </summary>
    public class QueryPayOutputDto : BaseResultOutputDto
    {
        /// <summary>
        /// 1-成功，2-失败，0-未知 退款交易无此字段
        /// </summary>
        public string queryFlag { get; set; }


        /// <summary>
        /// 原商户上送的发送日期时间格式:yyyyMMddHHmmss
        /// </summary>
        public string originalTransactionTime { get; set; }

        /// <summary>
        /// 	原支付码 退款交易无此字段
        /// </summary>
        public string originalPayCode { get; set; }

        /// <summary>
        /// 订单查询接口在扫码和刷卡两种情况下的返回字段不同，需商户根据实际业务情况进行判断，订单状态是不同的渠道下同一订单状态的标准化返回值，
        /// 最终订单状态必须以该返回字段为准。通用订单状态如下：
        ///  	TRADE_CLOSED	表示交易关闭，没有支付新增。
        /// 当交易撤销成功或者交易没有输入密码，或未授权，扫码成功并轮询到交易结果后，银联会自动撤销交易，此时会返回该订单状态。
        /// 在没有明确是支付失败的情况下，用户需要重试订单，重试的时候需要生成新的订单号。
        ///  	TRADE_FINISHED	表示交易成功或者退款完成，刷卡交易为支付成功的状态；
        /// 扫码交易仅仅表示交易成功，不进行退款和撤销等交易操作。扫码交易已支付成功，商户能进行发货等操作。
        ///  	TRADE_SUCCESS	表示交易成功或者退款失败，刷卡交易无此状态，扫码已支付成功的正常交易；支付完成后，商户可进行退款操作。需要说明这里的退款失败是针对
        /// 该订单的部分退款，如果全额退款，该字段会返回。
        ///  	TRADE_BUYER_WAIT_PAY	交易正在进行，一般在扫码交易中会有此状态；刷卡交易查询时，该状态表示交易还在进行中，需要输入密码才能支付。
        ///  	WAIT_BUYER_PAY1    扫码支付成功未轮询到交易结果。
        /// ERROR	处理失败	用户支付失败，需要重新发起交易；刚生成订单调用**订单查询**接口时有时会返回该状态。
        /// </summary>
        public string orderStatus { get; set; }

        /// <summary>
        /// 已退金额
        /// </summary>
        public int refundedAmount { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public int refundAmonunt { get; set; }

        /// <summary>
        /// 实际受理金额,与原交易金额相比,一笔交易可分多次使用优惠,故实际受理金额可能会小于交易金额
        /// </summary>
        public int actualTransactionAmount { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public int amount { get; set; }

        /// <summary>
        /// 原查询状态值，1-成功，2-失败，0-未知, 退款交易无此字段
        /// </summary>
        public string queryResCode { get; set; }

        /// <summary>
        /// 商户订单号，商户系统生成，需要保证唯一
        /// </summary>
        public string merchantOrderId { get; set; }

        /// <summary>
        /// 银联交易订单号，对银联交易的唯一标识
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 原交易金额
        /// </summary>
        public int originalTransactionAmount { get; set; }

        /// <summary>
        /// 优惠金额明细, 批次号|渠道优惠ID|优惠金额|优惠类型用&拼接在一起 退款交易无此字段
        /// </summary>
        public string thirdPartyDiscountInstruction { get; set; }

        /// <summary>
        /// 三方机构返回的优惠活动信息集合，退款交易无此字段
        /// </summary>
        public string thirdPartyDiscountInstrution { get; set; }


        /// <summary>
        /// 付款三方机构名称,1：微信支付，2：支付宝，5：翼支付，999：银联，150：UPI，109：拉卡拉 退款交易无此字段
        /// </summary>
        public string thirdPartyName { get; set; }

        /// <summary>
        /// 三方机构买家账号,	支付宝-支付宝账号，微信-微信openid 退款交易无此字段
        /// </summary>
        public string thirdPartyBuyerId { get; set; }

        /// <summary>
        /// 三方机构订单号 退款交易无此字段
        /// </summary>
        public string thirdPartyOrderId { get; set; }

        /// <summary>
        /// 三方机构返回的支付信息 退款交易无此字段
        /// </summary>
        public string thirdPartyPayInformation { get; set; }
    }
}
