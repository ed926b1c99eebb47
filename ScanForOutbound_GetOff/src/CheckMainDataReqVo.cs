using common;


namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// 运单信息上传-请求模型
    /// </summary>
    public class CheckMainDataReqVo
    {
        /// <summary>
        /// 车签号
        /// </summary>
        [LogMethod]
        public string CarSignNum { get; set; }

        /// <summary>
        /// 接收类型  02-交接操作  03-接包操作   04-装车操作   05-确认返单操作
        /// </summary>
        [LogMethod]
        public string RecvType { get; set; }

        /// <summary>
        /// 是否涉及操作区
        /// </summary>
        [LogMethod]
        public bool HasOperation { get; set; }

        /// <summary>
        /// 操作区
        /// </summary>
        [LogMethod]
        public string OperationArea { get; set; }
    }
}
