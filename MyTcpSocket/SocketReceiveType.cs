namespace MyTcpSocket
{
    /// <summary>
    /// 小机通知类型
    /// </summary>
    public enum SocketReceiveType
    {
        公共重量称取通知
    }
}
