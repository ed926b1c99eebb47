/*
 * Abstract reader contract: concrete drivers implement connection, settings, inventory, tag
 * memory, GPIO and firmware operations, and report their results back through the protected
 * helpers here. OnTagRead and OnReadGpio raise the two public events, while OnReadException only
 * writes the message to the console through OnLog. Create is the only factory here, and it always
 * returns a SerialReader, varying only the transport and the address it is given.
 */
using System;

namespace Sense.UHF
{
    /// <summary>
    /// Base of the reader drivers. Create picks the driver and transport from the reader URI;
    /// tags and GPI changes reach subscribers through TagRead and GpioStatus.
    /// </summary>
    public abstract class SReader
    {
        /// <summary>
        /// Raised only through OnTagRead; an exception thrown by a subscriber propagates into
        /// whichever driver code called OnTagRead.
        /// </summary>
        public event EventHandler<TagReadDataEventArgs> TagRead;
        /// <summary>
        /// Raised only through OnReadGpio, with the same propagation of subscriber exceptions.
        /// </summary>
        public event EventHandler<GpioStatusEventArgs> GpioStatus;

        /// <summary>
        /// "tcp://host" gives a network reader (commands on 8090, GPIO on 8091); any other URI
        /// names a serial port by its path, e.g. "eapi:///COM3".
        /// </summary>
        public static SReader Create(string uri)
        {
            // Throws UriFormatException when the string is not an absolute URI.
            Uri u = new Uri(uri);
            if (u.Scheme == "tcp")
                return new SerialReader(u.Host, new SerialTransportTCP(u.Host));
            // Any scheme other than tcp ends up here, with u.AbsolutePath passed unchanged as the
            // port name.
            return new SerialReader(u.AbsolutePath, new SerialTransportNative());
        }

        protected void OnLog(string message)
        {
            // Logging goes only to the console; no event or file receives these messages.
            Console.WriteLine(message);
        }

        protected void OnTagRead(TagData tag)
        {
            // With the null-conditional call, the event args are not even built when nobody has
            // subscribed, and the delegate is read once, so an unsubscribe racing this line cannot
            // cause a NullReferenceException.
            TagRead?.Invoke(this, new TagReadDataEventArgs(tag));
        }

        protected void OnReadGpio(Gpio_Pin pin)
        {
            // Same pattern as OnTagRead: with no subscriber, no GpioStatusEventArgs is created.
            GpioStatus?.Invoke(this, new GpioStatusEventArgs(pin));
        }

        protected void OnReadException(ReaderException ex)
        {
            // The exception is not rethrown, so the driver code that calls this continues and its
            // caller never sees the failure.
            OnLog(ex.Message);
        }

        /// <summary>
        /// Drops every TagRead and GpioStatus subscriber.
        /// </summary>
        protected void handlerRemove()
        {
            // Inside the declaring class, assigning null clears the whole delegate list at once,
            // and removed subscribers are not told about it.
            TagRead = null;
            GpioStatus = null;
        }

        public void Inventry(Gen2.InventryValue value)
        {
            // Forwards with a null filter to the abstract two-argument overload; what null means
            // there is up to the driver.
            Inventry(value, null);
        }

        public abstract void Connect();
        public abstract void ShutDown();
        public abstract int getCurReadMode();
        public abstract ReaderInfo GetReaderInfo();
        public abstract void SetReaderPower(int power);
        public abstract void SetPortReadPower(int[] antPower);
        public abstract void SetRate(int rate);
        public abstract void SetWritePower(int enable, int power);
        public abstract void SetRegion(Region region);
        public abstract void SetScanTime(int time);
        public abstract void SetAntenna(int[] antList);
        public abstract void SetCheckAnt(int value);
        public abstract void SetHeartBeatTime(int time);
        public abstract void SetRetryTimes(int value);
        public abstract void SetProfile(int profile);
        public abstract void SetDRM(bool enable);
        public abstract void SetReturnLoss(int value);
        public abstract void SetTagLength(int len);
        public abstract void SetReadMode(int mode);
        public abstract void SetIP(Ip_Info info);
        public abstract void SetRealTimeParam(RealTimeParam param, Gen2.Select filter);
        public abstract RealTimeParam GetRealTimeParam();
        public abstract int[] GetPortReadPower();
        public abstract int GetHeartBeatTime();
        public abstract string GetSerialNO();
        public abstract int GetReturnLoss();
        public abstract int GetCacheTagLength();
        public abstract int GetCacheTagNum();
        public abstract int GetReadMode();
        public abstract int GetWritePower();
        public abstract int GetRetryTimes();
        public abstract int GetDRM();
        public abstract Ip_Info GetIp();
        public abstract string getVersion();
        public abstract void Inventry(Gen2.InventryValue value, Gen2.Select filter);
        public abstract void Inventry_stop();
        public abstract void Inventry_mix(Gen2.EmbedTagOp embed, Gen2.Select filter);
        public abstract void RealTimeReadStart();
        public abstract void RealTimeReadStop();
        public abstract byte[] ReadSingleTag(byte[] epcData, Gen2.ReadData readData, Gen2.Select filter);
        public abstract void WriteMemory(byte[] epcData, Gen2.WriteData writeData, Gen2.Select filter);
        public abstract void WriteEPC(Gen2.WriteData writeData);
        public abstract void KillTag(byte[] epcData, int killPassword, Gen2.Select filter);
        public abstract void LockTag(Gen2.LockBank bank, int action, int accessPassword, byte[] epcData, Gen2.Select filter);
        public abstract void BlockErase(Gen2.BlockErase block, byte[] epcData, Gen2.Select filter);
        public abstract TagData ReadSingleEPC();
        public abstract void SetBuzzer(int value);
        public abstract void SetGPO(int id, int high, int time);
        public abstract void Gpi_Listeners_start();
        public abstract void Gpi_Listeners_stop();
        public abstract void ReaderHeart();
        public abstract void FirmWare_Update(String firmwarePath);
    }
}
