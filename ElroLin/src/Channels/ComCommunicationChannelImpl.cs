/*
 * Wraps one serial port as a communication channel and ignores Init's config argument. Init opens
 * the port and starts a background reader thread that passes each chunk it reads to ReceiveData,
 * while SendBuffers writes whole arrays from the caller's thread. The reader loop runs while the
 * port is open. A read timeout only restarts the loop, but any other read error is logged under
 * Title, reported through OnDisconnect, and ends the thread without reopening the port.
 */
using System.Threading;
using ElroLin.Helpers;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using NLog;

namespace ElroLin.Channels
{
    public partial class ComCommunicationChannelImpl : ICommunicationChannel
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private SerialPort _serialPort = null;
        private string _title = "PC-PLC";
        private List<byte> cacheBuffers = new List<byte>();
        private Action<byte[], int, ICommunicationChannel> _receiveData;
        private Action _onDisconnect;

        public ComCommunicationChannelImpl(string portName, int baudRate)
        {
            // The 500 ms timeout makes Read return regularly, which lets the loop notice when
            // Close has run and IsOpen is false.
            _serialPort = new SerialPort(portName, baudRate) { ReadTimeout = 500 };
        }

        public string Title { get => _title; set => _title = value; }
        public Action<byte[], int, ICommunicationChannel> ReceiveData { get => _receiveData; set => _receiveData = value; }
        public Action OnDisconnect { get => _onDisconnect; set => _onDisconnect = value; }

        /// <summary>
        /// Opens the port and hands what it reads to ReceiveData.
        /// </summary>
        public void Init(object config = null)
        {
            _serialPort.Open();
            new Thread(() =>
            {
                // One buffer is reused for every read, so a ReceiveData handler must copy its
                // count bytes before returning.
                var buffer = new byte[CommonData._buffer_len];
                while (_serialPort.IsOpen)
                {
                    try
                    {
                        var count = _serialPort.Read(buffer, 0, buffer.Length);
                        _receiveData?.Invoke(buffer, count, this);
                    }
                    catch (TimeoutException)
                    {
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, _title);
                        _onDisconnect?.Invoke();
                        break;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Any write failure, such as a closed port, is logged and reported as false rather than
        /// thrown.
        /// </summary>
        public bool SendBuffers(byte[] buildFunc)
        {
            try
            {
                _serialPort.Write(buildFunc, 0, buildFunc.Length);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, _title);
                return false;
            }
        }

        public bool HasClient()
        {
            return _serialPort.IsOpen;
        }

        public void Close()
        {
            _serialPort.Close();
        }
    }
}
