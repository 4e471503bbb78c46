using System;

namespace PrileVan.Payment.Models.ChinaUMSPay
{
    //响应对象
    [Serializable]
    public abstract class OpenApiResponse : OpenApiObject
    {
        /// <summary>
        /// Only subclasses construct it; all responses inherit errCode and errInfo.
        /// </summary>
        protected OpenApiResponse() : base()
        {
        }


        //微信 端  错误代码
        public string errCode { get; set; }

        //微信 端  错误信息
        public string errInfo { get; set; }
    }
}
