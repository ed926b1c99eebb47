using System;
/// <summary>
/// MvStereoApp API定义
/// MvStereoApp API defined
/// </summary>
namespace MvStereoAppSDKNet
{
    public partial class MvStereoApp
    {
        /******************************************************************************/

        #region 错误码 | Error Code
        /// <summary>
        /// 正确码，无错误 | Success code, no error
        /// </summary>
        public const Int32 MV_STA_OK = 0x00000000;


        /// <summary>
        /// 通用错误码 - Common error code
        /// </summary>
        public const Int32 MV_STA_E_HANDLE         = unchecked((Int32)0x80010000); // Error or invalid handle
        /// <summary>
        /// Every code but MV_STA_OK has its top bit set, so as Int32 all error codes are negative.
        /// The unchecked cast is what lets these hex literals compile as Int32.
        /// </summary>
        public const Int32 MV_STA_E_SUPPORT        = unchecked((Int32)0x80010001); // Not supported function
        public const Int32 MV_STA_E_BUFOVER        = unchecked((Int32)0x80010002); // Cache is full
        public const Int32 MV_STA_E_CALLORDER      = unchecked((Int32)0x80010003); // Function calling order error
        public const Int32 MV_STA_E_PARAMETER      = unchecked((Int32)0x80010004); // Incorrect parameter
        public const Int32 MV_STA_E_RESOURCE       = unchecked((Int32)0x80010005); // Applying resource failed
        public const Int32 MV_STA_E_NODATA         = unchecked((Int32)0x80010006); // no data
        public const Int32 MV_STA_E_PRECONDITION   = unchecked((Int32)0x80010007); // Precondition error, or running environment changed
        public const Int32 MV_STA_E_VERSION        = unchecked((Int32)0x80010008); // Version mismatches
        public const Int32 MV_STA_E_NOENOUGH_BUF   = unchecked((Int32)0x80010009); // Insufficient memory
        public const Int32 MV_STA_E_ABNORMAL_IMAGE = unchecked((Int32)0x8001000A); // abnormal image, maybe incomplete image because of lost packet
        public const Int32 MV_STA_E_LOAD_LIBRARY   = unchecked((Int32)0x8001000B); // load library failed
        /// <summary>
        /// Codes from 0x80010000 to 0x800100FF are general errors, and 0x800100FF is the catch-all
        /// for that range.
        /// </summary>
        public const Int32 MV_STA_E_ALGORITHM       = unchecked((Int32)0x8001000C); //算法处理失败

        public const Int32 MV_STA_E_UNKNOW = unchecked((Int32)0x800100FF);            // Unknown error

        /// <summary>
        /// GenICam系列错误 - GenICam Series Error Codes
        /// </summary>
        public const Int32 MV_STA_E_GC_GENERIC     = unchecked((Int32)0x80010100); // General error
        /// <summary>
        /// GenICam node errors use the 0x800101xx range, and 0x800101FF ends the range.
        /// </summary>
        public const Int32 MV_STA_E_GC_ARGUMENT    = unchecked((Int32)0x80010101); // Illegal parameters
        public const Int32 MV_STA_E_GC_RANGE       = unchecked((Int32)0x80010102); // The value is out of range
        public const Int32 MV_STA_E_GC_PROPERTY    = unchecked((Int32)0x80010103); // Property
        public const Int32 MV_STA_E_GC_RUNTIME     = unchecked((Int32)0x80010104); // Running environment error
        public const Int32 MV_STA_E_GC_LOGICAL     = unchecked((Int32)0x80010105); // Logical error
        public const Int32 MV_STA_E_GC_ACCESS      = unchecked((Int32)0x80010106); // Node accessing condition error
        public const Int32 MV_STA_E_GC_TIMEOUT     = unchecked((Int32)0x80010107); // Timeout
        public const Int32 MV_STA_E_GC_DYNAMICCAST = unchecked((Int32)0x80010108); // Transformation exception
        public const Int32 MV_STA_E_GC_UNKNOW      = unchecked((Int32)0x800101FF); // GenICam unknown error

        /// <summary>
        /// GigE_STA相关错误 - GigE_STA Related Errors
        /// </summary>
        public const Int32 MV_STA_E_NOT_IMPLEMENTED = unchecked((Int32)0x80010200); // The command is not supported by device
        /// <summary>
        /// Device and network errors use the 0x800102xx range.
        /// </summary>
        public const Int32 MV_STA_E_INVALID_ADDRESS = unchecked((Int32)0x80010201); // Target address being accessed doesn't exist
        public const Int32 MV_STA_E_WRITE_PROTECT   = unchecked((Int32)0x80010202); // Target address is not writable
        public const Int32 MV_STA_E_ACCESS_DENIED   = unchecked((Int32)0x80010203); // No permission
        public const Int32 MV_STA_E_BUSY            = unchecked((Int32)0x80010204); // Device is busy, or network disconnected
        public const Int32 MV_STA_E_PACKET          = unchecked((Int32)0x80010205); // Network data packet error
        public const Int32 MV_STA_E_NETER           = unchecked((Int32)0x80010206); // Network error

        /// <summary>
        /// IP conflict also falls in the 0x800102xx device and network range.
        /// </summary>
        public const Int32 MV_STA_E_IP_CONFLICT     = unchecked((Int32)0x80010221); //IP冲突

        /// <summary>
        /// 升级时的相关错误码 - Error codes when upgrading
        /// </summary>
        public const Int32 MV_STA_E_UPG_FILE_MISMATCH    = unchecked((Int32)0x80010400);  // Firmware mismatches
        /// <summary>
        /// Upgrade errors use the 0x800104xx range, and 0x800104FF ends the range.
        /// </summary>
        public const Int32 MV_STA_E_UPG_LANGUSGE_MISMATCH = unchecked((Int32)0x80010401);    //Firmware language mismatches
        public const Int32 MV_STA_E_UPG_CONFLICT    = unchecked((Int32)0x80010402); // Upgrading conflicted (repeated upgrading requests during device upgradation)
        public const Int32 MV_STA_E_UPG_INNER_ERR    = unchecked((Int32)0x80010403); // Camera internal error during upgradation
        public const Int32 MV_STA_E_UPG_UNKNOW = unchecked((Int32)0x800104FF);        // Unknown error when upgrading

        #endregion

        #region CL相关

        /// <summary>
        /// 采集卡类型
        /// </summary>
        public const Int32 MV_STA_MATCH_TYPE_NET_DETECT = 0x00000001;  //网络采集卡 - The type of Network CardMatchType.
        /// <summary>
        /// This value and MV_STA_MATCH_TYPE_NET_DETECT select which structure
        /// MV_STA_ALL_MATCH_INFO.pInfo describes.
        /// </summary>
        public const Int32 MV_STA_MATCH_TYPE_USB_DETECT = 0x00000002;  //USB采集卡 - The type of USB CardMatchType.

        /// <summary>
        /// 访问模式 - Access Mode
        /// </summary>
        public const int MV_STA_ACCESS_Exclusive = 1;             // 独占权限 - Exclusive authority
        /// <summary>
        /// Access modes are plain values from 1 to 7, not bit flags, and are passed as nAccessMode
        /// to MV_STA_CamIsAccessible.
        /// </summary>
        public const int MV_STA_ACCESS_ExclusiveWithSwitch = 2; // 可以从其他模式切换到独占权限 - Exclusive authority with switch
        public const int MV_STA_ACCESS_Control = 3;             // Read/write authority
        public const int MV_STA_ACCESS_ControlWithSwitch = 4;   // Read/write authority with switch
        public const int MV_STA_ACCESS_ControlSwitchEnable = 5; // 可被切换的控制权限 - Switchable control authority
        public const int MV_STA_ACCESS_ControlSwitchEnableWithKey = 6;   // 可被带密钥切换的控制权限 - Control authority switchable with key
        /// <summary>
        /// Monitor is the read-only mode. All other modes grant write or exclusive access.
        /// </summary>
        public const int MV_STA_ACCESS_Monitor = 7; // Read-only authority
        #endregion

        /// <summary>
        /// 数据消息类型 - Data message type
        /// </summary>
        public const int STC_DATA_MSG_TYPE_UNKNOWN = 0x0000;
        /// <summary>
        /// Message types are compared with the UInt32 returned by MV_STA_DataMsgType_NET, so a cast
        /// is needed when comparing.
        /// </summary>
        public const int STC_DATA_MSG_TYPE_IMG_RAW = 0x0001;

        /// <summary>
        /// The value 0x0004 is the DWS volume message, read with MV_STA_GetDwsVolumeInfo_NET.
        /// </summary>
        public const int STC_DATA_MSG_TYPE_DWS_VOLUME = 0x0004;
        /// <summary>
        /// 测量体积
        /// measure volume
        /// </summary>
        public const int STC_DATA_MSG_TYPE_STEREO_VOLUME = 0x0005;
        /******************************************************************************/
        #region 3D相机参数相关定义 | 3D camera param related definitions
        /// <summary>
        /// 每段线扫数据包含的点数(DWORD, RO)
        /// Points count in one-line scan(DWORD, RO)
        /// </summary>
        public const uint STC_3D_Profile_Count = 0xA5A53D02;
        /// <summary>
        /// 每段线扫数据包含的线数(DWORD, RO)
        /// Lines count in one-line scan(DWORD, RO)
        /// </summary>
        public const uint STC_3D_Profile_LinePntNum = 0xA5A53D01;
        /// <summary>
        /// 16位灰度信息(SegmentInfo, RO)
        /// intensity msg(SegmentInfo, RO)
        /// </summary>
        public const uint STC_3D_Profile_Intensity = 0xA5A53D03;
        /// <summary>
        /// 相机厚度信息
        /// camera thickness
        /// </summary>
        public const uint STC_3D_Profile_Thickness = 0xA5A53D04;
        /// <summary>
        /// 相机运动方向
        /// run direction
        /// </summary>
        public const uint STC_3D_Profile_RunDir = 0xA5A53D05;
        /// <summary>
        /// 是否为每行第一个数据
        /// First frame ID
        /// </summary>
        public const uint STC_3D_Profile_FirstFrmID = 0xA5A53D06;
        /// <summary>
        /// 坐标系缩放因子
        /// coordinate scale
        /// </summary>
        public const uint STC_3D_Profile_CoordScale = 0xA5A53D07;
        /// <summary>
        /// 坐标系偏移量
        /// coordinate offset
        /// </summary>
        public const uint STC_3D_Profile_CoordOffset = 0xA5A53D08;
        /// <summary>
        /// 【warning】不可删除或更改时间戳
        /// [Warning] Timestamp that cannot be deleted or changed
        /// </summary>
        public const uint STC_3D_Camera_Current_Frame_ID = 0xA5A50105;
        /// <summary>
        /// 相机计算出的中心坐标
        /// Camera calculated center coordinates
        /// </summary>
        public const uint STC_3D_Profile_CenterCoordinate = 0xA5A53D09;

        /// <summary>
        /// 相机时间戳输入输出时间
        /// Camera timestamp input output time
        /// </summary>
        public const uint STC_3D_Profile_TimeStamp = 0xA5A53D10;

        /// <summary>
        /// 相机分拣信息
        /// Singulate message output by camera
        /// </summary>
        public const uint STC_3D_Profile_SingulatePkgEdpinfo = 0xA5A53D12;

        /// <summary>
        /// 单帧结束
        /// Trigger end of frame
        /// </summary>
        public const uint STC_3D_Profile_TriggerEnd = 0xA5A53D0A;

        /// <summary>
        /// 扩充功能数据
        /// extend image
        /// </summary>
        public const uint STC_3D_Profile_ExtendImg = 0xA5A53D0B;
        /// <summary>
        /// 视野内包裹拆分结果
        /// Amount of single package in field of view
        /// </summary>
        public const uint STC_3D_Profile_SingulatePkginfo = 0xA5A53D0C;

        /// <summary>
        /// 实例分割结果
        /// Instance segmentation result
        /// </summary>
        public const uint STC_3D_Profile_InstanceSegInfo = 0xA5A53D0D;

        /// <summary>
        /// 检测模型识别结果
        /// Detection model recognition result
        /// </summary>
        public const uint STC_3D_Profile_DetectInfo = 0xA5A53D0E;

        /// <summary>
        /// 拆跺垛智能抓取信息
        /// Grasp information output by camera
        /// </summary>
        public const uint STC_3D_Profile_GraspInfo = 0xA5A53D0F;


        /// <summary>
        /// 缓存最大大小
        /// </summary>
        public const int INFO_MAX_BUFFER_SIZE = 64;
        #endregion

        #region 图像信息相关定义 | Picture information related definitions
        /// <summary>
        /// GigE设备信息(_MV_STEREOCAM_NET_INFO_.SpecialInfo.stGigEInfo, RO) 
        /// GigE device information(_MV_STEREOCAM_NET_INFO_.SpecialInfo.stGigEInfo, RO)
        /// </summary>
        public const Int32 MV_STA_GIGE_DEVICE = 0x0001;
        /// <summary>
        ///1394-a device (no Spec currently)
        /// </summary>
        public const Int32 MV_STA_1394_DEVICE = 0x0002;

        /// <summary>
        /// USB device information(_MV_STEREOCAM_NET_INFO_.SpecialInfo.stUsbInfo, RO) 
        /// USB device information(_MV_STEREOCAM_NET_INFO_.SpecialInfo.stUsbInfo, RO)
        /// </summary>
        public const Int32 MV_STA_USB_DEVICE = 0x0004;

        /// <summary>
        /// camera link device - camera link device
        /// </summary>
        public const Int32 MV_STA_CAMERALINK_DEVICE = 0x0008;
        #endregion

        /// <summary>
        /// Exception code in Exception callback function
        /// </summary>
        public const Int32  MV_STA_EXCEPTION_DEV_DISCONNECT = 0x00008001; //Device disconnected


        #region 分拣信息相关定义
        /// <summary>
        /// Upper bound on the package count of one singulation result.
        /// </summary>
        public const int STC_PKGTK_SINGULATE_MAX_PKG_NUM = 200;
        /// <summary>
        /// Matches the SizeConst of 16 on STC_PKGTK_SINGULATE_PKG3D.convex_vertexes. Change both
        /// together, or the marshalled layout no longer matches.
        /// </summary>
        public const int STC_PKGTK_SINGULATE_MAX_PTS_NUM = 16;
        #endregion

        #region 智能抓斗信息相关定义
        /// <summary>
        /// Matches the SizeConst of 16 on the stRgbImgCvxHull, stPkgCvxRgb and stPkgCvxRobot
        /// arrays.
        /// </summary>
        public const int STC_GRASP_MAX_CVX_PNT_NUM = 16;
        /// <summary>
        /// Matches the SizeConst of 2 on STC_GRASP_ROBOT_CAP_INFO_ASSIST.stGripperPos.
        /// </summary>
        public const int STC_GRASP_MAX_GRIPPER_NUM = 2;
        #endregion
    }
}
