// Stand-in for the Hikvision device network SDK wrapper CHCNetSDK (native HCNetSDK, a device SDK).
// No video device is attached here: every call fails with the SDK's "not logged in" error (7).
using System;
using System.Runtime.InteropServices;

namespace RenreTro
{
    public class CHCNetSDK
    {
        public const uint NET_DVR_GET_SHOWSTRING_V30 = 1030;
        public const uint NET_DVR_SET_SHOWSTRING_V30 = 1031;
        private const uint NET_DVR_NOT_LOGIN = 7;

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

        public static bool NET_DVR_GetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpOutBuffer, uint dwOutBufferSize, ref uint lpBytesReturned)
        {
            return false;
        }

        public static bool NET_DVR_SetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpInBuffer, uint dwInBufferSize)
        {
            return false;
        }

        public static uint NET_DVR_GetLastError()
        {
            return NET_DVR_NOT_LOGIN;
        }
    }
}
