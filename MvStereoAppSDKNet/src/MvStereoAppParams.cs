using System;
using System.Runtime.InteropServices;
/// <summary>
/// MvStereoApp API定义
/// MvStereoApp API defined
/// </summary>
namespace MvStereoAppSDKNet
{
    public partial class MvStereoApp
    {
        /******************************************************************************/
        #region SDK通用功能相关定义 |  General function definition
        /// <summary>
        /// USB3.0 设备信息 - USB3.0 device information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_USB3_DEVICE_INFO
        {
            /// <summary>
            /// This structure is 540 bytes: 4 + 2 + 2 + 4 + 8x64 + 4 + 12. It equals the
            /// stUsb3VInfo view of SPECIAL_INFO, so ByteToStruct can decode that view into it.
            /// </summary>
            public Byte CrtlInEndPoint; //控制输入端点
            public Byte CrtlOutEndPoint; //控制输出端点
            public Byte StreamEndPoint; //流端点
            public Byte EventEndPoint; //事件端点
            public ushort idVendor; //供应商ID号
            public ushort idProduct; //产品ID号
            public UInt32 nDeviceNumber; //设备序列号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chDeviceGUID; //设备GUID号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chVendorName; //供应商名字
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chModelName; //型号名字
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chFamilyName; //家族名字
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chDeviceVersion; //设备版本号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chManufacturerName; //制造商名字
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chSerialNumber; //序列号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chUserDefinedName; //用户自定义名字
            public UInt32 nbcdUSB; //支持USB协议版本号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public UInt32[] nReserved; //保留字节
        }

        /// <summary>
        /// CameraLink设备信息 - CameraLink device information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_CamL_DEV_INFO
        {
            /// <summary>
            /// This structure is 536 bytes, 6x64 + 38x4, which equals the stCamLInfo view of
            /// SPECIAL_INFO.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chPortID; // 端口号- port number
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chModelName; // 相机名字 - Camera name
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chFamilyName; // 相机系列 - Camera family
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chDeviceVersion; // 相机版本 - Camera version
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chManufacturerName; // 制造商名字 - manufacturer name
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string chSerialNumber; // 序列号 - Serial number
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public UInt32[] nReserved; // 保留 - Reserved
        }


        /// <summary>
        /// 设备信息输出列表 - 	Device Information Output List
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STEREOCAM_NET_INFO_LIST
        {
            /// <summary>
            /// Only the first nDeviceNum entries of pDeviceInfo are valid. Each points to an
            /// MV_STEREOCAM_NET_INFO read with Marshal.PtrToStructure.
            /// </summary>
            public UInt32 nDeviceNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MV_STEREOCAM_MAX_NUM)]
            public IntPtr[] pDeviceInfo;
        };

        /// <summary>
        /// Output enumerated property node parameter structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_ENUMVALUE
        {
            /// <summary>
            /// Only the first nSupportedNum entries of nSupportValue are valid, out of the 64
            /// slots.
            /// </summary>
            public UInt32 nCurValue; //当前属性值 - The current attribute value
            public UInt32 nSupportedNum; //属性缓存数 - Attribute cache number
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public UInt32[] nSupportValue; //属性缓存
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public UInt32[] nReserved; //保留字节
        };

        /// <summary>
        /// 安全读写设备文件结构体 - Safe read and write device file structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_FILE_ACCESS
        {
            /// <summary>
            /// These strings marshal as pointers to ANSI text, not as inline arrays.
            /// </summary>
            public String pUserFileName; //用户文件名 - user file name
            public String pDevFileName; //设备文件名 - device file name
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public UInt32[] nReserved; //保留字节 - Reserved byte
        };

        /// <summary>
        /// 进度结构体 - Progress structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_FILE_ACCESS_PROGRESS
        {
            /// <summary>
            /// Progress is nCompleted / nTotal. For example, 512 of 2048 is 25%. A zero nTotal must
            /// not be divided by.
            /// </summary>
            public Int64 nCompleted; //已完成的长度 - Completed length
            public Int64 nTotal; //总长度 - total length
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //保留字节 - Reserved byte
        };

        /// <summary>
        /// 输出浮点属性节点参数结构体 - Output floating point attribute node parameter structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_FLOATVALUE
        {
            /// <summary>
            /// A value to be set must lie within fMin to fMax.
            /// </summary>
            public float fCurValue; //当前属性值 - The current attribute value
            public float fMax; //属性最大值 - Attribute maximum
            public float fMin; //属性最小值 - Attribute minimum
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public UInt32[] nReserved; //保留字节 - Reserved byte
        };

        /// <summary>
        /// 输出整数属性节点参数结构体 - Output integer attribute node parameter structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_INTVALUE
        {
            /// <summary>
            /// Valid values are nMin + k * nInc, up to nMax. For example, min 0 and inc 4 gives 0,
            /// 4, 8 and so on.
            /// </summary>
            public Int64 nCurValue; //当前属性值 - The current attribute value
            public Int64 nMax; //属性最大值 - Attribute maximum
            public Int64 nMin; //属性最小值 - Attribute minimum
            public Int64 nInc; // 属性步长 - Property step
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public UInt32[] nReserved; //保留字节 - Reserved byte
        };

        /// <summary>
        /// 输出字符串属性节点参数结构体 - Output string attribute node parameter structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_STRINGVALUE
        {
            /// <summary>
            /// The value is held inline, at most 256 characters. nMaxLength is the limit reported
            /// for the node.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string chCurValue; //当前属性值 - The current attribute value
            public Int64 nMaxLength; //字符串最大长度 - Maximum string length
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt32[] nReserved; //保留字节 - Reserved byte
        };
        #endregion


        #region CL 通用功能相关定义 | CL General function definition
        /// <summary>
        /// 网络采集信息 - Network capture information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_MATCH_INFO_NET_DETECT
        {
            /// <summary>
            /// Counts accumulated for a network capture.
            /// </summary>
            public Int64 nReviceDataSize; //累计接收数据大小 - Cumulative received data size
            public Int64 nLostPacketCount; //丢包数量 - number of lost packets
            public UInt32 nLostFrameCount; //丢帧数量 - Lost frame number
            public UInt32 nNetRecvFrameCount; //接收到的帧数量 - the amount of frames received
            public Int64 nRequestResendPacketCount; //请求重发的包数量 - the amount of packets requested to resend
            public Int64 nResendPacketCount; //重发的包数量 - number of resent packets
        };

        /// <summary>
        /// 设备的匹配信息 - Device match information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_ALL_MATCH_INFO
        {
            /// <summary>
            /// nType selects which structure pInfo points to. nInfoSize is the size of that
            /// structure.
            /// </summary>
            public UInt32 nType; // 需要输出的信息类型，MV_STA_MATCH_TYPE_NET_DETECT 或 MV_STA_MATCH_TYPE_USB_DETECT - Information type to output
            public IntPtr pInfo; //输出的信息详见MV_STA_MATCH_INFO_NET_DETECT和MV_STA_MATCH_INFO_USB_DETECT
            public UInt32 nInfoSize; //输出信息的大小 - the size of the output information
        };

        /// <summary>
        /// USB采集信息 - USB capture information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_MATCH_INFO_USB_DETECT
        {
            /// <summary>
            /// Counts accumulated for a USB capture.
            /// </summary>
            public Int64 nReviceDataSize; //已经收到的数据大小  - Data size already received
            public UInt32 nRevicedFrameCount; //已经收到多少帧图像  - How many frames of images have been received
            public UInt32 nErrorFrameCount; //错误帧的数量 - the number of error frames
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt32[] nReserved; //保留字节 - Reserved byte
        };
        #endregion


        #region 点云测量时设置的信息 | GigE_STA Device Data
        /// <summary>
        /// 设备信息 - Device information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_DEVICE_INFO
        {
            /// <summary>
            /// The MAC address is split as nMacAddrHigh and nMacAddrLow, the same split that
            /// MV_STA_CreateHandleByMacAddr_NET takes.
            /// </summary>
            public UInt16 nMajorVer; //主版本号 - Major version
            public UInt16 nMinorVer; //次版本号 - Minor version
            public UInt32 nMacAddrHigh; //MAC地址高位 - MAC address high
            public UInt32 nMacAddrLow; //MAC地址低位 - MAC address low
            public UInt32 nTLayerType; //传输层协议类型 - Transport layer type
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public UInt32[] nReserved; //保留字节 - Reserved byte
            /// <summary>
            /// Which view of SpecialInfo is valid depends on nTLayerType.
            /// </summary>
            public SPECIAL_INFO SpecialInfo;

            /// <summary>
            /// Explicit union: all three views start at offset 0. The size of 540 bytes comes from
            /// the largest view, stUsb3VInfo.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 540)]
            public struct SPECIAL_INFO
            {
                /// <summary>
                /// 216 bytes, the size of MV_STEREOCAM_NET_INFO.
                /// </summary>
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 216)]
                public Byte[] stGigEInfo;

                /// <summary>
                /// 536 bytes, the size of MV_STA_CamL_DEV_INFO.
                /// </summary>
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 536)]
                public Byte[] stCamLInfo;

                /// <summary>
                /// 540 bytes, the size of MV_STA_USB3_DEVICE_INFO. This view sets the size of the
                /// union.
                /// </summary>
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 540)]
                public Byte[] stUsb3VInfo;
            }
        };

        /// <summary>
        /// 设备信息列表 - Device information list
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STA_DEVICE_INFO_LIST
        {
            /// <summary>
            /// Only the first nDeviceNum entries are valid. Each points to an MV_STA_DEVICE_INFO.
            /// </summary>
            public UInt32 nDeviceNum; //设备数量 - Device quantity
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MV_STEREOCAM_MAX_NUM)]
            public IntPtr[] pDeviceInfo; //MV_STA_DEVICE_INFO
        };
        #endregion
    }
}
