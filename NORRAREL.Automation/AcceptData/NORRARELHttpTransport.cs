using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NORRAREL.Automation.AcceptData
{
    public static class NORRARELHttpTransport
    {
        /// <summary>
        /// 向业务网关校验条码类型（POST {ServerIP}:{ServerPort}/CheckCodesAndType）
        /// </summary>
        public static CheckResult CheckCodesAndType(string[] codes, string orgCode, string opCode, bool bShowTip = true)
        {
            var server = common.ToolsSystemConfig.GetConfig().ServerConfig;
            var body = new JObject { { "codes", new JArray(codes) }, { "orgCode", orgCode }, { "opCode", opCode } };
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    var json = client.UploadString("http://" + server.ServerIP + ":" + server.ServerPort + "/CheckCodesAndType", body.ToString());
                    return JsonConvert.DeserializeObject<CheckResult>(json);
                }
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("CheckCodesAndType error: " + ex.Message);
                return new CheckResult { ResultCode = "500", Info = "服务器掉线" };
            }
        }
    }
}
