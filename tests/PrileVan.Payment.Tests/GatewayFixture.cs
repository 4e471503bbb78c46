/*
 * Starts ChinaUMSOpenApiServer on a free loopback port for the test collection, and hands out
 * channels pointed at it. The port is found by binding a TcpListener to port 0, reading the port
 * it was given, then releasing it for the server. Restart keeps Host and replaces the server,
 * which drops every issued token and recorded trade.
 */
namespace PrileVan.Payment.Tests
{
    using ChinaUMSOpenApi;
    using PrileVan.Payment.PayChannel;
    using System;
    using System.Net;
    using System.Net.Sockets;
    using Xunit;

    /// <summary>
    /// 在回环地址的空闲端口上运行开放平台替身；通道的token缓存是静态的，所以共用一个替身且不并行
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        public const string AppId = "10037e6f6a4e6da4016a62a47e51018c";
        public const string AppKey = "b778290ff70a4ffe28ae7219d7287c0f";

        public string Host { get; }

        public ChinaUMSOpenApiServer Server { get; private set; }

        public GatewayFixture()
        {
            // Port 0 makes the system pick an unused port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Host = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Start();
        }

        private void Start()
        {
            Server = new ChinaUMSOpenApiServer(Host + "/", AppId, AppKey);
            Server.Start();
        }

        /// <summary>
        /// 停止替身并在同一端口启动新的替身（它不再认得已签发的token）
        /// </summary>
        public void Restart()
        {
            // Stop closes the old listener first so the new server can take the same prefix.
            Server.Stop();
            Start();
        }

        /// <summary>
        /// The app key comes before the app id, so a test that needs a different id passes the
        /// fixture's AppKey explicitly as the first argument.
        /// </summary>
        public ChinaUMSPayChannel Channel(string appKey = AppKey, string appId = AppId)
        {
            var channel = new ChinaUMSPayChannel();
            channel.InitApp(appId, appKey);
            channel.Host = Host;
            return channel;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>
    /// Test classes marked [Collection(nameof(GatewayFixture))] share one GatewayFixture through
    /// this definition.
    /// </summary>
    [CollectionDefinition(nameof(GatewayFixture))]
    public class GatewayCollection : ICollectionFixture<GatewayFixture>
    {
    }
}
