using DalreNo;
using Impinj.OctaneSdk;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;

namespace GkImpinjDll
{
    public class GkRfidClient : IRfidClient
    {
        private bool isOpened = false;
        private readonly ILogger _logger = LogManager.GetCurrentClassLogger();
        public string Brand
        {
            get
            {
                return "QuaviDorRfidClient";
            }
        }

        public string Title
        {
            get
            {
                return "远航-隧道机";
            }
        }

        Impinj.OctaneSdk.ImpinjReader reader = new Impinj.OctaneSdk.ImpinjReader();
        /// <summary>
        /// Key is the reader antenna port; an empty dictionary leaves the reader's default antennas
        /// enabled.
        /// </summary>
        public Dictionary<int, AntnnaSetInfo> AntnnaSetInfos = new Dictionary<int, AntnnaSetInfo>();
        public event Action<string> TagsReport;
        public bool Connect(string ip, int modeType)
        {
            reader.Connect(ip);

            // Get the default settings
            // We'll use these as a starting point
            // and then modify the settings we're
            // interested in.
            Settings settings = reader.QueryDefaultSettings();

            // Tell the reader to include the
            // Protocol Control (PC) bits within the
            // EPC data. This is useful for Gen2 tag
            // operations involving the PC bits, and
            // only has a minor effect on RF tag
            // read information.
            settings.Report.IncludePcBits = true;

            // modeType is cast directly to the SDK enum, so it must be a value the reader accepts.
            settings.ReaderMode = (ReaderMode)modeType;
            _logger.Info("this.AntnnaSetInfos=" + JsonConvert.SerializeObject(AntnnaSetInfos));
            // 天线增益配置
            if (AntnnaSetInfos != null && AntnnaSetInfos.Count > 0)
            {
                // Disable all antennas
                settings.Antennas.DisableAll();
                // Only ports listed here stay enabled, each with its own transmit power and
                // receive sensitivity.
                foreach (KeyValuePair<int, AntnnaSetInfo> kv in AntnnaSetInfos)
                {
                    // Enable antenna
                    settings.Antennas.GetAntenna((UInt16)kv.Key).IsEnabled = true;
                    settings.Antennas.GetAntenna((UInt16)kv.Key).RxSensitivityInDbm = kv.Value.sensitivity;
                    settings.Antennas.GetAntenna((UInt16)kv.Key).TxPowerInDbm = kv.Value.power;
                    _logger.Info(string.Format("天线：{0}，功率：name:{1},power:{2},sensitivity:{3}", kv.Key, kv.Value.name, kv.Value.power, kv.Value.sensitivity));
                }
            }
            _logger.Info("settings.Antennas=" + JsonConvert.SerializeObject(settings.Antennas));
            // Session 0 with a small population estimate suits a few tags passing quickly through
            // the tunnel.
            settings.Session = 0;
            settings.TagPopulationEstimate = 20;
            settings.Report.IncludeAntennaPortNumber = true;
            settings.Report.Mode = ReportMode.Individual;
            reader.ApplySettings(settings);

            //重新连接保持配置
            reader.SaveSettings();
            // Subscribed after settings are applied, and detached first, so calling Connect again
            // without Close keeps one handler.
            reader.TagsReported -= Reader_TagsReported;
            reader.TagsReported += Reader_TagsReported;
            // Start is skipped if the reader is already inventorying, for example after
            // reconnecting with saved settings.
            if (!reader.QueryStatus().IsSingulating)
            {
                reader.Start();
            }
            return true;
        }

        private void Reader_TagsReported(ImpinjReader reader, TagReport report)
        {
            // This event handler is called asynchronously
            // when tag reports are available.
            // Pass on the EPC of the first tag in the report.
            try
            {
                // Individual report mode sends one tag per report, so only the first entry is
                // read.
                string str = report.Tags[0].Epc.ToHexString();
                _logger.Debug("gk client read rfid:" + str);
                TagsReport?.Invoke(str);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Close()
        {
            try
            {
                // The reader field is assigned at construction, so this return only matters if it
                // is later cleared.
                if (this.reader == null) return;
                reader.QueryStatus();
                if (reader.QueryStatus().IsConnected)
                {
                    reader.Stop();
                    reader.Disconnect();
                }
                // Detaching lets a later Connect subscribe once without duplicate reports.
                reader.TagsReported -= Reader_TagsReported;
            }
            catch (Exception e)
            {
                throw e;
            }
            return;
        }

        public bool Connect(string ip)
        {
            try
            {
                // Set before connecting and cleared again if the connection fails.
                isOpened = true;
                _logger.Info("gk rfid client:" + JsonConvert.SerializeObject(AntnnaSetInfos));
                // 1000 is passed straight through as the ReaderMode value.
                return Connect(ip, 1000);
            }
            catch (Exception ex)
            {
                isOpened = false;
                _logger.Info(ex);
                return false;
            }
        }

        public bool IsOpen()
        {
            return isOpened;
        }
    }
}
