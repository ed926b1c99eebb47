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
        /******************* 2D相机和3D相机的通用类型区分 **********************/
        public enum MV_STA_CAMERA_TYPE
        {
            /// <summary>
            /// The numeric values equal the number of dimensions, 3 for 3D and 2 for 2D.
            /// </summary>
            MV_STA_CAMERA_3D = 3, //3D相机类型
            MV_STA_CAMERA_2D = 2, //2D相机类型
        }

        /// <summary>
        /// 相机型号 - Camera model
        /// </summary>
        public enum MV_STA_CAM_TYPE
        {
            /// <summary>
            /// This value is carried by STC_DepthToPointCloudConfigParam.enCamType to pick the
            /// conversion for the model.
            /// </summary>
            MV_STA_CAM_DB1612 = 0,
            MV_STA_CAM_DP2305 = 1,
            MV_STA_CAM_DB1608 = 2,
        }

        /// <summary>
        /// 获取设备信息
        ///Get device information
        /// </summary>
        public const Int32 MV_STA_UNKNOW_DEVICE = 0x0000;

        /// <summary>
        /// 保存的图像文件格式
        /// Image file type to save
        /// </summary>
        public enum STC_IMAGE_FILE_TYPE
        {
            /// <summary>
            /// This value is carried by STC_IMG_SAVE_TO_FILE_PARAM.enImageFileType. PLY, CSV and
            /// OBJ are point-cloud formats, while BMP, JPG and TIFF are image formats.
            /// </summary>
            ImageFile_PLY  = 0x00000000, //PLY格式
            ImageFile_CSV  = 0x00000001, //CSV格式
            ImageFile_OBJ  = 0x00000002, //OBJ格式
            ImageFile_BMP  = 0x00000003, //BMP格式
            ImageFile_JPG  = 0x00000004, //JPG格式
            ImageFile_TIFF = 0x00000005, //TIFF格式
        };
        /// <summary>
        /// Backed by Int32, so the fields holding this type stay 4 bytes in the native structures.
        /// </summary>
        public enum MvStereoAppGvspPixelType
        {
            /// <summary>
            /// Undefined is -1, outside every real format value.
            /// </summary>
            STC_PixelType_Gvsp_Undefined     = -1,                     // Undefined pixel type
            /// <summary>
            /// Values without the top bit fit Int32 directly. Those with it, such as Jpeg and
            /// several Coord3D entries, need an unchecked cast.
            /// </summary>
            STC_PixelType_Gvsp_Mono1p        = (Int32)0x01010037,      // Mono 1p
            STC_PixelType_Gvsp_Mono2p        = (Int32)0x01020038,      // Mono 2p
            STC_PixelType_Gvsp_Mono4p        = (Int32)0x01040039,      // Mono 4p
            STC_PixelType_Gvsp_Mono8         = (Int32)0x01080001,      // Mono 8
            STC_PixelType_Gvsp_Mono8_Signed  = (Int32)0x01080002,      // Mono 8(signed)
            STC_PixelType_Gvsp_Mono10        = (Int32)0x01100003,      // Mono 10
            STC_PixelType_Gvsp_Mono10_Packed = (Int32)0x010C0004,      // Mono 10(Packed)
            STC_PixelType_Gvsp_Mono12        = (Int32)0x01100005,      // Mono 12
            STC_PixelType_Gvsp_Mono12_Packed = (Int32)0x010C0006,      // Mono 12(Packed)
            STC_PixelType_Gvsp_Mono14        = (Int32)0x01100025,      // Mono 14
            STC_PixelType_Gvsp_Mono16        = (Int32)0x01100007,      // Mono 16

            STC_PixelType_Gvsp_BayerGR8  = (Int32)0x01080008, // Bayer GR8
            STC_PixelType_Gvsp_BayerRG8  = (Int32)0x01080009, // Bayer RG8
            STC_PixelType_Gvsp_BayerGB8  = (Int32)0x0108000A, // Bayer GB8
            STC_PixelType_Gvsp_BayerBG8  = (Int32)0x0108000B, // Bayer BG8
            STC_PixelType_Gvsp_BayerGR10 = (Int32)0x0110000C, // Bayer GR10
            STC_PixelType_Gvsp_BayerRG10 = (Int32)0x0110000D, // Bayer RG10
            STC_PixelType_Gvsp_BayerGB10 = (Int32)0x0110000E, // Bayer GB10
            STC_PixelType_Gvsp_BayerBG10 = (Int32)0x0110000F, // Bayer BG10
            STC_PixelType_Gvsp_BayerGR12 = (Int32)0x01100010, // Bayer GR12
            STC_PixelType_Gvsp_BayerRG12 = (Int32)0x01100011, // Bayer RG12
            STC_PixelType_Gvsp_BayerGB12 = (Int32)0x01100012, // Bayer GB12
            STC_PixelType_Gvsp_BayerBG12 = (Int32)0x01100013, // Bayer BG12
            // 像素格式- Pixel format
            STC_PixelType_Gvsp_BayerGR10_Packed = (Int32)0x010c0026, // Bayer GR10(Packed)
            STC_PixelType_Gvsp_BayerRG10_Packed = (Int32)0x010c0027, // Bayer RG10(Packed)
            STC_PixelType_Gvsp_BayerGB10_Packed = (Int32)0x010c0028, // Bayer GB10(Packed)
            STC_PixelType_Gvsp_BayerBG10_Packed = (Int32)0x010c0029, // Bayer BG10(Packed)
            STC_PixelType_Gvsp_BayerGR12_Packed = (Int32)0x010c002a, // Bayer GR12(Packed)
            STC_PixelType_Gvsp_BayerRG12_Packed = (Int32)0x010c002b, // Bayer RG12(Packed)
            STC_PixelType_Gvsp_BayerGB12_Packed = (Int32)0x010c002c, // Bayer GB12(Packed)
            STC_PixelType_Gvsp_BayerBG12_Packed = (Int32)0x010c002d, // Bayer BG12(Packed)

            STC_PixelType_Gvsp_BayerGR16 = (Int32)0x0110002e, // Bayer GR16
            STC_PixelType_Gvsp_BayerRG16 = (Int32)0x0110002f, // Bayer RG16
            STC_PixelType_Gvsp_BayerGB16 = (Int32)0x01100030, // Bayer GB16
            STC_PixelType_Gvsp_BayerBG16 = (Int32)0x01100031, // Bayer BG16

            STC_PixelType_Gvsp_RGB8_Packed     = (Int32)0x02180014, // RGB8
            STC_PixelType_Gvsp_BGR8_Packed     = (Int32)0x02180015, // BGR8
            STC_PixelType_Gvsp_RGBA8_Packed    = (Int32)0x02200016, // RGBA8
            STC_PixelType_Gvsp_BGRA8_Packed    = (Int32)0x02200017, // BGRA8
            STC_PixelType_Gvsp_RGB10_Packed    = (Int32)0x02300018, // RGB10
            STC_PixelType_Gvsp_BGR10_Packed    = (Int32)0x02300019, // BGR10
            STC_PixelType_Gvsp_RGB12_Packed    = (Int32)0x0230001A, // RGB12
            STC_PixelType_Gvsp_BGR12_Packed    = (Int32)0x0230001B, // BGR12
            STC_PixelType_Gvsp_RGB16_Packed    = (Int32)0x02300033, // RGB16
            STC_PixelType_Gvsp_RGB10V1_Packed  = (Int32)0x0220001C, // RGB10V1_Packed
            STC_PixelType_Gvsp_RGB10V2_Packed  = (Int32)0x0220001D, // RGB10V2_Packed
            STC_PixelType_Gvsp_RGB12V1_Packed  = (Int32)0x02240034, // RGB12V1_Packed
            STC_PixelType_Gvsp_RGB565_Packed   = (Int32)0x02100035, // RGB565_Packed
            STC_PixelType_Gvsp_BGR565_Packed   = (Int32)0x02100036, // BGR565_Packed
            STC_PixelType_Gvsp_YUV411_Packed   = (Int32)0x020C001E, // YUV411
            STC_PixelType_Gvsp_YUV422_Packed   = (Int32)0x0210001F, // YUV422_Packed
            STC_PixelType_Gvsp_YUV422_YUYV_Packed = (Int32)0x02100032, // YUV422_YUYV_Packed
            STC_PixelType_Gvsp_YUV444_Packed   = (Int32)0x02180020, // YUV444
            // 图像格式
            // Image Format
            STC_PixelType_Gvsp_YCBCR8_CBYCR          = (Int32)0x0218003A, // YCBCR8_CBYCR

            STC_PixelType_Gvsp_YCBCR422_8                          = (Int32)0x0210003B, // YCBCR422_8_YUYV
            STC_PixelType_Gvsp_YCBCR422_8_CBYCRY                   = (Int32)0x02100043, // YCBCR422_8_CBYCRY
            STC_PixelType_Gvsp_YCBCR411_8_CBYYCRYY                 = (Int32)0x020c003C, // YCBCR411_8_UYYVYY
            STC_PixelType_Gvsp_YCBCR601_8_CBYCR                    = (Int32)0x0218003D, // YCBCR601_8_CBYCR
            STC_PixelType_Gvsp_YCBCR601_422_8                      = (Int32)0x0210003E, // YCBCR601_422_8_YUYV
            STC_PixelType_Gvsp_YCBCR601_422_8_CBYCRY               = (Int32)0x02100044, // YCBCR601_422_8_CBYCRY
            STC_PixelType_Gvsp_YCBCR601_411_8_CBYYCRYY             = (Int32)0x020c003F, // YCBCR601_411_8_CBYYCRYY
            STC_PixelType_Gvsp_YCBCR709_8_CBYCR                    = (Int32)0x02180040, // YCBCR709_8_CBYCR
            STC_PixelType_Gvsp_YCBCR709_422_8                      = (Int32)0x02100041, // YCBCR709_422_8_YUYV
            STC_PixelType_Gvsp_YCBCR709_422_8_CBYCRY               = (Int32)0x02100045, // YCBCR709_422_8_CBYCRY
            STC_PixelType_Gvsp_YCBCR709_411_8_CBYYCRYY             = (Int32)0x020c0042, // YCBCR709_411_8_CBYYCRYY

            STC_PixelType_Gvsp_RGB8_Planar  = (Int32)0x02180021, // RGB8_Planar
            STC_PixelType_Gvsp_RGB10_Planar = (Int32)0x02300022, // RGB10_Planar
            STC_PixelType_Gvsp_RGB12_Planar = (Int32)0x02300023, // RGB12_Planar
            STC_PixelType_Gvsp_RGB16_Planar = (Int32)0x02300024, // RGB16_Planar

            /// <summary>
            /// JPEG has its top bit set, so the cast must be unchecked.
            /// </summary>
            STC_PixelType_Gvsp_Jpeg = unchecked((Int32)0x80180001), // JPEG

            // 3D格式 STC_PixelType_Gvsp_Coord3D_格式类型,对齐标准的3D格式定义
            STC_PixelType_Gvsp_Coord3D_ABC32f = (Int32)0x026000C0, // Coordinate3D_ABC32f 
            /// <summary>
            /// Coordinate values for the standard 3D formats use the same numbers as the GenICam
            /// pixel formats, which is what the comment above refers to.
            /// </summary>
            STC_PixelType_Gvsp_Coord3D_ABC32f_Planar = (Int32)0x026000C1, // Coordinate3D_ABC32f_Planar

            STC_PixelType_Gvsp_Coord3D_AC32f = (Int32)0x024000C2, // Coordinate3D_AC32f 
            /// <summary>
            /// Depth-plus-mask has its top bit set, so it is negative as Int32.
            /// </summary>
            STC_PixelType_Gvsp_COORD3D_DEPTH_PLUS_MASK = unchecked((Int32)0x821C0001),  //Coord3D_Depth_plus_mask 

            STC_PixelType_Gvsp_Coord3D_ABC32        = unchecked((Int32)0x82603001), // Coordinate3D_ABC32 
            STC_PixelType_Gvsp_Coord3D_AB32f        = unchecked((Int32)0x82403002), // Coordinate3D_AB32f 
            STC_PixelType_Gvsp_Coord3D_AB32         = unchecked((Int32)0x82403003), // Coordinate3D_AB32 
            /// <summary>
            /// This value is the same 0x024000C2 as STC_PixelType_Gvsp_Coord3D_AC32f. A switch
            /// cannot list both as cases, and ToString on that value returns only one of the two
            /// names.
            /// </summary>
            STC_PixelType_Gvsp_Coord3D_AC32f_64     = (Int32)0x024000C2, // Coordinate3D_AC32f_64 
            STC_PixelType_Gvsp_Coord3D_AC32f_Planar = (Int32)0x024000C3, // Coordinate3D_AC32f_Planar 
            STC_PixelType_Gvsp_Coord3D_AC32         = unchecked((Int32)0x82403004), // Coordinate3D_AC32 
            STC_PixelType_Gvsp_Coord3D_A32f         = (Int32)0x012000BD, // Coordinate3D_A32f 
            STC_PixelType_Gvsp_Coord3D_A32          = unchecked((Int32)0x81203005), // Coordinate3D_A32 
            STC_PixelType_Gvsp_Coord3D_C32f         = (Int32)0x012000BF, // Coordinate3D_C32f 
            STC_PixelType_Gvsp_Coord3D_C32          = unchecked((Int32)0x81203006), // Coordinate3D_C32 
            /// <summary>
            /// The ABC16 and C16 formats are what the PLY, OBJ and CSV save parameters and the
            /// Mono16-style depth paths work with.
            /// </summary>
            STC_PixelType_Gvsp_Coord3D_ABC16      = (Int32)0x023000B9, //Coord3D_ABC16 
            STC_PixelType_Gvsp_Coord3D_C16        = (Int32)0x011000B8, //Coord3D_C16 

            /// <summary>
            /// Rgbd_C16 is one of the two pixel types STC_PointCloudMosaicConfigParam.enPixelType
            /// takes, the other being Mono16.
            /// </summary>
            STC_PixelType_Gvsp_Rgbd_C16       = unchecked((Int32)0x82283007)  //RGBd_C16
        };

        /// <summary>
        /// Mode values are 0 for off and 1 for on.
        /// </summary>
        public enum MvStereoAppTriggerMode
        {
            MV_STA_TRIGGER_MODE_OFF = 0, //关闭 - Turn off
            MV_STA_TRIGGER_MODE_ON  = 1, //打开 - open
        }


        /// <summary>
        /// Values 5 and 6 are unused. Software trigger is 7 and encoder trigger is 8.
        /// </summary>
        public enum MV_STA_TRIGGER_SOURCE
        {
            MV_STA_TRIGGER_SOURCE_LINE0        = 0, //硬触发 - Hardware trigger
            MV_STA_TRIGGER_SOURCE_LINE1        = 1, //硬触发 - Hardware trigger
            MV_STA_TRIGGER_SOURCE_LINE2        = 2, //硬触发 - Hardware trigger
            MV_STA_TRIGGER_SOURCE_LINE3        = 3, //硬触发 - Hardware trigger
            MV_STA_TRIGGER_SOURCE_COUNTER0     = 4, //计数器触发 - Counter trigger
            MV_STA_TRIGGER_SOURCE_SOFTWARE     = 7, //软触发 - Soft trigger
            MV_STA_TRIGGER_SOURCE_FrequencyConverter = 8, //编码器触发硬触发 - Encoder trigger hard trigger
        }



        /// <summary>
        ///  XML节点权限视图 - XML node permission view
        /// </summary>
        public enum MV_STA_XML_AccessMode
        {
            /// <summary>
            /// This enum is filled by MV_STA_XML_GetNodeAccessMode_NET. A node can be read only at
            /// RO or RW, and written only at WO or RW.
            /// </summary>
            MV_STA_AM_NI          = 0, // Not implement 
            MV_STA_AM_NA          = 1, // Not available 
            MV_STA_AM_WO          = 2, // Write Only 
            MV_STA_AM_RO          = 3, // Read Only 
            MV_STA_AM_RW          = 4, // Read and Write 
            MV_STA_AM_Undefined   = 5, // Object is not yet initialized 
            /// <summary>
            /// CycleDetect is for the SDK's own use and is not a state to act on.
            /// </summary>
            MV_STA_AM_CycleDetect = 6  // used internally for AccessMode cycle detection 
        }
     }
}
