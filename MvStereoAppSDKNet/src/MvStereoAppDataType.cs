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

        /// <summary>
        /// 图像数据 - Image data
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_DATA_IMAGE
        {
            /// <summary>
            /// Width and height are UInt16, so each is at most 65535. Field order and types must
            /// match the native structure, so fields cannot be reordered.
            /// </summary>
            public UInt16 nWidth; //--宽
            public UInt16 nHeight; //--高
            public MvStereoAppGvspPixelType enPixelType; //--格式
            /// <summary>
            /// This is a pointer to native frame memory. It is copied as a plain address, and the
            /// pixels are not copied into managed memory.
            /// </summary>
            public IntPtr pData; //--数据
            public UInt32 nFrameLen; //--图片大小
            public UInt32 nFrameNum; //采图序号
            /// <summary>
            /// The device timestamp is split into two 32-bit halves, combined as ((UInt64)high
            /// &lt;&lt; 32) | low. For example, high=1 and low=5 gives 4294967301.
            /// </summary>
            public UInt32 nDevTimeStampHigh; //设备生数据的时间戳 高
            public UInt32 nDevTimeStampLow; //设备生数据的时间戳 低
            public UInt32 nReserved0;
            /// <summary>
            /// Host timestamp is already a single 64-bit value.
            /// </summary>
            public Int64 nHostTimeStamp; //主机生图像的时间戳

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留
        };
        /// <summary>
        /// 深度图显示设置 - Depth map display settings
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_DEPTH_DISPLAY_INFO
        {
            /// <summary>
            /// Each flag field uses 1 to apply its settings and 0 to ignore them. The rectangle
            /// fields are read only when nSetDisplayRectFlag is 1.
            /// </summary>
            public Int32 nSetDisplayRectFlag; //是否设置显示视图 是=1，否（默认）=0
            public float fTop;
            public float fBottom;
            public float fLeft;
            public float fRight;
            /// <summary>
            /// The lower and upper height limits are read only when nSetThresholdFilterFlag is 1.
            /// </summary>
            public Int32 nSetThresholdFilterFlag; //是否设置高度过滤 是=1，否（默认）=0
            public Int32 nThresholdLower; //高度下限 - Height lower limit
            public Int32 nThresholdUpper; //高度上限 - Height upper limit
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        };

        /// <summary>
        /// 绘制到图片所需要的信息
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_DEPTH_MAP_DISPLAY_EX
        {
            /// <summary>
            /// 区域ROI（归一化的ROI）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_POLYGON_F[] szPackageRoi;
            /// <summary>
            /// 区域ROI（归一化的ROI）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_POLYGON_F[] szMeasureRoi;
            /// <summary>
            /// 水印
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public UInt32[] szImageWatermark;
        }

        /// <summary>
        /// 点云，图片拼接配置信息
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PointCloudMosaicConfigParam
        {
            /// <summary>
            /// Lines per stitched image. It is ignored when bByFrame is true.
            /// </summary>
            public UInt32 nLineNum; //拼接图像高度，建议一个包裹使用的线扫数，会影响实时性和算法拼接效果
            /// <summary>
            /// The suggested value is half of nLineNum, for example 200 for nLineNum 400, in the
            /// range 0 to 500.
            /// </summary>
            public UInt32 nExpanRatio; //图像拼接扩展高度，建议为nLineNum的一半，与nLineNum共同决定算法拼接效果一般为0-500的值
            /// <summary>
            /// A C# bool marshals here as a 4-byte Win32 BOOL by default.
            /// </summary>
            public bool bByFrame; //图像拼接模式,false:按照nLineNum拼接模式，true，按照3D触发完成帧按帧组成一幅图像，忽略nLineNum
            public MvStereoAppGvspPixelType enPixelType; //Mono16 or Rgbd_C16

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        };

        /// <summary>
        /// 深度图转点云配置信息 - Depth map to point cloud configuration
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_DepthToPointCloudConfigParam
        {
            /// <summary>
            /// Selects the camera model the depth-to-point-cloud conversion uses.
            /// </summary>
            public MV_STA_CAM_TYPE enCamType; //相机型号 - Camera model

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        };

        /// <summary>
        /// 按格式保存文件参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_IMG_SAVE_TO_FILE_PARAM
        {
            /// <summary>
            /// Describes the source buffer: pData points to nDataLen bytes of a width x height
            /// image in this pixel format.
            /// </summary>
            public MvStereoAppGvspPixelType enPixelType; //图像格式
            public IntPtr pData; //原始数据
            public UInt32 nDataLen; //原始数据大小

            public UInt16 nWidth; //原始图像宽
            public UInt16 nHeight; //原始图像高

            public STC_IMAGE_FILE_TYPE enImageFileType; //保存的文件格式
            public UInt32 nQuality; //质量

            /// <summary>
            /// The output path is given as ANSI bytes in a fixed 250-byte field, unlike the
            /// 256-byte path fields of the Mono16 save structures.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
            public Byte[] pImageFileName; //保存的图片文件路径

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        };

        /// <summary>
        /// Mono16图像保存为tiff参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_IMG_SAVE_MONO16_TO_TIFF_PARAM
        {
            /// <summary>
            /// The source is expected as Mono16 per the field comments, and pData holds nLen bytes.
            /// </summary>
            public MvStereoAppGvspPixelType enPixelType; //源数据的像素格式
            public IntPtr pData; //源数据图像数据 gvsp_Mono16
            public UInt32 nLen; //源数据图像数大小
            public UInt16 nWidth; //源数据图像的宽度
            public UInt16 nHeight; //高度
            /// <summary>
            /// The image path is a fixed 256-byte ANSI field inside the structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public Byte[] pImagePath; //图片存储路径

            /// <summary>
            /// The interpolation method used by the TIFF conversion.
            /// </summary>
            public int iMethodValue; //转换算法插值类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        };

        /// <summary>
        /// Mono16图像保存为jpg参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_IMG_SAVE_MONO16_TO_JPG_PARAM
        {
            public MvStereoAppGvspPixelType enPixelType; //源数据的像素格式
            public IntPtr pData; //源数据图像数据 gvsp_Mono16
            public UInt32 nLen; //源数据图像数大小
            public UInt16 nWidth; //源数据图像的宽度
            public UInt16 nHeight; //高度
            /// <summary>
            /// JPEG quality passed through to the encoder.
            /// </summary>
            public UInt32 nQuality; //图片质量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public Byte[] pImagePath; //图片存储路径
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        };

        /// <summary>
        /// Mono16图像保存为bmp参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_IMG_SAVE_MONO16_TO_BMP_PARAM
        {
            public MvStereoAppGvspPixelType enPixelType; //源数据的像素格式
            public IntPtr pData; //源数据图像数据 gvsp_Mono16
            public UInt32 nLen; //源数据图像数大小
            public UInt16 nWidth; //源数据图像的宽度
            public UInt16 nHeight; //高度
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public Byte[] pImagePath; //图片存储路径
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        };

        /// <summary>
        /// Output and Save to *.Ply File param
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_IMG_SAVE_ABC16_TO_PLY_PARAM
        {
            /// <summary>
            /// For the point-cloud saves, the source holds nLinePntNum x nLineNum points. For
            /// example, 2048 points x 1000 lines gives 2,048,000 points.
            /// </summary>
            public UInt32 nLinePntNum; // 相机每线扫描采图点数
            public UInt32 nLineNum;    // 图像高度
            public MvStereoAppGvspPixelType enPixelType;  // gvsp_Coord3D_ABC16  gvsp_Coord3D_ABC16_Planar
            public IntPtr pSrcData; // 源数据
            public UInt32 nSrcDataLen; // 源数据大小

            /// <summary>
            /// nDstBufSize is the capacity of pDstBuf. nDstBufLen is the length reported back.
            /// </summary>
            public IntPtr pDstBuf;  // 目标数据
            public UInt32 nDstBufSize;
            public UInt32 nDstBufLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        }

        /// <summary>
        /// Output and Save to *.Obj File param
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_IMG_SAVE_ABC16_TO_OBJ_PARAM
        {
            /// <summary>
            /// Same layout as the PLY structure; only the output format differs.
            /// </summary>
            public UInt32 nLinePntNum; // 相机每线扫描采图点数
            public UInt32 nLineNum; // 图像高度
            public MvStereoAppGvspPixelType enPixelType; // gvsp_Coord3D_ABC16  gvsp_Coord3D_ABC16_Planar
            public IntPtr pSrcData; // 源数据
            public UInt32 nSrcDataLen; // 源数据大小

            public IntPtr pDstBuf; // 目标数据
            public UInt32 nDstBufSize;
            public UInt32 nDstBufLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        }

        /// <summary>
        /// Output and Save to *.Csv File param
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_IMG_SAVE_ABC16_TO_CSV_PARAM
        {
            /// <summary>
            /// Same layout as the PLY structure; only the output format differs.
            /// </summary>
            public UInt32 nLinePntNum; // 相机每线扫描采图点数
            public UInt32 nLineNum;    // 图像高度
            public MvStereoAppGvspPixelType enPixelType;  // gvsp_Coord3D_ABC16  gvsp_Coord3D_ABC16_Planar
            public IntPtr pSrcData; // 源数据
            public UInt32 nSrcDataLen; // 源数据大小

            public IntPtr pDstBuf;  // 目标数据
            public UInt32 nDstBufSize;
            public UInt32 nDstBufLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        }

        /// <summary>
        /// 3D点的空间坐标
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_POINT_XYZ_F32
        {
            /// <summary>
            /// Three 4-byte floats with no padding, 12 bytes per point. That is the stride when
            /// walking arrays of these points.
            /// </summary>
            public float x;
            public float y;
            public float z;
        };

        /// <summary>
        /// (保留)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_3DPOINT_16
        {
            /// <summary>
            /// Four shorts, 8 bytes per point. The fourth field pads the point to 8 bytes.
            /// </summary>
            public short nX;
            public short nY;
            public short nZ;
            public short reserved;
        };

        /// <summary>
        /// Position (x, y, z) followed by rotation stored in rz, ry, rx order. Keep this order to
        /// match the native structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_3D_POS_F32
        {
            public float x;
            public float y;
            public float z;
            public float rz;
            public float ry;
            public float rx;
        };
        /// <summary>
        /// 只支持3D 相机获取 GigE设备信息(_MV_STEREOCAM_NET_INFO_.SpecialInfo.stGigEInfo, RO) 
        /// Get device information(_MV_STEREOCAM_NET_INFO_.SpecialInfo.stGigEInfo, RO)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_STEREOCAM_NET_INFO
        {
            /// <summary>
            /// IP values are packed into UInt32. Compare nIpCfgCurrent with the MV_STA_IP_CFG_*
            /// constants.
            /// </summary>
            public UInt32 nIpCfgOption; // IP 配置选项- IP configuration options
            public UInt32 nIpCfgCurrent; //当前 IP 配置 - Current IP configuration
            public UInt32 nCurrentIp; // 当前 IP - current IP
            public UInt32 nCurrentSubNetMask; // 当前子网掩码 - Current subnet mask
            public UInt32 nDefultGateWay; // 当前网关 - Current gateway

            /// <summary>
            /// The fixed byte fields are ANSI text padded to their size. The whole structure is 216
            /// bytes, equal to the stGigEInfo view of SPECIAL_INFO: 20 + 3x32 + 48 + 16 + 16 + 4 +
            /// 16.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] chManufacturerName; //厂家名字- Manufacturer name
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] chModelName; //型号名字- model name
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] chDeviceVersion; //设备版本- Device version
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public Byte[] chManufacturerSpecificInfo; // Manufactory specific information 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] chSerialNumber; //序列编号- serial number
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] chUserDefinedName; //用户定义名字 - User defined name
            public UInt32 nNetExport; //网口对应的IP - IP corresponding to network port
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public UInt32[] nReserved; //--保留 - Reserved
        }

        /// <summary>
        ///  格式转换参数 - Format Conversion Parameters
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_NORMALIZE_IMAGE
        {
            /// <summary>
            /// pData and nLen describe the input. pNormalizedData and nNormalizedLen describe the
            /// output in enDstPixelType.
            /// </summary>
            public UInt16 nWidth; //宽度 - width
            public UInt16 nHeight; // 高度 - height
            public MvStereoAppGvspPixelType enPixelType;  //某种格式 - Source pixel format
            public IntPtr pData; //图像数据 - image data
            public UInt32 nLen; // 图像数据长度 - Image data length
            public MvStereoAppGvspPixelType enDstPixelType; //输出像素格式 - output pixel format
            public IntPtr pNormalizedData; //输出像素数据 - Output pixel data
            public UInt32 nNormalizedLen; //输出像素数据长度 - Output pixel data length
        };

        /// <summary>
        /// 格式转换参数EX - Format conversion parameters EX
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_NORMALIZE_IMAGE_EX
        {
            /// <summary>
            /// Same as STC_NORMALIZE_IMAGE plus a 16-to-8-bit compression switch and reserved
            /// space. The two structures are not interchangeable.
            /// </summary>
            public UInt16 nWidth;  //宽度 - width
            public UInt16 nHeight; // 高度 - height
            public MvStereoAppGvspPixelType enPixelType;   //某种格式 Source Pixel Format 
            public IntPtr pData; //图像数据 - image data
            public UInt32 nLen; //图像数据长度 - image data length
            public MvStereoAppGvspPixelType enDstPixelType;   //输出像素格式 - output pixel format
            public IntPtr pNormalizedData;  //输出像素数据 - output pixel data
            public UInt32 nNormalizedLen; //输出像素数据长度 - output pixel data length
            /// <summary>
            /// Marshals as a 4-byte BOOL. False leaves compression off.
            /// </summary>
            public bool bCompressEnable; //是否启用16位转8为压缩功能false=不启用 Is the 16-bit to 8 compression function enabled? false = not enable
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        };

        /// <summary>
        /// Intensity array structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PROFILE_INTENSITY
        {
            /// <summary>
            /// pData points to nDataLen of native data. The structure holds no data of its own.
            /// </summary>
            public UInt32 nDataLen; //数据长度
            public IntPtr pData; //数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        }

        /// <summary>
        /// Thickness array structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PROFILE_THICKNESS
        {
            /// <summary>
            /// pData points to nDataLen of native data, with the same shape as the intensity
            /// structure.
            /// </summary>
            public UInt32 nDataLen; //数据长度
            public IntPtr pData; //数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] nReserved; //--保留 - Reserved
        }

        /// <summary>
        /// The camera moving direction
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PROFILE_RUNDIR
        {
            /// <summary>
            /// The direction is given per axis as floats.
            /// </summary>
            public float x; //X轴 - X axis
            public float y; //Y轴 - Y axis
            public float z; //Z轴 - Z axis
        }

        /// <summary>
        ///  Coordinate system scaling factor
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PROFILE_COORDSCALE
        {
            /// <summary>
            /// Scale factors are floats, while the offsets in STC_PROFILE_COORDOFFSET are Int32.
            /// </summary>
            public float x; //X轴 - X axis
            public float y; //Y轴 - Y axis
            public float z; //Z轴 - Z axis
        }

        /// <summary>
        /// Coordinate system offset
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PROFILE_COORDOFFSET
        {
            /// <summary>
            /// Integer offsets, per axis, for the current frame.
            /// </summary>
            public Int32 x; //X轴 - X axis
            public Int32 y; //Y轴 - Y axis
            public Int32 z; //Z轴 - Z axis
        };

        /// <summary>
        /// DWS体积测量结果 - DWS volume measurement result
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_DWS_VOLUME_INFO
        {
            /// <summary>
            /// Measurements are floats here, while STC_STEREO_VOLUME_INFO uses integers.
            /// </summary>
            public float volume; //体积
            public float length; //长
            public float width; //宽
            public float height; //高
            public float rectangularity; //矩形度
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_XYZ_F32[] stBcrInfo; //包裹顶点
            /// <summary>
            /// Start and end frame IDs are UInt16, so they cannot exceed 65535.
            /// </summary>
            public Int32 obj_id; //包裹id
            public UInt16 start_frm_id; //起始帧
            public UInt16 end_frm_id; //结束帧
        }

        /// <summary>
        /// 体积测量结果 - Volume measurement result
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_STEREO_VOLUME_INFO
        {
            /// <summary>
            /// Volume is UInt64 while length, width and height are UInt32. A product of three
            /// UInt32 values can exceed 32 bits.
            /// </summary>
            public UInt64 nVolume; //体积
            public UInt32 nLength; //长
            public UInt32 nWidth; //宽
            public UInt32 nHeight; //高
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_I[] stBcrInfo; //包裹顶点
        }

        /// <summary>
        /// 时间戳输入输出时间 - Timestamp input and output time
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_TIME_STAMP_INFO
        {
            /// <summary>
            /// Each time is split into high and low halves, combined as ((UInt64)high &lt;&lt; 32)
            /// | low.
            /// </summary>
            public UInt32 nInTimeHigh; //输入时间 高
            public UInt32 nInTimeLow; //输入时间 低
            public UInt32 nOutTimeHigh; //输出时间 高
            public UInt32 nOutTimeLow; //输出时间 低
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public UInt32[] nReserved; //--保留 - Reserved
        }

        /// <summary>
        /// 包裹分拣结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_SINGULATE_CALPOSE
        {
            /// <summary>
            /// The single-element arrays embed one structure inline, because ByValArray with
            /// SizeConst 1 is how a nested structure is laid out here.
            /// </summary>
            public Int32 nPkgId; //包裹id
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_PKGTK_SINGULATE_PKG3D[] stPkgs3d;
        };


        /// <summary>
        /// 框堆分拣结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_SINGULATE_EDP_CALPOSE
        {
            /// <summary>
            /// Same as STC_SINGULATE_CALPOSE plus one inline block of 2D assist data.
            /// </summary>
            public Int32 nPkgId; //包裹id
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_PKGTK_SINGULATE_PKG3D[] stPkgs3d;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_PKGTK_SINGULATE_PKG3D_ASSISIT_INFO[] stAssistInfo;  //包裹2D辅助信息
        };


        /// <summary>
        /// 分拣算法输出的数组中 - 单个包裹的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PKGTK_SINGULATE_PKG3D
        {
            // 3d 矩形顶点
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_XYZ_F32[] rect_vertexes;

            // 3d 凸多边形顶点
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public STC_POINT_XYZ_F32[] convex_vertexes;

            // 凸多边形顶点数
            public Int32 convex_pts_num;

            // 矩形是否有效
            public Int32 flag_rect;
            // 凸多边形是否有效
            public Int32 flag_convex;
        }

        /// <summary>
        /// 分拣算法输出的数组中 - 单个包裹的辅助数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PKGTK_SINGULATE_PKG3D_ASSISIT_INFO
        {
            // rgb图矩形
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_F[] rgb_rect_vertexes;
            // rgb图凸多边形
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public STC_POINT_F[] rgb_convex_vertexes;

            // 包裹完整度
            public float cont_rect_ratio;
            // 包裹重叠数
            public Int32 overlap_pkg_num;

            /// <summary>
            /// A label value with no meaning given here; pass it through as is.
            /// </summary>
            public Int32 obj_label;
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_POINT_F
        {
            /// <summary>
            /// Two floats, 8 bytes per point.
            /// </summary>
            public float x;
            public float y;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_POINT_I
        {
            /// <summary>
            /// Two Int32 values, 8 bytes per point.
            /// </summary>
            public int x;
            public int y;
        };
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_POLYGON_F
        {
            /// <summary>
            /// bSupport is pointer-sized, so the structure size differs between 32-bit and 64-bit
            /// processes. The four points always follow it.
            /// </summary>
            public IntPtr bSupport;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_F[] point;
        };
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_POLYGON_I
        {
            /// <summary>
            /// Same layout as STC_POLYGON_F with integer points. The size also depends on pointer
            /// width.
            /// </summary>
            public IntPtr bSupport;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_I[] point;
        };

        /// <summary>
        /// 旋转矩形框 - Rotated box
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_BOX_F
        {
            /// <summary>
            /// A rotated box given by centre, size and angle.
            /// </summary>
            public float center_x;
            public float center_y;
            public float width;
            public float height;
            public float angle;
        };

        /// <summary>
        /// 相机计算出的中心坐标
        /// The central coordinates calculated by the camera
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_CENTERCOORDINATE
        {
            /// <summary>
            /// pData points to nDataLen of native data.
            /// </summary>
            public Int32 nDataLen;
            public IntPtr pData;
        }
        /// <summary>
        /// 扩充功能数据
        /// extend image
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_EXTEND_IMAGE
        {
            /// <summary>
            /// nPixelFormat is a plain Int32, not MvStereoAppGvspPixelType. pData is placed after
            /// the reserved words.
            /// </summary>
            public Int32 nPixelFormat; //图像格式
            public Int32 nWidth; //图像宽
            public Int32 nHeight; //图像高
            public UInt32 nDataLen; //图像大小
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Int32[] nRes; //保留字节
            public IntPtr pData;
        }

        /// <summary>
        /// 视野内包裹分拣结果
        /// one cycle package info struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PACKAGE_INFO
        {
            /// <summary>
            /// nPkgsNum elements are stored back to back at pstPkgInfo. Walk them with a stride of
            /// Marshal.SizeOf of the element structure, for example IntPtr.Add(pstPkgInfo, i *
            /// size) for i from 0 to nPkgsNum - 1.
            /// </summary>
            public Int32 nFrameId; //当前结果来源采图的帧
            public Int32 nPkgsNum;
            public IntPtr pstPkgInfo;
        }

        /// <summary>
        /// 视野内包裹分拣.edp结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_PACKAGE_EDP_INFO
        {
            /// <summary>
            /// edp_msg is a fixed 1024-byte field. nPkgsNum gives how many elements pstPkgEdpInfo
            /// points to.
            /// </summary>
            public UInt32 ver;
            public UInt32 nFrameId; //当前结果来源采图的帧
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public Byte[] edp_msg; //.edp文件信息

            public Int32 nPkgsNum;
            public IntPtr pstPkgEdpInfo;
        }

        /// <summary>
        /// 视野内实例分割结果
        /// One cycle obj info struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_INSTANCE_SEG_INFO
        {
            /// <summary>
            /// 检测到的对象个数
            /// </summary>
            public Int32 nObjNum;

            /// <summary>
            /// nObjNum elements are stored at pstObjInfo, each the size of
            /// STC_INSTANCE_SEG_OBJ_INFO.
            /// </summary>
            public IntPtr pstObjInfo;
        }

        /// <summary>
        /// 视野内检测结果
        /// One cycle obj info struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_DETECT_INFO
        {
            /// <summary>
            /// 检测到的对象个数
            /// </summary>
            public Int32 nObjNum;

            /// <summary>
            /// nObjNum elements are stored at pstObjInfo, each the size of STC_DETECT_OBJ_INFO.
            /// </summary>
            public IntPtr pstObjInfo;
        }

        /// <summary>
        /// 单个实例分割对象信息
        /// One obj info struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_INSTANCE_SEG_OBJ_INFO
        {
            /// <summary>
            /// 类别标签
            /// </summary>
            public Int32 cls_label;

            /// <summary>
            /// 类别置信度得分
            /// </summary>
            public float confidence;

            /// <summary>
            /// 边界框
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_BOX_F[] obj_box;

            /// <summary>
            /// 描述名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string label_name;

            /// <summary>
            /// label_name is a 128-character ANSI field. The polygon follows it inline.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_INSTANCE_SEG_OBJ_POLYGON[] polygon;
        }

        /// <summary>
        /// 单个对象轮廓多边形信息
        /// One obj polygon struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_INSTANCE_SEG_OBJ_POLYGON
        {
            /// <summary>
            /// 轮廓多边形像素点数
            /// </summary>
            public Int32 vertex_num;

            /// <summary>
            /// 轮廓多边形像素点图像像素坐标
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public STC_POINT_I[] point;
        }

        /// <summary>
        /// 单个检测对象信息
        /// One obj info struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_DETECT_OBJ_INFO
        {
            /// <summary>
            /// 类别标签
            /// </summary>
            public Int32 cls_label;

            /// <summary>
            /// 类别置信度得分
            /// </summary>
            public float confidence;

            /// <summary>
            /// 边界框
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_BOX_F[] obj_box;

            /// <summary>
            /// 检测到的对象关键点图像像素坐标 (坐标点：左上、右上、右下、左下)
            /// Coordinates of the object key points detected. (Coordinates: upper left, upper right, lower right, lower left)
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_F[] obj_point;

            /// <summary>
            /// 对象名称
            /// Object name
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string label_name;
        }

        /// <summary>
        /// RGB相机轮廓点测量用：rgb图像素坐标
        /// indentify for rgb camera get contour point: rgb image coordinate
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_CAM_CAP_INFO_IMG
        {
            /// <summary>
            /// 包裹的中心点（rgb图像素坐标）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_POINT_F[] stRgbImgCenterPt;

            /// <summary>
            /// 包裹的吸取点（rgb图像素坐标）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_POINT_F[] stRgbImgGraspPt;

            /// <summary>
            /// 包裹上表面凸多边形（rgb图像素坐标）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public STC_POINT_F[] stRgbImgCvxHull;

            /// <summary>
            /// 凸多边形实际点数
            /// </summary>
            public Int32 nChPntNum;

            /// <summary>
            /// 扩充字段
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Int32[] nReserved;
        };

        /// <summary>
        /// RGB相机轮廓点测量用：rgb相机坐标
        /// indentify for rgb camera get contour point: rgb cam coordinate
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_CAM_CAP_INFO_WORLD
        {
            /// <summary>
            /// 包裹的中心点（rgb坐标系 相机）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_POINT_XYZ_F32[] stRgbCamCenterPt;

            /// <summary>
            /// 包裹的吸取点（rgb坐标系 相机）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_POINT_XYZ_F32[] stRgbCamGraspPt;

            /// <summary>
            /// 包裹上表面凸多边形（rgb坐标系 相机）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public STC_POINT_XYZ_F32[] stRgbCamCvxHull;

            /// <summary>
            /// 凸多边形实际点数
            /// </summary>
            public Int32 nChPntNum;

            /// <summary>
            /// 法向量
            /// Normal vector
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public Int32[] nRgbCamNormal;

            /// <summary>
            /// 扩充字段
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Int32[] nReserved;
        };

        /// <summary>
        /// RGB相机识别辅助信息
        /// Assist information for rgb camera
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_CAM_CAP_INFO_ASSIST
        {
            /// <summary>
            /// Measurements of the suction area.
            /// </summary>
            public float fCapLength; //吸取区域长度
            public float fCapWidth; //吸取区域宽度
            public float fCapAreaRatio; //吸取区域占比
            public Int32 nSegClassId; //分割类别
            public Int32 nDetectRoiId; //检测区域id

            /// <summary>
            /// 扩充字段
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Int32[] nReserved;
        };

        /// <summary>
        /// 相机产出的 Grasp 眼手标定测量用位置信息
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_CAM_CAP_POS_INFO
        {
            // RGB相机轮廓点测量用rgb相机坐标
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_GRASP_CAM_CAP_INFO_WORLD[] stPkgPosCam;

            // RGB相机轮廓点测量用2d坐标
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_GRASP_CAM_CAP_INFO_IMG[] stPkgPosImg;

            // 辅助识别信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_GRASP_CAM_CAP_INFO_ASSIST[] stAssistInfo;
        }

        /// <summary>
        /// 机械臂识别，眼手标定测量用位置信息-2D信息
        /// indentify for robot get contour point: image coordinate
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_ROBOT_CAP_INFO_IMG
        {
            // 推荐吸取点Rgb图 (包裹吸取点rgb图像素坐标)
            // Recommend suction point Rgb diagram 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_POINT_F[] stPkgPtRgb;

            // 包裹上表面矩形Rgb图 (包裹上表面矩形Rgb图像素坐标)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_F[] stPkgRectRgb;

            // 包裹上表面凸多边形Rgb图 (包裹上表面凸多边形Rgb图像素坐标)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public STC_POINT_F[] stPkgCvxRgb;

            /// <summary>
            /// Actual number of valid hull points, at most 16. Entries past this count are to be
            /// ignored.
            /// </summary>
            public Int32 nChPntNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Int32[] nReserved;
        }

        /// <summary>
        /// 机械臂识别，眼手标定测量用位置信息 - 3D信息
        /// indentify for robot get contour point: world cooridinate
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_ROBOT_CAP_INFO_WORLD
        {
            // 机械臂上的推荐吸取点（机械臂坐标系）
            // The recommended suction point on the robot arm (robot arm coordinate system)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_3D_POS_F32[] stPkgPosRobot;

            // 包裹上表面矩形（机械臂坐标系）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_XYZ_F32[] stPkgRectRobot;

            // 包裹上表面凸多边形（机械臂坐标系）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public STC_POINT_XYZ_F32[] stPkgCvxRobot;

            /// <summary>
            /// Actual number of valid hull points, at most 16.
            /// </summary>
            public Int32 nChPntNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Int32[] nReserved;
        }

        /// <summary>
        /// 机械爪的位置数据
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_GRIPPER_POS_INFO
        {
            // 机械爪的最小外接矩形
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public STC_POINT_F[] stGripperRect;

            /// <summary>
            /// Reserved space after the gripper rectangle. It is part of the layout and must keep
            /// 16 entries.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Int32[] nReserved;
        }

        /// <summary>
        /// 机械臂识别，辅助测量信息
        /// indentify for robot assist measurement msg
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_ROBOT_CAP_INFO_ASSIST
        {
            /// <summary>
            /// 包裹高度
            /// </summary>
            public float fPkgHeight;

            /// <summary>
            /// 描述有效机械爪的个数
            /// </summary>
            public Int32 nFlagGripperNum;

            /// <summary>
            /// 每个机械爪的状态信息和相关坐标
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public STC_GRASP_GRIPPER_POS_INFO[] stGripperPos;

            /// <summary>
            /// nPointAddrOffset and nPointNum locate this package's points. The name points to an
            /// offset, but the code does not define it.
            /// </summary>
            public Int32 nSegClassId;
            public Int32 nFlagPkgType;
            public float eliminate_package_ratio;
            public Int32 nPointAddrOffset;
            public Int32 nPointNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public Int32[] nReserved;
        }

        /// <summary>
        /// 相机产出的 Grasp 眼手标定测量用位置信息 - 机械臂
        /// The position information Grasp output by the camera is used for eye and hand calibration measurement - robot
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_ROBOT_CAP_INFO
        {
            // 上料位姿信息-机械臂坐标系
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_GRASP_ROBOT_CAP_INFO_WORLD[] stPkgPosRobot;

            // 上料RGB图像信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_GRASP_ROBOT_CAP_INFO_IMG[] stPkgPosImg;

            // 辅助判断上料信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public STC_GRASP_ROBOT_CAP_INFO_ASSIST[] stAssistInfo;
        }
        /// <summary>
        /// 智能抓取结果
        /// grasp result information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct STC_GRASP_INFO
        {
            /// <summary>
            /// Each count pairs with the pointer of the same role below: nRobotPkgPosNum with
            /// pstRobot_pkg_pos, nNoCapPosNum with pstNo_cap_pos, nCameraPkgPosNum with
            /// pstCamera_pkg_pos, and nRobotPkgPointNum with pstRobot_pkg_points.
            /// </summary>
            public Int32 nGraspVer;
            public Int32 nFrmId;
            /// <summary>
            /// Only treat the result as usable when this is 1.
            /// </summary>
            public Int32 nValidFlag;// 是否有效 ，0无效，1有效
            public Int32 nTriggerId;
            public Int32 nRobotPkgPosNum;//机械臂位置包裹个数
            public Int32 nNoCapPosNum; //不可吸取的位置个数
            public Int32 nCameraPkgPosNum; //相机测量 包裹个数
            public Int32 nRobotPkgPointNum; //机械臂包裹点数

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public Int32[] nReserved;

            // 上料位姿信息
            // Loading position information
            public IntPtr pstRobot_pkg_pos;

            /// <summary>
            /// The pointers are placed after 64 reserved Int32 values, 256 bytes. Their offsets
            /// depend on keeping that array exactly 64 entries long.
            /// </summary>
            public IntPtr pstNo_cap_pos; //不可吸取的位置
            public IntPtr pstCamera_pkg_pos; //相机识别包裹的坐标
            public IntPtr pstRobot_pkg_points; // 包裹顶点上料坐标 - Package vertex feeding coordinates
        }
    }
}
