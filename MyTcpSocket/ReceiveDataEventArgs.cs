/*
 * Event payload holding a ReceiveDataType and its JObject, both set once in the constructor.
 */
using System;
using BizEntity;
using Newtonsoft.Json.Linq;

namespace MyTcpSocket
{
    /// <summary>
    /// 小机/称重设备上报的一条数据：类型与 JSON 内容
    /// </summary>
    public class ReceiveDataEventArgs : EventArgs
    {
        public ReceiveDataEventArgs(ReceiveDataType receiveDataType, JObject receiveData)
        {
            ReceiveDataType = receiveDataType;
            ReceiveData = receiveData;
        }

        public ReceiveDataType ReceiveDataType { get; }

        /// <summary>
        /// The enum member's name as text.
        /// </summary>
        public string ReceiveDataDescription => ReceiveDataType.ToString();

        public JObject ReceiveData { get; }

        /// <summary>
        /// JsonData and JsonObj are aliases that return the very same ReceiveData object, so
        /// changes through one show in all.
        /// </summary>
        public JObject JsonData => ReceiveData;

        public JObject JsonObj => ReceiveData;
    }
}
