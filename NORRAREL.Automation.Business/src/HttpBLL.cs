/*
 * Asks the gateway whether a waybill is wanted by posting the code with the local MAC and device
 * type.
 */
using Global;
using HttpTransport;
using Newtonsoft.Json.Linq;
using NORRAREL.Automation.Model.BusinessModel;

namespace NORRAREL.Automation.Business
{
    public class HttpBLL
    {
        /// <summary>
        /// 省公司通缉件校验：IsSuccess 为 true 表示是通缉件，Msg 为网关提示
        /// </summary>
        public BusinessResultBase CheckWanted(string code)
        {
            var response = new HttpFacade().CheckWanted(new BaseRequest<JObject>
            {
                devMac = GlobalConfig.LocalMac,
                devType = GlobalConfig.CurrentDeviceType.ToString(),
                body = new JObject { { "waybillNo", code } }
            });
            // IsSuccess needs both a successful call and data.isWanted equal to true, so a failed
            // call also reads as not wanted; Code and Msg carry the gateway reply.
            return new BusinessResultBase
            {
                IsSuccess = response.isSuccess && response.data?.Value<bool>("isWanted") == true,
                Code = response.respcode,
                Msg = response.respMessage
            };
        }
    }
}
