/*
 * Keeps one shared reader service: the first GetInstance call builds it and runs Open under a
 * lock, and later calls reuse it. Open enumerates GigE code readers, registers OnFrame as the
 * image callback of each reader it opens and starts grabbing, recording a name entry and a
 * CameraState for that reader. The SDK then calls OnFrame for each frame. All readers share the
 * lastCode field, so the duplicate flag compares reads across readers as well as across frames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using MvCodeReaderSDKNet;

namespace Camera
{
    /// <summary>
    /// 读码相机（海康读码器 SDK）：启动时打开 SDK 枚举到的每台读码器并开始取流；每帧的图片交给 CameraDisplay，
    /// 每个条码触发 ReceiveDataEvent（与上一个条码相同时 FilterFlag 为 1）；打开成功的读码器为工作中的相机。
    /// </summary>
    public class CodeReader
    {
        private static CodeReader instance;
        private static readonly object locker = new object();
        /// <summary>
        /// Static so GetTheCamera works without an instance; keyed by the counter handle Open
        /// assigns per reader and locked on itself.
        /// </summary>
        private static readonly Dictionary<IntPtr, CameraDeviceInfo> devices = new Dictionary<IntPtr, CameraDeviceInfo>();
        private readonly List<CameraState> workingCameras = new List<CameraState>();
        private readonly List<MvCodeReader> readers = new List<MvCodeReader>();
        /// <summary>
        /// Keeps each callback delegate reachable while the native SDK holds it; without this list
        /// the garbage collector could free a delegate that is still being called.
        /// </summary>
        private readonly List<MvCodeReader.cbOutputdelegate> outputs = new List<MvCodeReader.cbOutputdelegate>();
        private string operationType;
        private string org;
        private string lastCode;

        public static System.Windows.Forms.Form CameraDisplay { get; set; }

        public event Action<Data> ReceiveDataEvent;

        public event Action<List<CameraState>> CameraStateChangedEvent;

        public List<CameraState> WorkingCameras
        {
            get
            {
                lock (workingCameras)
                {
                    // A copy taken under the lock lets callers enumerate freely; the CameraState
                    // objects inside are the same instances, not copies.
                    return new List<CameraState>(workingCameras);
                }
            }
        }

        public static CodeReader GetInstance()
        {
            lock (locker)
            {
                // Open runs inside the lock, so a concurrent first caller waits for enumeration to
                // finish; a failed enumeration still leaves this instance in place with no
                // cameras.
                if (instance == null)
                {
                    instance = new CodeReader();
                    instance.Open();
                }
                return instance;
            }
        }

        public static CameraDeviceInfo GetTheCamera(IntPtr cameraPtr)
        {
            lock (devices)
            {
                // Unknown handles give an empty CameraDeviceInfo with null names, never null.
                return devices.TryGetValue(cameraPtr, out CameraDeviceInfo info) ? info : new CameraDeviceInfo();
            }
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

        private void Open()
        {
            var list = new MvCodeReader.MV_CODEREADER_DEVICE_INFO_LIST();
            if (MvCodeReader.MV_CODEREADER_EnumDevices_NET(ref list, MvCodeReader.MV_CODEREADER_GIGE_DEVICE) != MvCodeReader.MV_CODEREADER_OK)
            {
                return;
            }
            for (int i = 0; i < list.nDeviceNum; i++)
            {
                var info = list.pDeviceInfo[i];
                var reader = new MvCodeReader();
                // OpenDevice is tried only if CreateHandle succeeded; either failure skips the
                // reader without adding it or giving it a key.
                if (reader.MV_CODEREADER_CreateHandle_NET(ref info) != MvCodeReader.MV_CODEREADER_OK
                    || reader.MV_CODEREADER_OpenDevice_NET() != MvCodeReader.MV_CODEREADER_OK)
                {
                    Console.WriteLine("读码器打开失败：" + info.chUserDefinedName);
                    continue;
                }
                // The key is readers.Count + 1, taken before this reader is added: opened readers
                // get 1, 2, 3 in order, even when a failed reader sat between them.
                var camera = new CameraState { MacHigh = info.nMacAddrHigh, MacLow = info.nMacAddrLow, CameraPtr = new IntPtr(readers.Count + 1), OK = true };
                lock (devices)
                {
                    devices[camera.CameraPtr] = new CameraDeviceInfo { chModelName = info.chModelName, chUserDefinedName = info.chUserDefinedName };
                }
                MvCodeReader.cbOutputdelegate output = OnFrame;
                // The key is passed as the user pointer, but OnFrame does not read pUser.
                reader.MV_CODEREADER_RegisterImageCallBack_NET(output, camera.CameraPtr);
                reader.MV_CODEREADER_StartGrabbing_NET();
                readers.Add(reader);
                outputs.Add(output);
                lock (workingCameras)
                {
                    workingCameras.Add(camera);
                }
            }
        }

        /// <summary>
        /// 一帧：图片（JPEG）显示到 CameraDisplay，帧里的每个条码触发 ReceiveDataEvent
        /// </summary>
        private void OnFrame(IntPtr pData, ref MvCodeReader.MV_CODEREADER_IMAGE_OUT_INFO frame, IntPtr pUser)
        {
            // Only non-empty JPEG frames are shown; the codes below are read for every frame,
            // whatever its pixel type.
            if (frame.enPixelType == MvCodeReader.MvCodeReaderGvspPixelType.PixelType_CodeReader_Gvsp_Jpeg && frame.nFrameLen > 0)
            {
                byte[] jpeg = new byte[frame.nFrameLen];
                Marshal.Copy(pData, jpeg, 0, jpeg.Length);
                (CameraDisplay as ICameraDisplay)?.Display(Image.FromStream(new MemoryStream(jpeg)));
            }
            // nCodeNum says how many stBcrInfo entries hold codes in this frame.
            var codes = (MvCodeReader.MV_CODEREADER_RESULT_BCR)Marshal.PtrToStructure(frame.pstCodeList, typeof(MvCodeReader.MV_CODEREADER_RESULT_BCR));
            for (int i = 0; i < codes.nCodeNum; i++)
            {
                string code = codes.stBcrInfo[i].chCode;
                // Reads A, A, B give FilterFlag 0, 1, 0; reads A, B, A give 0, 0, 0, since only
                // the immediately previous code counts.
                int filterFlag = code == lastCode ? 1 : 0;
                lastCode = code;
                ReceiveDataEvent?.Invoke(new Data { CodeInfo = code, FilterFlag = filterFlag });
            }
        }
    }
}
