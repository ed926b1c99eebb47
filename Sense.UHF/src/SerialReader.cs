/*
 * Drives an EPC Gen2 UHF reader over a SerialTransport, mostly by request and reply. A command is
 * built in a Message as a length slot, a lead byte, a command code and parameters; SendMessage
 * fills in the length and appends a CRC-16, and ReceiveMessage reads the reply into the same
 * Message and rejects it unless its CRC checks to zero. Connect opens the transport and reads the
 * model code into module, which many commands consult to refuse features or to size antenna data,
 * while the cached readmode makes many commands throw when the reader is in real-time mode. Tags
 * are raised through OnTagRead, either from the Inventry loops or from a background thread that
 * RealTimeReadStart runs while isReal is set. GPIO traffic uses a second TCP link on port 8091
 * without a CRC, and its own listener thread raises OnReadGpio.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Net.Sockets;

namespace Sense.UHF
{
    public class SerialReader : SReader
    {
        /// <summary>
        /// Serves both as the serial port name (through UriPathToCom) and as the address given to
        /// the GPIO TCP transport in gpio_init.
        /// </summary>
        private string _readerUri;
        /// <summary>
        /// Set by the constructor and set to null by ShutDown; all command and reply traffic except
        /// GPIO goes through it.
        /// </summary>
        private SerialTransport _serialPort = null;
        /// <summary>
        /// Second link, used only by SetGPO and the GPI listener. gpio_init creates it on demand,
        /// and SetGPO closes it again when no listener thread is reading it.
        /// </summary>
        private SerialTransportTCP transportTCP = null;      
        /// <summary>
        /// Applied only when Connect opens the port; changing it does not affect a port that is
        /// already open.
        /// </summary>
        private int currentBaudRate = 115200; // 创建的时候传入，保存tag
        
        /// <summary>
        /// Milliseconds; used as the write and read timeout of the serial transport and as the
        /// write timeout of the GPIO link.
        /// </summary>
        private int timeout = 2000;
        /// <summary>
        /// Cached reader mode: 1 means real-time mode, in which many commands throw before sending.
        /// SetReadMode, GetReadMode and GetRealTimeParam refresh it.
        /// </summary>
        private int readmode = 0;
        /// <summary>
        /// Loop flag of the real-time listener thread RealStart; RealTimeReadStop and ShutDown
        /// clear it to end that thread.
        /// </summary>
        private bool isReal = false;
      
        /// <summary>
        /// Thread running Recive for GPI input. SetGPO also checks it to decide whether to keep the
        /// TCP link open, and Recive sets it to null when it ends.
        /// </summary>
        private Thread gpio_thread = null;
        
      
        /// <summary>
        /// Non-null from RealTimeReadStart until RealTimeReadStop, so a second start while it is
        /// set does nothing.
        /// </summary>
        private Thread real_thread = null;
        /// <summary>
        /// Model code copied from ReaderInfo.Type during Connect and compared with ReaderModel
        /// values; it stays 0 until a Connect succeeds.
        /// </summary>
        private int module = 0;
        /// <summary>
        /// Loop flag of Recive; Gpi_Listeners_stop clears it, and Recive clears it itself on any
        /// exception.
        /// </summary>
        private bool isGpi = false;
        /// <summary>
        /// Starting value and reflected polynomial of the CRC-16 that calcCrc applies to frames in
        /// both directions.
        /// </summary>
        private ushort preset = 0xFFFF;
        private ushort polynomial = 0x8408;

        /// <summary>
        /// Only stores its arguments; nothing is opened until Connect. The transport must be
        /// non-null, because Connect reads its IsOpen first.
        /// </summary>
        public SerialReader(string uri,SerialTransport st)
        {
            _readerUri = uri;
            _serialPort = st;
        }
        
        /// <summary>
        /// Strips the leading slash of a path that starts with /COM in any letter case and keeps
        /// the rest as written. So /com4 becomes com4, while COM4 or /dev/ttyS0 pass through
        /// unchanged.
        /// </summary>
        private static string UriPathToCom(string uriPath)
        {
            if (uriPath.ToUpper().StartsWith("/COM"))
                return uriPath.Substring(1);
            else
                return uriPath;
        }
        /// <summary>
        /// HRESULT that ReceiveMessage reports as TimeoutException; any other exception caught
        /// there is thrown on.
        /// </summary>
        private const uint ErrorCodeSocketIOException = 0x80131620;

        //初始化GPIO
        private void gpio_init()
        {
            // Replaces any earlier GPIO link with a new connection to the same URI on TCP port
            // 8091. The 6000 ms read timeout is separate from the command timeout and bounds each
            // 7-byte wait in Recive.
            if (transportTCP != null) transportTCP.Shutdown();
            transportTCP = new SerialTransportTCP(_readerUri);
            transportTCP.TcpPort = 8091;
            transportTCP.open();
            transportTCP.WriteTimeout = timeout;
            transportTCP.ReadTimeout = 6000;
        }
        

        /// <summary>
        /// Opens the transport once and learns the reader model. If the port is already open, only
        /// a log line is written and module keeps its earlier value. Otherwise the name, baud rate
        /// and TCP port 8090 are set before open and the timeouts after it, and pending input is
        /// flushed before GetReaderInfo sends its first request.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void Connect()
        {
            try
            {
                if (_serialPort.IsOpen)
                {
                    OnLog("Serial port " + _serialPort.PortName + " already open");
                }
                else
                {
                    _serialPort.PortName = UriPathToCom(_readerUri);
                    _serialPort.BaudRate = currentBaudRate;
                    _serialPort.TcpPort = 8090;                    
                    _serialPort.open();
                    _serialPort.WriteTimeout = timeout;
                    _serialPort.ReadTimeout = timeout;
                    _serialPort.Flush();
                 
                    //读取设备信息
                    ReaderInfo r = GetReaderInfo();
                    // Every model check in this class reads module, so if anything above throws,
                    // module keeps its previous value and the catch below closes the port.
                    module = r.Type;


                }
                    

            }
            catch (System.Exception ex)
            {
                // Any failure is rethrown as ReaderCommException carrying only the original
                // message. The inner exception and stack are not kept. A port opened before the
                // failure is closed, so the next Connect opens it and reads the model again.
                _serialPort?.Shutdown();
                throw new ReaderCommException(ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void ShutDown()
        {
            // Tears down in order: handlers, the real-time flag, the GPI thread, then both
            // transports. The GPI thread is aborted and waited for before transportTCP is closed,
            // so Recive is no longer reading that link when it shuts. _serialPort is set to null
            // and not recreated, so a later Connect on this instance fails on the null port.
            handlerRemove();               
            // The real-time listener ends with the transport it reads from.
            isReal = false;
            //gpio
            if (gpio_thread != null)
            {
                // Abort interrupts Recive even while it blocks in ReceiveBytes; the loop below
                // then polls the thread state until it has ended.
                gpio_thread.Abort();
                // Busy-waits in 100 ms steps until the aborted thread has ended.
                while ((gpio_thread.ThreadState & (ThreadState.Aborted | ThreadState.Stopped)) == 0)
                {
                    Thread.Sleep(100);
                }
                gpio_thread = null;
            }
            if (transportTCP != null)
            {
                transportTCP.Shutdown();
                transportTCP = null;
            }
            if (_serialPort != null)
            {                
                _serialPort.Shutdown();
                _serialPort = null;
            }
        }
        
        /// <summary>
        /// Reflected CRC-16 over the first length bytes. Each byte is XORed into the low end of
        /// crc, followed by eight right shifts, with polynomial XORed in whenever the bit shifted
        /// out is 1. Trace from preset 0xFFFF with byte 0x04: this gives 0xFFFB; the low bit is 1,
        /// so the first shift gives 0x7FFD ^ 0x8408 = 0xFBF5. Run over a frame that already ends
        /// with its CRC, low byte first, the result is 0, which ReceiveMessage relies on.
        /// </summary>
        private UInt16 calcCrc(byte[] message, int length)
        {
            int currByte, bit;
	        UInt16 crc = preset;
            for (currByte = 0; currByte < length; currByte++)
            {
                
                crc = (UInt16)(crc ^ (message[currByte] & 0xFF));
                for (bit = 0; bit < 8; bit++)
                {
                    if (1 == (crc & 1))
                    {
                        UInt16 asss = (UInt16)((crc >> 1) ^ polynomial);
                        crc = asss;                    
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }            
	        return crc;
        }

        /// <summary>
        /// Returns the cached mode without contacting the reader; GetReadMode is the call that
        /// queries the device.
        /// </summary>
        public override int getCurReadMode()
        {
            return readmode;
        }

        /// <summary>
        /// Reads one reply into m.data from index 0: first the length byte, then exactly that many
        /// bytes. It loops because ReceiveBytes may return fewer bytes than asked for. A length
        /// byte of 6 fills data[0..6], and the CRC is then run over all seven bytes, the last two
        /// being the CRC itself, so a correct frame yields 0. readIndex and writeIndex are not
        /// touched, so callers set readIndex or use getu8at.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private int ReceiveMessage(int timeout,Message m)
        {
            int len = 1;
            int num = 0;
            int rece_byte_cnt = 0;
            int buf_len = 0;        
            int crc = 0;
            try
            {
                rece_byte_cnt = _serialPort.ReceiveBytes(len, m.data,0);
                buf_len = m.data[0];
                while (num < buf_len)
                {
                    num += _serialPort.ReceiveBytes(buf_len - num, m.data, len + num);

                }
            }
            catch (System.Exception ex)
            {
                uint code = (uint)System.Runtime.InteropServices.Marshal.GetHRForException(ex);
                if (ErrorCodeSocketIOException == code)
                {
                    throw new TimeoutException("Timeout");
                }
                else
                    throw ex;
            }
            //判断接收是否正确
            crc = calcCrc(m.data, buf_len + 1);
            if(crc!=0)
            {
                throw new ReaderCommException("CRC校验失败");
            }
            return 0;
        }
                
        /// <summary>
        /// One locked request and reply exchange. Stale input is flushed first so that the next
        /// frame read is taken as this request's reply; that reply overwrites m in place, and m is
        /// returned. Unlike GetReaderInfo, it takes the first frame that arrives without looking at
        /// its command byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private Message SendTimeout(int timeout, Message m)
        {
            //处理接收
            _serialPort.Flush();
            SendMessage(timeout, m);
            ReceiveMessage(timeout, m);            
            return m;
        }


        /// <summary>
        /// Completes and sends the frame built in m. Index 0 gets the count of bytes after it,
        /// including the two CRC bytes still to come; the CRC of everything so far is then appended
        /// low byte first. Example: after setu8(0xFF) and setu8(0x21), writeIndex is 3, so data[0]
        /// = 4, the CRC covers data[0..2], and five bytes go out.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SendMessage(int timeout, Message m)
        {
            //准备参数并发送
            m.data[0] = (byte)(m.writeIndex + 1);
            int r = calcCrc(m.data, m.writeIndex);
            m.setu8(r & 0xFF);
            m.setu8((r >> 8) & 0xFF);
            int count = m.writeIndex;
            _serialPort.SendBytes(count, m.data, 0);
        }

        /// <summary>
        /// Throws if reading length more bytes from readIndex would pass the frame end at index
        /// data[0]. With data[0] = 10 and readIndex 6, a length of 5 reads indexes 6 to 10 and
        /// passes, while a length of 6 throws. A negative length also throws.
        /// </summary>
        private static void checkFrame(Message m, int length)
        {
            if (length < 0 || m.readIndex + length > m.getu8at(0) + 1)
                throw new ReaderCommException("数据长度超出范围");
        }

        /// <summary>
        /// Returns null unless the frame carries command 0x21 at index 2 and status 0 at index 3.
        /// Otherwise it reads twelve consecutive bytes from index 4 in the field order below.
        /// </summary>
        private ReaderInfo ParseReaderInfo(Message m)
        {
            byte index;
            index = 4;
            if (m.getu8at(2) == 0x21 && m.getu8at(3) == 0)
            {
                ReaderInfo rinfo = new ReaderInfo();
                m.readIndex = 4;
                rinfo.VersionH = m.getu8();
                rinfo.VersionL = m.getu8();
                rinfo.Type = m.getu8();
                rinfo.Tr_type = m.getu8();
                rinfo.MaxFre = m.getu8();
                rinfo.MinFre = m.getu8();
                rinfo.Power = m.getu8();
                rinfo.Scntm = m.getu8();
                rinfo.Ant = m.getu8();
                rinfo.Reserved = m.getu8();
                rinfo.Reserved_a = m.getu8();
                rinfo.CheckAnt = m.getu8();
                return rinfo;
            }
            else
                return null;

        }

        /// <summary>
        /// Sends command 0x21, then reads frames until one has CMD.GET_READER_INFORMATION at index
        /// 2. Frames with other command bytes are read and discarded, so output already queued on
        /// the link does not end the wait. A timeout or CRC error in ReceiveMessage throws out of
        /// the method, and a nonzero status at index 3 throws before parsing.
        /// </summary>
        public override ReaderInfo GetReaderInfo()
        {
            int which = 0;
            Message m = null;
            int code = 0;
            bool received = false;

            // 根据协议自行添加
            while (!received)
            {
                if (which > 10)
                    throw new ReaderCommException("获取读写器信息失败");

                m = new Message();
                // 发送
                m.setu8(255);
                m.setu8(0x21);
                _serialPort.Flush();
                SendMessage(timeout,m);

                while (true)
                {
                    int ret = ReceiveMessage(timeout, m);
                    if (ret == -1)
                        break;
                    m.readIndex = 2;
                    int cmd = m.getu8();
                    if ((int)CMD.GET_READER_INFORMATION == cmd)
                    {
                        code = m.getu8();
                        received = true;
                        break;
                    }
                }
            }

            if (code != 0)
                throw new ReaderCodeException("读写器信息获取失败：", code);

            ReaderInfo info = ParseReaderInfo(m);
            return info;
        }

        /// <summary>
        /// Sends command 0x2F with one power byte and requires status 0 in the reply. On DS_125_G,
        /// values above 26 are lowered, so 30 goes out as 26.
        /// </summary>
        public override void SetReaderPower(int power)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            //此设备固定26dbm
            if (module == (int)ReaderModel.DS_125_G)
            {
                if (power > 26)
                    power = 26;
            }
            // 根据协议自行添加
            Message m = new Message();
            // 发送
            m.setu8(0xFF);
            m.setu8(0x2F);
            m.setu8(power);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("读写器读功率设置失败：", code);
        }

        /// <summary>
        /// Uses the same 0x2F command as SetReaderPower, but with one byte per antenna: four by
        /// default, eight for DS_6038 and sixteen for DS_6039. antPower must be at least that long,
        /// or an IndexOutOfRangeException is thrown before anything is sent.
        /// </summary>
        public override void SetPortReadPower(int[] antPower)
        {
            if(module == (int)ReaderModel.DS_125_G || module == (int)ReaderModel.DS_6031)
                throw new ReaderCommException("此设备不支持此功能");
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            Message m = new Message();
            // 发送
            m.setu8(0xFF);
            m.setu8(0x2F);
            m.setu8(antPower[0]);
            m.setu8(antPower[1]);
            m.setu8(antPower[2]);
            m.setu8(antPower[3]);
            if (module == (int)ReaderModel.DS_6038 || module == (int)ReaderModel.DS_6039)
            {
                m.setu8(antPower[4]);
                m.setu8(antPower[5]);
                m.setu8(antPower[6]);
                m.setu8(antPower[7]);            
            }
            if (module == (int)ReaderModel.DS_6039)
            {
                m.setu8(antPower[8]);
                m.setu8(antPower[9]);
                m.setu8(antPower[10]);
                m.setu8(antPower[11]);
                m.setu8(antPower[12]);
                m.setu8(antPower[13]);
                m.setu8(antPower[14]);
                m.setu8(antPower[15]);
            }
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("读写器读功率设置失败：", code);
        }
        //模块不重启，只修改波特率                
        public override void SetRate(int rate)
        {
            // Only stores the rate; the new value is applied the next time Connect opens the port.
            currentBaudRate = rate;
        }

        /// <summary>
        /// enable 0 sends 0x00; otherwise bit 0x80 is set over the power value, so power 20 goes
        /// out as 0x94. GetWritePower reads the value back with command 0x7A.
        /// </summary>
        public override void SetWritePower(int enable, int power )
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            Message m = new Message();            
            // 发送
            m.setu8(0xFF);
            m.setu8(0x79);
            if (enable == 0)
                m.setu8(0);
            else
                m.setu8(0x80 | power);
            SendTimeout(timeout, m);

            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("读写器写功率设置失败：", code);
        }

        /// <summary>
        /// The region code and the maximum-frequency value from ReaderRegion are ORed into one
        /// byte, and the minimum-frequency value fills the next byte, under command 0x22.
        /// </summary>
        public override void SetRegion(Region region)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            int regionFlag = ReaderRegion.getRegion(region);//区域代号
            int maxFre = 0;
            int minFre = 0;
            maxFre = ReaderRegion.getRegionMaxFre(region);//最大频率
            minFre = ReaderRegion.getRegionMinFre(region);//最小频率
            int level = maxFre | regionFlag;
            int interval = minFre;
            Message m = new Message();
            // 发送
            m.setu8(0xFF);
            m.setu8(0x22);
            m.setu8(level);
            m.setu8(interval);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("频段设置失败：", code);
        }

        /// <summary>
        /// Sends the time as one byte under command 0x25; setu8 keeps only its low 8 bits.
        /// </summary>
        public override void SetScanTime(int time)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            Message m = new Message();
            // 发送
            m.setu8(0xFF);
            m.setu8(0x25);
            m.setu8(time);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("读取时间设置失败：", code);
        }

        /// <summary>
        /// Turns antenna numbers into two bitmasks: 1 to 8 set bits 0 to 7 of ant0, and 9 to 16 set
        /// bits 0 to 7 of ant1. Other numbers are ignored and duplicates change nothing. Example:
        /// {1, 3, 10} gives ant0 0x05 and ant1 0x02. An empty list throws before the model check.
        /// </summary>
        public override void SetAntenna(int[] antList)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (antList.Length == 0)
                throw new ReaderCommException("至少要设置一根天线");
            if (module==(int)ReaderModel.DS_125_G || module == (int)ReaderModel.DS_6031)
                throw new ReaderCommException("此设备不支持此功能");
            int ant0 = 0x00;
            int ant1 = 0x00;
            for (int i = 0; i < antList.Length; i++)
            {
                if (1 == antList[i])
                {
                    ant0 |= 0x01;
                }
                else if (2 == antList[i])
                {
                    ant0 |= 0x02;
                }
                else if (3 == antList[i])
                {
                    ant0 |= 0x04;
                }
                else if (4 == antList[i])
                {
                    ant0 |= 0x08;
                }
                else if (5 == antList[i])
                {
                    ant0 |= 0x10;
                }
                else if (6 == antList[i])
                {
                    ant0 |= 0x20;
                }
                else if (7 == antList[i])
                {
                    ant0 |= 0x40;
                }
                else if (8 == antList[i])
                {
                    ant0 |= 0x80;
                }
                else if (9 == antList[i])
                {
                    ant1 |= 0x01;
                }
                else if (10 == antList[i])
                {
                    ant1 |= 0x02;
                }
                else if (11 == antList[i])
                {
                    ant1 |= 0x04;
                }
                else if (12 == antList[i])
                {
                    ant1 |= 0x08;
                }
                else if (13 == antList[i])
                {
                    ant1 |= 0x10;
                }
                else if (14 == antList[i])
                {
                    ant1 |= 0x20;
                }
                else if (15 == antList[i])
                {
                    ant1 |= 0x40;
                }
                else if (16 == antList[i])
                {
                    ant1 |= 0x80;
                }
                
            }


            Message m = new Message();

            // 发送
            m.setu8(0xFF);
            m.setu8(0x3F);
            // The payload depends on the model: DS_6032 sends ant0 alone, DS_6038 sends 0x00,
            // 0x00, ant0, and DS_6039 sends 0x00, ant1, ant0. Any other model that gets this far
            // sends a single 0x00.
            if (module == (int)ReaderModel.DS_6032)
                m.setu8(ant0);
            else
            {
                m.setu8(0x00);
                if (module == (int)ReaderModel.DS_6038)
                {
                    m.setu8(0x00);
                    m.setu8(ant0);
                }
                else if (module == (int)ReaderModel.DS_6039)
                {
                    m.setu8(ant1);
                    m.setu8(ant0);
                }

            }
            SendTimeout(timeout, m);

            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("天线配置错误:", code);

        }

        /// <summary>
        /// Sends value as one byte under command 0x66; refused on DS_125_G and DS_6031 and while
        /// the cached mode is real-time.
        /// </summary>
        public override void SetCheckAnt(int value)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (module == (int)ReaderModel.DS_125_G || module == (int)ReaderModel.DS_6031)
                throw new ReaderCommException("此设备不支持此功能");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x66);
            m.setu8(value);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("天线检测配置失败:", code);
        }

        /// <summary>
        /// The set form of command 0x78 carries 0x80 ORed with the time, while GetHeartBeatTime
        /// sends 0x00 on the same command. A time of 10 goes out as 0x8A.
        /// </summary>
        public override void SetHeartBeatTime(int time)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (module == (int)ReaderModel.DS_125_G || module == (int)ReaderModel.DS_6031)
                throw new ReaderCommException("此设备不支持此功能");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x78);
            int flag = 0x80;
            flag |= time;
            m.setu8(flag);            
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("心跳包设置失败:", code);
        }

        /// <summary>
        /// Accepts 0 to 7 and sends 0x80 | value under 0x7B, the same command GetRetryTimes sends
        /// with 0x00; 3 goes out as 0x83.
        /// </summary>
        public override void SetRetryTimes(int value)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (value > 7 || value < 0)
                throw new ReaderCommException("重试次数超出范围:0~7");
            if (module == (int)ReaderModel.DS_125_G)
            {                
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x7B);
            m.setu8((0x80 | value));
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("重写次数设置失败:", code);
        }

        /// <summary>
        /// Accepts 0 to 3 and sends 0x80 | profile under command 0x7F; 2 goes out as 0x82.
        /// </summary>
        public override void SetProfile(int profile)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (profile > 3 || profile<0)
                throw new ReaderCommException("参数超出范围：0~3");
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x7F);
            m.setu8((0x80 | profile));
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("参数设置失败:", code);
        }

        /// <summary>
        /// Maps true to 0x81 and false to 0x80 under command 0x90; GetDRM sends 0x00 on the same
        /// command.
        /// </summary>
        public override void SetDRM(bool enable)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            int value=0x00;
            if(enable==true)
                value=0x01;
            else
                value=0x00;
           Message m = new Message();            
            m.setu8(0xFF);
            m.setu8(0x90);
            m.setu8((0x80 | value));
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("DRM设置失败:", code);
        }

        /// <summary>
        /// Accepts 0 to 20 and sends 0x80 | value under 0x6E, which GetReturnLoss sends with 0x00;
        /// 20 goes out as 0x94.
        /// </summary>
        public override void SetReturnLoss(int value)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (value > 20 || value<0)
                throw new ReaderCommException("参数非法：0~20");
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x6E);
            m.setu8((0x80 | value));
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("回波损耗设置失败:", code);
        }

        /// <summary>
        /// The condition lets only 0 and 1 through, since len - 1 is 0 only for 1. The value is
        /// sent as it is under command 0x70.
        /// </summary>
        public override void SetTagLength(int len)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if ((0 != len) && (0 != (len - 1)))
                throw new ReaderCommException("参数非法：0~1");
            if (module == (int)ReaderModel.DS_125_G || module == (int)ReaderModel.DS_6031)
                throw new ReaderCommException("此设备不支持此功能");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x70);            
            m.setu8((len));
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("标签缓存设置失败:", code);
        }
        
        /// <summary>
        /// Switches the device between mode 0 and real-time mode 1 and caches the result. It throws
        /// while the listener is running, so RealTimeReadStop has to come first; the call to
        /// RealTimeReadStop at the end then finds no thread and does nothing. Frames are read until
        /// one carries CMD.SET_READ_MODE at index 2, and other queued frames are discarded.
        /// </summary>
        public override void SetReadMode(int mode)
        {
            if (isReal)//实时模式中
                throw new ReaderCommException("正在接收数据中");
            if (mode > 1 || mode < 0)
                throw new ReaderCommException("参数非法：0~1");
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            int which = 0;
            int code = 0;
            bool received = false;
            // 根据协议自行添加
            while (!received)
            {
                which++;
                if (which > 100)
                    throw new ReaderCommException("模式设置失败，请重新设置");

                Message m = new Message();
                m.setu8(0xFF);
                m.setu8(0x76);
                m.setu8(mode);
                
                _serialPort.Flush();
                SendMessage(timeout, m);

                while (true)
                {
                    int ret = ReceiveMessage(timeout, m);
                    if (ret == -1)
                        break;
                    m.readIndex = 2;
                    int cmd = m.getu8();
                    if ((int)CMD.SET_READ_MODE == cmd)
                    {
                        code = m.getu8();
                        received = true;
                        break;//正常获取退出
                    }
                }
            }
            if (code != 0)
                throw new ReaderCodeException("读取模式设置失败:", code);
            // readmode changes only after status 0, so a refused switch leaves the cached mode as
            // it was.
            readmode=mode;
            if (readmode == 0)//终止读取                                        
                RealTimeReadStop();                    
        }

        /// <summary>
        /// Writes twelve address bytes (IP, then mask, then gateway) and checks each group before
        /// sending. setu8 keeps only the low byte, so without the check 256 would go out as 0. A
        /// failed check throws while the fields are still only in the local Message, so nothing
        /// reaches the reader.
        /// </summary>
        public override void SetIP(Ip_Info info)
        {
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0xB1);
            m.setu8(info.Ip1);
            m.setu8(info.Ip2);
            m.setu8(info.Ip3);
            m.setu8(info.Ip4);
            if (info.Ip1 > 255 || info.Ip2 > 255 || info.Ip3 > 255 || info.Ip4 > 255)
                throw new ReaderCommException("ip字段范围0~255");
            m.setu8(info.Mask1);
            m.setu8(info.Mask2);
            m.setu8(info.Mask3);
            m.setu8(info.Mask4);
            if (info.Mask1 > 255 || info.Mask2 > 255 || info.Mask3 > 255 || info.Mask4 > 255)
                throw new ReaderCommException("ip字段范围0~255");
            m.setu8(info.Gate1);
            m.setu8(info.Gate2);
            m.setu8(info.Gate3);
            m.setu8(info.Gate4);
            if (info.Gate1 > 255 || info.Gate2 > 255 || info.Gate3 > 255 || info.Gate4 > 255)
                throw new ReaderCommException("ip字段范围0~255");
            //因为IP设备设置完毕后重启模块，故不等待结果
            SendMessage(timeout, m);

        }
        /// <summary>
        /// Writes protocol, pause time, filter time, Q and session, then the optional filter (bank,
        /// 16-bit address, mask length, mask bytes) and, when IsTid is set, the TID address and
        /// length. Leaving out either part makes the frame shorter; it is not padded with zeros.
        /// </summary>
        public override void SetRealTimeParam(RealTimeParam param, Gen2.Select filter)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (param == null)
                throw new ReaderCommException("参数非法");
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m=new Message();
            m.setu8(0xFF);
            m.setu8(0x75);
            m.setu8(param.Protocol);
            m.setu8(param.ReadPauseTime);
            m.setu8(param.FilterTime);
            m.setu8(param.Q);
            m.setu8(param.Session);                
            if (filter != null)
            {
                m.setu8((byte)filter.bank);
                m.setu16(filter.maskAdr);
                m.setu8(filter.maskLen);
                m.setbytes(filter.maskData);
            }
            if (param.IsTid)
            {
                m.setu8(param.AdrTid);
                m.setu8(param.LenTid);
            }
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("实时参数配置失败:", code);
        }

        /// <summary>
        /// Reads the reader's real-time settings and, as a side effect, stores the reported mode in
        /// readmode. When that mode is 0, it returns null without parsing the rest.
        /// </summary>
        public override RealTimeParam GetRealTimeParam()
        {
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x77);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("实时参数获取失败:", code);
            RealTimeParam param=new RealTimeParam();
            m.readIndex = 4;
            param.ReadMode = m.getu8();
            //读取读写器读取模式
            readmode = param.ReadMode;
            if (readmode == 0)
                return null;
            // From index 5 the reply holds protocol, pause time, filter time, Q and session. Then
            // come the filter bank at 10, a 16-bit address at 11, the mask length at 13 and a
            // 32-byte mask area from 14, followed by the TID address at 46 and the TID length at
            // 47.
            param.Protocol=m.getu8();
            param.ReadPauseTime=m.getu8();
            param.FilterTime=m.getu8();
            param.Q=m.getu8();
            param.Session=m.getu8();
            int filterBank=m.getu8();
            int adr=m.getu16();
            int len=m.getu8();
            checkFrame(m, len);
            byte[] data = new byte[len];
            m.getbytes(data, len);
            // Skips the unused tail of the 32-byte mask area so the TID fields are read at fixed
            // offsets; with len 12 the index moves on by 20, to 46.
            m.readIndex = m.readIndex + (32-len);
            Gen2.Select filter = new Gen2.Select((Gen2.Bank)filterBank, adr, len, data);
            param.Filter = filter;
            param.AdrTid = m.getu8();
            param.LenTid = m.getu8();
            bool isTid=false;
            bool isFilter = false;
            // IsFilter and IsTid come from the lengths, not from flags in the reply: a mask length
            // or TID length of 0 means off.
            if (len > 0)
                isFilter = true;
            if (param.LenTid > 0)
                isTid = true;
            param.IsFilter = isFilter;
            param.IsTid = isTid;
            return param;
        }

        /// <summary>
        /// Command 0x94, refused on DS_125_G and DS_6031. The result array is sized by model: 8 for
        /// DS_6038, 16 for DS_6039, 4 for DS_6032.
        /// </summary>
        public override int[] GetPortReadPower()
        {
            if (module == (int)ReaderModel.DS_125_G || module == (int)ReaderModel.DS_6031)
                throw new ReaderCommException("此设备不支持此功能");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x94);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("天线功率获取失败:", code);
           
            int[] value=null;
            if (module == (int)ReaderModel.DS_6038)
                value = new int[8];
            else if (module == (int)ReaderModel.DS_6039)
                value = new int[16];
            else if (module == (int)ReaderModel.DS_6032)
                value = new int[4];
            m.readIndex = 4;
            // A reply whose length byte is 5 is treated as one shared value, and the byte at index
            // 4 is copied into every slot. Otherwise one byte per antenna is read in order from
            // index 4.
            if (m.getu8at(0) == 5)
            {
                value[0] = m.getu8();
                value[1] = value[0];
                value[2] = value[0];
                value[3] = value[0];
                if (module == (int)ReaderModel.DS_6038 || module == (int)ReaderModel.DS_6039)
                {

                    value[4] = value[0];
                    value[5] = value[0];
                    value[6] = value[0];
                    value[7] = value[0];
                }
                if (module == (int)ReaderModel.DS_6039)
                {

                    value[8] = value[0];
                    value[9] = value[0];
                    value[10] = value[0];
                    value[11] = value[0];
                    value[12] = value[0];
                    value[13] = value[0];
                    value[14] = value[0];
                    value[15] = value[0];
                }
            }
            else
            {
                value[0] = m.getu8();
                value[1] = m.getu8();
                value[2] = m.getu8();
                value[3] = m.getu8();
                if (module == (int)ReaderModel.DS_6038 || module == (int)ReaderModel.DS_6039)
                {
                    
                    value[4] = m.getu8();
                    value[5] = m.getu8();
                    value[6] = m.getu8();
                    value[7] = m.getu8();
                }
                if (module == (int)ReaderModel.DS_6039)
                {
                    
                    value[8] = m.getu8();
                    value[9] = m.getu8();
                    value[10] = m.getu8();
                    value[11] = m.getu8();
                    value[12] = m.getu8();
                    value[13] = m.getu8();
                    value[14] = m.getu8();
                    value[15] = m.getu8();
                }
            }
            return value;
        }

        /// <summary>
        /// Query form of command 0x78, with a 0x00 parameter; returns the byte at index 4.
        /// </summary>
        public override int GetHeartBeatTime()
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (module == (int)ReaderModel.DS_125_G || module == (int)ReaderModel.DS_6031)
                throw new ReaderCommException("此设备不支持此功能");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x78);
            m.setu8(0x00);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("心跳包时间获取失败:", code);
            m.readIndex = 4;
            int value = m.getu8();                      
            return value;
        }

        /// <summary>
        /// Reads a big-endian 32-bit value from index 4 and formats it as lower-case hex with at
        /// least four digits, so 0x1A2B gives 1a2b and 0x12 gives 0012. A value with the top bit
        /// set comes back negative from getu32 and prints as eight hex digits.
        /// </summary>
        public override string GetSerialNO()
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x4C);           
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("设备序列号获取失败:", code);
            m.readIndex = 4;
            int value = m.getu32();
            string str = value.ToString("x4");
            return str;
        }

        /// <summary>
        /// Query form of 0x6E; returns the raw byte at index 4.
        /// </summary>
        public override int GetReturnLoss()
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x6E);            
            m.setu8(0x00);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("回波损耗获取失败:", code);
            m.readIndex = 4;
            int value = m.getu8();
            return value;
        }

        //获取缓存标签的长度
        public override int GetCacheTagLength()
        {
            // Command 0x71; the answer is the byte at index 4, read directly without moving
            // readIndex.
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (module == (int)ReaderModel.DS_125_G || module == (int)ReaderModel.DS_6031)
                throw new ReaderCommException("此设备不支持此功能");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x71);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("缓存标签长度获取失败:", code);
            //读取值
            int value = m.getu8at(4);
            return value;
        }

        //获取缓存标签的数量
        public override int GetCacheTagNum()
        {
            // Command 0x74; the count is a big-endian 16-bit value at indexes 4 and 5, so bytes
            // 0x01 0x2C give 300.
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x74);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("缓存标签数量获取失败:", code);
            //读取值
            int value = m.getu16at(4);
            return value;
        }

        /// <summary>
        /// Asks the device for its mode with command 0x77 and keeps reading frames until one
        /// carries CMD.GET_READ_MODE, discarding the others. It does not check the cached readmode,
        /// so it can refresh that value while it is 1.
        /// </summary>
        public override int GetReadMode()
        {
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            int attempts = 0;
            int code = 0;
            Message m = null;
            bool received = false;
            while (!received)
            {
                attempts++;
                if (attempts>10)
                    throw new ReaderCommException("获取读取模式失败");

                m = new Message();
                m.setu8(0xFF);
                m.setu8(0x77);
                _serialPort.Flush();
                SendMessage(timeout, m);

                while (true)
                {
                    int ret = ReceiveMessage(timeout, m);
                    if (ret == -1)
                        break;
                    m.readIndex = 2;
                    int cmd = m.getu8();
                    if ((int)CMD.GET_READ_MODE == cmd)
                    {
                        code = m.getu8();
                        received = true;
                        break;//正常获取退出
                    }
                }
            }
            if (code != 0)
                throw new ReaderCodeException("读取模式获取失败:", code);
            // The mode is the byte at index 4 of the matched frame, and it replaces the cached
            // readmode.
            int value = m.getu8at(4);
            readmode=value;
            return value;
        }

        /// <summary>
        /// Command 0x7A; returns the raw byte at index 4.
        /// </summary>
        public override int GetWritePower()
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x7A);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("写功率获取失败:", code);
            //读取值
            int value = m.getu8at(4);
            return value;
        }

        /// <summary>
        /// Query form of 0x7B with a 0x00 parameter; returns the raw byte at index 4.
        /// </summary>
        public override int GetRetryTimes()
        {
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x7B);
            m.setu8(0x00);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("重写次数获取失败:", code);
            //读取值
            int value = m.getu8at(4);
            return value;
        }

        /// <summary>
        /// Query form of 0x90; it does not check the cached mode and returns the raw byte at index
        /// 4.
        /// </summary>
        public override int GetDRM()
        {
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x90);
            m.setu8(0x00);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("DRM状态获取失败:", code);
            //读取值
            int value = m.getu8at(4);
            return value;
        }

        /// <summary>
        /// Command 0xB3 with two zero bytes, sent and received directly with no flush first, unlike
        /// SendTimeout. The twelve address bytes start at index 5, one byte later than the payload
        /// of the other replies here.
        /// </summary>
        public override Ip_Info GetIp()
        {
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0xB3);
            m.setu8(0x00);
            m.setu8(0x00);
            SendMessage(timeout, m);
            ReceiveMessage(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)            
                throw new ReaderCodeException("IP获取失败:", code);
            //读取值
            Ip_Info ipstr = new Ip_Info();
            m.readIndex = 5;
            ipstr.Ip1 = m.getu8();
            ipstr.Ip2 = m.getu8();
            ipstr.Ip3 = m.getu8();
            ipstr.Ip4 = m.getu8();
            ipstr.Mask1 = m.getu8();
            ipstr.Mask2 = m.getu8();
            ipstr.Mask3 = m.getu8();
            ipstr.Mask4 = m.getu8();
            ipstr.Gate1 = m.getu8();
            ipstr.Gate2 = m.getu8();
            ipstr.Gate3 = m.getu8();
            ipstr.Gate4 = m.getu8();
            return ipstr;
        }

        /// <summary>
        /// Joins four reply bytes from index 4 as decimal numbers with dots: 3, 1, 2, 10 give
        /// 3.1.2.10.
        /// </summary>
        public override string getVersion()
        {
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0xB4);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("版本号获取失败:", code);
            //读取值
            m.readIndex = 4;
            int d_type = m.getu8();
            int protocol = m.getu8();
            int ver_h = m.getu8();
            int ver_l = m.getu8();
            string str = d_type.ToString() + "." + protocol.ToString() + "." + ver_h.ToString() + "." +  ver_l.ToString();
            return str;
        }

        /// <summary>
        /// Converts the antenna byte of tag reports to a 1-based number. DS_6032 and DS_6038 report
        /// a one-bit mask: 0x04 gives 3, and 0x20 gives 6 on DS_6038, while a value with no bit or
        /// several bits set gives 0. DS_6039 reports a zero-based index, so 5 gives 6. Any other
        /// model gets 0.
        /// </summary>
        private int antParse(int value)
        {
            int ant = 0;
            if (module == (int)ReaderModel.DS_6032)
            {
                switch (value)
                {
                    case 1:
                        ant = 1;
                        break;
                    case 2:
                        ant = 2;
                        break;
                    case 4:
                        ant = 3;
                        break;
                    case 8:
                        ant = 4;
                        break;
                    default:
                        break;
                }
            }
            else if (module == (int)ReaderModel.DS_6038)
            {
                switch (value)
                {
                    case 1:
                        ant = 1;
                        break;
                    case 2:
                        ant = 2;
                        break;
                    case 4:
                        ant = 3;
                        break;
                    case 8:
                        ant = 4;
                        break;
                    case 0x10:
                        ant = 5;
                        break;
                    case 0x20:
                        ant = 6;
                        break;
                    case 0x40:
                        ant = 7;
                        break;
                    case 0x80:
                        ant = 8;
                        break;
                    default:
                        break;
                }
            }
            else if (module == (int)ReaderModel.DS_6039)
            {
                ant = (int)(value + 1);           
            }
            return ant;
        }

        //处理数据的公共部分
        private void TagDataParse(Message m)
        {
            // Parses one tag report and raises OnTagRead once per tag. A frame with 0xEE at index
            // 2 and 0x28 at index 3 is dropped without raising anything.
            if (m.getu8at(2) == 0xEE && m.getu8at(3) == 0x28)
                return;
            int count = 1;//小读写器默认1包数据
            int value = m.getu8at(3);
            m.readIndex = 4;
            // Index 4 holds the antenna, converted by antParse for the multi-antenna models and
            // kept raw for the others; index 5 holds the number of tags in the frame.
            int ant = m.getu8();
            if (module == (int)ReaderModel.DS_6032 || module == (int)ReaderModel.DS_6038 || module == (int)ReaderModel.DS_6039)
                ant = antParse(ant);
            if (module == (int)ReaderModel.DS_125_G)
            {
                count = m.getu8();
                if (count == 0)
                    return;
            }
            else
            {
                count = m.getu8();
            }
            
            //循环取出标签数据
            for (int i = 0; i < count; i++)
            {
                // Each tag is a length byte, that many EPC bytes and one RSSI byte. checkFrame
                // guards each read, so a bad count or length throws ReaderCommException instead of
                // reading past the frame. Example: 0x0C, twelve EPC bytes and 0xC5 give one
                // 12-byte EPC with RSSI 197.
                checkFrame(m, 1);
                int num = m.getu8();
                checkFrame(m, num + 1);
                byte[] epcBytes = new byte[num];
                m.getbytes(epcBytes, num);
                int rssi = m.getu8();
                // Every TagData from one frame carries the frame's tag count, not the tag's
                // position in it.
                TagData tag = new TagData(ant, count, num, rssi, epcBytes);
                OnTagRead(tag);
            }

        }

        /// <summary>
        /// Runs one inventory round and blocks until the reader ends it, delivering tags through
        /// OnTagRead. The frame is command 0x01, Q and session, then the optional filter, TID
        /// window and target block; DS_125_G gets only Q and session.
        /// </summary>
        public override void Inventry(Gen2.InventryValue value, Gen2.Select filter)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (value == null)
                throw new ReaderCommException("第一个参数不能为空");
            // 根据协议自行添加
            Message m = new Message();
                //发送盘存指令
                m.setu8(0xFF);
                m.setu8(0x01);
                m.setu8(value.q);
                m.setu8(value.session);
            if (filter != null && (module!=(int)ReaderModel.DS_125_G))
            {
                m.setu8((byte)filter.bank);
                m.setu16(filter.maskAdr);
                m.setu8(filter.maskLen);
                m.setbytes(filter.maskData);
            }
            if (value.isTID && (module!=(int)ReaderModel.DS_125_G))
            {
                m.setu8(value.adrTID);
                m.setu8(value.lenTID);
            }
            if (value.isTarget && (module != (int)ReaderModel.DS_125_G))
            {
                m.setu8(value.target);
                int ant=0;
                // Antenna numbers map to 0x80 plus the zero-based index, so 1 gives 0x80 and 10
                // gives 0x89 on DS_6039. Numbers outside the model's range leave ant at 0: 5 to 8
                // need DS_6038 or DS_6039, and 9 to 16 need DS_6039.
                if (1 == value.ant)
                {
                    ant = 0x80;
                }
                else if (2 == value.ant)
                {
                    ant = 0x81;
                }
                else if (3 == value.ant)
                {
                    ant = 0x82;
                }
                else if (4 == value.ant)
                {
                    ant = 0x83;
                }
                if (module == (int)ReaderModel.DS_6038 || module == (int)ReaderModel.DS_6039)
                {
                    if (5 == value.ant)
                        ant = 0x84;
                    else if (6 == value.ant)
                        ant = 0x85;
                    else if (7 == value.ant)
                        ant = 0x86;
                    else if (8 == value.ant)
                        ant = 0x87;
                }
                if (module == (int)ReaderModel.DS_6039)
                {
                    if (9 == value.ant)
                        ant = 0x88;
                    else if (10 == value.ant)
                        ant = 0x89;
                    else if (11 == value.ant)
                        ant = 0x8A;
                    else if (12 == value.ant)
                        ant = 0x8B;
                    else if (13 == value.ant)
                        ant = 0x8C;
                    else if (14 == value.ant)
                        ant = 0x8D;
                    else if (15 == value.ant)
                        ant = 0x8E;
                    else if (16 == value.ant)
                        ant = 0x8F;

                }
                m.setu8(ant);                
                m.setu8(value.scanTime);
            }
                
                // SendMessage and ReceiveMessage each lock the instance only for their own call.
                // An Inventry_stop from another thread can therefore be sent between two receives
                // of this loop, but it waits while a receive is blocking.
                SendMessage(timeout, m);

                
                //回应包
                int code;
                do
                {
                    // Status 0xF8 or 0x02 ends the loop quietly, and 0x04 is reported through
                    // OnReadException. Status 0x01 ends it without parsing, except on DS_125_G,
                    // where the 0x01 frame is parsed first. Any other status is parsed as a tag
                    // frame and the loop goes on; a timeout or CRC error throws out.
                    ReceiveMessage(timeout, m);
                    code = m.getu8at(3);
                    if (0xF8 == code)
                    {
                        return;
                    }
                    else if (0x02 == code)
                    {
                        //标签全部读取完成
                        return;
                    }
                    else if (0x04 == code)
                    {
                        OnReadException(new ReaderCodeException("读写器存储空间已满", code));
                        return;
                    }
                    else
                    {
                        //循环停止盘存
                        if (module != (int)ReaderModel.DS_125_G && code == 0x01)
                            return;
                        //解析数据
                        TagDataParse(m);
                        //125G读写器只回送一包数据
                        if (0x01 == code)
                            return;
                    }
                    //处理盘存数据
                } while (true);
            
        }

        /// <summary>
        /// Sends 0x93 without reading any reply; whatever the reader answers is left for the
        /// receive loop in Inventry or for the next flush.
        /// </summary>
        public override void Inventry_stop()
        {
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            Message m = new Message();
            //发送停止循环盘存指令
            m.setu8(0xFF);
            m.setu8(0x93);
            SendMessage(timeout,m);
        }


        /// <summary>
        /// Fills one half of a tag from a frame laid out from index 4 as antenna, count, type byte,
        /// length, data and RSSI. With value 0 the frame is the first packet and sets the EPC
        /// fields; with any other value its bytes go into t.Data only. A frame with 0xEE and 0x28
        /// at indexes 2 and 3 leaves t untouched.
        /// </summary>
        private void TagDataParse_mix(Message m, int value, TagData t)
        {
            if (m.getu8at(2) == 0xEE && m.getu8at(3) == 0x28)
                return;
            m.readIndex = 4;
            int ant = antParse(m.getu8());
            int count = m.getu8();
            int tagType = m.getu8();
            int num = m.getu8();
            checkFrame(m, num + 1);
            byte[] epcBytes = new byte[num];
            m.getbytes(epcBytes, num);
            int rssi = m.getu8();
            if (0 == value)
            {
                t.Ant = ant;
                t.Num = count;
                t.EpcLen = num;
                t.Rssi = rssi;
                t.EpcBytes = epcBytes;
            }
            else
            {
                t.Data = epcBytes;
            }

        }

        /// <summary>
        /// Inventory with an embedded read. After the optional filter, the frame adds the memory
        /// bank, a 16-bit start address, a length and a 32-bit password, then the optional target
        /// block with the same antenna codes as Inventry. Each tag arrives as two frames and is
        /// raised only after the second one.
        /// </summary>
        public override void Inventry_mix(Gen2.EmbedTagOp embed, Gen2.Select filter)
        {
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (embed==null)
                throw new ReaderCommException("Gen2.EmbedTagOp不能为空");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x19);
            m.setu8(embed.q);
            m.setu8(embed.session);
            if (filter != null)
            {
                m.setu8((byte)filter.bank);
                m.setu16(filter.maskAdr);
                m.setu8(filter.maskLen);
                m.setbytes(filter.maskData);
            }
            m.setu8((byte)embed.bank);
            m.setu16(embed.ReadAdr);
            m.setu8(embed.ReadLen);
            m.setu32(embed.PassWord);
            if (embed.isTarget)
            {
                m.setu8(embed.Target);
                int ant = 0;
                if (1 == embed.ant)
                {
                    ant = 0x80;
                }
                else if (2 == embed.ant)
                {
                    ant = 0x81;
                }
                else if (3 == embed.ant)
                {
                    ant = 0x82;
                }
                else if (4 == embed.ant)
                {
                    ant = 0x83;
                }
                
                if (module == (int)ReaderModel.DS_6038 || module == (int)ReaderModel.DS_6039)
                {
                    if (5 == embed.ant)
                        ant = 0x84;
                    else if (6 == embed.ant)
                        ant = 0x85;
                    else if (7 == embed.ant)
                        ant = 0x86;
                    else if (8 == embed.ant)
                        ant = 0x87;
                }
                if (module == (int)ReaderModel.DS_6039)
                {
                    if (9 == embed.ant)
                        ant = 0x88;
                    else if (10 == embed.ant)
                        ant = 0x89;
                    else if (11 == embed.ant)
                        ant = 0x8A;
                    else if (12 == embed.ant)
                        ant = 0x8B;
                    else if (13 == embed.ant)
                        ant = 0x8C;
                    else if (14 == embed.ant)
                        ant = 0x8D;
                    else if (15 == embed.ant)
                        ant = 0x8E;
                    else if (16 == embed.ant)
                        ant = 0x8F;
                }
                m.setu8(ant);
                m.setu8(embed.ScanTime);
            }
                
                SendMessage(timeout, m);
                
                TagData tag=null;
                //回应包
                int code;
                do
                {
                    ReceiveMessage(timeout, m);
                    code = m.getu8at(3);
                    if (0xF8 == code)
                    {
                        OnReadException(new ReaderCodeException("天线检测错误", code));
                        return;
                    }
                    else if (0x01 == code || 0x02 == code)
                    {
                        //标记区数据未满或数据全部上传完毕
                        return;
                    }   
                    else if (0x04 == code)
                    {
                        OnReadException(new ReaderCodeException("读写器存储空间已满", code));
                        return;
                    }
                    else
                    {
                        // The high bit of the type byte at index 6 tells the halves apart: 0
                        // starts a new TagData, and a set bit completes it and raises OnTagRead.
                        int i_r = m.getu8at(6) & 0X80;
                        //首包
                        if (0 == i_r)
                        {
                            tag = null;
                            tag = new TagData();
                            TagDataParse_mix(m, i_r, tag);
                        }
                        else
                        {//次包
                            TagDataParse_mix(m, i_r, tag);
                            OnTagRead(tag);
                        }
                    }                    
                    
                } while (true);
           
        }

        /// <summary>
        /// Body of the real-time listener thread; it parses every frame that arrives while isReal
        /// is true. All exceptions, timeouts and CRC errors included, are swallowed so the loop
        /// keeps going. Only clearing isReal ends it, and the thread notices only after the current
        /// receive returns.
        /// </summary>
        private void RealStart()
        {
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            System.Console.WriteLine("RealStart");
            int TimeOutSlice = 1000;            
            while (isReal)
            {
                try
                {
                    // A fresh Message for each frame. Each blocked ReceiveMessage holds the
                    // instance lock, so other synchronized calls wait for a frame or a read
                    // failure before they can run.
                    Message m= new Message();                    
                    //处理接收
                    ReceiveMessage(TimeOutSlice, m);
                    TagDataParse(m);
                }
                catch (System.Exception)
                {

                }
            }
            System.Console.WriteLine("RealStart exit");            
        }

        //开启监听
        public override void RealTimeReadStart()
        {
            // Starts RealStart on a background thread, which does not keep the process alive. A
            // second call while real_thread is set returns without starting another thread.
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            if (real_thread != null)
                return;
            isReal = true;
            real_thread=new Thread(RealStart);
            real_thread.IsBackground=true;
            real_thread.Start();
        }
        //关闭监听
        public override void RealTimeReadStop()
        {
            // Clears isReal, waits 200 ms, then drops the thread reference without joining; the
            // thread leaves its loop once its current receive returns. After this, SetReadMode no
            // longer refuses because of the listener.
            if (module == (int)ReaderModel.DS_125_G)
            {
                throw new ReaderCommException("此设备不支持此功能");
            }
            if (real_thread != null)
            {
                isReal = false;
                Thread.Sleep(200);
                real_thread = null;
            }           
        }

        /// <summary>
        /// Reads words from a tag chosen by its EPC, or by the filter when epcData is null. With an
        /// EPC, the frame gives the EPC word length (bytes / 2, so 12 bytes send 6), the EPC, then
        /// bank, word pointer, word count and password. Without one, 0xFF takes the place of the
        /// length byte and the filter follows the password. Bank, pointer and count go out as
        /// single bytes.
        /// </summary>
        public override byte[] ReadSingleTag(byte[] epcData,Gen2.ReadData readData,Gen2.Select filter)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (readData == null)
                throw new ReaderCommException("ReadData不能为null");
            if (epcData == null && filter == null)
                throw new ReaderCommException("epcData与filter不能同时为null");
            Message message = new Message();
            message.setu8(0xFF);
            message.setu8(0x02);
            if (epcData != null)
            {
                int len = epcData.Length / 2;
                message.setu8(len);
                message.setbytes(epcData);

                message.setu8((byte)readData.bank);
                message.setu8((byte)readData.wordPtr);
                message.setu8((byte)readData.len);
                message.setu32((int)readData.password);
            }
            else
            {
                message.setu8(0xff);
                message.setu8((byte)readData.bank);
                message.setu8((byte)readData.wordPtr);
                message.setu8((byte)readData.len);
                message.setu32((int)readData.password);
                message.setu8((byte)filter.bank);
                message.setu16(filter.maskAdr);
                message.setu8((byte)filter.maskLen);
                message.setbytes(filter.maskData);
            }

            SendMessage(timeout, message);
            ReceiveMessage(timeout, message);
            int code = message.getu8at(3);
            if (code == 0)
            {
                // The data length is the length byte minus 5, for the byte at index 1, command,
                // status and two CRC bytes. A length byte of 13 yields 8 data bytes (4 words),
                // read from index 4.
                int dataLength = message.getu8at(0) - 5;
                message.readIndex = 4;
                checkFrame(message, dataLength);
                byte[] data = new byte[dataLength];
                message.getbytes(data, dataLength);
                return data;
            }
            else
            {
                throw new ReaderCodeException("状态码异常", code);
            }
        }
        
        /// <summary>
        /// wordLen must equal data.Length / 2, so 4 words need 8 bytes. The word count comes first
        /// in the frame, before the EPC or filter selection, and the data sits between the word
        /// pointer and the password.
        /// </summary>
        public override void WriteMemory(byte[] epcData,Gen2.WriteData writeData, Gen2.Select filter)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (writeData == null)
                throw new ReaderCommException("writeData不能为null");
            if (epcData == null && filter == null)
                throw new ReaderCommException("epcData与filter不能同时为null");
            if (writeData.wordLen != writeData.data.Length / 2)
                throw new ReaderCommException("传入长度与实际数据不符");
            Message msg = new Message();
            msg.setu8(0xff);
            msg.setu8(0x3);
            msg.setu8(writeData.wordLen);//写标签字长度
            if (epcData != null)
            {
                int epcWordLen = epcData.Length / 2;//epc字长度
                msg.setu8(epcWordLen);//将epc数据写入写指令
                msg.setbytes(epcData);//写入epc数据

                msg.setu8((byte)writeData.bank);
                msg.setu8((byte)writeData.wordPtr);
                msg.setbytes(writeData.data);
                msg.setu32((int)writeData.accessPassword);
                
            }
            else
            {
                msg.setu8(0xff);
                msg.setu8((byte)writeData.bank);
                msg.setu8((byte)writeData.wordPtr);
                msg.setbytes(writeData.data);
                msg.setu32((int)writeData.accessPassword);
                msg.setu8((byte)filter.bank);
                msg.setu16((int)filter.maskAdr);
                msg.setu8((byte)filter.maskLen);
                msg.setbytes(filter.maskData);
            }

            SendMessage(timeout, msg);
            ReceiveMessage(timeout, msg);
            int reCode = msg.getu8at(3);
            if (reCode != 0)
            {
                throw new ReaderCodeException("状态码异常", reCode);
            }
        }

        /// <summary>
        /// Command 0x04 carries the word count, the 32-bit access password and then the new EPC
        /// bytes; no EPC or filter is sent to pick a tag.
        /// </summary>
        public override void WriteEPC(Gen2.WriteData writeData)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (writeData.wordLen != writeData.data.Length / 2)
                throw new ReaderCommException("传入长度与实际数据不符");
            Message msg = new Message();
            msg.setu8(0xff);
            msg.setu8(0x4);
            msg.setu8(writeData.wordLen);
            msg.setu32((int)writeData.accessPassword);
            msg.setbytes(writeData.data);
            SendMessage(timeout, msg);
            ReceiveMessage(timeout, msg);
            int reCode = msg.getu8at(3);
            if (reCode != 0)
            {
                throw new ReaderCodeException("状态码异常", reCode);
            }
        }

        /// <summary>
        /// A kill password of 0 is refused before anything is sent. Tag selection follows
        /// ReadSingleTag: EPC word length and EPC, or 0xFF, then the password and the filter.
        /// </summary>
        public override void KillTag(byte[] epcData, int killPassword,Gen2.Select filter)
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (epcData == null && filter == null)
                throw new ReaderCommException("epcData与filter不能同时为null");
            if (killPassword == 0)
                throw new ReaderCommException("销毁密码不能为0");
            Message msg = new Message();
            msg.setu8(0xff);
            msg.setu8(0x5);
            if (epcData != null)
            {
                int epcWordLen = epcData.Length / 2;//epc字长度
                msg.setu8(epcWordLen);//将epc数据写入写指令
                msg.setbytes(epcData);//写入epc数据
                msg.setu32(killPassword);
            }
            else
            {
                msg.setu8(0xff);               
                msg.setu32(killPassword);
                msg.setu8((byte)filter.bank);
                msg.setu16(filter.maskAdr);
                msg.setu8((byte)filter.maskLen);
                msg.setbytes(filter.maskData);
            }

            SendMessage(timeout, msg);
            ReceiveMessage(timeout, msg);
            int reCode = msg.getu8at(3);
            if (reCode != 0)
            {
                throw new ReaderCodeException("状态码异常", reCode);
            }
        }

        /////////////////////
        //Lock Part/////
        /////////////////

        public override void LockTag(Gen2.LockBank bank, int action, int accessPassword, byte[] epcData,Gen2.Select filter)
        {
            // Same selection scheme as KillTag, with the lock bank and action each sent as one
            // byte before the password; an access password of 0 is refused.
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (epcData == null && filter == null)
                throw new ReaderCommException("epcData与filter不能同时为null");
            if (accessPassword == 0)
                throw new ReaderCommException("访问密码不能为0");
            Message msg = new Message();
            msg.setu8(0xff);
            msg.setu8(0x6);
            if (epcData != null)
            {
                int epcWordLen = epcData.Length / 2;//epc字长度
                msg.setu8(epcWordLen);//将epc数据写入写指令
                msg.setbytes(epcData);//写入epc数据
                msg.setu8((int)bank);//操作区
                msg.setu8((int)action);//action
                msg.setu32(accessPassword);//密码
            }
            else
            {
                msg.setu8(0xff);               
                msg.setu8((int)bank);//操作区
                msg.setu8((int)action);//action
                msg.setu32(accessPassword);//密码
                msg.setu8((byte)filter.bank);
                msg.setu16(filter.maskAdr);
                msg.setu8((byte)filter.maskLen);
                msg.setbytes(filter.maskData);
            }

            SendMessage(timeout, msg);
            ReceiveMessage(timeout, msg);
            int reCode = msg.getu8at(3);
            if (reCode != 0)
            {
                throw new ReaderCodeException("状态码异常", reCode);
            }
        }

        //////////////////////
        //blockErase Part ////
        //////////////////////

        public override void BlockErase(Gen2.BlockErase block, byte[] epcData,Gen2.Select filter)
        {
            // Command 0x07 with bank, word pointer, length and password after the EPC selection,
            // or after 0xFF when the filter picks the tag, in which case the filter comes last.
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            if (epcData == null && filter == null)
                throw new ReaderCommException("epcData与filter不能同时为null");
            if (block == null)
                throw new ReaderCommException("Gen2.BlockErase参数不能为空");
            Message msg = new Message();
            msg.setu8(0xff);//帧头
            msg.setu8(0x7);//命令
            if (epcData != null)
            {
                int epcWordLen = epcData.Length / 2;
                msg.setu8(epcWordLen);//将epc数据写入写指令
                msg.setbytes(epcData);//写入epc数据
                msg.setu8((int)block.bank);
                msg.setu8(block.wordPtr);
                msg.setu8(block.len);
                msg.setu32(block.accessPassword);
            }
            else
            {
                msg.setu8(0xff);//EPC字长                
                msg.setu8((byte)block.bank);//操作bank
                msg.setu8(block.wordPtr);//起始地址
                msg.setu8(block.len);//长度
                msg.setu32(block.accessPassword);//密码
                msg.setu8((byte)filter.bank);
                msg.setu16(filter.maskAdr);
                msg.setu8((byte)filter.maskLen);
                msg.setbytes(filter.maskData);
            }

            SendMessage(timeout, msg);
            ReceiveMessage(timeout, msg);
            int reCode = msg.getu8at(3);
            if (reCode != 0)
            {
                throw new ReaderCodeException("状态码异常", reCode);
            }
        }

        /// <summary>
        /// Command 0x0F; parses antenna, count, EPC length, EPC and RSSI from index 4. The antenna
        /// byte is stored as received, without antParse.
        /// </summary>
        public override TagData ReadSingleEPC()
        {
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            Message m = new Message();
            m.setu8(0xff);
            m.setu8(0x0F);
            SendTimeout(timeout, m);
            m.readIndex = 4;           
            int ant = m.getu8();
            int num = m.getu8();
            int len_t = m.getu8();
            checkFrame(m, len_t + 1);
            byte[] epcBytes = new byte[len_t];
            m.getbytes(epcBytes, len_t);
            int rssi = m.getu8();
            TagData t = new TagData(ant, num, len_t, rssi, epcBytes);
            return t;
        }

        //通知蜂鸣器
        public override void SetBuzzer(int value)
        {
            // Sends value as one byte under command 0x40 and requires status 0 in the reply.
            if (1 == readmode)
                throw new ReaderCommException("当前读写器属于实时模式，不支持此命令");
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0x40);
            m.setu8(value);
            SendTimeout(timeout, m);
            int code = m.getu8at(3);
            if (code != 0)
                throw new ReaderCodeException("蜂鸣器配置失败:", code);

        }

        public override void SetGPO(int id,int high,int time)
        {
            // Needs the TCP GPIO link, so a native serial transport is refused. The link is opened
            // if needed, and the frame is sent with no CRC and no wait for a reply. The link is
            // then closed again unless a GPI listener is reading it.
            if ((_serialPort as SerialTransportNative) != null)
                throw new ReaderCommException("串口连接不支持此功能");
            if (transportTCP == null)
            {
                gpio_init();
            }
            int intensity = id;
            Message m = new Message();
            m.setu8(0xFF);
            m.setu8(0xB2);
            m.setu8(intensity);
            m.setu8(high);
            m.setu8(time);            
            m.setu8(0);
            m.setu8(0);            
            // The length byte counts the bytes after it; only the frame built here is sent.
            m.data[0] = (byte)(m.writeIndex - 1);
            // Example: seven bytes after the length slot leave writeIndex at 8, so data[0] is 7
            // and eight bytes go out.
            transportTCP.SendBytes(m.writeIndex, m.data, 0);

            if (gpio_thread == null)
            {
                transportTCP.Shutdown();
                transportTCP = null;
            }
        }

        /// <summary>
        /// Starts Recive once; later calls do nothing while gpio_thread is set, and the TCP link
        /// stays open for it until ShutDown or until the listener ends.
        /// </summary>
        public override void Gpi_Listeners_start()
        {
            if (gpio_thread == null)
            {
                if ((_serialPort as SerialTransportNative) != null)
                    throw new ReaderCommException("串口连接不支持此功能");
                if (transportTCP == null)
                {
                    gpio_init();
                }
                isGpi = true;
                gpio_thread = new Thread(Recive);
                gpio_thread.IsBackground = true;
                gpio_thread.Start();
            }
        }



        /// <summary>
        /// Only clears isGpi. Recive leaves its loop after its current 7-byte read returns, or on a
        /// read failure, and then sets gpio_thread to null itself.
        /// </summary>
        public override void Gpi_Listeners_stop()
        {
            if (gpio_thread != null)
            {
                isGpi = false;
            }
        }
        /// <summary>
        /// Reads fixed 7-byte GPI records, with the pin id at byte 3 and its level at byte 4;
        /// records with id 0 are skipped. A read of 0 bytes ends the loop. Any exception is
        /// reported through OnReadException and stops listening.
        /// </summary>
        private void Recive()
        {
            Gpio_Pin gpio = null;
            int count = 0;
            try
            {

                    while (isGpi)
                    {
                        
                            byte[] readBytes = new byte[256];
                            int rece_byte_cnt = transportTCP.ReceiveBytes(7, readBytes, 0);
                            if (rece_byte_cnt == 0)
                            {
                                break;
                            }
                            count++;
                            gpio = new Gpio_Pin();                            
                            gpio.Id = readBytes[3];
                            gpio.High = readBytes[4];

                            if (gpio.Id != 0)
                            OnReadGpio(gpio);
                    
                    }
                
            }
            catch (System.Exception ex)
            {
                isGpi = false;
                OnReadException(new ReaderException(ex.Message));
                Console.WriteLine("error111:" + ex.Message);
            }
            // Clearing gpio_thread lets Gpi_Listeners_start launch a new listener and makes SetGPO
            // close the link after use.
            gpio_thread = null;

        }

        /// <summary>
        /// Sends one firmware chunk as 0xFF, a size byte taken from data.Length, 0x0D and the
        /// chunk, with no CRC, then reads up to 256 reply bytes. It returns 0 only when the reply
        /// has 0x0D at index 2 and 0x00 at index 3; an empty read or any other reply gives -1. The
        /// reply bytes are also echoed to the console.
        /// </summary>
        private int writeFlash(int length, byte[] data, int offset)
        {
            List<byte> buf = new List<byte>();
            int tail_len = data.Length;
            buf.Add((byte)0xff);
            buf.Add((byte)tail_len);
            buf.Add((byte)0x0d);
            byte[] buf1 = new byte[length];
            Array.Copy(data, offset, buf1, 0, length);
            buf.AddRange(buf1);
            byte[] tmp = new byte[256];

            _serialPort.SendBytes(buf.ToArray().Length, buf.ToArray(), 0);

            int count = _serialPort.ReceiveBytes(256, tmp, 0);

            if (count == 0)
            {
                return -1;
            }
            for (int i = 0; i < count; i++)
                Console.Write(" " + tmp[i]);
            Console.WriteLine("");
            if (tmp[2] == 0x0d && tmp[3] == 0x00)
                return 0;
            else
                return -1;

        }

        /// <summary>
        /// Sends a fixed frame that starts with 0x00 instead of 0xFF, with command 0x28, and reads
        /// no reply.
        /// </summary>
        public override void ReaderHeart()
        {
            Message m = new Message();
            m.setu8(0x00);
            m.setu8(0x28);
            m.setu8(0x00);
            SendMessage(timeout, m);
        }

        /// <summary>
        /// Streams the file through writeFlash in chunks of up to 240 bytes. It stops with
        /// ArgumentException at the first rejected chunk, or if the file yields less data than its
        /// reported size. A 1000-byte file goes out as four 240-byte chunks and one of 40.
        /// </summary>
        public override void FirmWare_Update(String firmwarePath)
        {
            FileStream fStream = new FileStream(firmwarePath, FileMode.Open, FileAccess.Read);
            BinaryReader binReader = new BinaryReader(fStream);
            FileInfo fileInfo = new FileInfo(firmwarePath);
            long length = fileInfo.Length;

            int flag = 0;
            UInt32 offset = 0;
            while (length > 0)
            {
                // Read up to 240 bytes of data
                byte[] dataBytes = binReader.ReadBytes(240);
                if (dataBytes.Length == 0) throw new ArgumentException("Firmware _stream too short.  Ran out of data before reaching declared length.");


                flag = writeFlash(dataBytes.Length, dataBytes, 0);
                if (flag < 0)
                    throw new ArgumentException("升级失败");
                offset += (uint)dataBytes.Length;
                length -= dataBytes.Length;
            }

        }

        #region A class that denote a raw message
        //加入不定长数据区
        public class Message
        {
            /// <summary>
            /// 256-byte frame buffer: index 0 holds the length byte and commands start at 1.
            /// ReceiveMessage writes a reply over the same array.
            /// </summary>
            public byte[] data;  // All the data
            /// <summary>
            /// Next free byte for the setters. It starts at 1 and a receive does not reset it, so
            /// appending after a reply continues from where the request ended.
            /// </summary>
            public int writeIndex;
            /// <summary>
            /// Next byte for the sequential getters. It starts at 0, so parsers set it, usually to
            /// 4, before reading.
            /// </summary>
            public int readIndex;

            // Build a message with the default hardware buffer.
            public Message()
            {
                // The setters do not check bounds: writing past index 255 throws
                // IndexOutOfRangeException.
                data = new byte[256];
                writeIndex = 1;		// Skip the first (for the length)
            }

            // Build a message with the compile-time buffer size.
            public Message(int size)
            {
                // The size must leave room for the length byte, the command and the two CRC bytes
                // SendMessage appends.
                data = new byte[size];
                writeIndex = 1;
            }

            // Insert stuff into the buffer.
            public void setu8(int val)
            {
                // Keeps only the low 8 bits, so 300 is stored as 0x2C.
                data[writeIndex++] = (byte)(val & 0xFF);
            }

            public void setu16(int val)
            {
                // Big-endian: 0x1234 is stored as 0x12 followed by 0x34.
                data[writeIndex++] = (byte)((val >> 8) & 0xFF);  // most significant
                data[writeIndex++] = (byte)(val & 0xFF);
            }

            public void setu32(int val)
            {
                // Big-endian, so a password of 0x11223344 goes out as 11 22 33 44.
                data[writeIndex++] = (byte)((val >> 24) & 0xFF);  // most significant
                data[writeIndex++] = (byte)((val >> 16) & 0xFF);
                data[writeIndex++] = (byte)((val >> 8) & 0xFF);
                data[writeIndex++] = (byte)(val & 0xFF);
            }

            public void setbytes(byte[] array)
            {
                // A null array appends nothing, so an optional field such as a missing mask simply
                // drops out of the frame.
                if (array != null)
                {
                    setbytes(array, 0, array.Length);
                }
            }

            public void setbytes(byte[] array, int start, int length)
            {
                // Copies length bytes from start to writeIndex and advances writeIndex past them.
                System.Array.Copy(array, start, data, writeIndex, length);
                writeIndex += length;
            }

            // Extract stuff from the buffer.
            public int getu8()
            {
                // Reads at readIndex and advances it by one.
                return getu8at(readIndex++);
            }

            public int getu16()
            {
                int temp = getu16at(readIndex);
                readIndex += 2;
                return temp;
            }

            public Int16 gets16()
            {
                // Reinterprets the big-endian pair as signed: 0xFF 0xFE gives -2.
                Int16 temp = (Int16)(getu16at(readIndex));
                readIndex += 2;
                return temp;
            }

            public int getu24()
            {
                int temp = getu24at(readIndex);
                readIndex += 3;
                return temp;
            }

            public int getu32()
            {
                int temp = getu32at(readIndex);
                readIndex += 4;
                return temp;
            }

            public void getbytes(byte[] destination, int length)
            {
                System.Array.Copy(data, readIndex, destination, 0, length);
                readIndex += length;
            }

            // Random-access extraction.
            public int getu8at(int offset)
            {
                // Masks to 0..255 so bytes above 0x7F stay positive; readIndex does not move.
                return data[offset] & 0xFF;
            }

            public int getu16at(int offset)
            {
                return ((data[offset] & 0xFF) << 8) | (data[offset + 1] & 0xFF);
            }



            public int getu24at(int offset)
            {
                return ((data[offset] & 0xFF) << 16) | ((data[offset + 1] & 0xFF) << 8) | (data[offset + 2] & 0xFF);
            }

            public int getu32at(int offset)
            {
                // The result is an int, so a value whose top byte is 0x80 or above comes out
                // negative.
                return ((data[offset] & 0xFF) << 24) | ((data[offset + 1] & 0xFF) << 16) | ((data[offset + 2] & 0xFF) << 8) | ((data[offset + 3] & 0xFF));
            }



        };
        #endregion

    }
}
