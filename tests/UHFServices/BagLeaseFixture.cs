/*
 * Starts the bag-lease server on a free loopback port with data from bagdata.json and sets
 * RequestApi's three static base addresses to it. The addresses are static, so they keep pointing
 * at that server after Dispose until something sets them again.
 */
using System;
using System.IO;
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
            int port = LoopbackPort.Free();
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
