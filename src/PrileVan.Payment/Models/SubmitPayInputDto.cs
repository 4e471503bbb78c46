namespace PrileVan.Payment.Models
{
    /// <summary>
    /// Barcode pay request. The defaults (currency 156, payMode CODE_SCAN, invocationMode POLL,
    /// deviceType 11) are always sent unless set to null, because serialization drops only null
    /// members. transactionAmount is in fen: 100 is one yuan. Being an int, it goes out as 0 when
    /// left unset.
    /// </summary>
    public class SubmitPayInputDto
    {
        /// <summary>
        /// 商户编号,银联商户分配的商户编号
        /// </summary>
        public string merchantCode { get; set; }

        /// <summary>
        /// 终端号:银联终端编号
        /// </summary>
        public string terminalCode { get; set; }

        /// <summary>
        /// 交易的总金额，单位为分,必须为正整数.
        /// </summary>
        public int transactionAmount { get; set; }

        /// <summary>
        /// 交易货币代码,商户ISM编码可参考ISO4217货币代码，如：156
        /// </summary>
        public string transactionCurrencyCode { get; set; } = "156";//人民币

        /// <summary>
        ///  商户订单号生成的商户系统内部订单号，要求50个字符以内，支付同一笔订单不能使用相同的商户号。建议商户订单号通过在现有流水号后面加上日期等方式生成，以防止与其他交易重号,不允许重复使用相同的商户订单号进行重新支付,限定:[0-9a-zA-Z\|_-]
        /// </summary>
        public string merchantOrderId { get; set; }

        /// <summary>
        /// 商户自定义备注,根据商户需求自定义，不参与交易。返回时银联原样返回。为便于跟踪交易，请勿上送敏感信息（如卡号、密码等）。
        /// </summary>
        public string merchantRemark { get; set; }

        /// <summary>
        /// 扫码枪扫描到的消费者支付码
        /// </summary>
        public string payCode { get; set; }

        /// <summary>
        /// 设置orderInfo域中的srcReserved字段内容：银联原样返回给商户；如果商户有上送，返回整体数据格式举例： “storeId|1002,shopperId|123456|storeName|双井店”
        /// </summary>
        public string srcReserved { get; set; }

        /// <summary>
        ///  订单描述 对商品或支付行为的简要描述
        /// </summary>
        public string orderDesc { get; set; }

        /// <summary>
        ///  门店Id
        /// </summary>
        public string storeId { get; set; }

        /// <summary>
        ///  客户端IP 由App传递过来的用户IP地址，不是服务器端操作的IP地址
        /// </summary>
        public string ip { get; set; }

        /// <summary>
        ///  支付方式:
        ///PASSIVE 读卡/ 扫码 消费者主动出示付款码读取商户的展示的条码,如微信付款码、支付宝付款码
        ///ACTIVE 按码/扫码: 消费者主动扫描,扫描动态二维码（微信客户端）
        ///CODE_SCAN: 扫固定码枪：扫固定的静态二维码如微信和支付宝的
        ///AUTH_PAY:银联红包专用：平台SDK支付时发起红包支付时需要指定AUTH_PAY
        /// </summary>
        public string payMode { get; set; } = "CODE_SCAN";

        /// <summary>
        ///    终端调用模式 ：WS 全双工 POLL 轮询
        /// </summary>
        public string invocationMode { get; set; } = "POLL";

        /// <summary>
        /// 设备类型,01 PC网页,11系统终端（连接PC）,02 公众号 ,03 小程序,04 手机H5
        /// </summary>
        public string deviceType { get; set; } = "11";

    }
}
