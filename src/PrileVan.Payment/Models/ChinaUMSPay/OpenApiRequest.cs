/*
 * Defines the response base object and the request contract, under which each request reports its
 * service path, version, display name, response type and whether it needs a token.
 */
using System;
namespace PrileVan.Payment.Models.ChinaUMSPay
{
    //响应对象
    public class OpenApiObject
    {
        public OpenApiObject()
        {
        }
    }
    public interface OpenApiRequest<T> where T : OpenApiResponse
    {
        //响应对象
        Type responseClass<T>() where T : OpenApiResponse;

        //获取接口版本
        string apiVersion();

        //获取接口名称
        string apiMethodName();

        //获取服务地址
        string serviceCode();

        //是否需要token
        bool needToken();
    }
}
