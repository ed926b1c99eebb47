/*
 * Builds the byte frames sent to swing-arm units over TCP. Build turns a barcode and an exit
 * number into one frame: start bytes 0x0A 0x0B, a length byte, frame type, instruction ID, command
 * byte, the barcode, the exit number, and 0x0D 0x0A at the end. It also logs the frame as hex on a
 * background task. BuildTest returns a fixed frame with a different layout.
 */
using common;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TorviVan
{
    /// <summary>
    /// 摆臂协议
    /// </summary>
    public class SwingArmProtocolService
    {
        /// <summary>
        /// Values are set explicitly from 1, so default(DeviceMachine), which is 0, matches no
        /// named member.
        /// </summary>
        public enum DeviceMachine
        {
            Left = 1,
            /// <summary>
            /// 下车
            /// </summary>
            Right = 2,
        }

        /// <summary>
        /// Returns the same fixed byte sequence on every call, as a new array each time; it reads
        /// no input and does not begin with the 0x0A 0x0B start bytes that Build writes.
        /// </summary>
        public static byte[] BuildTest()
        {
            var bytes = new List<byte>()
            { 0x15, //消息长度
                    0x1, //柜体序号
                    0x2, //摆臂机序号
                    0x1, //指令类型，扫描指令
                    0x1, //指令长度
                    0x0D, //[CR&LF] Receive传入指令，CR为停止标志；Send发送结束标志，CR
                    0x31,
                   0x32,
                   0x33,
                   0x34,
                   0x35,
                   0x36,
                   0x37,
                   0x38,
                   0x39,
                   0x30,
                   0x31,
                   0x32,
                   0x33,
                   0x7C,  //|

                    0x5, //路口  ,//返回数据最后一位是检验和,对最后一位直到前边为止的字符求加法校验和
            1, // 路口
            };
            return bytes.ToArray();
        }

        /// <summary>
        /// 摆臂发送
        /// </summary>
        /// <param name="order">条码</param>
        /// <param name="portNo">路口</param>
        public static byte[] Build(string order, int portNo)
        {
            // Null or empty barcodes are rejected before any byte is written, so no frame is
            // produced with a barcode length of zero.
            if (string.IsNullOrEmpty(order))
            {
                throw new Exception("条码为空");
            }
            var bytes = new List<byte>()
            {
               0x0A, //起始符1
               0x0B, //起始符2
               0x00, //文件长度1  //文件大小规定最大为10个字节，当文件较大时需要拆分文件，以受领控制码 (P、Q、R)进行结尾标识
            };

            //文件长度2
            var index = 9 + order.Length;
            // Convert.ToByte parses the decimal text of the sum, so a barcode longer than 246
            // characters pushes it past 255 and throws OverflowException. Example: barcode "ABC"
            // with exit 5 gives 0A 0B 00 0C 03 01 63 01 03 41 42 43 7C 05 0D 0A, where 0x0C (12)
            // counts every byte after the two length bytes.
            bytes.Add(Convert.ToByte(index.ToString()));

            //帧类型
            bytes.Add(0x03);

            //指令ID
            bytes.Add(0x01);//指令ID  若自控命令未被回答则不向DLMS发送，由摆臂机控制自己发送此信息；命令回答时ID与他控指令ID一致

            //分拣请求指令
            var b3 = (byte)0x63;
            // The command byte lands at offset 6 of the frame, the offset
            // SwingArmServer.MainCmdPos reads in received frames.
            bytes.Add(b3);

            bytes.Add(0x01);

            //QR码数据信息 条码长度
            var len = order.Length;
            // Like the other Convert.ToByte calls here, this throws for values outside 0 to 255.
            bytes.Add(Convert.ToByte(len.ToString()));

            //条码
            bytes.AddRange(System.Text.Encoding.Default.GetBytes(order));
            //路口指令
            bytes.Add(0x7C);//路口指令 |
            // The exit number also goes through its decimal text, so portNo must lie in 0 to 255;
            // negative or larger values throw.
            bytes.Add(Convert.ToByte(portNo.ToString()));
            bytes.Add(0x0D);//CR结尾
            bytes.Add(0x0A);//LF结尾

            // The log runs on a thread-pool task that is not awaited, so the frame is returned
            // without waiting for it, and an exception inside the task never reaches the caller.
            _ = Task.Run(() =>
              {
                  var result = string.Empty;
                  for (var i = 0; i < bytes.Count; i++)
                  {
                      result += $"{bytes[i]:X2}_";
                  }

                  LogHelper.SerialPortInfo.LogDebug("发送摆臂数据为:" + result);
              });

            return bytes.ToArray();
        }
    }
}
