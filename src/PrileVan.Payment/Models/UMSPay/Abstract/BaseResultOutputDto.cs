namespace PrileVan.Payment.Models.ChinaUMSPay
{
    /// <summary>
    /// 通用请求处理结果响应
    /// </summary>
    public class BaseResultOutputDto
    {
        /// <summary>
        /// 银联响应码 00-接口调用成功，02-接口调用失败
        /// </summary>
        public string errCode { get; set; }

        /// <summary>
        ///  错误提示
        /// </summary>
        public string errInfo { get; set; }

        /// <summary>
        /// Subclasses with a different success code hide this with 'new', so the static type of the
        /// reference decides which check runs.
        /// </summary>
        public bool IsResultSuccess => this.errCode == "00";
    }
}
