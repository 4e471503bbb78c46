// 银联商务开放平台（China UMS open platform）的替身：仅供本地运行和测试，不是真实网关。
namespace ChinaUMSOpenApi
{
    using System;
    using System.Threading;

    public static class Program
    {
        /// <summary>
        /// 用法: dotnet run --project stubs/ChinaUMSOpenApi -- http://127.0.0.1:5080/ &lt;appId&gt; &lt;appKey&gt;
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("用法: ChinaUMSOpenApi <prefix> <appId> <appKey>");
                return 2;
            }
            new ChinaUMSOpenApiServer(args[0], args[1], args[2]).Start();
            Console.WriteLine("银联商务开放平台替身已启动: " + args[0] + "，按 Ctrl+C 停止");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
