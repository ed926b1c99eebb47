using System;

namespace DalreNo
{
    /// <summary>
    /// Common surface for reader adapters; TagsReport passes one tag code per call.
    /// </summary>
    public interface IRfidClient
    {
        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        bool Connect(string ip);

        /// <summary>
        /// 关闭连接
        /// </summary>
        void Close();
        

        /// <summary>
        /// 接收标签信息的事件
        /// </summary>
        event Action<string> TagsReport;

        /// <summary>
        /// 读写器的厂商品牌
        /// </summary>
        string Brand { get; }

        /// <summary>
        /// 读写器的标题
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Returns whether the latest connection attempt succeeded.
        /// </summary>
        bool IsOpen();
    }
}
