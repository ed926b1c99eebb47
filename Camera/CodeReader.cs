using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Camera
{
    /// <summary>
    /// 读码相机。相机 SDK 不在本机：相机读到的条码从本机回环端口送入（程序配置 CodeReaderPort，
    /// 每行一个条码），每个条码触发 ReceiveDataEvent；端口上有连接即视为一台正常工作的相机。
    /// </summary>
    public class CodeReader
    {
        private static CodeReader instance;
        private static readonly object locker = new object();
        private readonly List<CameraState> workingCameras = new List<CameraState>();
        private string operationType;
        private string org;

        public static System.Windows.Forms.Form CameraDisplay { get; set; }

        public event Action<Data> ReceiveDataEvent;

        public event Action<List<CameraState>> CameraStateChangedEvent;

        public List<CameraState> WorkingCameras
        {
            get
            {
                lock (workingCameras)
                {
                    return new List<CameraState>(workingCameras);
                }
            }
        }

        public static CodeReader GetInstance()
        {
            lock (locker)
            {
                if (instance == null)
                {
                    instance = new CodeReader();
                    instance.Listen();
                }
                return instance;
            }
        }

        public static CameraDeviceInfo GetTheCamera(IntPtr cameraPtr)
        {
            return new CameraDeviceInfo { chModelName = "CodeReader", chUserDefinedName = "CodeReader" + cameraPtr.ToInt64() };
        }

        public CodeReader SetOperationType(string type)
        {
            operationType = type;
            return this;
        }

        public CodeReader SetOrg(string orgName)
        {
            org = orgName;
            return this;
        }

        public List<CameraState> GetCameraStatus()
        {
            return WorkingCameras;
        }

        private void Listen()
        {
            int port;
            if (!int.TryParse(ConfigurationManager.AppSettings["CodeReaderPort"], out port))
            {
                return;
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client)
        {
            CameraState camera = new CameraState { MacHigh = 0, MacLow = (uint)((IPEndPoint)client.Client.RemoteEndPoint).Port, CameraPtr = new IntPtr(((IPEndPoint)client.Client.RemoteEndPoint).Port), OK = true };
            lock (workingCameras)
            {
                workingCameras.Add(camera);
            }
            CameraStateChangedEvent?.Invoke(WorkingCameras);
            using (StreamReader reader = new StreamReader(client.GetStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim() != "")
                    {
                        ReceiveDataEvent?.Invoke(new Data { CodeInfo = line.Trim() });
                    }
                }
            }
            lock (workingCameras)
            {
                workingCameras.Remove(camera);
            }
            CameraStateChangedEvent?.Invoke(WorkingCameras);
        }
    }
}
