/*
 * Declares the contract a payment channel implements: InitApp takes an application id and key, and
 * each payment, query, refund, mini-program and report operation takes its own input DTO and
 * returns a Task of the matching output DTO.
 */
using PrileVan.Payment.Models;
using System.Threading.Tasks;

namespace PrileVan.Payment
{
    /// <summary>
    ///  支付渠道抽象接口层
    /// </summary>
    public interface IPayChannel
    {
        /// <summary>
        /// 初始化应用
        /// </summary>
        /// <param name="appId">应用id</param>
        /// <param name="appKey">应用密钥</param>
        void InitApp(string appId, string appKey);
        Task<SubmitPayOutputDto> SubmitPayAsync(SubmitPayInputDto inputDto);
        Task<QueryPayOutputDto> QueryPayAsync(QueryPayInputDto inputDto);
        Task<RefundPayOutputDto> RefundPayAsync(RefundPayInputDto inputDto);
        Task<SubmitWxMiniProgramPayOutputDto> SubmitWxMiniProgramPayAsync(SubmitWxMiniProgramPayInputDto inputDto);
        Task<QueryRealTimeReportOutputDto> QueryRealTimeReport(QueryRealTimeReportInputDto inputDto);
        Task<QueryStatementsReportOutputDto> QueryStatementsReport(QueryStatementsReportInputDto inputDto);
    }
}
