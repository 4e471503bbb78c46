namespace PrileVan.Payment.Models
{
    /// <summary>
    /// Refund request body. transactionAmount is in fen: 1250 refunds 12.50 yuan. Int and bool
    /// members are always serialized, so an unset amount goes out as 0 and limitCrossDevice goes
    /// out as false.
    /// </summary>
    public class RefundPayInputDto
    {
        /// <summary>
        /// 商户编号,银联商户分配的商户编号
        /// </summary>
        public string merchantCode { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string terminalCode { get; set; }

        /// <summary>
        /// 商户订单号
        /// 发起当前退款交易的商户系统订单号
        /// </summary>
        public string merchantOrderId { get; set; }

        /// <summary>
        /// 原商户订单号
        /// 被退款的交易订单,原商户系统订单号
        /// </summary>
        public string originalOrderId { get; set; }

        /// <summary>
        /// 退货请求Id
        /// 同一订单商户必须保证每次退货请求号的唯一；要求退货金额累加之和不得大于原交易金额。
        /// </summary>
        public string refundRequestId { get; set; }

        /// <summary>
        /// 退款金额/发起退款总金额
        /// 必须为正整数，金额为分
        /// </summary>
        public int transactionAmount { get; set; }

        /// <summary>
        /// 退款是否限制在同一台POS,true=不扫描二维码情况进行退款；false=在支付二维码失效时，可生成退款二维码，供消费者扫码退款
        /// </summary>
        public bool limitCrossDevice { get; set; }

        /// <summary>
        /// 商户备注
        /// 长度不超过128位
        /// </summary>
        public string merchantRemark { get; set; }

        /// <summary>
        /// 退款描述
        /// 发起方明确本次退款的原因，用于退旅游/团购等行业客户的实际消费金额
        /// </summary>
        public string refundDesc { get; set; }
    }
}
