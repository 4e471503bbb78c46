namespace PrileVan.Payment.Models
{
    using System;

    /// <summary>
    /// requestTimestamp is filled with local time when the object is constructed, not when it is
    /// sent. Build the DTO right before the call, or set the field, so a reused instance does not
    /// carry an old time.
    /// </summary>
    public class SubmitWxMiniProgramPayInputDto
    {
        /// <summary>
        /// 消息Id,不超过36位的数字或字母组合，保证每次请求消息Id的唯一性，作为消息的唯一标示。银联应答消息时付原样返回 
        /// </summary>
        public string msgId { get; set; }

        /// <summary>
        /// 商户订单号，建议不超过32位
        /// </summary>
        public string merOrderId { get; set; }

        /// <summary>
        /// 请求方保留域
        /// </summary>
        public string srcReserve { get; set; }

        /// <summary>
        ///  银联分配给商户的商户号（15位或12位，填写为15位数字）
        /// </summary>
        public string mid { get; set; }

        /// <summary>
        /// 银联分配给商户下终端号（8位）
        /// </summary>
        public string tid { get; set; }

        /// <summary>
        /// 订单总金额，单位为分
        /// </summary>
        public int totalAmount { get; set; }

        /// <summary>
        /// 微信appid
        /// </summary>
        public string subAppId { get; set; }

        /// <summary>
        /// 微信openid
        /// </summary>
        public string subOpenId { get; set; }

        /// <summary>
        /// 请求时间 格式为yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string requestTimestamp { get; set; } = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// 交易类型
        /// </summary>
        public string tradeType { get; set; } = "MINI";
    }
}
