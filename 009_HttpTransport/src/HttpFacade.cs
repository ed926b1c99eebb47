using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NORRAREL.Automation.Model.HttpModel;

namespace HttpTransport
{
    /// <summary>
    /// 业务网关接口：POST JSON 到 http://{ServerIP}:{ServerPort}/{接口名}，应答为 BaseResponse
    /// </summary>
    public class HttpFacade
    {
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

        private static BaseResponse<T> Call<T>(string path, object body)
        {
            try
            {
                return JsonConvert.DeserializeObject<BaseResponse<T>>(Post(ServerUrl(), path, body));
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("业务网关调用失败 " + path + "：" + ex.Message);
                return new BaseResponse<T> { isSuccess = false, respMessage = ex.Message };
            }
        }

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
    }
}
