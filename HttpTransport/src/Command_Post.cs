/*
 * Plain data holder: a mac string, a data string and an integer forceSign.
 */
namespace HttpTransport
{
    /// <summary>
    /// 发给计划管理通道的命令
    /// </summary>
    public class Command_Post
    {
        public string mac;
        public string data;
        public int forceSign;
    }
}
