/*
 * Sends device-status reports to the monitoring gateway over a short-lived WebSocket, and declares
 * static events for data meant for the page. MonitorDeviceDataUpload opens a new connection on
 * each call, sends the request as JSON once it is open, and disposes the connection. It returns
 * false when the socket does not open or when anything throws; only thrown errors are logged.
 */
using System;
using Newtonsoft.Json;
using NorrarelWebViewFramework;
using WebSocketSharp;

namespace MyWebSocket
{
    public class MyWebSocketClass
    {
        /// <summary>
        /// 操作数据（发给页面）
        /// </summary>
        public static event Action<string> WebSocketDataSend;

        /// <summary>
        /// 排版列表（发给页面）
        /// </summary>
        public static event Action<RankingListEntity, string> DisplayRankList;

        /// <summary>
        /// 设备状态上报到监控网关（ws://{MonitorIP}:{MonitorPort}/）
        /// </summary>
        public static bool MonitorDeviceDataUpload(CameraInfoRequest request)
        {
            var monitor = common.ToolsSystemConfig.GetConfig().MonitorConfig;
            try
            {
                using (var ws = new WebSocket("ws://" + monitor.MonitorIP + ":" + monitor.MonitorPort + "/"))
                {
                    ws.Connect();
                    // Connect can return without opening, so this check reports false instead of
                    // sending on a closed socket.
                    if (ws.ReadyState != WebSocketState.Open)
                    {
                        return false;
                    }
                    ws.Send(JsonConvert.SerializeObject(request));
                    return true;
                }
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("设备状态上报失败：" + ex.Message);
                return false;
            }
        }
    }
}
