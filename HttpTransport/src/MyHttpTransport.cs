/*
 * Older gateway client: each method posts its input through HttpFacade.Post, deserializes the
 * reply into the caller's ref output, and returns "OK" when the reply's isSuccess is true,
 * otherwise the gateway's respMessage or the exception text. The default server URL is used unless
 * NewGetOff or DwsSortQuery is told to use the WCS URL. The two paging methods return raw reply
 * text instead.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HttpTransport
{
    /// <summary>
    /// 业务网关接口（旧）：成功返回 "OK"，应答内容写入 ref 参数，失败返回网关信息
    /// </summary>
    public class MyHttpTransport
    {
        /// <summary>
        /// output is assigned before isSuccess is checked, so it holds the parsed reply even when
        /// the call reports failure; if Post throws, output keeps the value the caller passed in.
        /// </summary>
        private static string Call<T>(string baseUrl, string path, object input, ref T output)
        {
            try
            {
                var json = HttpFacade.Post(baseUrl, path, input);
                output = JsonConvert.DeserializeObject<T>(json);
                var response = JObject.Parse(json);
                // A missing isSuccess reads as false and a missing respMessage as empty, so
                // {"isSuccess":true} gives "OK" while {"isSuccess":false} gives "".
                return response.Value<bool>("isSuccess") ? "OK" : response.Value<string>("respMessage") ?? "";
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("业务网关调用失败 " + path + "：" + ex.Message);
                return ex.Message;
            }
        }

        public string CheckCode(Code_Check_Input input, ref Code_Check_Return_Data output)
        {
            // ServerUrl() runs before Call's try block, so an exception while reading the URL
            // reaches the caller instead of coming back as text.
            return Call(HttpFacade.ServerUrl(), "CheckCode", input, ref output);
        }

        public string CheckioTypes(Code_Check_Input input, ref ioTypes_Return_Data output)
        {
            return Call(HttpFacade.ServerUrl(), "CheckioTypes", input, ref output);
        }

        public string GetUnLoadNum(GetUnLoadNum_Input input, ref GetUnLoadNum_ReturnData output)
        {
            return Call(HttpFacade.ServerUrl(), "GetUnLoadNum", input, ref output);
        }

        public string GetUnLoadDetail(GetUnLoadDetail_Input input, ref GetUnLoadDetail_ReturnData output)
        {
            return Call(HttpFacade.ServerUrl(), "GetUnLoadDetail", input, ref output);
        }

        public string QueryRecordByCode(Code_Check_Input input, ref Record_Return_Data output)
        {
            return Call(HttpFacade.ServerUrl(), "QueryRecordByCode", input, ref output);
        }

        /// <summary>
        /// 下车上传；bUseWcs 为 true 时发往 WCS
        /// </summary>
        public string NewGetOff(ScanForGetOff_Input input, ref Return_Common output, bool bUseWcs)
        {
            var urls = new VueCommonFunction().GetServerUrl();
            return Call(bUseWcs ? urls.wscUrl : urls.serverUrl, "NewGetOff", input, ref output);
        }

        /// <summary>
        /// 设备状态查询：网关应答原文写入 deviceStatus
        /// </summary>
        public string QueryDeviceStatus(ref string deviceStatus)
        {
            JObject output = null;
            // An empty JObject is posted as {}; output stays null when the request throws, which
            // makes deviceStatus null.
            var ret = Call(HttpFacade.ServerUrl(), "QueryDeviceStatus", new JObject(), ref output);
            deviceStatus = output?.ToString(Formatting.None);
            return ret;
        }

        /// <summary>
        /// 三段码查询；bUseWcs 为 true 时发往 WCS
        /// </summary>
        public string DwsSortQuery(DWS_Sort_Input input, ref DWS_Sort_Return output, bool bUseWcs = false)
        {
            var urls = new VueCommonFunction().GetServerUrl();
            return Call(bUseWcs ? urls.wscUrl : urls.serverUrl, "DwsSortQuery", input, ref output);
        }

        public string GetLineListByPage(int pageSize, int current, string filter)
        {
            return Page("GetLineListByPage", pageSize, current, filter);
        }

        public string GetOrgCodeListByPage(int pageSize, int current, string filter)
        {
            return Page("GetOrgCodeListByPage", pageSize, current, filter);
        }

        private static string Page(string path, int pageSize, int current, string filter)
        {
            try
            {
                // The anonymous object's member names become keys, e.g. 20, 1 and "a" give
                // {"pageSize":20,"current":1,"filter":"a"}; the reply text is returned unparsed.
                return HttpFacade.Post(HttpFacade.ServerUrl(), path, new { pageSize, current, filter });
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("业务网关调用失败 " + path + "：" + ex.Message);
                // Returns null here, whereas the other methods return error text.
                return null;
            }
        }
    }
}
