/*
 * Adapts a Sense RFID driver to IRfidClient. Connect builds reader parameters from the given ip
 * and SenseConfig.Default, subscribes the push handler and opens the driver. Each tag string in a
 * driver push is then raised separately through TagsReport. IsOpen reports the result of the most
 * recent Connect.
 */
using System;
using DalreNo;
using Sense.RFID;

namespace DalreNo.Sense
{ 
    public class SenseRfidClient : IRfidClient
    {
        private IRfidDriver driver;
        private Action<string> logAction;
        private bool isOpen;
        public SenseRfidClient()
        {
            Console.WriteLine(SenseConfig.Default.ClearTime);
            driver = new RfidDriver();

        }

        public bool Connect(string ip)
        {
            var config = SenseConfig.Default;
            // The ip is combined with every other setting read from the shared default config, so
            // config changes apply on the next Connect.
            driver.setReader(new global::Sense.ReaderParam(ip,
                config.IsPower,
                config.ReaderPower,
                config.ClearTime,
                config.IsLog,
                config.ReadMode,
                config.ReadCount,
                config.ReadTimeMax));
            // The handler is attached before the driver connects, so tags reported as soon as the
            // link opens reach it, and detached first, so a repeated Connect keeps one handler.
            driver.OnTagsReported -= Driver_OnTagsReported;
            driver.OnTagsReported += Driver_OnTagsReported;
            // The driver's result is stored before returning, so a later IsOpen call gives the
            // same answer without querying the driver.
            isOpen = driver.Connect();
            return isOpen;
        }

        private void Driver_OnTagsReported(object sender, PushEventArgs e)
        {
            foreach (string data in e.TagList)
            {
                // Tags are raised one by one in list order; with no subscribers, the
                // null-conditional call drops them silently.
                TagsReport?.Invoke(data);
            }
        }

        public void Close()
        {
            driver.Close();
        }

        public event Action<string> TagsReport;

        public string Brand
        {
            get { return "SenseRfidClient"; }
        }
        public string Title
        {
            get { return "先施-隧道机"; }
        }

        public bool IsOpen()
        {
            return isOpen;
        }

        public void LogInit(Action<string> action)
        {
            logAction = action;
        }
    }
}
