/*
 * Entry point: it logs the start, loads EditConfig's settings, opens the PLC channel, and only
 * then runs the main form on the STA thread.
 */
using System.Windows.Forms;
using ElroLin.Aspects;
using ElroLin.Configs;
using System;
using System.Linq;
using ElroLin.Channels;
using ElroLin.Helpers;
using ElroLin.Proto;

namespace ElroLin
{
    static class Program
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Held in a static field so the timer stays referenced, and keeps firing, for the whole
        /// run.
        /// </summary>
        private static System.Threading.Timer plcTimer;

        [STAThread]
        static void Main()
        {
            logger.Info("ElroLin启动");
            // Runs before StartPlc, which reads the DWS port and mode fields to pick a channel.
            ConfigAspects.Load(typeof(EditConfig));
            StartPlc();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFrm());
        }

        /// <summary>
        /// The swing-wheel PLC channel the configuration selects: DwsTcpMode "TcpServer" listens on
        /// DwsControllerTcpPort, "Mix" adds that to the DwsPortName port, otherwise the DwsPortName
        /// port (and DwsWeightPortName with enableDoubleCom). INIT is sent every second.
        /// </summary>
        public static ICommunicationChannel StartPlc()
        {
            ICommunicationChannel channel;
            if (EditConfig.DwsTcpMode == "TcpServer")
            {
                channel = new TcpCommunicationChannelImpl(EditConfig.DwsControllerTcpPort);
            }
            else if (EditConfig.DwsTcpMode == "Mix")
            {
                channel = new MixCommunicationChannelImpl(new ComCommunicationChannelImpl(EditConfig.DwsPortName, EditConfig.DwsPortRate), new TcpCommunicationChannelImpl(EditConfig.DwsControllerTcpPort));
            }
            else if (EditConfig.enableDoubleCom)
            {
                channel = new DoubleComCommunicationChannelImpl(new ComCommunicationChannelImpl(EditConfig.DwsPortName, EditConfig.DwsPortRate), new ComCommunicationChannelImpl(EditConfig.DwsWeightPortName, EditConfig.DwsWeightPortRate));
            }
            else
            {
                channel = new ComCommunicationChannelImpl(EditConfig.DwsPortName, EditConfig.DwsPortRate);
            }
            channel.ReceiveData = (buffer, count, c) =>
            {
                // The channel's buffer is reused for the next read, so only the first count bytes
                // are copied; for example, count 6 gives a 6-byte array.
                var data = buffer.Take(count).ToArray();
                // Data goes to BaiBiPlcHelper only when CommandRequest.Reply returns false.
                if (!CommandRequest.Reply(c, data))
                {
                    BaiBiPlcHelper.RecPlcData(data.ToList());
                }
            };
            BaiBiPlcHelper.Init(channel);
            // Due time 0 and a period of 1000 ms mean the first send is immediate. Later sends run
            // on thread-pool threads and can overlap if one takes longer than a second.
            plcTimer = new System.Threading.Timer(_ => BaiBiPlcHelper.SendStartCmd(), null, 0, 1000);
            return channel;
        }
    }
}
