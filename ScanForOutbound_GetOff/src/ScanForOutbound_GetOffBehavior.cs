/*
 * Declares the JSON shape of a vehicle record, a few in-memory value holders, and two WebSocket
 * behaviors for the outbound scan and unloading connections. The data classes have no methods of
 * their own. The two behaviors share no state: each sends a message when a client connects and
 * does nothing with messages it receives.
 */
using Newtonsoft.Json;
using WebSocketSharp;
using WebSocketSharp.Server;
using log4net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using ScanForOutbound_GetOff.Vo;
using common;
using NORRAREL.Automation.Model;
using Camera;
using System.Runtime.Serialization.Json;
using Global;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.DAL;
using NORRAREL.Automation.AcceptData;
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;

namespace ScanForOutbound_GetOff
{
    #region 对外的网络数据包装类

    namespace Vo
    {
        /// <summary>
        /// JsonProperty maps each property to a camelCase JSON key, so renaming a C# property keeps
        /// the wire format, but editing an attribute string changes it. TareWeight is a double, so
        /// a fractional JSON number keeps its fraction. The CA1056 analyzer warning is suppressed
        /// for this class.
        /// </summary>
        [SuppressMessage("Design", "CA1056:URI 属性不应为字符串", Justification = "<挂起>")]
        public class CarResponse
        {
            /// <summary>
            /// 始发网点部门code
            /// </summary>
            [JsonProperty("sourceOrgCode")]
            public string SourceOrgCode { get; set; }
            /// <summary>
            /// 始发营业部名称
            /// </summary>
            [JsonProperty("sourceOrgCodeName")]
            public string SourceOrgCodeName { get; set; }
            /// <summary>
            /// 线路编码
            /// </summary>
            [JsonProperty("lineCode")]
            public string LineCode { get; set; }
            /// <summary>
            /// 线路名称
            /// </summary>
            [JsonProperty("lineName")]
            public string LineName { get; set; }
            /// <summary>
            /// 车牌号
            /// </summary>
            [JsonProperty("carNumber")]
            public string CarNumber { get; set; }
            /// <summary>
            /// 车牌号扩展
            /// </summary>
            [JsonProperty("carNumberExtend")]
            public string CarNumberExtend { get; set; }
            /// <summary>
            /// 车辆皮重
            /// </summary>
            [JsonProperty("tareWeight")]
            public double TareWeight { get; set; }
        }

        #endregion

        #region 内存模型类
        /// <summary>
        /// Input has an internal setter, so only code in this assembly can assign it, while any
        /// caller can read it.
        /// </summary>
        public class NewestCheckWantedValidateContent
        {
            /// <summary>
            /// 输入参数
            /// </summary>
            public NewestCheckWantedInput Input { get; internal set; }
        }

        /// <summary>
        /// StartTime is held as an int, unlike the long time fields in OneProcessStatus, and it is
        /// also assignable only inside the assembly.
        /// </summary>
        public class NewestCheckWantedInput
        {
            /// <summary>
            /// 开始时间
            /// </summary>
            public int StartTime { get; internal set; }
        }

        /// <summary>
        /// Readers must cast weight to its actual type before using it, because it is typed as
        /// object. num defaults to zero.
        /// </summary>
        public class InsertDataToListFun
        {
            /// <summary>
            /// Items stays null until it is assigned, because no list is created here.
            /// </summary>
            public List<QueueGetOffEntity> Items { set; get; }
            public object weight { set; get; }
            public int num { set; get; }
        }

        /// <summary>
        /// 单个流程状态
        /// </summary>
        public class OneProcessStatus
        {
            /// <summary>
            /// These are public fields rather than properties, so code can change them directly or
            /// pass them by ref. The time fields are long, while the tick counts are int.
            /// </summary>
            public long pullBatStartTime;
            /// <summary>
            /// 开始位置标识
            /// </summary>
            public bool startPos;
            /// <summary>
            /// 关闭时间
            /// </summary>
            public long stopTime;
            /// <summary>
            /// 异常数
            /// </summary>
            public int exception;
            /// <summary>
            /// expException is a second int counter beside exception, and both start at zero.
            /// </summary>
            public int expException;
            /// <summary>
            /// 结束标识
            /// </summary>
            public bool isEnd;
            /// <summary>
            /// 开始标识
            /// </summary>
            public bool isStart;
            /// <summary>
            /// 空闲标识
            /// </summary>
            public bool isIdle;
            /// <summary>
            /// 触发id
            /// </summary>
            public string triggerId;
            /// <summary>
            /// 开始计数
            /// </summary>
            public int startTickCount;
            /// <summary>
            /// 结束计数
            /// </summary>
            public int stopTickCount;
        }

        #endregion

        /// <summary>
        /// 外发扫描与下货的websocket连接处理
        /// </summary>
        public class ScanForOutbound_GetOffBehavior : WebSocketBehavior
        {
            /// <summary>
            /// 开启连接时发送消息
            /// </summary>
            protected override void OnOpen()
            {
                // This runs right after the handshake and before any OnMessage call, so each
                // connection gets exactly one message on open.
                Send("");
            }

            /// <summary>
            /// Messages from the client are not read or answered.
            /// </summary>
            protected override void OnMessage(MessageEventArgs e)
            {
            }
        }
        /// <summary>
        /// 外发扫描与下货的websocket连接推送信息
        /// </summary>
        public class ScanForOutboundGetOffMsgBehavior : WebSocketBehavior
        {
            /// <summary>
            /// 开启连接时发送消息
            /// </summary>
            protected override void OnOpen()
            {
                // The on-open send matches the other behavior, since the two classes differ only
                // in name.
                Send("");
            }

            /// <summary>
            /// As in the other behavior, incoming messages are ignored.
            /// </summary>
            protected override void OnMessage(MessageEventArgs e)
            {
            }
        }
    }
}
