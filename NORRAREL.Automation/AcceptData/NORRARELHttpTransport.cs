/*
 * Checks barcode types against the business gateway over HTTP. CheckCodesAndType posts a JSON body
 * of codes, opCode and carSign to the configured server and deserializes the reply into a
 * CheckResult. Any exception is logged and turned into ResultCode "500" with the offline message.
 * CheckCodes wraps this call and returns a one-entry dictionary that maps the result code to the
 * barcode type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        public static CheckResult CheckCodesAndType(string[] codes, string opCode = null, string carSign = null, bool bShowTip = true)
        {
            var server = common.ToolsSystemConfig.GetConfig().ServerConfig;
            // Null opCode and carSign go out as JSON null values.
            var body = new JObject { { "codes", new JArray(codes) }, { "opCode", opCode }, { "carSign", carSign } };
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

        /// <summary>
        /// 条码类型校验：结果码 -> 条码类型（结果码 200 为合法条码）
        /// </summary>
        public static Dictionary<string, string> CheckCodes(IEnumerable<string> codes)
        {
            var result = CheckCodesAndType(codes.ToArray());
            // A missing ResultCode becomes the empty key, because a null key would throw. For
            // example, a reply with code 200 and type 1 yields {"200": "1"}.
            return new Dictionary<string, string> { { result.ResultCode ?? "", result.Type } };
        }
    }
}
