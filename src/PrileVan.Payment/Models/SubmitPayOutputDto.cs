namespace PrileVan.Payment.Models
{
    using PrileVan.Payment.Models.ChinaUMSPay;

    /// <summary>
    /// Pay response. Per the queryFlag notes, neither 1 nor 2 is final by itself; both call for a
    /// follow-up query. Success of the call itself is the inherited errCode == "00" test.
    /// </summary>
    public class SubmitPayOutputDto: BaseResultOutputDto
    {
        /// <summary>
        ///
        /// 0:支付失败,1:支付成功，银联已经告知支付成功但商户还需要发起查询.; 2:未知状态，需要发起查询;
        /// q: a 表示未知状态
        ///  	0	表示交易失败
        ///  	1	表示交易成功
        ///  	2	表示交易失败/表示查询此笔交易的结果不明确，可能的失败原因：超时，无应答（具体返回码的含义请参考银联跨域支付返回码）
        /// </summary>
        public string queryFlag { get; set; }

        /// <summary>
        /// yyyyMMddHHmmss
        /// </summary>
        public string transactionTime { get; set; }

        /// <summary>
        /// MMdd
        /// </summary>
        public string transactionDate { get; set; }

        /// <summary>
        /// MMdd
        /// </summary>
        public string settlementDate { get; set; }

        /// <summary>
        /// yyyyMMdd
        /// </summary>
        public string transactionDateWithYear { get; set; }

        /// <summary>
        /// yyyyMMdd
        /// </summary>
        public string settlementDateWithYear { get; set; }

        /// <summary>
        /// 16位参考号,唯一
        /// </summary>
        public string retrievalRefNum { get; set; }

        /// <summary>
        /// All amounts here are ints in fen, and a field missing from the response deserializes to
        /// 0. actualTransactionAmount can be lower than transactionAmount when a discount applied,
        /// e.g. 1000 charged as 900.
        /// </summary>
        public int transactionAmount { get; set; }

        /// <summary>
        /// 金额优化的时候-实际支付的金额。
        /// </summary>
        public int actualTransactionAmount { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public int amount { get; set; }

        /// <summary>
        /// 银联订单号
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 优惠活动字符串
        /// </summary>
        public string thirdPartyDiscountInstrution { get; set; }

        /// <summary>
        /// 支付合作机构名称,WECHAT,ALIPAY,UNIONPAY
        /// </summary>
        public string thirdPartyName { get; set; }

        /// <summary>
        /// 第三方机构买家账号，支付宝-支付宝账号；微信-微信openid
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 第三方机构买家账号
        /// </summary>
        public string thirdPartyBuyerId { get; set; }

        /// <summary>
        /// 买家登录名
        /// </summary>
        public string thirdPartyBuyerUserName { get; set; }

        /// <summary>
        /// 支付合作机构订单号
        /// </summary>
        public string thirdPartyOrderId { get; set; }

        /// <summary>
        /// 支付合作机构返回的支付信息
        /// </summary>
        public string thirdPartyPayInformation { get; set; }

        /// <summary>
        /// 卡属性 
        /// </summary>
        public string cardAttr { get; set; }
    }
}
