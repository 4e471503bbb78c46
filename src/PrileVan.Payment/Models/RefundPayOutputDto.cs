namespace PrileVan.Payment.Models
{
    using PrileVan.Payment.Models.ChinaUMSPay;

    /// <summary>
    /// Refund response. transactionDate and settlementDate carry only MMdd; use the WithYear fields
    /// (yyyyMMdd) when the year matters. transactionAmount is in fen. If the field is absent it
    /// stays 0, so 0 alone does not show a zero refund.
    /// </summary>
    public class RefundPayOutputDto : BaseResultOutputDto
    {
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
        /// 退款交易的系统参考号
        /// </summary>
        public string retrievalRefNum { get; set; }

        /// <summary>
        /// 退款合作机构名称
        /// </summary>
        public string thirdPartyName { get; set; }

        /// <summary>
        /// 退款金额与invoiceAmount相同
        /// </summary>
        public string cardAttr { get; set; }

        /// <summary>
        /// 退款合作机构产生的优惠金额
        /// </summary>
        public string refundInvoiceAmount { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public int transactionAmount { get; set; }

        /// <summary>
        /// 退款合作机构的优惠总金额
        /// </summary>
        public string refundPromotionList { get; set; }

        /// <summary>
        ///  退款交易订单号
        /// </summary>
        public string orderId { get; set; }
    }
}
