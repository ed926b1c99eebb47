/*
 * Fills a combo box with serial port names.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace common
{
    public static class Utils
    {
        /// <summary>
        /// 把本机实际存在的串口和配置中的串口加入下拉框（已有的不重复加入）
        /// </summary>
        public static void EnumRealCom(ComboBox comboBox, string configured)
        {
            // Adds the machine's ports and then the configured name, skipping empty names and
            // names already listed. On an empty box, ports COM1 and COM3 with COM5 configured give
            // COM1, COM3, COM5.
            foreach (var name in SerialPort.GetPortNames().Append(configured).Where(n => !string.IsNullOrEmpty(n) && !comboBox.Items.Contains(n)))
            {
                comboBox.Items.Add(name);
            }
        }
    }
}
