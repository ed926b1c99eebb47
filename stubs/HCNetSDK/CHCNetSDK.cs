// Stand-in for the Hikvision device network SDK wrapper CHCNetSDK (native HCNetSDK, a device SDK).
// No video device is attached here: before a login every call fails with the SDK's "not logged in" error (7).
// A login to an address and port is taken as a camera there; the on-screen text lines written to it are kept
// (read back by NET_DVR_GetDVRConfig) and each line shown is recorded in Overlays and printed ("OSD <text>").
// The XML capability query is not answered.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RenreTro
{
    public class CHCNetSDK
    {
        public const uint NET_DVR_GET_SHOWSTRING_V30 = 1030;
        public const uint NET_DVR_SET_SHOWSTRING_V30 = 1031;
        private const uint NET_DVR_NOT_LOGIN = 7;
        private const uint NET_DVR_NOERROR = 0;
        private static readonly Dictionary<int, NET_DVR_SHOWSTRING_V30> cameras = new Dictionary<int, NET_DVR_SHOWSTRING_V30>();
        private static uint lastError = NET_DVR_NOT_LOGIN;

        /// <summary>
        /// Every text line shown on a camera, in order.
        /// </summary>
        public static List<string> Overlays { get; } = new List<string>();

        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_DEVICEINFO_V30
        {
            public byte byChanNum;
            public byte byStartChan;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_XML_CONFIG_INPUT
        {
            public uint dwSize;
            public IntPtr lpRequestUrl;
            public uint dwRequestUrlLen;
            public IntPtr lpInBuffer;
            public uint dwInBufferSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_XML_CONFIG_OUTPUT
        {
            public uint dwSize;
            public IntPtr lpOutBuffer;
            public uint dwOutBufferSize;
            public IntPtr lpStatusBuffer;
            public uint dwStatusSize;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct NET_DVR_SHOWSTRINGINFO
        {
            public ushort wShowString;
            public ushort wStringSize;
            public ushort wShowStringTopLeftX;
            public ushort wShowStringTopLeftY;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 44)]
            public string sString;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_SHOWSTRING_V30
        {
            public uint dwSize;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public NET_DVR_SHOWSTRINGINFO[] struStringInfo;
        }

        public static bool NET_DVR_STDXMLConfig(int lUserID, ref NET_DVR_XML_CONFIG_INPUT lpInputParam, ref NET_DVR_XML_CONFIG_OUTPUT lpOutputParam)
        {
            return false;
        }

        public static bool NET_DVR_Init()
        {
            return true;
        }

        /// <summary>
        /// Logs in to the camera at sDVRIP:wDVRPort; returns the user id, -1 without an address.
        /// </summary>
        public static int NET_DVR_Login_V30(string sDVRIP, int wDVRPort, string sUserName, string sPassword, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo)
        {
            lock (cameras)
            {
                if (string.IsNullOrEmpty(sDVRIP) || wDVRPort <= 0)
                {
                    lastError = NET_DVR_NOT_LOGIN;
                    return -1;
                }
                int userId = cameras.Count;
                cameras[userId] = new NET_DVR_SHOWSTRING_V30 { dwSize = (uint)Marshal.SizeOf(typeof(NET_DVR_SHOWSTRING_V30)), struStringInfo = new NET_DVR_SHOWSTRINGINFO[8] };
                lpDeviceInfo = new NET_DVR_DEVICEINFO_V30 { byChanNum = 1, byStartChan = 1 };
                lastError = NET_DVR_NOERROR;
                return userId;
            }
        }

        public static bool NET_DVR_GetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpOutBuffer, uint dwOutBufferSize, ref uint lpBytesReturned)
        {
            lock (cameras)
            {
                if (dwCommand != NET_DVR_GET_SHOWSTRING_V30 || !cameras.ContainsKey(lUserID))
                {
                    lastError = NET_DVR_NOT_LOGIN;
                    return false;
                }
                Marshal.StructureToPtr(cameras[lUserID], lpOutBuffer, false);
                lpBytesReturned = (uint)Marshal.SizeOf(typeof(NET_DVR_SHOWSTRING_V30));
                return true;
            }
        }

        public static bool NET_DVR_SetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpInBuffer, uint dwInBufferSize)
        {
            lock (cameras)
            {
                if (dwCommand != NET_DVR_SET_SHOWSTRING_V30 || !cameras.ContainsKey(lUserID))
                {
                    lastError = NET_DVR_NOT_LOGIN;
                    return false;
                }
                var strings = (NET_DVR_SHOWSTRING_V30)Marshal.PtrToStructure(lpInBuffer, typeof(NET_DVR_SHOWSTRING_V30));
                NET_DVR_SHOWSTRING_V30 before = cameras[lUserID];
                cameras[lUserID] = strings;
                for (int i = 0; i < strings.struStringInfo.Length; i++)
                {
                    NET_DVR_SHOWSTRINGINFO line = strings.struStringInfo[i];
                    if (line.wShowString == 1 && !string.IsNullOrEmpty(line.sString) && line.sString != before.struStringInfo[i].sString)
                    {
                        Overlays.Add(line.sString);
                        Console.WriteLine("OSD " + line.sString);
                    }
                }
                return true;
            }
        }

        public static uint NET_DVR_GetLastError()
        {
            return lastError;
        }
    }
}
