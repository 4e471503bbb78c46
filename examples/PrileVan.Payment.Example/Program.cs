/*
 * Submits one barcode payment, then queries the same order and prints the fields each call
 * returns. Host, app id, key, order id and amount come from the command line; merchant, terminal
 * and pay codes are fixed constants. The query reuses the merchant order id, so it looks up the
 * order just submitted.
 */
namespace PrileVan.Payment.Example
{
    using PrileVan.Payment.Models;
    using PrileVan.Payment.PayChannel;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// 示例：条码支付一笔订单并查询它
    /// 用法: dotnet run --project examples/PrileVan.Payment.Example -- &lt;host&gt; &lt;appId&gt; &lt;appKey&gt; &lt;merchantOrderId&gt; &lt;amount&gt;
    /// </summary>
    public static class Program
    {
        //示例商户号、终端号和消费者付款码
        private const string MerchantCode = "898310000000001";
        private const string TerminalCode = "88880001";
        private const string PayCode = "134567890123456789";

        public static async Task<int> Main(string[] args)
        {
            // Any argument count other than five prints usage and exits with code 2 before any
            // channel call.
            if (args.Length != 5)
            {
                Console.Error.WriteLine("用法: PrileVan.Payment.Example <host> <appId> <appKey> <merchantOrderId> <amount(分)>");
                return 2;
            }
            var channel = new ChinaUMSPayChannel();
            channel.InitApp(args[1], args[2]);
            channel.Host = args[0];

            // The amount is in fen, per the usage text; int.Parse throws on input such as "1.50",
            // ending the program unhandled.
            var pay = await channel.SubmitPayAsync(new SubmitPayInputDto
            {
                merchantCode = MerchantCode,
                terminalCode = TerminalCode,
                payCode = PayCode,
                merchantOrderId = args[3],
                transactionAmount = int.Parse(args[4])
            });
            Console.WriteLine("pay errCode/errInfo: " + pay.errCode + "/" + pay.errInfo);
            Console.WriteLine("pay orderId: " + pay.orderId);
            Console.WriteLine("pay amount: " + pay.amount);

            // The query runs whatever errCode the payment returned.
            var query = await channel.QueryPayAsync(new QueryPayInputDto
            {
                merchantCode = MerchantCode,
                terminalCode = TerminalCode,
                merchantOrderId = args[3]
            });
            Console.WriteLine("query errCode/errInfo: " + query.errCode + "/" + query.errInfo);
            Console.WriteLine("query orderId: " + query.orderId);
            Console.WriteLine("query amount: " + query.amount);
            Console.WriteLine("query orderStatus: " + query.orderStatus);
            // Returns 0 even when errCode reports a failure.
            return 0;
        }
    }
}
