/*
 * Holds the settings handed to RfidDriver.setReader: three constructors fill the fields, and
 * read-only properties expose them.
 */
namespace Sense
{
    public class ReaderParam
    {
        private string ip;
        private bool isPower;
        private int readerPower;
        private int clearTime;
        private int readMode;
        private int readTimeMax;
        private int readCount;
        private bool isLog;
        /// <summary>
        /// Defaults: power 30 with isPower false, so it is not applied; clearTime 60 seconds,
        /// readTimeMax 300 ms, mode 0, readCount 1.
        /// </summary>
        public ReaderParam(string ip,bool isLog)
        {
            this.ip = ip;
            this.isPower = false;
            this.readerPower = 30;
            this.clearTime = 60;
            this.readTimeMax = 300;
            this.readMode = 0;
            this.readCount = 1;
            this.isLog = isLog;
        }
        /// <summary>
        /// Keeps the same defaults for mode, readCount and readTimeMax; logging is set off in this
        /// overload, whatever isLog is passed.
        /// </summary>
        public ReaderParam(string ip, bool isPower,int readerPower,int clearTime,bool isLog)
        {
            this.ip = ip;
            this.isPower = isPower;
            this.readerPower = readerPower;
            this.clearTime = clearTime;
            this.readTimeMax = 300;
            this.readMode = 0;
            this.readCount = 1;
            this.isLog = false;
        }
        /// <summary>
        /// Sets every field straight from its arguments with no range checks.
        /// </summary>
        public ReaderParam(string ip, bool isPower, int readerPower, int clearTime, bool isLog,int readMode,int readCount,int readTimeMax)
        {
            this.ip = ip;
            this.isPower = isPower;
            this.readerPower = readerPower;
            this.clearTime = clearTime;
            this.readTimeMax = readTimeMax;
            this.readMode = readMode;
            this.readCount = readCount;
            this.isLog = isLog;
        }
        public string Ip
        {
            get{ return ip; }
        }
        public bool IsPower
        {
            get { return isPower; }
        }
        public int ReaderPower
        {
            get { return readerPower; }
        }
        /// <summary>
        /// Seconds a reported EPC is held back before it can be reported again.
        /// </summary>
        public int ClearTime
        {
            get { return clearTime; }
        }
        /// <summary>
        /// Milliseconds a trigger session may keep reading.
        /// </summary>
        public int ReadTimeMax
        {
            get { return readTimeMax; }
        }
        public int ReadMode
        {
            get { return readMode; }
        }
        /// <summary>
        /// Reads of one EPC within a trigger session that end the session early.
        /// </summary>
        public int ReadCount
        {
            get { return readCount; }
        }
        public bool IsLog
        {
            get { return isLog; }
        }
    }
}
