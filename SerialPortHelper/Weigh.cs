/*
 * Reads a weight from a scale over a serial port, using the port name and baud rate in
 * GlobalConfig.WeighConfig, and opens and closes the port on each call. GetStableWeight parses
 * each received line as an invariant-culture number and returns the first value that arrives three
 * times in a row. It returns -1 when no value settles within five seconds or a read times out. It
 * returns -3 on any other failure, which it logs together with the given code.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using Global;

namespace SerialPortHelper
{
    /// <summary>
    /// 电子秤：串口（GlobalConfig.WeighConfig 的 PortName/BaudRate）每行发送一个重量读数（kg）
    /// </summary>
    public static class Weigh
    {
        /// <summary>
        /// 连续 3 个相同读数为稳定重量；5 秒内不稳定返回 -1，串口错误返回 -3
        /// </summary>
        public static double GetStableWeight(string code)
        {
            try
            {
                using (var port = new SerialPort(GlobalConfig.WeighConfig.PortName, GlobalConfig.WeighConfig.BaudRate))
                {
                    port.ReadTimeout = 5000;
                    port.Open();
                    DateTime end = DateTime.Now.AddSeconds(5);
                    double last = double.NaN;
                    int same = 0;
                    while (DateTime.Now < end)
                    {
                        double value;
                        // Lines that don't parse are skipped without resetting the run count, so
                        // noise between equal readings doesn't break a run.
                        if (!double.TryParse(port.ReadLine().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        {
                            continue;
                        }
                        // last starts as NaN, which never compares equal, so the first reading
                        // starts a run of 1. For the readings 1.2, 1.2, 1.3, 1.3, 1.3 the counts
                        // are 1, 2, 1, 2, 3, and the method returns 1.3.
                        same = value == last ? same + 1 : 1;
                        last = value;
                        if (same >= 3)
                        {
                            return value;
                        }
                    }
                    return -1;
                }
            }
            catch (TimeoutException)
            {
                return -1;
            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog($"称重失败 {code}：{ex.Message}");
                return -3;
            }
        }
    }
}
