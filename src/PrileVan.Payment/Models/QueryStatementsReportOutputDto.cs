namespace PrileVan.Payment.Models
{
    using PrileVan.Payment.Models.ChinaUMSPay;
    using System.Collections.Generic;

    /// <summary>
    /// 交易明细查询请求的响应
    /// </summary>
    public class QueryStatementsReportOutputDto : BaseResultOutputDto
    {
        /// <summary>
        /// The 'new' modifier hides the base errCode check: this response counts as successful when
        /// respCode equals 06000000. Which check runs depends on the static type of the reference;
        /// through a BaseResultOutputDto variable the base errCode == "00" test is used. Unlike the
        /// real-time report, total is an int here, so Json.NET must be able to convert the received
        /// value to a number or deserialization throws. A missing total stays 0. finalPage stays
        /// text.
        /// </summary>
        public new bool IsResultSuccess => this.respCode == "06000000";

        /// <summary>
        /// 总条数
        /// </summary>
        public int total { get; set; }

        /// <summary>
        /// 流水信息
        /// </summary>
        public List<QueryStatementsReportQueryResultItem> queryResult { get; set; }

        /// <summary>
        /// 响应码
        /// </summary>
        public string respCode { get; set; }

        /// <summary>
        /// 响应描述
        /// </summary>
        public string respDesc { get; set; }

        /// <summary>
        /// 是否最终页
        /// </summary>
        public string finalPage { get; set; }
    }

    /// <summary>
    /// 流水信息
    /// </summary>
    public class QueryStatementsReportQueryResultItem
    {
        /// <summary>
        /// 银联清算金额
        /// </summary>
        public decimal settleAmt { get; set; }

        /// <summary>
        /// 手续费
        /// </summary>
        public decimal fee { get; set; }

        /// <summary>
        /// 代金券金额
        /// </summary>
        public string payWay { get; set; }

        /// <summary>
        /// 买家账号
        /// </summary>
        public string buyerId { get; set; }

        /// <summary>
        /// 银联支付订单
        /// </summary>
        public string umsOrderId { get; set; }

        /// <summary>
        /// 商户优惠金额
        /// </summary>
        public string mchntPromotionAmt { get; set; }

        /// <summary>
        /// 发卡机构名称
        /// </summary>
        public string issName { get; set; }

        /// <summary>
        /// 银联优惠入账金额
        /// </summary>
        public string pacDicAmt { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal transAmt { get; set; }

        /// <summary>
        /// 商家实收金额
        /// </summary>
        public string promotionAmt { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string pan { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string billNo { get; set; }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string transSsn { get; set; }

        /// <summary>
        /// 明细流水号
        /// </summary>
        public string channelOrderId { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public string realAmt { get; set; }

        /// <summary>
        /// 交易时间
        /// </summary>
        public string transTm { get; set; }

        /// <summary>
        /// 商户简称
        /// </summary>
        public string mchntBriName { get; set; }

        /// <summary>
        /// 卡种
        /// </summary>
        public string cardType { get; set; }

        /// <summary>
        /// 原交易流水号
        /// </summary>
        public string oriTransSsn { get; set; }

        /// <summary>
        /// 分期手续费
        /// </summary>
        public string instalFee { get; set; }

        /// <summary>
        /// 退货订单号
        /// </summary>
        public string refundOrderId { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string mchntOrderId { get; set; }

        /// <summary>
        /// 交易类别
        /// </summary>
        public string transType { get; set; }

        /// <summary>
        /// 商户编号
        /// </summary>
        public string certifNum { get; set; }

        /// <summary>
        /// 终端编号
        /// </summary>
        public string termNo { get; set; }

        /// <summary>
        /// 参考号
        /// </summary>
        public string refId { get; set; }

        /// <summary>
        /// 分期服务费
        /// </summary>
        public string instalService { get; set; }

        /// <summary>
        /// 分期手续费承担方
        /// </summary>
        public string instalFeePayer { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string transDt { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string mappNo { get; set; }

        /// <summary>
        /// 银行卡商户名称
        /// </summary>
        public string mchntName { get; set; }

        /// <summary>
        /// 交易状态描述
        /// </summary>
        public string desc { get; set; }

        /// <summary>
        /// 明细流水号 
        /// </summary>
        public string transOrderId { get; set; }
    }
}
