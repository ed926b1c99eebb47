using System;
using System.Runtime.InteropServices;
/// <summary>
/// MvStereoApp设备类
/// MvStereoApp device class
/// </summary>
namespace MvStereoAppSDKNet
{
    public partial class MvStereoApp
    {
        /******************************************************************************/
        #region SDK基本参数 | SDK basics param

        /// <summary>
        /// 最大支持的相机个数
        /// </summary>
        public const Int32 MV_STEREOCAM_MAX_NUM = 256;
        /// <summary>
        ///  IP 配置：静态 IP
        /// </summary>
        public const Int32 MV_STA_IP_CFG_STATIC = 0x05000000;
        /// <summary>
        /// <para>IP 配置：DHCP IP </para>
        /// </summary>
        public const Int32 MV_STA_IP_CFG_DHCP = 0x06000000;
        /// <summary>
        ///  <para> IP 配置：LLA IP </para>
        /// </summary>
        public const Int32 MV_STA_IP_CFG_LLA = 0x04000000;
        /// <summary>
        /// XML符号个数上限 - Maximum number of XML symbolics
        /// </summary>
        public const Int32 MV_STA_MAX_XML_SYMBOLIC_NUM = 64;

        /// <summary>
        /// 设备句柄 - Device handle
        /// </summary>
        private IntPtr handle;

        /// <summary>
        /// 获取版本号 - Get version
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern UInt32 MV_STA_GetSDKVersion();

        /// <summary>
        /// Static, so it can be called before any device handle exists.
        /// </summary>
        public static UInt32 MV_STA_GetSDKVersion_NET()
        {
            return MV_STA_GetSDKVersion();
        }

        /// <summary>
        /// 获取相机SDK版本号
        /// </summary>
        [DllImport("MvStereoAppCtrl.dll", CharSet = CharSet.Ansi)]
        private static extern UInt32 MV_STA_GetMvCameraSDKVersion();

        /// <summary>
        /// Static like the SDK version query, so it needs no device handle.
        /// </summary>
        public static UInt32 MV_STA_GetMvCameraSDKVersion_NET()
        {
            return MV_STA_GetMvCameraSDKVersion();
        }

        #endregion

        /// <summary>
        /// The handle starts at IntPtr.Zero. The create methods test for Zero to decide whether an
        /// earlier native instance must be destroyed first.
        /// </summary>
        public MvStereoApp()
        {
            handle = IntPtr.Zero;
        }

        /// <summary>
        /// Runs on the finalizer thread and always passes the current handle to the native destroy.
        /// After MV_STA_DestroyHandle_NET, or when no handle was ever created, that value is
        /// IntPtr.Zero.
        /// </summary>
        ~MvStereoApp()
        {
            MV_STA_DestroyHandle(handle);
        }

        /// <summary>
        /// 字节数组转结构体 - Convert a byte array to a structure
        /// </summary>
        public static object ByteToStruct(byte[] bytes, Type type)
        {
            // The size comes from the marshalled layout, not the managed one. Only the first size
            // bytes of the array are read, and extra bytes are ignored.
            int size = Marshal.SizeOf(type);
            // An array shorter than the structure gives null instead of a partial read, so callers
            // must check for null before casting.
            if (size > bytes.Length)
            {
                return null;
            }
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, structPtr, size);
            // PtrToStructure builds a managed copy, which is why the unmanaged block can be freed
            // on the next line.
            object obj = Marshal.PtrToStructure(structPtr, type);
            Marshal.FreeHGlobal(structPtr);
            return obj;
        }
    }
}
