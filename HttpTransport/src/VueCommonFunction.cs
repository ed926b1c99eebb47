/*
 * Methods a CefSharp browser page calls into. They build service addresses from system config, run
 * paged lookups, and keep a callback registry. The paged lookups call MyHttpTransport
 * synchronously and pass its raw JSON to the page's callback. The registry needs
 * Register_getfieldvalue before SendFieldValue, which otherwise does nothing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace HttpTransport
{
    public class VueCommonFunction
    {
        public class UrlConfig {
            public string serverUrl { get; set; }
            public string wscUrl { get; set; }
            public string monitorUrl { get; set; }
        }

        /// <summary>
        /// 获取服务地址端口
        /// </summary>
        public VueCommonFunction.UrlConfig GetServerUrl()
        {
            var systemConfig = common.ToolsSystemConfig.GetConfig(null);
            return new VueCommonFunction.UrlConfig() {
                serverUrl = "http://" + systemConfig.ServerConfig.ServerIP + ":" + systemConfig.ServerConfig.ServerPort,
                wscUrl = "http://" + systemConfig.WscConfig.WcsIP + ":" + systemConfig.WscConfig.WcsPort,
                monitorUrl = "http://" + systemConfig.MonitorConfig.MonitorIP + ":" + systemConfig.MonitorConfig.MonitorPort
            };
        }

        /// <summary>
        /// 获取线路信息
        /// </summary>
        public void getLineListByPage(int pageSize, int current, string filter, CefSharp.IJavascriptCallback callback)
        {
            MyHttpTransport myHttpTransport = new MyHttpTransport();
            // Trim runs before the try block, so a null filter throws here and the exception
            // reaches the caller without being logged.
            string Json = myHttpTransport.GetLineListByPage(pageSize, current, filter.Trim());
            // When the transport returns null, the callback is never invoked and the page receives
            // no reply.
            if (Json != null)
            {
                try
                {
                    if (callback != null)
                    {
                        // ExecuteAsync is not awaited, so the catch only sees exceptions thrown
                        // while starting the call.
                        callback.ExecuteAsync(Json);
                    }
                }
                catch (Exception ex)
                {
                    common.LogHelper.WriteLog("获取线路错误，函数名【getLineListByPage】，异常详情: " + ex.ToString(), "");
                }
            }

        }

        public void GetOrgCodeListByPage(int pageSize, int current, string filter, CefSharp.IJavascriptCallback callback)
        {
            MyHttpTransport myHttpTransport = new MyHttpTransport();
            // Follows the same pattern as the line lookup, including the null filter and null JSON
            // cases.
            string Json = myHttpTransport.GetOrgCodeListByPage(pageSize, current, filter.Trim());
            if (Json != null)
            {
                try
                {
                    if (callback != null)
                    {
                        callback.ExecuteAsync(Json);
                    }
                }
                catch (Exception ex)
                {
                    common.LogHelper.WriteLog("【揽收】获取目的网点错误，函数名【GetOrgCodeListByPage】，异常详情: " + ex.ToString(), "");
                }
            }
            
        }

        /// <summary>
        /// There is a single fixed key, so registering again replaces the earlier callback.
        /// </summary>
        public Dictionary<string, CefSharp.IJavascriptCallback> callbackdic = new Dictionary<string, CefSharp.IJavascriptCallback>();
        /// <summary>
        /// 设置欠件处理反馈
        /// </summary>
        public void Register_getfieldvalue(CefSharp.IJavascriptCallback callback)
        {
            callbackdic["getfieldvaluecallback"] = callback;
        }
        /// <summary>
        /// 反馈选中结果
        /// </summary>
        public void SendFieldValue(string arg2)
        {
            if (callbackdic.ContainsKey("getfieldvaluecallback"))
            {
                // arg2 must parse as an int, e.g. "3" passes 3; non-numeric text throws
                // FormatException, which is not caught here.
                callbackdic["getfieldvaluecallback"].ExecuteAsync(int.Parse(arg2));
            }
        }
    }
}
