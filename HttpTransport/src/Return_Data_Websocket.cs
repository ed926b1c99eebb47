namespace HttpTransport
{
    /// <summary>
    /// 网关 WebSocket 返回的上传结果
    /// </summary>
    public struct Return_Data_Websocket
    {
        public string wayBillNo;

        public string message;
    }
}
