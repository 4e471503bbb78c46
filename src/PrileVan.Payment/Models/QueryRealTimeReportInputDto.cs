namespace PrileVan.Payment.Models
{
    /// <summary>
    /// 查询流水依据的请求入参
    /// </summary>
    public class QueryRealTimeReportInputDto
    {
        /// <summary>
        /// 集团商编
        /// </summary>
        public string groupCode { get; set; }

        /// <summary>
        /// 商户号	
        /// </summary>
        public string mchntNo { get; set; }

        /// <summary>
        /// 查询类型，1：终端查询；2：商户查询；3：机构内查询；4：集团查询；5：总部查询；6：微信商户查询；8:平台查询
        /// 当queryType = 3 时，如果客户端敬爱不传值或者传asc，返回结果按“商户日期、商户号、终端号、交易时间”排序；如果客户端传desc，按“商户日期、商户号、终端号、交易时间”倒序排序
        /// </summary>
        public string queryType { get; set; }

        /// <summary>
        /// 请求方身份标识，固定值：UIS，由银联分配。
        /// </summary>
        public string appId { get; set; }

        /// <summary>
        /// 开始时间，格式：YYYYMMDDHHMMSS 
        /// </summary>
        public string transBeginTime { get; set; }

        /// <summary>
        /// 结束时间，格式：YYYYMMDDHHMMSS（结束时间应大于开始时间） 
        /// </summary>
        public string transEndTime { get; set; }

        /// <summary>
        /// 终端号 
        /// </summary>
        public string termNo { get; set; }

        /// <summary>
        /// 商户订单号 
        /// </summary>
        public string mchntOrderId { get; set; }

        /// <summary>
        /// 系统参考号 
        /// <ref_no>和<trans_begin_time>,<trans_end_time>三个字段必须要送2个及以上，否则会导致查询效率低。
        /// </summary>
        public string refNo { get; set; }

        /// <summary>
        /// 页码，当查询结果总条数大于100时，设置此字段进行查询下一页
        /// </summary>
        public string pageIdx { get; set; }

        /// <summary>
        /// 终端归属机构，当queryType为02，04时，如果只传mchntNo，belongBranch不传值，查询该商户下所有终端的交易；如果只传belongBranch，mchntNo不传值，查询该机构号下所有终端的交易。
        /// </summary>
        public string belongBranch { get; set; }

        /// <summary>
        /// 页面大小，范围为1到1000
        /// </summary>
        public string pageSize { get; set; }
    }
}
