namespace HttpTransport
{
    /// <summary>
    /// 网关 WebSocket 返回的格口
    /// </summary>
    public class Return_Port_Websocket
    {
        public Return_Port_Websocket_Data data = new Return_Port_Websocket_Data();
    }
}
