using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BagLeaseServer;
using UHFServices;

namespace Tests.UHFServices
{
    /// <summary>
    /// Runs the bag-lease replacement on a free loopback port and points RequestApi's addresses at it.
    /// </summary>
    public sealed class BagLeaseFixture : IDisposable
    {
        private readonly LeaseServer server;
        public string BaseUrl { get; }

        public BagLeaseFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new LeaseServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bagdata.json"));
            server.Start(port);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            RequestApi.urladress = BaseUrl + "logistis_action";
            RequestApi.urYtourl = BaseUrl + "hbd/repaireFactoryController";
            RequestApi.urYtourlReturnBag = BaseUrl + "hbd/returnBagController";
        }

        public void Dispose()
        {
            server.Stop();
        }
    }
}
