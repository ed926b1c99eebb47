namespace MyWebSocket
{
    /// <summary>
    /// 一个摆臂的状态
    /// </summary>
    public class ArmDetailInfo
    {
    }
}
