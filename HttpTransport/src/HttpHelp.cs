using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;

namespace HttpTransport
{
    /// <summary>
    /// 以 HttpClient 向 WCS 等服务 POST JSON
    /// </summary>
    public static class HttpHelp
    {
        private static HttpClient wcsServerHttpClient;

        /// <summary>
        /// 指向 WCS（WscConfig 的 WcsIP:WcsPort）的客户端
        /// </summary>
        public static HttpClient WcsServerHttpClient
        {
            get
            {
                return wcsServerHttpClient ?? (wcsServerHttpClient = new HttpClient { BaseAddress = new Uri(new VueCommonFunction().GetServerUrl().wscUrl) });
            }
        }

        /// <summary>
        /// POST data 到 client 的 url，返回应答 JSON；出错返回 null；writeLog 为 true 时记录请求与应答
        /// </summary>
        public static object Post(HttpClient client, string url, JObject data, bool writeLog)
        {
            try
            {
                var content = new StringContent(data.ToString(), Encoding.UTF8, "application/json");
                string json = client.PostAsync(url, content).Result.Content.ReadAsStringAsync().Result;
                if (writeLog)
                {
                    common.LogHelper.WriteLog("POST " + url + " " + data + " -> " + json);
                }
                return JObject.Parse(json);
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("POST " + url + " 失败：" + ex.Message);
                return null;
            }
        }
    }
}
