namespace PrileVan.Payment.Models
{
    /// <summary>
    /// Request body for the order query. Null members are left out of the JSON, so an unset
    /// originalOrderId is not sent at all.
    /// </summary>
    public class QueryPayInputDto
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
        /// 商户订单号，商户系统生成，需要保证唯一
        /// </summary>
        public string merchantOrderId { get; set; }

        /// <summary>
        /// 银联交易订单号，对银联交易的唯一标识，如果银联订单号为空则商户订单号必输
        /// </summary>
        public string originalOrderId { get; set; } = null;

        /// <summary>
        /// 原交易请求日期时间,格式：yyyyMMdd
        /// </summary>
        public string oriTransDate { get; set; }
    }
}
