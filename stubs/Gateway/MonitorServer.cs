// Replacement for the company's monitoring gateway (the MonitorConfig address): HTTP POST /<interface> (the
// anomaly report UnusualExpress) answered as the business gateway answers it, and a WebSocket at "/" taking the
// device-status reports (one JSON message each, kept as "DeviceStatus"). Every request is kept in the gateway's
// Requests and logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Gateway
{
    public class MonitorServer
    {
        private readonly GatewayServer gateway;
        private HttpServer server;

        public MonitorServer(GatewayServer gateway)
        {
            this.gateway = gateway;
        }

        public void Start(int port)
        {
            server = new HttpServer(System.Net.IPAddress.Loopback, port);
            server.OnPost += (s, e) =>
            {
                string body = new StreamReader(e.Request.InputStream, Encoding.UTF8).ReadToEnd();
                byte[] bytes = Encoding.UTF8.GetBytes(Handle(e.Request.Url.AbsolutePath.Trim('/'), body));
                e.Response.ContentType = "application/json; charset=utf-8";
                e.Response.OutputStream.Write(bytes, 0, bytes.Length);
                e.Response.Close();
            };
            server.AddWebSocketService("/", () => new StatusReports(this));
            server.Start();
        }

        public void Stop()
        {
            server.Stop();
        }

        private string Handle(string path, string body)
        {
            JObject request = JObject.Parse(body);
            lock (gateway.Requests)
            {
                gateway.Requests.Add(new KeyValuePair<string, JObject>(path, request));
            }
            string answer = JsonConvert.SerializeObject(gateway.Answer(path, request));
            Console.WriteLine("monitor " + path + " " + body + " -> " + answer);
            return answer;
        }

        private class StatusReports : WebSocketBehavior
        {
            private readonly MonitorServer monitor;

            public StatusReports(MonitorServer monitor)
            {
                this.monitor = monitor;
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                monitor.Handle("DeviceStatus", e.Data);
            }
        }
    }
}
