/*
 * Calls the business gateway over HTTP: each public method posts its request as JSON to a base URL
 * plus a fixed endpoint name and turns the reply into an object. Post does the raw upload with a
 * new WebClient per request, ServerUrl supplies the default base URL, and Call wraps both so any
 * exception is logged and returned as a failed BaseResponse. CloudPress, PostJObject and
 * HttpPostCommon repeat that pattern with their own reply shapes and failure values.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;

namespace HttpTransport
{
    /// <summary>
    /// 业务网关接口：POST JSON 到 http://{ServerIP}:{ServerPort}/{接口名}，应答为 BaseResponse
    /// </summary>
    public class HttpFacade
    {
        /// <summary>
        /// Joins baseUrl and path with one slash, so a baseUrl ending in a slash yields a double
        /// slash. UploadString sends a POST and throws WebException on network errors or
        /// non-success status, which each caller in these files catches.
        /// </summary>
        internal static string Post(string baseUrl, string path, object body)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(baseUrl + "/" + path, JsonConvert.SerializeObject(body));
            }
        }

        internal static string ServerUrl()
        {
            return new VueCommonFunction().GetServerUrl().serverUrl;
        }

        /// <summary>
        /// A null baseUrl selects the default server URL. Errors from reading the URL, the HTTP
        /// call or JSON parsing all land in the catch, so callers see failure through isSuccess and
        /// respMessage.
        /// </summary>
        private static BaseResponse<T> Call<T>(string path, object body, string baseUrl = null)
        {
            try
            {
                return JsonConvert.DeserializeObject<BaseResponse<T>>(Post(baseUrl ?? ServerUrl(), path, body));
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("业务网关调用失败 " + path + "：" + ex.Message);
                return new BaseResponse<T> { isSuccess = false, respMessage = ex.Message };
            }
        }

        /// <summary>
        /// These wrappers differ only in endpoint name and reply type; JObject replies leave data
        /// untyped for the caller to read by key.
        /// </summary>
        public BaseResponse<DwsSortQueryResponseNew> DwsSortQueryNew(BaseRequest<DwsSortQueryRequest> request)
        {
            return Call<DwsSortQueryResponseNew>("DwsSortQueryNew", request);
        }

        public BaseResponse<AbnormalMovingPartResponse> AbnormalMovingPartDataUpload(BaseRequest<AbnormalMovingPartRequest> request)
        {
            return Call<AbnormalMovingPartResponse>("AbnormalMovingPartDataUpload", request);
        }

        public BaseResponse<JObject> CheckWanted(BaseRequest<JObject> request)
        {
            return Call<JObject>("CheckWanted", request);
        }

        public BaseResponse<JObject> GetCqNoByCpNo(BaseRequest<JObject> request)
        {
            return Call<JObject>("GetCqNoByCpNo", request);
        }

        public BaseResponse<JObject> NewGetCQInfoByCode(BaseRequest<JObject> request)
        {
            return Call<JObject>("NewGetCQInfoByCode", request);
        }

        /// <summary>
        /// Same endpoint as the JObject overload further down; only the request wrapper differs.
        /// </summary>
        public BaseResponse<JObject> NewGetOff(BaseRequest<JObject> request)
        {
            return Call<JObject>("NewGetOff", request);
        }

        public BaseResponse<JObject> GetAutoCreatedCarCode(BaseRequest<JObject> request)
        {
            return Call<JObject>("GetAutoCreatedCarCode", request);
        }

        public BaseResponse<string> OsdUpload(OsdUploadRequest request)
        {
            return Call<string>("OsdUpload", request);
        }

        public BaseResponse<JObject> ExceptionHandingTimeUpload(JObject request)
        {
            return Call<JObject>("ExceptionHandingTimeUpload", request);
        }

        /// <summary>
        /// 报文签名：消息类型与创建时间的 MD5（十六进制小写）
        /// </summary>
        public static string GetSignature(string mty, string createTime)
        {
            using (var md5 = MD5.Create())
            {
                // The two strings are joined with no separator, so mty "AB" with createTime "C"
                // hashes the same input as "A" with "BC".
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(mty + createTime));
                // BitConverter renders the 16 hash bytes as dash-separated upper-case pairs;
                // removing dashes and lower-casing leaves 32 hex characters.
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// 通用接口：接口名取自 service，应答按 TResp 解析；失败返回 default
        /// </summary>
        public TResp HttpPostCommon<TReq, TResp>(TReq request, ServiceInterfaceEnum service)
        {
            try
            {
                // The endpoint is the enum member's name, so NewTransferDropUpload posts to
                // baseUrl/NewTransferDropUpload.
                return JsonConvert.DeserializeObject<TResp>(Post(ServerUrl(), service.ToString(), request));
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("业务网关调用失败 " + service + "：" + ex.Message);
                // default(TResp) is null for reference types, so callers detect failure by a null
                // reply rather than a flag.
                return default(TResp);
            }
        }

        public BaseResponse<JObject> NewGetOff(JObject request)
        {
            return Call<JObject>("NewGetOff", request);
        }

        /// <summary>
        /// 云压（跨带）报文：应答 code 为 "000" 表示成功
        /// </summary>
        public BaseResponseNew<JObject> CloudPress(JObject request)
        {
            try
            {
                return JsonConvert.DeserializeObject<BaseResponseNew<JObject>>(Post(ServerUrl(), "CloudPress", request));
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("业务网关调用失败 CloudPress：" + ex.Message);
                // The synthesized reply carries code "500", not the success code "000", with the
                // exception text in msg.
                return new BaseResponseNew<JObject> { code = "500", msg = ex.Message };
            }
        }

        public bool NoticeMessageThroughDingDing(object[] messages)
        {
            // The array is sent as a JSON array body; the result is isSuccess alone, false when
            // Call caught an exception.
            return Call<JObject>("NoticeMessageThroughDingDing", messages).isSuccess;
        }

        /// <summary>
        /// 车签状态：返回网关应答本身（status、resMsg）
        /// </summary>
        public JObject CarContainerStatus(string carCode, string devMac, string devType)
        {
            return PostJObject("CarContainerStatus", new JObject { { "carCode", carCode }, { "devMac", devMac }, { "devType", devType } });
        }

        /// <summary>
        /// 装车兼卸车的车签状态：返回网关应答本身（supplementCpFlag、extend1）
        /// </summary>
        public JObject OutFlagCarContainerStatus(JObject request)
        {
            return PostJObject("OutFlagCarContainerStatus", request);
        }

        private static JObject PostJObject(string path, JObject request)
        {
            try
            {
                return JObject.Parse(Post(ServerUrl(), path, request));
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("业务网关调用失败 " + path + "：" + ex.Message);
                // The failure object holds only resMsg, so reading status, supplementCpFlag or
                // extend1 from it with Value gives null.
                return new JObject { { "resMsg", ex.Message } };
            }
        }

        /// <summary>
        /// 查件（拦截/通缉）；isGetOff 为调用方的下车标记，请求相同
        /// </summary>
        public BaseResponse<NewCheckWantedResult> NewestCheckWanted(CheckWantedRequest request, bool isGetOff)
        {
            return Call<NewCheckWantedResult>("NewestCheckWanted", request);
        }

        /// <summary>
        /// 异常件上传到监控网关
        /// </summary>
        public BaseResponse<string> UnusualExpress(BaseUnusualExpressRequest<UnusualExpressRequest> request)
        {
            // monitorUrl replaces the default base URL; error handling is the same as for the
            // other Call users.
            return Call<string>("UnusualExpress", request, new VueCommonFunction().GetServerUrl().monitorUrl);
        }

        /// <summary>
        /// 扫描通知发往 WCS
        /// </summary>
        public BaseResponse<JObject> ScanNoticeWcs(JObject request)
        {
            return Call<JObject>("ScanNoticeWcs", request, new VueCommonFunction().GetServerUrl().wscUrl);
        }
    }
}
