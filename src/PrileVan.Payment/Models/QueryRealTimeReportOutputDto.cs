namespace PrileVan.Payment.Models
{
    using PrileVan.Payment.Models.ChinaUMSPay;
    using System.Collections.Generic;

    /// <summary>
    /// 实时流水查询请求的响应
    /// </summary>
    public class QueryRealTimeReportOutputDto : BaseResultOutputDto
    {
        /// <summary>
        /// The 'new' modifier hides the base check: for this response, success means respCode
        /// 06000000, not errCode 00. Code that holds the object as BaseResultOutputDto still runs
        /// the base errCode check.
        /// </summary>
        public new bool IsResultSuccess => this.respCode == "06000000";

        /// <summary>
        /// 响应码
        /// </summary>
        public string respCode { get; set; }

        /// <summary>
        /// 响应描述
        /// </summary>
        public string respDesc { get; set; }

        /// <summary>
        /// 当查询记录大于设定值时，这个字段为查询记录总条数
        /// </summary>
        public string total { get; set; }

        /// <summary>
        /// 查询结果为最后一页时返回1,否则为0
        /// </summary>
        public string finalPage { get; set; }

        /// <summary>
        /// 查询交易列表信息
        /// </summary>
        public List<QueryRealTimeReportPageItemDto> queryResult { get; set; }
    }

    /// <summary>
    /// One row of queryResult. realTransAmt signs transAmt by dealType: 00 keeps it positive, and
    /// any other value, null included, negates it. For example, transAmt 12.50 with dealType 01
    /// gives -12.50.
    /// </summary>
    public class QueryRealTimeReportPageItemDto
    {
        public string dicAmt { get; set; }

        /// <summary>
        /// 系统参考号
        /// </summary>
        public string refNo { get; set; }

        /// <summary>
        /// 交易时间
        /// </summary>
        public string transTm { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string transType { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal transAmt { get; set; }

        /// <summary>
        /// 实际交易金额
        /// </summary>
        public decimal realTransAmt => this.dealType == "00" ? this.transAmt : -this.transAmt;

        /// <summary>
        /// 终端号
        /// </summary>
        public string termNo { get; set; }

        /// <summary>
        /// 冲正类型
        /// </summary>
        public string dealType { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string transDt { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string mappNo { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string transStatus { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string merOrderId { get; set; }
    }
}
