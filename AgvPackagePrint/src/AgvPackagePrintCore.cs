/*
 * Connects a web page hosted in a NorrarelWebView with a WCS that is reached through a TCP send
 * delegate, for AGV package label printing. CallAgvRobot handles scan data and UploadPrintRet
 * handles print results; each turns page JSON into a message with an mty code and hands it to the
 * delegate registered through SetSendWcsTcpMessageAction. Messages from the WCS enter through
 * RecvWcsTcpMessageAction. An 8223 push is renamed to the page's field names, broadcast to every
 * WebSocket client on port 40890, and answered with 8224. setParam should run before a scan,
 * because the 8218 message reads the organisation fields it copies.
 */
using System;
using System.Linq;
using HttpTransport;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorrarelWebViewFramework;
using MyTcpSocket;
using WebSocketSharp.Server;
using WebSocketSharp;
using common;
using Global;

namespace AgvPackagePrint
{
    /// <summary>
    /// One instance per form. It owns the WebSocket server and holds the login and device values
    /// that setParam copies in.
    /// </summary>
    public class AgvPackagePrintCore
    {
        MyHttpTransport myHttpTransport = new MyHttpTransport();

        /// <summary>
        /// ScanInfoNoticeWcs reads only orgCode and orgName from this copy; it takes the user code
        /// and name from GlobalConfig.LoginInfoData instead.
        /// </summary>
        private LoginData_Return m_stLoginReturn;

        public string m_strMacAndIp = "";
        public string m_strMac = "";
        public string m_strIp = "";

        private readonly Form_AgvPackagePrint form_AgvPackagePrint;
        private readonly NorrarelWebView norrarelWebView;
        private HKSocket HKSocket;

        /// <summary>
        /// Copies the four login fields one by one rather than keeping the caller's value, and
        /// always returns true. The form's setParam calls it.
        /// </summary>
        internal bool setParam(LoginData_Return stLoginReturn, string strMacAndIp, string strMac, string strIp)
        {
            m_strMacAndIp = strMacAndIp;
            m_strMac = strMac;
            m_strIp = strIp;

            //登录返回详细信息
            m_stLoginReturn.orgCode = stLoginReturn.orgCode;
            m_stLoginReturn.orgName = stLoginReturn.orgName;
            m_stLoginReturn.userCode = stLoginReturn.userCode;
            m_stLoginReturn.employeeName = stLoginReturn.employeeName;

            return true;
        }

        /// <summary>
        /// The WebSocket server starts on every local interface before the constructor returns, so
        /// creating a core opens port 40890; a second core in the same process would try to bind
        /// the same port.
        /// </summary>
        public AgvPackagePrintCore(NorrarelWebView _norrarelWebView, Form_AgvPackagePrint _form_AgvPackagePrint)
        {
            norrarelWebView = _norrarelWebView;
            form_AgvPackagePrint = _form_AgvPackagePrint;

            //开启websocket服务
            int port = 40890;
            webSocketServer = new WebSocketServer(System.Net.IPAddress.Any, port);
            // Each connection at path / gets an AgvPackagePrintBehavior session.
            // RecvWcsTcpMessageAction broadcasts through the "/" key, so the two path strings must
            // match.
            webSocketServer.AddWebSocketService<AgvPackagePrintBehavior>("/");
            webSocketServer.Start();
            LogHelper.PrintWriteLog("开启" + port + "端口WebSocket监听...");

            HKSocket = MyTcpSocket.HKSocket.GetHKSocket();
        }

        /// <summary>
        /// 前台扫码调用扫描方法
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        public string CallAgvRobot(string jsonStr)
        {
            string fnRet = "";
            string strxinPianNo = "";
            string strhuoJiaNo = "";
            string strlocationCode = "";

            try
            {
                JObject oMsg = JObject.Parse(jsonStr);
                if (oMsg.ContainsKey("xinPianNo"))
                {
                    strxinPianNo = oMsg["xinPianNo"].ToString();
                }
                if (oMsg.ContainsKey("huoJiaNo"))
                {
                    strhuoJiaNo = oMsg["huoJiaNo"].ToString();
                }
                if (oMsg.ContainsKey("locationCode"))
                {
                    strlocationCode = oMsg["locationCode"].ToString();
                }

                ScanInfoNoticeWcs(strhuoJiaNo, strxinPianNo, strlocationCode);

                return fnRet;
            }
            catch (Exception ex)
            {
                return fnRet;
            }
        }

        /// <summary>
        /// Reports a print result to the WCS as mty 8226, mapping huoJiaNo to shelfNo and xinPianNo
        /// to chipNo. A key absent from the page JSON becomes a null value in the message rather
        /// than an error; parse and send failures are only logged.
        /// </summary>
        public void UploadPrintRet(string jsonStr)
        {
            try
            {
                //解析json数据
                JObject deliverJObj = JObject.Parse(jsonStr);
                JObject oMsg = new JObject
                {
                    {"mty","8226" },
                    {"createTime",DateTime.Now.ToStringByDateTimeFFF() },
                    {"shelfNo",(string)deliverJObj["huoJiaNo"] },
                    {"chipNo",(string)deliverJObj["xinPianNo"] },
                    {"locationCode",(string)deliverJObj["locationCode"] },
                    {"firstCode",(string)deliverJObj["firstCode"] },
                    {"deviceMac",GlobalConfig.LocalMac },
                    {"latticeNo",(string)deliverJObj["latticeNo"] },
                    {"packageNo",(string)deliverJObj["packageNo"] },
                    {"destOrgCode",(string)deliverJObj["destOrgCode"] },
                    {"printStatus",(string)deliverJObj["printStatus"] },
                    {"printMsg",(string)deliverJObj["printMsg"]}
                };
                // TickCount counts milliseconds, so the logged time covers only the synchronous
                // part of the delegate call.
                int nStartTime = Environment.TickCount;
                sendWcsTcpMessageAction?.Invoke(oMsg);
                LogHelper.WriteLog(string.Format("回复格口推送报文,耗时{0}毫秒", Environment.TickCount - nStartTime), "");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("AGV包签打印结果上报异常，函数名【UploadPrintRet】，异常详情: " + ex.ToString(), "");
            }
        }

        /// <summary>
        /// The form sets this through SetSendWcsTcpMessageAction. While it is null, the ?. calls
        /// below skip the send but still write their log lines.
        /// </summary>
        private Action<object> sendWcsTcpMessageAction;

        public void SetSendWcsTcpMessageAction(Action<object> action)
        {
            sendWcsTcpMessageAction = action;
        }

        /// <summary>
        /// Sends scan data to the WCS as mty 8218 only when GlobalConfig.IsCommunicateWithWcsForTcp
        /// is true; otherwise it returns without sending or logging.
        /// </summary>
        public void ScanInfoNoticeWcs(string huoJiaNo, string xinPianNo, string locationCode)
        {
            try
            {
                if (!GlobalConfig.IsCommunicateWithWcsForTcp)
                {
                    return;
                }
                string strTime = DateTime.Now.ToStringByDateTimeFFF();
                JObject oMsg = new JObject
                {
                    {"mty","8218" },
                    {"createTime",strTime },
                    {"createUserCode",GlobalConfig.LoginInfoData.userCode },
                    {"createUserName",GlobalConfig.LoginInfoData.employeeName },
                    {"createOrgCode",m_stLoginReturn.orgCode },
                    {"createOrgName",m_stLoginReturn.orgName },
                    {"channel","CV-PC" },
                    {"deviceMac",GlobalConfig.LocalMac },
                    {"deviceIp",GlobalConfig.LocalIPv4 },
                    {"deviceNo","" },
                    {"shelfNo",huoJiaNo },
                    {"locationCode",locationCode},
                    {"chipNo",xinPianNo },
                };
                int nStartTime = Environment.TickCount;
                sendWcsTcpMessageAction?.Invoke(oMsg);
                LogHelper.WriteLog(string.Format("扫码(tcp方式)发送至WCS成功,芯片号:{0},货架号:{1},耗时{2}毫秒", xinPianNo, huoJiaNo, Environment.TickCount - nStartTime), "");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("AGV包签打印界面发送单号和重量至WCS时异常，函数名【ScanInfoNoticeWcs】，异常详情: " + ex.ToString(), "");
            }
        }

        public void RecvWcsTcpMessageAction(JObject data)
        {
            LogHelper.WriteLog("收到数据:" + data.ToString(), "");

            try
            {
                string mty = "";

                // A message with a code key is treated as wrapped, with its mty under data;
                // otherwise mty sits at the top level. A message with neither form throws here and
                // ends in the catch log.
                if (data.ContainsKey("code"))
                {
                    mty = data["data"]["mty"].ToString();
                }
                else
                {
                    mty = data["mty"].ToString();
                }

                // Only 8219 and 8223 are matched; any other mty is logged on arrival and otherwise
                // ignored.
                if (mty == "8219")
                {//AGV包裹查询
                    string strmsg = data["msg"].ToString();
                }
                else if (mty == "8223")
                {//AGV下载包裹信息
                    // The WCS names (shelfNo, chipNo) are renamed to the page's names (huoJiaNo,
                    // xinPianNo); ResponseFor8223 and UploadPrintRet map them back, so the three
                    // places must change together.
                    // A wrapped message carries the fields under "data", beside its mty.
                    JToken body = data.ContainsKey("code") ? data["data"] : data;
                    // ?. together with Value<string> yields null for an absent field instead of
                    // throwing, so a partial push still reaches the page and is still answered.
                    string strhuoJiaNo = body["shelfNo"]?.Value<string>();
                    string strxinPianNo = body["chipNo"]?.Value<string>();
                    string strlatticeNo = body["latticeNo"]?.Value<string>();
                    string strfirstCode = body["firstCode"]?.Value<string>();
                    string strlocationCode = body["locationCode"]?.Value<string>();
                    string strdeviceName = body["deviceName"]?.Value<string>();
                    string strcreateTime = body["createTime"]?.Value<string>();
                    string strbindLatticeNoTime = body["bindLatticeNoTime"]?.Value<string>();
                    string stragvNo = body["agvNo"]?.Value<string>();
                    JObject dataObj = new JObject
                    {
                        { "huoJiaNo",strhuoJiaNo},
                        { "xinPianNo",strxinPianNo},
                        { "latticeNo",strlatticeNo},
                        { "firstCode",strfirstCode},
                        { "locationCode",strlocationCode},
                        { "deviceName",strdeviceName},
                        { "createTime",strcreateTime},
                        { "bindLatticeNoTime",strbindLatticeNoTime},
                        { "agvNo",stragvNo},
                    };
                    JObject pageArray = new JObject()
                    {
                        { "ActionName","AgvPackagePrint" },
                        { "Parameter",dataObj}
                    };
                    // Runs before the reply. If Broadcast throws, control jumps to the catch below
                    // and no 8224 reply is sent.
                    webSocketServer.WebSocketServices["/"].Sessions.Broadcast(JsonConvert.SerializeObject(pageArray));

                    ResponseFor8223(dataObj);//回复AGV格口推送信息
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("AGV包签打印处理WCS消息时异常，函数名【RecvWcsTcpMessageAction】，异常详情: " + ex.ToString(), "");
            }
        }

        /// <summary>
        /// Acknowledges an 8223 push with mty 8224. It reads the page-side names from the object
        /// built in RecvWcsTcpMessageAction and turns them back into WCS names. Its own failures
        /// are logged and do not reach the caller.
        /// </summary>
        public void ResponseFor8223(JObject param)
        {
            try
            {
                JObject oMsg = new JObject {
                    {"mty","8224" },
                    {"createTime",DateTime.Now.ToStringByDateTimeFFF() },
                    {"shelfNo",(string)param["huoJiaNo"] },
                    {"chipNo",(string)param["xinPianNo"] },
                    {"locationCode",(string)param["locationCode"] },
                    {"firstCode",(string)param["firstCode"] },
                    {"deviceMac",GlobalConfig.LocalMac },
                    {"latticeNo",(string)param["latticeNo"] }
                };

                int nStartTime = Environment.TickCount;
                sendWcsTcpMessageAction?.Invoke(oMsg);
                LogHelper.WriteLog(string.Format("回复格口推送报文,耗时{0}毫秒", Environment.TickCount - nStartTime), "");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("AGV包签回复格口推送报文异常，函数名【ResponseFor8223】，异常详情: " + ex.ToString(), "");
            }
        }

        WebSocketServer webSocketServer;

        /// <summary>
        /// websocket实现类
        /// </summary>
        public class AgvPackagePrintBehavior : WebSocketBehavior
        {
            public AgvPackagePrintBehavior()
            {
            }
        }
    }
}
