// Plain stand-in for the grabbing part of Hikvision's code-reader SDK (MvCodeReaderSDKNet). No reader is
// attached here: the readers "on the network" are loopback ports, listed (comma-separated) in the setting
// CodeReaderPort or, when set, the environment variable MVCODEREADER_PORTS. Once grabbing, a reader takes
// the codes written to its port, one per line, and hands each line to the image callback as one frame: a
// JPEG picture of the code and the code list with that code.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace MvCodeReaderSDKNet
{
    public partial class MvCodeReader
    {
        public const int MV_CODEREADER_OK = 0;
        public const int MV_CODEREADER_E_HANDLE = unchecked((int)0x80000000);
        public const int MV_CODEREADER_E_RESOURCE = unchecked((int)0x80000006);
        public const uint MV_CODEREADER_GIGE_DEVICE = 0x00000001;
        public const int MV_CODEREADER_MAX_BCR_CODE_LEN = 256;
        public const int MAX_CODEREADER_BCR_COUNT = 200;

        public struct MV_CODEREADER_DEVICE_INFO
        {
            public uint nTLayerType;
            public uint nMacAddrHigh;
            public uint nMacAddrLow;
            public string chModelName;
            public string chUserDefinedName;
            public int nPort;
        }

        public struct MV_CODEREADER_DEVICE_INFO_LIST
        {
            public uint nDeviceNum;
            public MV_CODEREADER_DEVICE_INFO[] pDeviceInfo;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_CODEREADER_BCR_INFO
        {
            public uint nID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MV_CODEREADER_MAX_BCR_CODE_LEN)]
            public string chCode;
            public uint nLen;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MV_CODEREADER_RESULT_BCR
        {
            public uint nCodeNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_CODEREADER_BCR_COUNT)]
            public MV_CODEREADER_BCR_INFO[] stBcrInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MV_CODEREADER_IMAGE_OUT_INFO
        {
            public ushort nWidth;
            public ushort nHeight;
            public MvCodeReaderGvspPixelType enPixelType;
            public uint nFrameNum;
            public uint nFrameLen;
            public IntPtr pstCodeList;
        }

        public delegate void cbOutputdelegate(IntPtr pData, ref MV_CODEREADER_IMAGE_OUT_INFO pstFrameInfo, IntPtr pUser);

        private MV_CODEREADER_DEVICE_INFO device;
        private TcpListener listener;
        private cbOutputdelegate output;
        private IntPtr user;
        private uint frameNum;

        public static int MV_CODEREADER_EnumDevices_NET(ref MV_CODEREADER_DEVICE_INFO_LIST stDevList, uint nTLayerType)
        {
            // The nTLayerType argument is ignored here, unlike the SDK, which discovers devices on
            // the network and lists only those of the transport layers named.
            string ports = Environment.GetEnvironmentVariable("MVCODEREADER_PORTS") ?? ConfigurationManager.AppSettings["CodeReaderPort"] ?? "";
            stDevList.pDeviceInfo = ports.Split(',').Where(p => p.Trim() != "").Select(p => int.Parse(p.Trim())).Select(port => new MV_CODEREADER_DEVICE_INFO
            {
                nTLayerType = MV_CODEREADER_GIGE_DEVICE,
                nMacAddrHigh = 0x0000C42F,
                nMacAddrLow = 0x90F20000u | (uint)port,
                chModelName = "MV-ID2000",
                chUserDefinedName = "CodeReader" + port,
                nPort = port
            }).ToArray();
            stDevList.nDeviceNum = (uint)stDevList.pDeviceInfo.Length;
            return MV_CODEREADER_OK;
        }

        public int MV_CODEREADER_CreateHandle_NET(ref MV_CODEREADER_DEVICE_INFO stDevInfo)
        {
            // Only keeps the device info and always succeeds; no native handle is made, unlike the
            // SDK.
            device = stDevInfo;
            return MV_CODEREADER_OK;
        }

        public int MV_CODEREADER_OpenDevice_NET()
        {
            try
            {
                // Listens on the device's loopback port instead of connecting to a device, so a
                // port already in use gives MV_CODEREADER_E_RESOURCE.
                listener = new TcpListener(IPAddress.Loopback, device.nPort);
                listener.Start();
                return MV_CODEREADER_OK;
            }
            catch (SocketException)
            {
                return MV_CODEREADER_E_RESOURCE;
            }
        }

        public int MV_CODEREADER_RegisterImageCallBack_NET(cbOutputdelegate cbOutput, IntPtr pUser)
        {
            output = cbOutput;
            user = pUser;
            return MV_CODEREADER_OK;
        }

        public int MV_CODEREADER_StartGrabbing_NET()
        {
            if (listener == null)
            {
                return MV_CODEREADER_E_HANDLE;
            }
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Read(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return MV_CODEREADER_OK;
        }

        private void Read(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream(), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim() != "")
                    {
                        Frame(line.Trim());
                    }
                }
            }
        }

        /// <summary>
        /// One frame for one code: the picture and the code list in unmanaged memory, as the SDK hands them.
        /// </summary>
        private void Frame(string code)
        {
            byte[] jpeg;
            using (var bitmap = new Bitmap(320, 80))
            using (var g = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(code, new Font(FontFamily.GenericMonospace, 20), Brushes.Black, 10, 25);
                bitmap.Save(stream, ImageFormat.Jpeg);
                jpeg = stream.ToArray();
            }
            // Each frame here carries exactly one code, while a real reader reports however many
            // codes it found in a frame, including none.
            var result = new MV_CODEREADER_RESULT_BCR { nCodeNum = 1, stBcrInfo = new MV_CODEREADER_BCR_INFO[MAX_CODEREADER_BCR_COUNT] };
            result.stBcrInfo[0] = new MV_CODEREADER_BCR_INFO { nID = 0, chCode = code, nLen = (uint)code.Length };
            IntPtr pData = Marshal.AllocHGlobal(jpeg.Length);
            IntPtr pCodes = Marshal.AllocHGlobal(Marshal.SizeOf(result));
            try
            {
                Marshal.Copy(jpeg, 0, pData, jpeg.Length);
                Marshal.StructureToPtr(result, pCodes, false);
                // Size and pixel type are fixed here, a 320 by 80 JPEG, whereas a real reader's
                // frames follow the camera's own image settings.
                var info = new MV_CODEREADER_IMAGE_OUT_INFO
                {
                    nWidth = 320,
                    nHeight = 80,
                    enPixelType = MvCodeReaderGvspPixelType.PixelType_CodeReader_Gvsp_Jpeg,
                    nFrameNum = ++frameNum,
                    nFrameLen = (uint)jpeg.Length,
                    pstCodeList = pCodes
                };
                output?.Invoke(pData, ref info, user);
            }
            finally
            {
                Marshal.DestroyStructure(pCodes, typeof(MV_CODEREADER_RESULT_BCR));
                Marshal.FreeHGlobal(pCodes);
                Marshal.FreeHGlobal(pData);
            }
        }
    }
}
