/*
 * Drives a networked RFID reader over TCP and turns its tag reads into batched OnTagsReported
 * events. Connect opens the reader, starts a one-second timer that ages EPCs out of a shared
 * synchronized Hashtable, and calls Start. Start launches a read thread and a delivery thread. In
 * mode 0 each newly seen EPC is queued alone. In other modes a GPIO trigger opens a session whose
 * EPCs are queued together when the trigger drops, a read-count limit is hit or a time limit
 * passes. The delivery thread drains the queue under myLock and raises the event outside it, and a
 * read failure closes the reader and retries Connect on a background thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using Sense.UHF;
using Sense.UHF.Gen2;

namespace Sense.RFID
{
    /// <summary>
    /// Base for reader drivers: subclasses implement Connect, Close and setReader, and call
    /// OnTagRead to publish tag batches to subscribers.
    /// </summary>
    public abstract class IRfidDriver : IDisposable
    {
        public event EventHandler<PushEventArgs> OnTagsReported;
        /// <summary>
        /// Invokes subscribers on the caller's thread, which for RfidDriver is the tagDataBackCall
        /// thread; with no subscribers the batch is dropped.
        /// </summary>
        protected void OnTagRead(PushEventArgs tagData)
        {
            if (OnTagsReported != null)
                OnTagsReported(this, tagData);
        }
        public void Dispose()
        {
        }
        public abstract bool Connect();
        public abstract bool Close();
        public abstract bool setReader(ReaderParam param);
    }

    public class ParamsArgs
    {
        public int Flag { get; set; }
        public int ReadPower { get; set; }
        public int ClearTime { get; set; }
        public int ReadAnt { get; set; }
    }

    /// <summary>
    /// Marked Serializable so MyDeepCopy.BinaryDeepCopy can copy it with DataContractSerializer,
    /// which serializes such types by their fields.
    /// </summary>
    [Serializable]
    public class PushEventArgs : EventArgs
    {
        /// <summary>
        /// EPC strings of one batch: a single EPC in mode 0, a whole trigger session otherwise.
        /// </summary>
        public List<string> TagList;
        public PushEventArgs()
        {
            TagList = new List<string>();
        }
    }

    /// <summary>
    /// Carries a GPIO pin id and a level flag; ReaderGPICallBack builds one with true when the pin
    /// reads low.
    /// </summary>
    public class PushSignalArgs : System.EventArgs
    {
        public int id;
        public bool isHigh;
        public PushSignalArgs(int id, bool isHigh)
        {
            this.id = id;
            this.isHigh = isHigh;
        }
    }



    public class RfidDriver:IRfidDriver
    {
        /// <summary>
        /// Reader handle; null before Connect and after CloseReader or Close.
        /// </summary>
        private SReader reader;
        /// <summary>
        /// Reader output power, applied in Connect only when isPower is 1.
        /// </summary>
        private int antPower = 30;
        /// <summary>
        /// Seconds an EPC stays in ht before tagFilter removes it and it can be reported again.
        /// </summary>
        private int filterTime = 10;
        /// <summary>
        /// Milliseconds a trigger session may keep reading before it is closed.
        /// </summary>
        private int timeMax = 300;
        /// <summary>
        /// Reads of one EPC within a trigger session that end the session early.
        /// </summary>
        private int readCount = 2;
        private string uri;
        private System.Threading.Thread thread;
        private System.Threading.Thread threadBackCall;
        /// <summary>
        /// Loop condition of both read threads; Stop clears it, and it is volatile so the read
        /// thread sees the change.
        /// </summary>
        private volatile bool isRead = false;
        /// <summary>
        /// Set when a read loop starts; Stop waits on asyncStoppedEvent only while this is set.
        /// </summary>
        private bool isReading = false;
        private System.Threading.Semaphore sema = new System.Threading.Semaphore(1, 1);
        /// <summary>
        /// Set by the read thread when its loop exits, so Stop can wait for the last Inventry call
        /// to finish before unhooking handlers.
        /// </summary>
        private System.Threading.ManualResetEvent asyncStoppedEvent;
        /// <summary>
        /// EPCs gathered in the current trigger session; copied into eventArgs and cleared when the
        /// session closes.
        /// </summary>
        private volatile PushEventArgs pushTriger=new PushEventArgs() ;
        /// <summary>
        /// Batches waiting for delivery, filled by the read side, drained by tagDataBackCall and
        /// guarded by myLock.
        /// </summary>
        private List<PushEventArgs> eventArgs = new List<PushEventArgs>();
        private Object myLock=new Object();
        /// <summary>
        /// Set by Start once a read thread is launched; Start refuses to run again while it is set.
        /// </summary>
        private bool isWork = false;
        /// <summary>
        /// Reader type read from GetReaderInfo in Connect.
        /// </summary>
        private int module = 0;
        /// <summary>
        /// 1 makes Connect apply antPower to the reader.
        /// </summary>
        private int isPower = 0;
        /// <summary>
        /// 0 selects continuous reading with per-EPC events; any other value selects GPIO-triggered
        /// sessions.
        /// </summary>
        private int readmode = 0;
        
        private bool isLog = false;
        private string readerIP;
        /// <summary>
        /// Maps each recently seen EPC to the whole second it was first seen; an EPC present here
        /// is not reported again until tagFilter removes it.
        /// </summary>
        private Hashtable ht;
        /// <summary>
        /// Per-EPC read counts for the current trigger session, compared against readCount.
        /// </summary>
        private ObservableCollection<Tag> tagdata = new ObservableCollection<Tag>();
        private System.Threading.Timer timerFilter = null;
        private string serialNo;
        /// <summary>
        /// True while the trigger pin is held low, written by the GPIO callback and polled by
        /// StartReadTriger.
        /// </summary>
        private volatile bool isTriger = false;
        /// <summary>
        /// Keeps tagDataBackCall looping; Close clears it.
        /// </summary>
        private volatile bool isBackCall = false;
        private StreamWriter swTag=null;
        private int total = 0;
        private System.Threading.Timer threadingTimer;
        /// <summary>
        /// Set by TagReadListTriger once an EPC reaches readCount; StartReadTriger then closes the
        /// session.
        /// </summary>
        private bool isStop = false;
        /// <summary>
        /// Background thread running ReaderReconnect after a read failure, or null.
        /// </summary>
        private Thread threadConnect = null;
        #region 日志，初始化
        /// <summary>
        /// Opens the day's log, log_yyyy-MM-dd.txt in the working directory, for appending; the
        /// writer stays open until Close.
        /// </summary>
        public void logInit()
        {
            string path = Directory.GetCurrentDirectory();
            string dateString = DateTime.Now.ToString("yyyy-MM-dd");
            string fileName = "log_" + dateString + ".txt";
            string logPath = (path + "\\" + fileName);
            swTag = File.AppendText(fileName);
        }
        /// <summary>
        /// Loads settings from SENSE.RFID.ini in the working directory, section SENSE. A value that
        /// fails to parse leaves 0, and then the clamps apply: antPower below 5 becomes 30,
        /// filterTime of 5 or less becomes 5, timeMax of 0 or less becomes 200. For example an
        /// antPower entry of 3 becomes 30 and a ClearTime of 2 becomes 5. ReadCount is taken
        /// unclamped, and any non-zero isLog turns logging on.
        /// </summary>
        private void ReaderInit()
        {
            try
            {
                string path = Directory.GetCurrentDirectory();
                path = path + "\\SENSE.RFID.ini";
                readerIP = OperateIniFile.read("SENSE", "IP", "192.168.1.136", path);
               String power = OperateIniFile.read("SENSE", "isPower", "0", path);
                String antPower = OperateIniFile.read("SENSE", "antPower", "0", path);
                String time = OperateIniFile.read("SENSE", "ClearTime", "5", path);
                 String readmode = OperateIniFile.read("SENSE", "ReadMode", "0", path);
                 String timeMax = OperateIniFile.read("SENSE", "ReadTimeMax", "300", path);
                this.serialNo = OperateIniFile.read("SENSE", "DeviceID", "000000", path);
                String islog = OperateIniFile.read("SENSE", "isLog", "0", path);
                String count = OperateIniFile.read("SENSE", "ReadCount", "0", path);
                uri = readerIP;
                int.TryParse(power, out isPower);
                int.TryParse(antPower, out this.antPower);
                int.TryParse(time, out this.filterTime);
                int.TryParse(readmode, out this.readmode);
                int.TryParse(timeMax, out this.timeMax);
                int.TryParse(count, out this.readCount);
                this.antPower = this.antPower < 5 ? 30 : this.antPower;
                this.filterTime = this.filterTime <= 5 ? 5 : this.filterTime;
                this.timeMax = this.timeMax <= 0 ? 200 : this.timeMax;
                int result = 0;
                int.TryParse(islog, out result);
                if (result == 0)
                    this.isLog = false;
                else
                    this.isLog = true;

            } catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Retries Connect until it returns true; a thrown exception pauses one second before the
        /// next try. Connect calls Start itself, so no separate restart happens here. The thread
        /// clears threadConnect when it ends.
        /// </summary>
        private void ReaderReconnect()
        {
            Thread.Sleep(500);
            Console.WriteLine("ReaderReconnect");
            while (true)
            {
                try
                {
                    bool ret = Connect();
                    if (ret)
                        break;
                }

                catch (Exception ex)
                {
                    Thread.Sleep(1000);
                }
            }
            threadConnect = null;
        }
        #endregion

        #region GPI触发监听
        /// <summary>
        /// Ignores pin 0. For other pins a low level starts a trigger session by setting isTriger
        /// and a high level ends it. With logging on, the moment the trigger starts is written to
        /// the log.
        /// </summary>
        public void ReaderGPICallBack(object sender, GpioStatusEventArgs e)
        {
            if (e.Gpio_Pin.Id == 0)
                return;
            if (e.Gpio_Pin.High == 0) //low
            {
                if (isLog)
                {
                    string d = "触发开始:" + DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString();
                    swTag.WriteLine(d);
                }
                isTriger = true;
                PushSignalArgs ev = new PushSignalArgs(e.Gpio_Pin.Id, true);
            } else
            {
                isTriger = false;
                PushSignalArgs ev = new PushSignalArgs(e.Gpio_Pin.Id, false);
            }
        }
        #endregion

        #region 标签读取操作
        /// <summary>
        /// Trigger-mode handler. An EPC not in ht joins the current session: it is stamped in ht,
        /// gets a tagdata entry with Count 1 and is appended to pushTriger. An EPC already in ht
        /// counts only if it is in this session's list; its count then rises, and reaching
        /// readCount sets isStop. With readCount 3, an EPC read three times in one session sets
        /// isStop on its third read. An EPC left in ht by an earlier session is ignored, and
        /// exceptions are swallowed.
        /// </summary>
        public void TagReadListTriger(Object sender, TagReadDataEventArgs e)
        {
            try
            {
                if (!ht.Contains(e.TagData.EpcString))
                {
                    long ticks = System.DateTime.Now.Ticks;
                    DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    // Whole seconds since the Unix epoch from local DateTime.Now: ticks are 100
                    // ns, so dividing by 10,000,000 gives seconds.
                    long t = (ticks - startTime.Ticks) / 10000000; 
                    
                    // tagFilter locks the same SyncRoot, so adding here and aging out there do not
                    // interleave.
                    lock (ht.SyncRoot)
                    {
                        ht.Add(e.TagData.EpcString, t);
                        tagdata.Add(new Tag() { Epc = e.TagData.EpcString, Count = 1});
                    }
                    pushTriger.TagList.Add(e.TagData.EpcString);
                }
                else
                {
                    // Scans this session's list to tell a repeat within the session from an EPC
                    // still in ht from an earlier one.
                    int count = pushTriger.TagList.Count;
                    bool isPush = false;
                    for (int i = 0; i < count; i++)
                    {
                        if (e.TagData.EpcString.Equals(pushTriger.TagList[i]))
                        {
                            isPush = true;
                            break;
                        }
                    }
                    if (isPush)
                    {
                        for (int j = 0; j < tagdata.Count; j++)
                        {
                            if (Object.Equals(tagdata[j].Epc, e.TagData.EpcString))
                            {
                                tagdata[j].Count+=1;
                                if (tagdata[j].Count >= readCount)
                                {
                                    isStop = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Continuous-mode handler: an EPC not in ht is stamped with the current second and queued
        /// as its own single-EPC batch. Repeats are dropped until tagFilter ages the EPC out after
        /// filterTime seconds, and exceptions are swallowed.
        /// </summary>
        public void TagReadList(Object sender, TagReadDataEventArgs e)
        {
            try
            {
                if (!ht.Contains(e.TagData.EpcString))
                {
                    long ticks = System.DateTime.Now.Ticks;
                    DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    long t = (ticks - startTime.Ticks) / 10000000;

                    lock (ht.SyncRoot)
                    {
                        ht.Add(e.TagData.EpcString, t);
                    }
                    PushEventArgs pe = new PushEventArgs();
                    pe.TagList.Add(e.TagData.EpcString);
                    // myLock keeps this add from interleaving with tagDataBackCall draining the
                    // queue.
                    lock (myLock)
                    {
                        eventArgs.Add(pe);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Continuous read loop: calls Inventry until Stop clears isRead, then signals
        /// asyncStoppedEvent.
        /// </summary>
        private void StartRead()
        {
            int savedAnt = 4;
            int readDelay = 1;
            InventryValue inventry = null;
            asyncStoppedEvent = new System.Threading.ManualResetEvent(false);
            isReading = true;
            try
            {
                while (isRead)
                {
                    inventry = new InventryValue(savedAnt, readDelay);  
                    reader.Inventry(inventry);                      
                }
            }
            catch (Exception ex)
            {
                // On a reader error the loop ends, the reader is closed and a reconnect thread
                // starts. isReading is cleared and the event set first because CloseReader calls
                // Stop while isRead is still true, and Stop must not wait on a loop that has
                // already ended.
                Console.WriteLine("error1:"+ex.Message);
                isReading = false;
                asyncStoppedEvent.Set();
                CloseReader();
                threadConnect = new Thread(ReaderReconnect);
                threadConnect.IsBackground = true;
                threadConnect.Start();
                return;
            }
            asyncStoppedEvent.Set();
        }
        /// <summary>
        /// Trigger read loop, a small state machine. state 1 means a session is open and pushTriger
        /// holds its EPCs, and forceCalled means reading has stopped for this trigger press. While
        /// the trigger is held, each pass runs one Inventry until isStop or the timeMax limit sets
        /// forceCalled. The session is then flushed and the loop idles until release; on release an
        /// open session is flushed instead. Flushing queues a deep copy of pushTriger and clears
        /// the session.
        /// </summary>
        private void StartReadTriger()
        {
            int savedAnt = 2;
            int readDelay = 0;
            InventryValue inventry = null;
            asyncStoppedEvent = new System.Threading.ManualResetEvent(false);
            isReading = true;
            int state = 0;
            long t = 0;
            bool forceCalled = false;
            // Discards any trigger state left from before the loop starts.
            isTriger = false;
            try
            {
                while (isRead)
                {
                    if (isTriger)
                    {
                        // Reading has ended for this press: flush once, then idle until release.
                        if (forceCalled)
                        {
                            if (1 == state)
                            {
                                state = 0;
                                lock (myLock)
                                {
                                    // A copy is queued because pushTriger.TagList is cleared right
                                    // after; queuing pushTriger itself would leave the delivered
                                    // batch empty.
                                    PushEventArgs pe = MyDeepCopy.BinaryDeepCopy(pushTriger);
                                    eventArgs.Add(pe);
                                    tagdata.Clear();
                                    if (pushTriger.TagList.Count == 1)   //read one tag infulence gpo2
                                    {
                                        reader.SetGPO(2, 1, 0);
                                    }
                                    pushTriger.TagList.Clear();
                                }
                            }
                            Thread.Sleep(20);
                        }
                        else
                        {
                            // First pass of a press: record the start time and clear the
                            // early-stop flag from the previous session.
                            if (state == 0)
                            {
                                long ticks = System.DateTime.Now.Ticks;
                                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                // Ticks divided by 10,000 give milliseconds, the unit of timeMax.
                                t = (ticks - startTime.Ticks) / 10000; 
                                forceCalled = false;
                                isStop = false;
                            }
                            if (state == 0)
                                state = 1;
                            inventry = new InventryValue(savedAnt, readDelay);
                            reader.Inventry(inventry);
                            // The session ends early once an EPC reaches readCount; continue
                            // reaches the flush branch on the next pass.
                            if (isStop)
                            {
                                forceCalled = true;
                                continue;
                            }
                            else
                            {
                                long ticks = System.DateTime.Now.Ticks;
                                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                // Elapsed milliseconds since the session opened. With timeMax 300,
                                // a session opened at 1,000 ms is closed by the first check at or
                                // after 1,300 ms.
                                if (((ticks - startTime.Ticks) / 10000 - t) >= timeMax)
                                {
                                    forceCalled = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Release re-arms reading for the next press.
                        if (forceCalled)
                            forceCalled = false;
                        // Trigger released with a session still open, e.g. before readCount or
                        // timeMax was reached: flush it.
                        if (state == 1)
                        {
                            state = 0;
                            lock (myLock)
                            {
                                PushEventArgs pe = MyDeepCopy.BinaryDeepCopy(pushTriger);
                                eventArgs.Add(pe);
                                if (pushTriger.TagList.Count == 1)
                                {
                                    reader.SetGPO(2, 1, 0);
                                }
                                tagdata.Clear();
                                pushTriger.TagList.Clear();
                            }

                        }
                        // Idle poll of the trigger flag every 10 ms.
                        Thread.Sleep(10);
                    }

                }
            }
            catch (Exception ex)
            {
                // Same recovery as StartRead, and isWork is also cleared so Start can run again
                // after reconnecting.
                Console.WriteLine("StartReadTriger:" + ex.Message);
                isReading = false;
                asyncStoppedEvent.Set();
                CloseReader();
                isWork = false;
                threadConnect = new Thread(ReaderReconnect);
                threadConnect.IsBackground = true;
                threadConnect.Start();
                return;
            }
            finally
            {
                // Leaves no session data behind after the loop ends, whether by Stop or by error.
                tagdata.Clear();
                pushTriger.TagList.Clear();
            }
            asyncStoppedEvent.Set();
        }
        
        /// <summary>
        /// Delivery loop on its own thread. While holding myLock it deep-copies every queued batch
        /// into a local list and clears the queue. It then raises OnTagsReported for each batch
        /// outside the lock, so a slow subscriber does not block the read-side handlers. With
        /// logging on, each batch's start time, EPCs and end time are written and flushed.
        /// </summary>
        private void tagDataBackCall()
        {
            try
            {
                while (isBackCall)
                {
                    // Count is read without the lock only to skip empty polls; the batch itself is
                    // taken under myLock.
                    if (eventArgs.Count != 0)
                    {
                        List<PushEventArgs> pea = new List<PushEventArgs>();
                        lock (myLock)
                        {
                            for (int i = 0; i < eventArgs.Count; i++)
                            {
                                PushEventArgs p = MyDeepCopy.BinaryDeepCopy(eventArgs[i]);
                                pea.Add(p);
                            }
                            eventArgs.Clear();
                        }
                        for (int i = 0; i < pea.Count; i++)
                        {
                            if (isLog)
                            {
                                string d = "回调开始:" + DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString();
                                if (swTag != null)
                                {
                                    swTag.WriteLine(d);
                                    for (int j = 0; j < pea[i].TagList.Count; j++)
                                    {
                                        swTag.WriteLine(pea[i].TagList[j]);
                                    }
                                }

                            }
                            try
                            {
                                OnTagRead(pea[i]);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("tagDataBackCall:" + ex.Message);
                            }
                            if (isLog)
                            {
                                string d = "回调结束:" + DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString();
                                swTag.WriteLine(d);
                                swTag.Flush();
                            }
                        }
                        pea.Clear();
                    }
                    // Polls every 50 ms; a subscriber that throws is logged and delivery continues.
                    System.Threading.Thread.Sleep(50);
                }
            }
            catch (Exception ex)
            {
                // An error outside the per-batch try ends the delivery loop.
                Console.WriteLine("tagDataBackCall:" + ex.Message);
            }
        }
        #endregion

        private void theout(Object source, System.Timers.ElapsedEventArgs e)
        {
            isRead = false;
        }
        /// <summary>
        /// Starts reading; returns false with no reader or while already working. The delivery
        /// thread is started only while threadBackCall is null. Mode 0 hooks TagReadList and runs
        /// StartRead; other modes start the GPI listeners, hook TagReadListTriger and the GPIO
        /// callback, and run StartReadTriger. isRead is set before the thread starts so its loop
        /// does not exit at once.
        /// </summary>
        public bool Start()
        {
            if (reader == null)
                return false;
            if (isWork)
                return false;
            bool ret = false;
            if (threadBackCall == null)
            {
                isBackCall = true;
                threadBackCall = new Thread(new ThreadStart(tagDataBackCall));
                threadBackCall.IsBackground = true;
                threadBackCall.Start();
            }
            if (readmode == 0)
            {
                try
                {
                    isRead = true;
                    reader.TagRead += new EventHandler<TagReadDataEventArgs>(this.TagReadList);

                    thread = new Thread(new ThreadStart(StartRead));
                    thread.IsBackground = true;
                    thread.Start();
                    ret = true;
                    isWork = true;

                }
                catch (ReaderException ex)
                {
                    ret = false;
                }
            }
            else
            {
                try
                {
                    isRead = true;
                    reader.Gpi_Listeners_start();
                    reader.TagRead += new EventHandler<TagReadDataEventArgs>(TagReadListTriger);
                    reader.GpioStatus += new EventHandler<GpioStatusEventArgs>(ReaderGPICallBack);
                    thread = new Thread(new ThreadStart(StartReadTriger));
                    thread.IsBackground = true;
                    thread.Start();
                    ret = true;
                    isWork = true;
                }
                catch (Exception ex)
                {
                    ret = false;
                }

            }
            return ret;
        }

        /// <summary>
        /// Timer callback, every second while logging is on: deletes the log files dated two and
        /// three days back from the working directory. Today's and yesterday's logs remain.
        /// </summary>
        public void theoutDelete(object sender)
        {
            string s1, s2, filepath;
            DateTime d;
            d = DateTime.Now;
            d = d.AddDays(-2);
            s1 = d.ToString("yyyy-MM-dd");
            d = DateTime.Now;
            d = d.AddDays(-3);
            s2 = d.ToString("yyyy-MM-dd");
            string path = Directory.GetCurrentDirectory();
            filepath = path + "\\log_"+s1+".txt";
            if (System.IO.File.Exists(filepath)) 
                System.IO.File.Delete(filepath);
            filepath = path + "\\log_" + s2 + ".txt";
            if (System.IO.File.Exists(filepath))
                System.IO.File.Delete(filepath);

        }

        /// <summary>
        /// Clears isRead and, when a loop is running, waits for it to signal its exit. It then
        /// unhooks the handlers for the current mode and clears isWork. Removing a freshly built
        /// delegate works because delegates compare equal on target and method. Returns true
        /// whenever a reader exists, even if the reader threw.
        /// </summary>
        public bool Stop()
        {
            if (reader == null)
                return false;
            try
            {
                isRead = false;
                if (isReading)
                {
                    asyncStoppedEvent.WaitOne();
                }
                if (readmode == 0)
                {
                    reader.TagRead -= new EventHandler<TagReadDataEventArgs>(this.TagReadList);
                }
                else
                {
                    reader.Gpi_Listeners_stop();
                    reader.TagRead -= new EventHandler<TagReadDataEventArgs>(TagReadListTriger);
                    reader.GpioStatus -= new EventHandler<GpioStatusEventArgs>(ReaderGPICallBack);
                }
                isWork = false;
            }
            catch (ReaderException ex)
            {
            }
            return true;
        }
        /// <summary>
        /// Used by the read loops on error. It stops reading if needed, disposes the aging timer
        /// and shuts the reader down, leaving reader null so Connect can create a new one. ht and
        /// the delivery thread are kept.
        /// </summary>
        protected  bool CloseReader()
        {
            if (reader != null) {
                try {
                    if (isRead)
                    {
                        Stop();
                    }
                    if (timerFilter != null)
                    {
                        timerFilter.Dispose();
                        timerFilter = null;
                    }
                    reader.ShutDown();
                    reader = null;
                }catch(Exception e1)
                {
                 
                }
            }

            return true;

        }
        /// <summary>
        /// Full teardown: stops and shuts down the reader. Then, even if that threw, it disposes
        /// both timers, ends the delivery and reconnect threads with Abort, closes the log and
        /// drops ht. A later Connect rebuilds the aging timer and ht, and through Start the
        /// delivery thread.
        /// </summary>
        public override bool Close()
        {
            try
            {
                if (reader != null)
                {
                    if (isRead)
                    {
                        Stop();
                    }
                    reader.ShutDown();
                }

            }
            catch (Exception ex)
            {
            }
            finally
            {

                if (timerFilter != null)
                {
                    timerFilter.Dispose();
                    timerFilter = null;
                }
                if (threadBackCall != null)
                {
                    // Cleared before Abort so the loop would also end by itself at its next check.
                    isBackCall = false;
                    threadBackCall.Abort();
                    threadBackCall = null;
                }
                if (threadingTimer != null)
                {
                    threadingTimer.Dispose();
                    threadingTimer = null;
                }
                if (swTag != null)
                {
                    swTag.Close();
                    swTag = null;
                }
                if (threadConnect != null)
                {
                    threadConnect.Abort();
                    threadConnect = null;
                }
                if (timerFilter != null)
                {
                    timerFilter.Dispose();
                    timerFilter = null;
                }
                if (ht != null)
                    ht.Clear();
                ht = null;
                sema = null;
                reader = null;
            }
            return true;
        }
        /// <summary>
        /// Copies every setting from param without the clamps ReaderInit applies. It must run
        /// before Connect for the address and power to take effect. With logging on it opens the
        /// day's log and starts the one-second log cleanup timer.
        /// </summary>
        public override bool setReader(ReaderParam param)
        {
            if (param == null)
                return false;
            this.uri = param.Ip;

            if (param.IsPower)
                isPower = 1;
            else
                isPower = 0;
            this.antPower = param.ReaderPower;
            if (param.IsLog)
                this.isLog = true;
            else
                this.isLog = false;
            this.readCount = param.ReadCount;
            this.readmode = param.ReadMode;
            this.filterTime = param.ClearTime;
            this.timeMax = param.ReadTimeMax;
            if (this.isLog)
            {
                logInit();
                threadingTimer = new System.Threading.Timer(new TimerCallback(theoutDelete), null, 0, 1000);
            }
            return true;
        }
        /// <summary>
        /// Parses hex pairs after removing spaces, e.g. "0A 1F" gives {0x0A, 0x1F}; an odd digit
        /// count makes Substring throw.
        /// </summary>
        private byte[] HexStringToByteArray(string s)
        {
            s = s.Replace(" ", "");
            byte[] buffer = new byte[s.Length / 2];
            for (int i = 0; i < s.Length; i += 2)
                buffer[i / 2] = (byte)Convert.ToByte(s.Substring(i, 2), 16);
            return buffer;
        }

        /// <summary>
        /// Writes each byte as two zero-padded hex digits, then upper-cases: {0x0A, 0xFF} gives
        /// "0AFF".
        /// </summary>
        private String ByteArrayToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            return sb.ToString().ToUpper();
        }
        /// <summary>
        /// Aging timer callback, once a second: removes EPCs first seen filterTime or more seconds
        /// ago so they can be reported again. Keys are copied to an ArrayList first so removal does
        /// not disturb enumeration. With filterTime 5, an EPC stamped at second 100 is removed on
        /// the first tick at or after second 105.
        /// </summary>
        public void tagFilter(Object sender)
        {
            if (ht == null)
                return;
            lock (ht.SyncRoot)
            {
                long ticks = System.DateTime.Now.Ticks;
                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                long ticks1 = (ticks - startTime.Ticks) / 10000000; 
                List<long> tm = new List<long>();
                ArrayList t = new ArrayList(ht.Keys);
                for (int i = 0; i < t.Count; i++)
                {
                    long s = (long)ht[t[i]];
                    if (ticks1 - s >= this.filterTime)
                    {
                        ht.Remove(t[i]);
                    }
                }
                t.Clear();
                t = null;
            }
        }
        public override bool Connect()
        {
            if (uri == null)
                return false;
            try {
                string con = "tcp://"+uri;
                Console.WriteLine("uri:" + con);
                reader = SReader.Create(con);
                reader.Connect();
                ReaderInfo info = reader.GetReaderInfo();
                module = info.Type;
                if (isPower==1)
                    reader.SetReaderPower(this.antPower);
                if(timerFilter == null)
                    timerFilter=new System.Threading.Timer(new TimerCallback(tagFilter), null, 0, 1000);
                if (ht == null)
                {
                    ht = Hashtable.Synchronized(new Hashtable());
                }
                Start();

            } catch (ReaderException)
            {
                return false;
            }
            return true;
        }
    }
}
