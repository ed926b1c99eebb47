/*
 * Serial scale settings; GlobalConfig defaults BaudRate to 9600 and On to false.
 */
namespace Global
{
    /// <summary>
    /// 称重设备配置
    /// </summary>
    public class WeighConfig
    {
        public bool On { get; set; }
        public string PortName { get; set; }
        public int BaudRate { get; set; }
    }
}
