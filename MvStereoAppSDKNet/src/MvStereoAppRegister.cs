using System;
/// <summary>
/// MvStereoApp API定义
/// MvStereoApp API defined
/// </summary>
namespace MvStereoAppSDKNet
{
    public partial class MvStereoApp
    {
        #region  CL回调函数相关定义 | CL callback function definition
        /// <summary>
        /// 设备状态异常回调函数 - Device status exception callback function
        /// </summary>
        /// <param name="pstEcptInfo">异常信息 - Exception information</param>
        /// <param name="pUser">用户自定义变量</param>
        public delegate void cbExceptiondelegate(IntPtr pstEcptInfo, IntPtr pUser);
        #endregion

        #region 数据回调函数 |  Data Callback Function

        /// <summary>
        /// 数据回调函数 - Data callback function
        /// </summary>
        /// <param name="DataSet">数据集指针 - Dataset pointer</param>
        /// <param name="pUser">用户自定义变量 - User-defined variables</param>
        public delegate void cbOutputdelegate(IntPtr DataSet, IntPtr pUser);


        /// <summary>
        /// 回调函数 - 有序点云 - Callback function - ordered point cloud
        /// </summary>
        /// <param name="pData">数据指针 - Data pointer</param>
        /// <param name="nDataSize">数据大小 - Data size</param>
        /// <param name="nStep">步长 - Step</param>
        public delegate void cbPointCloudMosaic(IntPtr pData, Int32 nDataSize, int nStep);
        #endregion
    }
}
