namespace PrileVan.Payment.Models
{
    /// <summary>
    /// 查询流水依据的请求入参
    /// </summary>
    public class QueryStatementsReportInputDto
    {
        /// <summary>
        /// 结算开始日期
        /// </summary>
        public string beginSettDate { get; set; }

        /// <summary>
        /// 结算截止日期
        /// </summary>
        public string endSettDate { get; set; }

        /// <summary>
        /// 交易开始日期
        /// </summary>
        public string beginTransDate { get; set; }

        /// <summary>
        /// 交易截止日期
        /// </summary>
        public string endTransDate { get; set; }

        /// <summary>
        /// 商户编号
        /// </summary>
        public string mchntNo { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public string busiType { get; set; }

        /// <summary>
        /// 交易来源
        /// </summary>
        public string transChnl { get; set; }

        /// <summary>
        /// 终端编号
        /// </summary>
        public string termNo { get; set; }

        /// <summary>
        /// 系统参考号
        /// </summary>
        public string refId { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string mchntOrderId { get; set; }

        /// <summary>
        /// 银联支付订单号
        /// </summary>
        public string umsOrderId { get; set; }

        /// <summary>
        /// 	页码
        /// </summary>
        public string pageIdx { get; set; }

        /// <summary>
        /// 页面大小
        /// </summary>
        public string pageSize { get; set; }

        /// <summary>
        /// 集团商户编号
        /// </summary>
        public string groupCode { get; set; }

        /// <summary>
        /// 查询方式
        /// </summary>
        public string queryType { get; set; }
    }
}
