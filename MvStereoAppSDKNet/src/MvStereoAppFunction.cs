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
        #region 相机搜索及选择 Camera search and selection
        /// <summary>
        /// 枚举3D相机 -  Enumerate 3D Camera
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_EnumStereoCam(ref MV_STEREOCAM_NET_INFO_LIST pstDevList);

        /// <summary>
        /// Static; the native call fills the list structure passed by ref.
        /// </summary>
        public static Int32 MV_STA_EnumStereoCam_NET(ref MV_STEREOCAM_NET_INFO_LIST pstDevList)
        {
            return MV_STA_EnumStereoCam(ref pstDevList);
        }

        /// <summary>
        /// <para>枚举3D相机信息 - Enumerate 3D camera information</para>
        /// <para>要枚举多种协议的相机，需要将nTLayerType相应的类型求或运算，比如(MV_STA_GIGE_DEVICE | MV_STA_USB_DEVICE)</para>
        /// <para>To enumerate cameras of several protocols, OR the corresponding types of nTLayerType, e.g. (MV_STA_GIGE_DEVICE | MV_STA_USB_DEVICE)</para>
        /// </summary>
        /// <param name="nTLayerType">枚举传输协议，可进行或运算 - Enumerated transport protocols, may be OR-ed</param>
        /// <param name="pstDevList">返回设备信息列表 Return device information list</param>
        /// <returns>成功，返回MV_STA_OK; 错误，返回错误码 - If successful, return MV_STA_OK; if error, return error code</returns>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_EnumStereoCamEx(UInt32 nTLayerType, ref MV_STA_DEVICE_INFO_LIST pstDevList);

        /// <summary>
        /// nTLayerType is a bit mask of MV_STA_*_DEVICE values. For example, MV_STA_GIGE_DEVICE |
        /// MV_STA_USB_DEVICE is 0x0005.
        /// </summary>
        public static Int32 MV_STA_EnumStereoCamEx_NET(UInt32 nTLayerType, ref MV_STA_DEVICE_INFO_LIST pstDevList)
        {
            return MV_STA_EnumStereoCamEx(nTLayerType, ref pstDevList);
        }
        
        /// <summary>
        /// 通过设备信息创建设备实例 - Create a device instance with device information
        /// </summary>
        /// <param name="handle">返回句柄 return handle</param>
        /// <param name="pstDevInfo">设备信息结构体 Device information structure</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_CreateHandleByCameraInfo(ref IntPtr handle,
            ref MV_STEREOCAM_NET_INFO pstDevInfo);

        /// <summary>
        /// Any handle this instance already holds is destroyed first, so one instance never holds
        /// two native handles. The old destroy's result is not returned.
        /// </summary>
        public Int32 MV_STA_CreateHandleByCameraInfo_NET(ref MV_STEREOCAM_NET_INFO pstDevInfo)
        {
            if (System.IntPtr.Zero != handle)
            {
                MV_STA_DestroyHandle(handle);
                handle = IntPtr.Zero;
            }
            // If creation fails, the handle holds whatever the native call wrote into it.
            return MV_STA_CreateHandleByCameraInfo(ref handle, ref pstDevInfo);
        }

        /// <summary>
        /// 通过序列号(SerialNumber)创建设备实例 handle
        /// Create a device instance by serial number (SerialNumber) handle
        /// </summary>
        /// <param name="chSerialNumber">设备序列号 - Device serial number</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_CreateHandleBySerialNumber(ref IntPtr handle, String chSerialNumber);

        /// <summary>
        /// Destroys the previous handle first, like the other create methods.
        /// </summary>
        public Int32 MV_STA_CreateHandleBySerialNumber_NET(String chSerialNumber)
        {
            if (System.IntPtr.Zero != handle)
            {
                MV_STA_DestroyHandle(handle);
                handle = IntPtr.Zero;
            }
            return MV_STA_CreateHandleBySerialNumber(ref handle, chSerialNumber);
        }

        /// <summary>
        ///  <para>通过Mac地址创建设备实例 handle </para>
        /// </summary>
        /// <param name="nMacHigh">Mac高位 Mac high bits</param>
        /// <param name="nMacLow">Mac低位 Mac low bits</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_CreateHandleByMacAddr(ref IntPtr handle, UInt32 nMacHigh, UInt32 nMacLow);

        /// <summary>
        /// The MAC address is passed as its high and low halves, matching MV_STA_DEVICE_INFO.
        /// </summary>
        public Int32 MV_STA_CreateHandleByMacAddr_NET(UInt32 nMacHigh, UInt32 nMacLow)
        {
            if (System.IntPtr.Zero != handle)
            {
                MV_STA_DestroyHandle(handle);
                handle = IntPtr.Zero;
            }
            return MV_STA_CreateHandleByMacAddr(ref handle, nMacHigh, nMacLow);
        }

        /// <summary>
        /// 注册数据处理回调函数 - Registration data processing callback function
        /// </summary>
        /// <param name="cbException">回调函数指针 - Callback function pointer</param>
        /// <param name="pUser">用户自定义变量 - User-defined variables</param>
        /// <returns>成功，返回MV_STA_OK; 失败，返回错误码 - If successful, return MV_STA_OK; if not, return error code</returns>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_RegisterDataCallBack(IntPtr handle,
            cbOutputdelegate cbOutput, IntPtr pUser);

        /// <summary>
        /// The native side keeps the delegate. The caller must hold a reference to it for as long
        /// as it is registered, or the garbage collector can collect it while native code still
        /// calls it.
        /// </summary>
        public Int32 MV_STA_RegisterDataCallBack_NET(cbOutputdelegate cbException, IntPtr pUser)
        {
            return MV_STA_RegisterDataCallBack(handle, cbException, pUser);
        }

        /// <summary>
        /// 注册异常回调函数 - Register exception callback function
        /// </summary>
        /// <param name="cbOutput">回调函数指针 - Callback function pointer</param>
        /// <param name="pUser">用户自定义变量 - User-defined variables</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_RegisterExceptionCallBack(IntPtr handle, cbExceptiondelegate cbException,
            IntPtr pUser);

        /// <summary>
        /// As with the data callback, keep the delegate referenced while it is registered.
        /// </summary>
        public Int32 MV_STA_RegisterExceptionCallBack_NET(cbExceptiondelegate cbOutput, IntPtr pUser)
        {
            return MV_STA_RegisterExceptionCallBack(handle, cbOutput, pUser);
        }
        #endregion

        /// <summary>
        /// 打开设备 - Open device
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_OpenDevice(IntPtr handle);

        /// <summary>
        /// Needs a handle from one of the create methods. Otherwise IntPtr.Zero is passed.
        /// </summary>
        public Int32 MV_STA_OpenDevice_NET()
        {
            return MV_STA_OpenDevice(handle);
        }

        /// <summary>
        /// 开始采集 - Start Collecting
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_Start(IntPtr handle);

        public Int32 MV_STA_Start_NET()
        {
            return MV_STA_Start(handle);
        }

        /// <summary>
        /// 停止采集 - Stop Collecting
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_Stop(IntPtr handle);

        public Int32 MV_STA_Stop_NET()
        {
            return MV_STA_Stop(handle);
        }

        /// <summary>
        /// 销毁设备实例 - Destroy the device instance
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_DestroyHandle(IntPtr handle);

        /// <summary>
        /// Zeroes the handle after destroying it, so a later create method or the finalizer does
        /// not pass the old value again.
        /// </summary>
        public Int32 MV_STA_DestroyHandle_NET()
        {
            Int32 result = MV_STA_DestroyHandle(handle);
            handle = IntPtr.Zero;
            return result;
        }

        /// <summary>
        /// 主动获取一帧采样数据 - Actively acquire a frame of sample data
        /// </summary>
        /// <param name="pDataSet">数据集指针 - Dataset pointer</param>
        /// <param name="nMsec">等待时间（毫秒） - Waiting time in milliseconds</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_ReceiveDataTimeout(IntPtr handle, ref IntPtr pDataSet, UInt32 nMsec);

        /// <summary>
        /// Waits up to nMsec milliseconds. On success, pDataSet receives a dataset pointer, which
        /// is given back with MV_STA_DestroyData_NET.
        /// </summary>
        public Int32 MV_STA_ReceiveDataTimeout_NET(ref IntPtr pDataSet, UInt32 nMsec)
        {
            return MV_STA_ReceiveDataTimeout(handle, ref pDataSet, nMsec);
        }
        /// <summary>
        /// 释放数据集 - Release the data set
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_DestroyData(IntPtr DataSet);

        public Int32 MV_STA_DestroyData_NET(IntPtr DataSet)
        {
            return MV_STA_DestroyData(DataSet);
        }
        /// <summary>
        /// 获取数据集的数量 - Get the number of data sets
        /// </summary>
        /// <param name="pDataSet">数据集指针-Dataset pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_DataSetCount(IntPtr pDataSetpDataSet);

        /// <summary>
        /// The count bounds the nIndex values accepted by MV_STA_DataSetAt_NET, from 0 to count -
        /// 1.
        /// </summary>
        public Int32 MV_STA_DataSetCount_NET(IntPtr pDataSet)
        {
            return MV_STA_DataSetCount(pDataSet);
        }

        /// <summary>
        /// 获取数据集中第i个数据对象
        /// </summary>
        /// <param name="pDataSet">数据集指针 - Dataset pointer</param>
        /// <param name="nIndex">数据集内的数据所在索引 - the index of the data in the data set</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr MV_STA_DataSetAt(IntPtr pData, Int32 nIndex);

        /// <summary>
        /// Returns a data object inside the dataset. It is not released separately from the
        /// dataset.
        /// </summary>
        public IntPtr MV_STA_DataSetAt_NET(IntPtr pDataSet, Int32 nIndex)
        {
            return MV_STA_DataSetAt(pDataSet, nIndex);
        }

        /// <summary>
        /// 获取数据的消息类型，判断属于哪种消息数据
        /// Get the message type of the data to determine which message data it belongs to
        /// </summary>
        /// <param name="pDataSet">数据指针 - data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern UInt32 MV_STA_DataMsgType(IntPtr pDataSet);

        /// <summary>
        /// Compare the result with the STC_DATA_MSG_TYPE_* constants to choose which getter
        /// applies.
        /// </summary>
        public UInt32 MV_STA_DataMsgType_NET(IntPtr pDataSet)
        {
            return MV_STA_DataMsgType(pDataSet);
        }
       /// <summary>
        /// 获取图像数据 - Get image data
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        /// <param name="pImg">图像信息结构体 - Image Information Structure</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetImage(IntPtr pData, ref STC_DATA_IMAGE pImg);

        /// <summary>
        /// Fills pImg, whose pData points into the data object's memory.
        /// </summary>
        public Int32 MV_STA_GetImage_NET(IntPtr pData, ref STC_DATA_IMAGE pImg)
        {
            return MV_STA_GetImage(pData, ref pImg);
        }

        /// <summary>
        /// 获取数据帧ID - Get data frame ID
        /// </summary>
        /// <param name="DataObject">数据指针 - Data pointer</param>
        /// <param name="pnImageID">数据块的ID指针 - ID pointer of data block</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetDeviceFrameID(IntPtr DataObject, ref IntPtr pnImageID);

        public Int32 MV_STA_GetDeviceFrameID_NET(IntPtr DataObject, ref IntPtr pnImageID)
        {
            return MV_STA_GetDeviceFrameID(DataObject, ref pnImageID);
        }

        /// <summary>
        /// 获取当前帧中扫描的线数
        /// Get the number of lines scanned in the current frame
        /// </summary>
        /// <param name="pData">数据指针 - data pointer</param>
        /// <param name="pProfileCount">线数 - number of lines</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetProfileCount(IntPtr pData, ref IntPtr pProfileCount);

        public Int32 MV_STA_GetProfileCount_NET(IntPtr pData, ref IntPtr pProfileCount)
        {
            return MV_STA_GetProfileCount(pData, ref pProfileCount);
        }

        /// <summary>
        /// 获取每线的数据点数 - Get the number of data points per line
        /// </summary>
        /// <param name="pData">数据指针 - data pointer</param>
        /// <param name="pProfileLineNum">每线点数 - Points per line</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetProfileLinePntNum(IntPtr pData, ref IntPtr pProfileLineNum);

        public Int32 MV_STA_GetProfileLinePntNum_NET(IntPtr pData, ref IntPtr pProfileLineNum)
        {
            return MV_STA_GetProfileLinePntNum(pData, ref pProfileLineNum);
        }

        /// <summary>
        /// 获取激光强度数据 - Get laser intensity data
        /// </summary>
        /// <param name="pData">数据指针 - data pointer</param>
        /// <param name="pProfileIntensity">激光强度数据 - Laser Intensity Data</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetProfileIntensity(IntPtr pData, ref STC_PROFILE_INTENSITY pProfileIntensity);

        public Int32 MV_STA_GetProfileIntensity_NET(IntPtr pData, ref STC_PROFILE_INTENSITY pProfileIntensity)
        {
            return MV_STA_GetProfileIntensity(pData, ref pProfileIntensity);
        }

        /// <summary>
        /// 获取激光厚度数据 - Get laser thickness data
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetProfileThickness(IntPtr pData, ref STC_PROFILE_THICKNESS pnProfileThickness);

        public Int32 MV_STA_GetProfileThickness_NET(IntPtr pData, ref STC_PROFILE_THICKNESS pnProfileThickness)
        {
            return MV_STA_GetProfileThickness(pData, ref pnProfileThickness);
        }

        /// <summary>
        /// 获取当前数据帧对应的运动方向 - Get the motion direction corresponding to the current data frame
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetProfileRunDir(IntPtr pData, ref STC_PROFILE_RUNDIR pnProfileRunDir);

        /// <summary>
        /// ref is not passed on: the native call receives the pointer value, and pData is never
        /// changed.
        /// </summary>
        public Int32 MV_STA_GetProfileRunDir_NET(ref IntPtr pData, ref STC_PROFILE_RUNDIR pnProfileRunDir)
        {
            return MV_STA_GetProfileRunDir(pData, ref pnProfileRunDir);
        }

        /// <summary>
        /// 获取首帧 - Get first frame
        /// </summary>
        /// <param name="pData">数据指针- pointer data</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetProfileFirstFrmID(IntPtr pData, ref IntPtr pProfileFirstFrmID);

        /// <summary>
        /// ref is not passed on, and pData is never changed.
        /// </summary>
        public Int32 MV_STA_GetProfileFirstFrmID_NET(ref IntPtr pData, ref IntPtr pProfileFirstFrmID)
        {
            return MV_STA_GetProfileFirstFrmID(pData, ref pProfileFirstFrmID);
        }

        /// <summary>
        /// 获取当前数据帧的坐标系缩放因子 - Get the coordinate system scaling factor of the current data frame
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetProfileCoordScale(IntPtr pData, ref STC_PROFILE_COORDSCALE pnProfileCoordScale);

        public Int32 MV_STA_GetProfileCoordScale_NET(IntPtr pData, ref STC_PROFILE_COORDSCALE pnProfileCoordScale)
        {
            return MV_STA_GetProfileCoordScale(pData, ref pnProfileCoordScale);
        }

        /// <summary>
        /// 获取当前数据帧的坐标系偏移量 - Get the coordinate system offset of the current data frame
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetProfileCoordOffset(IntPtr pData, ref STC_PROFILE_COORDOFFSET pnProfileCoordOffset);

        /// <summary>
        /// ref is not passed on, and pData is never changed.
        /// </summary>
        public Int32 MV_STA_GetProfileCoordOffset_NET(ref IntPtr pData, ref STC_PROFILE_COORDOFFSET pnProfileCoordOffset)
        {
            return MV_STA_GetProfileCoordOffset(pData, ref pnProfileCoordOffset);
        }
        /// <summary>
        /// 获取当前数据帧对应的体积数据 - Get volume data corresponding to the current data frame
        /// </summary>
        /// <param name="pData">数据指针 - data pointer</param>
        /// <param name="pVolumInfo">体积数据 - volume data</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetDwsVolumeInfo(IntPtr pData, ref STC_DWS_VOLUME_INFO pVolumInfo);

        public Int32 MV_STA_GetDwsVolumeInfo_NET(IntPtr pData, ref STC_DWS_VOLUME_INFO pVolumInfo)
        {
            return MV_STA_GetDwsVolumeInfo(pData, ref pVolumInfo);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetStereoVolumeInfo(IntPtr pData, ref STC_STEREO_VOLUME_INFO pVolumInfo);

        /// <summary>
        /// ref is not passed on, and pData is never changed.
        /// </summary>
        public Int32 MV_STA_GetStereoVolumeInfo_NET(ref IntPtr pData, ref STC_STEREO_VOLUME_INFO pVolumInfo)
        {
            return MV_STA_GetStereoVolumeInfo(pData, ref pVolumInfo);
        }

        /// <summary>
        /// 归一化深度图 - Normalize depth image
        /// </summary>
        /// <param name="pstImage">归一化图像参数 -  Normalization image parameters</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_NormalizedDepthImage(IntPtr handle, ref STC_NORMALIZE_IMAGE pProfileIntensity);

        public Int32 MV_STA_NormalizedDepthImage_NET(ref STC_NORMALIZE_IMAGE pstImage)
        {
            return MV_STA_NormalizedDepthImage(handle, ref pstImage);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_NormalizedDepthImageEX(IntPtr handle, ref STC_NORMALIZE_IMAGE_EX pProfileIntensity);

        /// <summary>
        /// Takes the EX structure, which has a different layout from STC_NORMALIZE_IMAGE.
        /// </summary>
        public Int32 MV_STA_NormalizedDepthImage_EX_NET(ref STC_NORMALIZE_IMAGE_EX pstImage)
        {
            return MV_STA_NormalizedDepthImageEX(handle, ref pstImage);
        }
        /// <summary>
        /// 归一化点云图
        /// </summary>
        /// <param name="pstImage">点云图参数 - Point cloud image parameters</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_NormalizedPointCloudImage(IntPtr handle, ref STC_NORMALIZE_IMAGE pstImage);

        public Int32 MV_STA_NormalizedPointCloudImage_NET(ref STC_NORMALIZE_IMAGE pstImage)
        {
            return MV_STA_NormalizedPointCloudImage(handle, ref pstImage);
        }

        /// <summary>
        /// 保存为*.tiff格式 - Save as *.tiff
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SaveTiff(IntPtr handle, ref STC_IMG_SAVE_MONO16_TO_TIFF_PARAM pstImage);

        public Int32 MV_STA_SaveTiff_NET(ref STC_IMG_SAVE_MONO16_TO_TIFF_PARAM pstImage)
        {
            return MV_STA_SaveTiff(handle, ref pstImage);
        }

        /// <summary>
        /// 保存为*.jpg格式 - Save as *.jpg
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SaveJpg(IntPtr handle, ref STC_IMG_SAVE_MONO16_TO_JPG_PARAM pstImage);

        public Int32 MV_STA_SaveJpg_NET(ref STC_IMG_SAVE_MONO16_TO_JPG_PARAM pstImage)
        {
            return MV_STA_SaveJpg(handle, ref pstImage);
        }

        /// <summary>
        /// 保存为*.bmp格式 - Save as *.bmp
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SaveBmp(IntPtr handle, ref STC_IMG_SAVE_MONO16_TO_BMP_PARAM pstImage);

        public Int32 MV_STA_SaveBmp_NET(ref STC_IMG_SAVE_MONO16_TO_BMP_PARAM pstImage)
        {
            return MV_STA_SaveBmp(handle, ref pstImage);
        }

        /// <summary>
        /// 保存为*.ply格式 - Save as *.ply
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SavePly(IntPtr handle, ref STC_IMG_SAVE_ABC16_TO_PLY_PARAM pstImage);

        public Int32 MV_STA_SavePly_NET(ref STC_IMG_SAVE_ABC16_TO_PLY_PARAM pstImage)
        {
            return MV_STA_SavePly(handle, ref pstImage);
        }
        /// <summary>
        /// 保存为*.obj格式 - Save as *.obj
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SaveObj(IntPtr handle, ref STC_IMG_SAVE_ABC16_TO_OBJ_PARAM pstImage);

        public Int32 MV_STA_SaveObj_NET(ref STC_IMG_SAVE_ABC16_TO_OBJ_PARAM pstImage)
        {
            return MV_STA_SaveObj(handle, ref pstImage);
        }

        /// <summary>
        /// 保存为*.csv格式 - Save as *.csv
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SaveCsv(IntPtr handle, ref STC_IMG_SAVE_ABC16_TO_CSV_PARAM pstImage);

        public Int32 MV_STA_SaveCsv_NET(ref STC_IMG_SAVE_ABC16_TO_CSV_PARAM pstImage)
        {
            return MV_STA_SaveCsv(handle, ref pstImage);
        }

        /// <summary>
        /// 显示深度图 - Display depth map
        /// </summary>
        /// <param name="pstImage">显示图像信息 - Display image information</param>
        /// <param name="pstDisplayExInfo">显示信息 - Display information</param>
        /// <param name="hWnd">窗口句柄 - window handle</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_DisplayStandardDepthMap(IntPtr handle,
            ref STC_DATA_IMAGE pstImage, ref STC_DEPTH_MAP_DISPLAY_EX pstDisplayExInfo, IntPtr hWnd);

        public Int32 MV_STA_DisplayStandardDepthMap_NET(ref STC_DATA_IMAGE pstImage,
            ref STC_DEPTH_MAP_DISPLAY_EX pstDisplayExInfo, IntPtr hWnd)
        {
            return MV_STA_DisplayStandardDepthMap(handle, ref pstImage, ref pstDisplayExInfo, hWnd);
        }

        /// <summary>
        /// 显示点云图 - Display point cloud
        /// </summary>
        /// <param name="pstImage">显示图像信息 - Display image information</param>
        /// <param name="hWnd">窗口句柄 - window handle</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_DisplayStandardPointCloud(IntPtr handle,
        ref STC_DATA_IMAGE pstImage, IntPtr hWnd, Int32 nWndWWith, Int32 nWndHight);

        public Int32 MV_STA_DisplayStandardPointCloud_NET(ref STC_DATA_IMAGE pstImage, IntPtr hWnd, Int32 nWndWWith, Int32 nWndHight)
        {
            return MV_STA_DisplayStandardPointCloud(handle, ref pstImage, hWnd, nWndWWith, nWndHight);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_RegisterPointCloudMosaicImageCallBack(IntPtr handle, cbPointCloudMosaic cbOutput, IntPtr pUser);

        /// <summary>
        /// Keep the delegate referenced while it is registered. nStep is the stride reported with
        /// each callback.
        /// </summary>
        public Int32 MV_STA_RegisterPointCloudMosaicImageCallBack_NET(cbPointCloudMosaic cbPointCloudMosaicCallback, IntPtr pUser)
        {
            return MV_STA_RegisterPointCloudMosaicImageCallBack(handle, cbPointCloudMosaicCallback, pUser);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetPointCloudMosaicConfigParam(IntPtr handle, ref STC_PointCloudMosaicConfigParam pProfileIntensity);

        public Int32 MV_STA_SetPointCloudMosaicConfigParam_NET(ref STC_PointCloudMosaicConfigParam pstConfigInfo)
        {
            return MV_STA_SetPointCloudMosaicConfigParam(handle, ref pstConfigInfo);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_PointCloudMosaicUpdateImage(IntPtr handle, IntPtr pImageData, Int32 nWidth, Int32 nImageSize);

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_PointCloudMosaicUpdateImageEx(IntPtr handle, IntPtr pImageData, Int32 nWidth, Int32 nImageSize, Int32 nFrameNum);

        /// <summary>
        /// The plain version takes no frame number. The Ex version adds nFrameNum.
        /// </summary>
        public Int32 MV_STA_PointCloudMosaicUpdateImage_NET(IntPtr pImageData, Int32 nWidth, Int32 nImageSize)
        {
            return MV_STA_PointCloudMosaicUpdateImage(handle, pImageData, nWidth, nImageSize);
        }

        public Int32 MV_STA_PointCloudMosaicUpdateImageEx_NET(IntPtr pImageData, Int32 nWidth, Int32 nImageSize, Int32 nFrameNum)
        {
            return MV_STA_PointCloudMosaicUpdateImageEx(handle, pImageData, nWidth, nImageSize, nFrameNum);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_ReleasePointCloudData(IntPtr handle);

        public Int32 MV_STA_ReleasePointCloudData_NET()
        {
            return MV_STA_ReleasePointCloudData(handle);
        }
        /// <summary>
        /// 获取相机计算出的中心坐标
        /// Get the center coordinates calculated by the camera
        /// </summary>
        /// <param name="pData">源数据指针 - Source data pointer</param>
        /// <param name="pnCenterCoordinate">中心坐标结构体 - Center coordinate structure</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetCenterCoordinate(IntPtr pData,
            ref STC_CENTERCOORDINATE pnCenterCoordinate);

        public Int32 MV_STA_GetCenterCoordinate_NET(IntPtr pData, ref STC_CENTERCOORDINATE pnCenterCoordinate)
        {
            return MV_STA_GetCenterCoordinate(pData, ref pnCenterCoordinate);
        }
        /// <summary>
        /// 获取扩充功能数据 - Get extend image
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetExtendImage(IntPtr pData, ref STC_EXTEND_IMAGE pnExtendImage);

        public Int32 MV_STA_GetExtendImage_NET(IntPtr pData, ref STC_EXTEND_IMAGE pnExtendImage)
        {
            return MV_STA_GetExtendImage(pData, ref pnExtendImage);
        }

        /// <summary>
        /// 获取当前帧包裹分拣信息
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetPackageInfo(IntPtr pData,
            ref STC_PACKAGE_INFO pnPackageInfo);

        public Int32 MV_STA_GetPackageInfo_NET(IntPtr pData, ref STC_PACKAGE_INFO pnPackageInfo)
        {
            return MV_STA_GetPackageInfo(pData, ref pnPackageInfo);
        }

        /// <summary>
        /// 获取当前帧.edp文件中的包裹分拣信息
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetPackageEdpInfo(IntPtr pData,
            ref STC_PACKAGE_EDP_INFO pnPackageEdpInfo);

        public Int32 MV_STA_GetPackageEdpInfo_NET(IntPtr pData, ref STC_PACKAGE_EDP_INFO pnPackageEdpInfo)
        {
            return MV_STA_GetPackageEdpInfo(pData, ref pnPackageEdpInfo);
        }

        /// <summary>
        /// 获取当前帧实例分割信息
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetInstanceSegInfo(IntPtr pData,
            ref STC_INSTANCE_SEG_INFO pnInstanceSegInfo);

        public Int32 MV_STA_GetInstanceSegInfo_NET(IntPtr pData, ref STC_INSTANCE_SEG_INFO pnInstanceSegInfo)
        {
            return MV_STA_GetInstanceSegInfo(pData, ref pnInstanceSegInfo);
        }
        /// <summary>
        /// 获取检测结果
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetDetectObjInfo(IntPtr pData,
            ref STC_DETECT_INFO pnDetectInfo);

        public Int32 MV_STA_GetDetectObjInfo_NET(IntPtr pData, ref STC_DETECT_INFO pnDetectInfo)
        {
            return MV_STA_GetDetectObjInfo(pData, ref pnDetectInfo);
        }
        /// <summary>
        /// 获取时间戳输入输出时间
        /// pData为返回的数据对象
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetTimeStampInfo(IntPtr pData,
            ref STC_TIME_STAMP_INFO pnTimeStampInfo);

        public Int32 MV_STA_GetTimeStampInfo_NET(IntPtr pData, ref STC_TIME_STAMP_INFO pnTimeStampInfo)
        {
            return MV_STA_GetTimeStampInfo(pData, ref pnTimeStampInfo);
        }

        /// <summary>
        /// 获取当前智能抓取任务结果
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetGraspInfo(IntPtr pData,
            ref STC_GRASP_INFO pnGraspInfo);

        public Int32 MV_STA_GetGraspInfo_NET(IntPtr pData, ref STC_GRASP_INFO pnGraspInfo)
        {
            return MV_STA_GetGraspInfo(pData, ref pnGraspInfo);
        }

        /// <summary>
        /// 显示RGBD图 - Display RGBD map
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_DisplayRgbdMap(IntPtr handle, ref STC_DATA_IMAGE
            pstImage, ref STC_DEPTH_MAP_DISPLAY_EX pstDisplayExInfo, IntPtr hWnd);

        public Int32 MV_STA_DisplayRgbdMap_NET(ref STC_DATA_IMAGE pstImage,
            ref STC_DEPTH_MAP_DISPLAY_EX pstDisplayExInfo, IntPtr hWnd)
        {
            return MV_STA_DisplayRgbdMap(handle, ref pstImage, ref pstDisplayExInfo, hWnd);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_RegisterDepthToPointCloudCallBack(IntPtr handle,
            cbPointCloudMosaic cbOutput, IntPtr pUser, Int32 nXScale, Int32 nYScale);

        /// <summary>
        /// nXScale and nYScale are passed through to the native registration. Keep the delegate
        /// referenced while it is registered.
        /// </summary>
        public Int32 MV_STA_RegisterDepthToPointCloudCallBack_NET(cbPointCloudMosaic
            cbPointCloudMosaicCallback, IntPtr pUser, Int32
                nXScale, Int32 nYScale)
        {
            return MV_STA_RegisterDepthToPointCloudCallBack(handle, cbPointCloudMosaicCallback, pUser, nXScale, nYScale);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_DepthToPointCloudUpdateImage(IntPtr handle, ref
            STC_DATA_IMAGE pstImage);

        public Int32 MV_STA_DepthToPointCloudUpdateImage_NET(ref STC_DATA_IMAGE pstImage)
        {
            return MV_STA_DepthToPointCloudUpdateImage(handle, ref pstImage);
        }

        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_ClearImageBuffer(IntPtr handle);

        public Int32 MV_STA_ClearImageBuffer_NET()
        {
            return MV_STA_ClearImageBuffer(handle);
        }

        /// <summary>
        /// 点云拼图 - Point cloud mosaic
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_PointCloudMosaic(IntPtr handle, ref STC_PointCloudMosaicConfigParam pstConfigInfo, ref STC_DATA_IMAGE pstInImage, ref STC_DATA_IMAGE pstOutImage);

        public Int32 MV_STA_PointCloudMosaic_NET(ref STC_PointCloudMosaicConfigParam pstConfigInfo, ref STC_DATA_IMAGE pstInImage, ref STC_DATA_IMAGE pstOutImage)
        {
            return MV_STA_PointCloudMosaic(handle, ref pstConfigInfo, ref pstInImage, ref pstOutImage);
        }
        /// <summary>
        /// 将深度图转换为点云图 - Convert depth map to point cloud image
        /// </summary>
        /// <param name="pstConfigInfo">转换配置信息 - Conversion configuration information</param>
        /// <param name="pstInImage">输入图像信息 - Input image information</param>
        /// <param name="pstOutImage">输出图像信息 - Output image information</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_DepthToPointCloud(IntPtr handle,
           ref STC_DepthToPointCloudConfigParam pstConfigInfo, ref STC_DATA_IMAGE pstInImage, ref STC_DATA_IMAGE pstOutImage);

        public Int32 MV_STA_DepthToPointCloud_NET(ref STC_DepthToPointCloudConfigParam pstConfigInfo, ref STC_DATA_IMAGE pstInImage, ref STC_DATA_IMAGE pstOutImage)
        {
            return MV_STA_DepthToPointCloud(handle, ref pstConfigInfo, ref pstInImage, ref pstOutImage);
        }
        /// <summary>
        /// 按格式保存图像文件 - Save image file by format
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SaveImage(IntPtr handle, ref
          STC_IMG_SAVE_TO_FILE_PARAM pstImage);

        public Int32 MV_STA_SaveImage_NET(ref STC_IMG_SAVE_TO_FILE_PARAM pstImage)
        {
            return MV_STA_SaveImage(handle, ref pstImage);
        }
        /// <summary>
        /// 归一化显示信息设置
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetDepthMapDisplayInfo(IntPtr handle, ref
          STC_DEPTH_DISPLAY_INFO pDisplayInfo);

        public Int32 MV_STA_SetDepthMapDisplayInfo_NET(ref STC_DEPTH_DISPLAY_INFO pDisplayInfo)
        {
            return MV_STA_SetDepthMapDisplayInfo(handle, ref pDisplayInfo);
        }
        /// <summary>
        /// 点云数据转换 - Point cloud data conversion
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_PointCloudDataConvert(IntPtr handle, ref STC_DATA_IMAGE pstInImage, ref STC_DATA_IMAGE pstOutImage);

        /// <summary>
        /// Passes pointers to both images. pstOutImage is filled by the native call.
        /// </summary>
        public Int32 MV_STA_PointCloudDataConvert_NET(ref STC_DATA_IMAGE pstInImage, ref STC_DATA_IMAGE pstOutImage)
        {
            return MV_STA_PointCloudDataConvert(handle, ref pstInImage, ref pstOutImage);
        }

        /// <summary>
        /// <para>判断设备是否可达 - Determine whether the device is reachable</para>
        /// <para>使用设备信息结构体判断相机设备是否能连接，能连接则返回true - Use the device information structure to determine whether the camera device can be connected. If it can be connected, it returns true</para>
        /// </summary>
        /// <param name="pstDevInfo">设备信息结构体 Device Information Structure</param>
        /// <param name="nAccessMode">访问权限，见MV_STA_ACCESS_* - Access permission, see MV_STA_ACCESS_*</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        public static extern bool MV_STA_CamIsAccessible(ref MV_STEREOCAM_NET_INFO pstDevInfo, uint nAccessMode);

        /// <summary>
        /// Wraps a public extern that can also be called directly, without an instance.
        /// </summary>
        public bool MV_STA_CamIsAccessible_NET(ref MV_STEREOCAM_NET_INFO pstDevInfo, uint nAccessMode)
        {
            return MV_STA_CamIsAccessible(ref pstDevInfo, nAccessMode);
        }
        /// <summary>
        /// 获取设备信息 - Get device information
        /// </summary>
        /// <param name="pstDevInfo">设备信息结构 Device information structure</param>
        /// <returns>成功，返回MV_STA_OK; 错误，返回错误码 - If successful, return MV_STA_OK; if error, return error code</returns>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetDeviceInfo(IntPtr handle, ref MV_STEREOCAM_NET_INFO pstDevInfo);

        public Int32 MV_STA_GetDeviceInfo_NET(ref MV_STEREOCAM_NET_INFO pstDevInfo)
        {
            return MV_STA_GetDeviceInfo(handle, ref pstDevInfo);
        }
        /// <summary>
        /// 获取设备属性配置 - Get device property configuration
        /// </summary>
        /// <param name="pData">返回的数据</param>
        /// <param name="nDataSize">数据的长度</param>
        /// <param name="pnDataLen">返回的长度</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetDevicePropertyConfiguration(IntPtr handle, ref IntPtr pData, UInt32 nDataSize, IntPtr pnDataLen);

        /// <summary>
        /// pnDataLen is a raw pointer the native side writes the returned length to. nDataSize is
        /// the capacity of the buffer.
        /// </summary>
        public Int32 MV_STA_GetDevicePropertyConfiguration_NET(ref IntPtr pData, UInt32 nDataSize, IntPtr pnDataLen)
        {
            return MV_STA_GetDevicePropertyConfiguration(handle, ref pData, nDataSize, pnDataLen);
        }
        #region 设置设备参数 | GigE_STA Device Set Param

        /// <summary>
        /// 读取Int值 - Get int value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetIntValue(IntPtr handle, String strKey,
            ref MV_STA_INTVALUE pIntValue);

        public Int32 MV_STA_GetIntValue_NET(String strKey, ref MV_STA_INTVALUE pIntValue)
        {
            return MV_STA_GetIntValue(handle, strKey, ref pIntValue);
        }

        /// <summary>
        /// 写入Int值 - Set int value
        /// </summary>
        /// <param name="strKey">属性键值 - Attribute key</param>
        /// <param name="nValue">写入的值 - Value to set</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetIntValue(IntPtr handle, String strKey, Int64 nValue);

        /// <summary>
        /// Takes an Int64. The valid range and step can be read first with MV_STA_GetIntValue_NET.
        /// </summary>
        public Int32 MV_STA_SetIntValue_NET(String strKey, Int64 nValue)
        {
            return MV_STA_SetIntValue(handle, strKey, nValue);
        }

        /// <summary>
        /// 读取Enum型值 - Get enum value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetEnumValue(IntPtr handle, String strKey,
            ref MV_STA_ENUMVALUE pEnumValue);

        public Int32 MV_STA_GetEnumValue_NET(String strKey, ref MV_STA_ENUMVALUE pEnumValue)
        {
            return MV_STA_GetEnumValue(handle, strKey, ref pEnumValue);
        }

        /// <summary>
        /// 设置Enum型值 - Set enum value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetEnumValue(IntPtr handle, String strKey, UInt32 nValue);

        /// <summary>
        /// Takes the numeric enum value. Read the allowed values with MV_STA_GetEnumValue_NET.
        /// </summary>
        public Int32 MV_STA_SetEnumValue_NET(String strKey, UInt32 nValue)
        {
            return MV_STA_SetEnumValue(handle, strKey, nValue);
        }
        /// <summary>
        /// 通过字符串设置Enum型值 - Set enum value by string
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetEnumValueByString(IntPtr handle, String strKey, String sValue);

        /// <summary>
        /// Sets the enum by its symbolic name instead of its number.
        /// </summary>
        public Int32 MV_STA_SetEnumValueByString_NET(String strKey, String sValue)
        {
            return MV_STA_SetEnumValueByString(handle, strKey, sValue);
        }

        /// <summary>
        /// 读取Float值 - Get float value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetFloatValue(IntPtr handle, String strKey, ref MV_STA_FLOATVALUE pFloatValue);

        public Int32 MV_STA_GetFloatValue_NET(String strKey, ref MV_STA_FLOATVALUE pFloatValue)
        {
            return MV_STA_GetFloatValue(handle, strKey, ref pFloatValue);
        }

        /// <summary>
        /// 写入Float值 - Set float value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetFloatValue(IntPtr handle, String strKey, float fValue);

        /// <summary>
        /// The value must lie within the fMin to fMax range reported by MV_STA_GetFloatValue_NET.
        /// </summary>
        public Int32 MV_STA_SetFloatValue_NET(String strKey, float fValue)
        {
            return MV_STA_SetFloatValue(handle, strKey, fValue);
        }

        /// <summary>
        /// 读取Bool值 - Get bool value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetBoolValue(IntPtr handle, String strKey, ref bool pBoolValue);

        /// <summary>
        /// The bool marshals as a 4-byte BOOL.
        /// </summary>
        public Int32 MV_STA_GetBoolValue_NET(String strKey, ref bool pBoolValue)
        {
            return MV_STA_GetBoolValue(handle, strKey, ref pBoolValue);
        }

        /// <summary>
        /// 写入Bool值 - Set bool value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetBoolValue(IntPtr handle, String strKey, bool bValue);

        public Int32 MV_STA_SetBoolValue_NET(String strKey, bool bValue)
        {
            return MV_STA_SetBoolValue(handle, strKey, bValue);
        }

        /// <summary>
        /// 读取String值 - Get string value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetStringValue(IntPtr handle, String strKey, ref MV_STA_STRINGVALUE pStringValue);

        public Int32 MV_STA_GetStringValue_NET(String strKey, ref MV_STA_STRINGVALUE pStringValue)
        {
            return MV_STA_GetStringValue(handle, strKey, ref pStringValue);
        }

        /// <summary>
        /// 写入String值 - Set string value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetStringValue(IntPtr handle, String strKey, String sValue);

        public Int32 MV_STA_SetStringValue_NET(String strKey, String sValue)
        {
            return MV_STA_SetStringValue(handle, strKey, sValue);
        }

        /// <summary>
        /// 执行Command命令 - Execute command
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetCommandValue(IntPtr handle, String strKey);

        public Int32 MV_STA_SetCommandValue_NET(String strKey)
        {
            return MV_STA_SetCommandValue(handle, strKey);
        }

        /// <summary>
        /// 读取寄存器值 - Read register value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_ReadAddressValue(IntPtr handle, UInt32 nRegAddress, ref IntPtr pnValue);

        /// <summary>
        /// pnValue receives the register value as a pointer-sized integer.
        /// </summary>
        public Int32 MV_STA_ReadAddressValue_NET(UInt32 nRegAddress, ref IntPtr pnValue)
        {
            return MV_STA_ReadAddressValue(handle, nRegAddress, ref pnValue);
        }

        /// <summary>
        /// 写入寄存器值 - Write register value
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetAddressValue(IntPtr handle, UInt32 nRegAddress, UInt32 nValue);

        public Int32 MV_STA_SetAddressValue_NET(UInt32 nRegAddress, UInt32 nValue)
        {
            return MV_STA_SetAddressValue(handle, nRegAddress, nValue);
        }
        #endregion
        #region Gige设备封装 | GigE_STA Interface

        /// <summary>
        /// 强制设置设备IP - Force device IP
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_ForceIp(IntPtr handle, UInt32 nIP, UInt32 nSubNetMask, UInt32 nDefaultGateWay);

        public Int32 MV_STA_ForceIp_NET(UInt32 nIP, UInt32 nSubNetMask, UInt32 nDefaultGateWay)
        {
            return MV_STA_ForceIp(handle, nIP, nSubNetMask, nDefaultGateWay);
        }

        /// <summary>
        /// 设置设备IP配置模式 - Set device IP configuration mode
        /// </summary>
        /// <param name="nType">
        /// <para>MV_STA_IP_CFG_STATIC: 静态模式 - static mode</para>
        /// <para>MV_STA_IP_CFG_DHCP: DHCP模式 - DHCP mode</para>
        /// <para>MV_STA_IP_CFG_LLA: LLA模式 - LLA mode</para>
        /// </param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetIpConfig(IntPtr handle, UInt32 nType);

        /// <summary>
        /// nType takes the MV_STA_IP_CFG_* constants. They are positive, so casting them to UInt32
        /// keeps their value.
        /// </summary>
        public Int32 MV_STA_SetIpConfig_NET(UInt32 nType)
        {
            return MV_STA_SetIpConfig(handle, nType);
        }

        /// <summary>
        /// 从设备读取文件 - Read file from device
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_FileAccessRead(IntPtr handle, ref MV_STA_FILE_ACCESS pstFileAccess);

        /// <summary>
        /// The pUserFileName and pDevFileName in the structure name the host file and the device
        /// file.
        /// </summary>
        public Int32 MV_STA_FileAccessRead_NET(ref MV_STA_FILE_ACCESS pstFileAccess)
        {
            return MV_STA_FileAccessRead(handle, ref pstFileAccess);
        }

        /// <summary>
        /// 将文件写入设备 - Write file to device
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_FileAccessWrite(IntPtr handle, ref MV_STA_FILE_ACCESS pstFileAccess);

        public Int32 MV_STA_FileAccessWrite_NET(ref MV_STA_FILE_ACCESS pstFileAccess)
        {
            return MV_STA_FileAccessWrite(handle, ref pstFileAccess);
        }

        /// <summary>
        /// GigE_STA获取最佳包大小 - GigE_STA gets the best package size
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetOptimalPacketSize(IntPtr handle);

        public Int32 MV_STA_GetOptimalPacketSize_NET()
        {
            return MV_STA_GetOptimalPacketSize(handle);
        }

        /// <summary>
        /// 返回设备的匹配信息 - Return the matching information of the device
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetAllMatchInfo(IntPtr handle, ref MV_STA_ALL_MATCH_INFO pstInfo);

        public Int32 MV_STA_GetAllMatchInfo_NET(ref MV_STA_ALL_MATCH_INFO pstInfo)
        {
            return MV_STA_GetAllMatchInfo(handle, ref pstInfo);
        }

        #endregion
        #region GenEventParam  设备状态异常消息回调配置

        /// <summary>
        /// 设置数据重发功能 - Set data retransmission function
        /// </summary>
        /// <param name="bEnable">是否开启重传功能 Whether to enable retransmission function</param>
        /// <param name="uinnMaxResendPercent">数据重发占比 Data retransmission ratio</param>
        /// <param name="nResendTimeout">数据重发超时时间 Data retransmission timeout</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GIGE_SetResend(IntPtr handle, UInt32 bEnable, UInt32 uinnMaxResendPercent,
            UInt32 nResendTimeout);

        /// <summary>
        /// bEnable takes 0 or 1. The percent and timeout values are passed through unchanged.
        /// </summary>
        public Int32 MV_STA_GIGE_SetResend_NET(UInt32 bEnable, UInt32 uinnMaxResendPercent, UInt32 nResendTimeout)
        {
            return MV_STA_GIGE_SetResend(handle, bEnable, uinnMaxResendPercent, nResendTimeout);
        }

        /// <summary>
        /// 导入相机属性配置 - Import camera property configuration
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_FeatureLoad(IntPtr handle, string pFileName);

        public Int32 MV_STA_FeatureLoad_NET(string pFileName)
        {
            return MV_STA_FeatureLoad(handle, pFileName);
        }

        /// <summary>
        /// 导出相机属性配置 - Export Camera Attribute Configuration
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_FeatureSave(IntPtr handle, string pFileName);

        public Int32 MV_STA_FeatureSave_NET(string pFileName)
        {
            return MV_STA_FeatureSave(handle, pFileName);
        }

        /// <summary>
        /// 将属性值本地缓存失效，再次读取属性值时会从设备中获取。
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_InvalidateNodes(IntPtr handle);

        public Int32 MV_STA_InvalidateNodes_NET()
        {
            return MV_STA_InvalidateNodes(handle);
        }

        /// <summary>
        /// 设置GVCP命令超时时间 - Set GVCP command timeout
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetGvcpTimeout(IntPtr handle, UInt32 nMillisec);

        public Int32 MV_STA_SetGvcpTimeout_NET(UInt32 nMillisec)
        {
            return MV_STA_SetGvcpTimeout(handle, nMillisec);
        }

        /// <summary>
        /// 获取GVCP命令超时时间 - Get GVCP command timeout
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetGvcpTimeout(IntPtr handle, ref IntPtr pMillisec);

        public Int32 MV_STA_GetGvcpTimeout_NET(ref IntPtr pMillisec)
        {
            return MV_STA_GetGvcpTimeout(handle, ref pMillisec);
        }
        /// <summary>
        /// 获取节点访问权限 - Get node access permissions
        /// </summary>
        /// <param name="pFileName">节点名 node name</param>
        /// <param name="pAccessMode">返回的权限 Returned permission</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_XML_GetNodeAccessMode(IntPtr handle, string pFileName,
            ref MV_STA_XML_AccessMode pAccessMode);

        public Int32 MV_STA_XML_GetNodeAccessMode_NET(string pFileName, ref MV_STA_XML_AccessMode pAccessMode)
        {
            return MV_STA_XML_GetNodeAccessMode(handle, pFileName, ref pAccessMode);
        }

        /// <summary>
        /// 设置图像缓存节点个数 - Set the number of image buffer nodes
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_SetImageNodeNum(IntPtr handle, UInt32 nNodeCount);

        /// <summary>
        /// Sets how many image buffer nodes the SDK keeps for this handle.
        /// </summary>
        public Int32 MV_STA_SetImageNodeNum_NET(UInt32 nNodeCount)
        {
            return MV_STA_SetImageNodeNum(handle, nNodeCount);
        }

        /// <summary>
        /// 获取文件存取的进度 - Get file access progress
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetFileAccessProgress(IntPtr handle,
            ref MV_STA_FILE_ACCESS_PROGRESS pstFileAccessProgress);

        /// <summary>
        /// Call while a file read or write is running to read its progress.
        /// </summary>
        public Int32 MV_STA_GetFileAccessProgress_NET(ref MV_STA_FILE_ACCESS_PROGRESS pstFileAccessProgress)
        {
            return MV_STA_GetFileAccessProgress(handle, ref pstFileAccessProgress);
        }

        /// <summary>
        /// <para>设备本地升级 - Device local upgrade</para>
        /// <para>【警告：升级存在风险，请不要对相机或主机断电重启】 - [Warning: upgrading carries risk, do not power off the camera or the host]</para>
        /// </summary>
        /// <param name="pFilePathName">用于升级的文件路径名 Path name of the file used to upgrade</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_LocalUpgrade(IntPtr handle, string pFilePathName);

        /// <summary>
        /// Do not power off the camera or the host during the upgrade, per the warning above.
        /// Progress is read with MV_STA_GetUpgradeProcess_NET.
        /// </summary>
        public Int32 MV_STA_LocalUpgrade_NET(string pFilePathName)
        {
            return MV_STA_LocalUpgrade(handle, pFilePathName);
        }

        /// <summary>
        /// 获取升级进度 - Get upgrade progress
        /// </summary>
        /// <param name="pnProcess">返回升级进度 - Returned upgrade progress</param>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetUpgradeProcess(IntPtr handle, ref IntPtr pnProcess);
        public Int32 MV_STA_GetUpgradeProcess_NET(ref IntPtr pnProcess)
        {
            return MV_STA_GetUpgradeProcess(handle, ref pnProcess);
        }

        /// <summary>
        ///读取地址的内存信息
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_ReadAddressMem(IntPtr handle, ref IntPtr pBuffer, UInt64 nRegAddress, UInt64 nLength);

        /// <summary>
        /// nLength bytes are transferred at device address nRegAddress, into or from pBuffer.
        /// </summary>
        public Int32 MV_STA_ReadAddressMem_NET(ref IntPtr pBuffer, UInt64 nRegAddress, UInt64 nLength)
        {
            return MV_STA_ReadAddressMem(handle, ref pBuffer, nRegAddress, nLength);
        }

        /// <summary>
        /// 写入地址的内存信息
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_WriteAddressMem(IntPtr handle, ref IntPtr pBuffer, UInt64 nRegAddress, UInt64 nLength);

        /// <summary>
        /// Writes nLength bytes from pBuffer to the device address, the reverse of
        /// MV_STA_ReadAddressMem_NET.
        /// </summary>
        public Int32 MV_STA_WriteAddressMem_NET(ref IntPtr pBuffer, UInt64 nRegAddress, UInt64 nLength)
        {
            return MV_STA_WriteAddressMem(handle, ref pBuffer, nRegAddress, nLength);
        }

        /// <summary>
        /// 获取设备XML描述 - Get device XML description
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern Int32 MV_STA_GetCameraXML(IntPtr handle, ref IntPtr pBuffer, UInt32 nDataSize, IntPtr pnDataLen);

        /// <summary>
        /// nDataSize is the capacity of pBuffer. pnDataLen points to where the actual length is
        /// written.
        /// </summary>
        public Int32 MV_STA_GetCameraXML_NET(ref IntPtr pBuffer, UInt32 nDataSize, IntPtr pnDataLen)
        {
            return MV_STA_GetCameraXML(handle, ref pBuffer, nDataSize, pnDataLen);
        }

        #endregion
    }
}
