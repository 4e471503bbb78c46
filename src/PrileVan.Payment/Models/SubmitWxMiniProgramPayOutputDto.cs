namespace PrileVan.Payment.Models
{
    /// <summary>
    /// Unified-order response for a WeChat mini program. This type does not derive from
    /// BaseResultOutputDto and has no IsResultSuccess, so callers inspect errCode or status
    /// themselves.
    /// </summary>
    public class SubmitWxMiniProgramPayOutputDto
    {
        /// <summary>
        /// 请求方保留域
        /// </summary>
        public string srcReserve { get; set; }

        /// <summary>
        /// 应答时间 格式为yyyyMMddHH24mmss
        /// </summary>
        public string responseTimestamp { get; set; }

        /// <summary>
        /// 银行响应码
        /// </summary>
        public string errCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errMsg { get; set; }

        /// <summary>
        /// 订单金额 要退款订单的支付金额 单位为分
        /// </summary>
        public int totalAmount { get; set; }

        /// <summary>
        /// 请求消息ID 与请求消息一致
        /// </summary>
        public string msgId { get; set; }

        /// <summary>
        /// 后端系统返回状态
        /// </summary>
        public string targetStatus { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public string seqId { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string merOrderId { get; set; }

        /// <summary>
        /// 应答码
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 		后台系统名称 
        /// </summary>
        public string targetSys { get; set; }

        /// <summary>
        /// Parameters the mini program passes to its payment call. Null when the response omits
        /// them.
        /// </summary>
        public WxMiniPayRequestDto miniPayRequest { get; set; }
    }

    /// <summary>
    /// Property names are the JSON keys Json.NET matches; renaming one leaves it unfilled.
    /// </summary>
    public class WxMiniPayRequestDto
    {
        public string timeStamp { get; set; }

        public string package { get; set; }

        public string paySign { get; set; }

        public string appId { get; set; }

        public string signType { get; set; }

        public string nonceStr { get; set; }
    }
}
