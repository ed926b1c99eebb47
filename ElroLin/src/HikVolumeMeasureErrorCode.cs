namespace ElroLin
{
    /// <summary>
    ///Hik体积测量的错误码
    ///Hik体积测量VM自定义错误码
    ///当函数返回值小于0时（MV_VOLM_OK = 0），
    ///请查询https://link.hikvision.com/ ，在"机器视觉---体积测量-错误码"中搜索错误码
    /// </summary>
    public static class HikVolumeMeasureErrorCode
    {
        //以下是<VolumeMeasureCommonDefines.h>

        //|MV_VOLM_OK MV_VOLM_OK || (EM_Volume_Measurement)
        /* ALG error  # +1*/
        /// <summary> 算法处理发生未知错误 </summary>
        const uint MV_VOLM_E_ALG = 0x10000000;
        /// <summary> 算法能力接口参数不合法 </summary><
        const uint MV_VOLM_E_ABILITY_ARG = 0x10000001;
        /// <summary> 内存地址不合法</summary>
        const uint MV_VOLM_E_MEM_NULL = 0x10000002;
        /// <summary> 内存对齐不合法</summary>
        const uint MV_VOLM_E_MEM_ALIGN = 0x10000003;
        /// <summary> 内存长度不足</summary>
        const uint MV_VOLM_E_MEM_LACK = 0x10000004;
        /// <summary> 内存大小任务不对齐</summary>
        const uint MV_VOLM_E_MEM_SIZE_ALIGN = 0x10000005;
        /// <summary> 地址任务不对齐</summary>
        const uint MV_VOLM_E_MEM_ADDR_ALIGN = 0x10000006;
        /// <summary> 图像数据格式错误</summary>
        const uint MV_VOLM_E_IMG_FORMAT = 0x10000007;
        /// <summary> 图像数据格式错误</summary>
        const uint MV_VOLM_E_IMG_SIZE = 0x10000008;
        /// <summary> 图像数据行字节数不合法</summary>
        const uint MV_VOLM_E_IMG_STEP = 0x10000009;
        /// <summary> 图像数据为空</summary>
        const uint MV_VOLM_E_IMG_DATA_NULL = 0x1000000A;
        /// <summary> 加速器配置X结构类型错误</summary>
        const uint MV_VOLM_E_CFG_TYPE = 0x1000000B;
        /// <summary> 加速器配置X结构大小错误</summary>
        const uint MV_VOLM_E_CFG_SIZE = 0x1000000C;
        /// <summary> 加速器处理X结构类型错误</summary>
        const uint MV_VOLM_E_PRC_TYPE = 0x1000000D;
        /// <summary> 加速器处理X结构大小错误</summary>
        const uint MV_VOLM_E_PRC_SIZE = 0x1000000E;
        /// <summary> 加速器结果X结构类型错误</summary>
        const uint MV_VOLM_E_FUNC_TYPE = 0x1000000F;
        /// <summary> 加速器结果X结构大小错误</summary>
        const uint MV_VOLM_E_FUNC_SIZE = 0x10000010;
        /// <summary> 参数索引错误</summary>
        const uint MV_VOLM_E_PARAM_INDEX = 0x10000011;
        /// <summary> 参数值错误</summary>
        const uint MV_VOLM_E_PARAM_VALUE = 0x10000012;
        /// <summary> 参数值超限</summary>
        const uint MV_VOLM_E_PARAM_NUM = 0x10000013;
        /// <summary> 空指针错误</summary>
        const uint MV_VOLM_E_NULL_PTR = 0x10000014;
        /// <summary> 不允许使用核内内存空间</summary>
        const uint MV_VOLM_E_OVER_MAX_MEM = 0x10000015;
        /// <summary> 回调函数错误</summary>
        const uint MV_VOLM_E_CALL_BACK = 0x10000016;
        /// <summary> 加密错误</summary>
        const uint MV_VOLM_E_ENCRYPT = 0x10000017;
        /// <summary> 加密过期</summary>
        const uint MV_VOLM_E_EXPIRE = 0x10000018;
        /// <summary> 参数错误(图像尺寸能力超限...)</summary>
        const uint MV_VOLM_E_BAD_ARG = 0x10000019;
        /// <summary> 数据大小错误</summary>
        const uint MV_VOLM_E_DATA_SIZE = 0x1000001A;
        /// <summary> 数据步长错误</summary>
        const uint MV_VOLM_E_STEP = 0x1000001B;
        /// <summary> CPU特性错误</summary>
        const uint MV_VOLM_E_CPUID = 0x1000001C;

        //体积重量

        /// <summary> 体积测量算法库内部错误，内部错误 </summary>
        const uint MV_VOLM_E_ALG_WARNING = 0x1000001D;
        /// <summary> 体积测量算法库内部错误, 超时 </summary>
        const uint MV_VOLM_E_ALG_TIME_OUT = 0x1000001E;
        /// <summary> 算法库版本号错误 </summary>
        const uint MV_VOLM_E_ALG_LIB_VERSION = 0x1000001F;
        /// <summary> 体积测量模型版本号错误,体积测量库加载的模型与体积测量库版本不符，体积重量库会自动更新模型，请重启简易平台服务器重启【6.0.0.2051 新增】 </summary>
        const uint MV_VOLM_E_ALG_MODEL_VERSION = 0x10000020;
        /// <summary> 显存不足，分配显存错误，电脑显存从英伟达控制面板中查询（Nvidia显卡），被占用显存及无法删除的显存视为不足，多次出现说明硬件出现问题【6.0.0.2051新增】 </summary>
        const uint MV_VOLM_E_ALG_GPU_MEM_ALLOC = 0x10000021;
        /// <summary> 模型文件不存在，模型文件被删除或移走，启动本目录下的体积测量gpu模型下载.exe程序下载模型【6.0.0.2051新增】 </summary>
        const uint MV_VOLM_E_ALG_FILE_NON_EXIST = 0x10000022;
        /// <summary> 字符串是空串 </summary>
        const uint MV_VOLM_E_ALG_NONE_STRING = 0x10000023;
        /// <summary> 图像编解码错误 </summary>
        const uint MV_VOLM_E_ALG_IMAGE_CODEC = 0x10000024;
        /// <summary> 文件打开错误 </summary>
        const uint MV_VOLM_E_ALG_FILE_OPEN = 0x10000025;
        /// <summary> 文件读取错误 </summary>
        const uint MV_VOLM_E_ALG_FILE_READ = 0x10000026;
        /// <summary> 文件写入错误 </summary>
        const uint MV_VOLM_E_ALG_FILE_WRITE = 0x10000027;
        /// <summary> 文件读取大小错误 </summary>
        const uint MV_VOLM_E_ALG_FILE_READ_SIZE = 0x10000028;
        /// <summary> 配置文件类型错误 </summary>
        const uint MV_VOLM_E_ALG_FILE_TYPE = 0x10000029;
        /// <summary> 模型类型错误 </summary>
        const uint MV_VOLM_E_ALG_MODEL_TYPE = 0x1000002A;

        /* CUDA错误 # +2 */
        /// <summary> cudaErrorInvalidValue,一个或多个参数传递给了cudaMallocHost() 超出了内存允许的范围 </summary>
        const uint MV_VOLM_E_ALG_CUDA_INVALID_VALUE = 0x10200000;
        /// <summary> cudaErrorMemoryAllocation,内存分配失败 </summary>
        const uint MV_VOLM_E_ALG_CUDA_MEMORY_ALLOC = 0x10200001;
        /// <summary> cudaErrorInitializationError,cudart静态库运行时初始化失败 </summary>
        const uint MV_VOLM_E_ALG_CUDA_INITIAL = 0x10200002;
        /// <summary> cudaErrorCudartUnloading,函数调用返回cudaErrorCudartUnloading时，当前线程调用cudart API的退出处理已启动到永久关闭的相关部分。返回 cudaErrorCudartUnloading 是及时的，但不能保证。 如果再次返回 cudaErrorCudartUnloading，则主机线程正在关闭。 至关重要！ 请注意，cudaErrorCudartUnloading中的“当前线程”并不一定意味着运行时API调用失败的主机线程。 它可以意味着运行用户CUDA驱动程序图像的 整个 CUDA应用程序的任何线程。  全局和共享变量破坏或API的操纵完成后返回 cudaErrorCudartUnloading，因为cudart运行时API由CUDA驱动程序图像中的所有用户实现共享。 准确的上下文语义尚待确定，但这是渴望的立场 </summary>
        const uint MV_VOLM_E_ALG_CUDA_RT_UNLOAD = 0x10200003;
        /// <summary> cudaErrorNoDevice，无法使用CUDA设备 </summary>
        const uint MV_VOLM_E_ALG_CUDA_NO_DEVICE = 0x10200004;
        /// <summary> cudaErrorInvalidDevice,这表明设备ordinal提供的给cudaSetDevice大于可用于此系统的设备的数量或已提供cudaDeviceMapHost作为cudaSetDeviceFlags的参数， 但是cudaMemSetDevice以前已被超过cudaFree（1）的系统上的设备调用 </summary>
        const uint MV_VOLM_E_ALG_CUDA_INVALID_DEVICE = 0x10200005;
        /// <summary> CUDA其他错误 </summary>
        const uint MV_VOLM_E_ALG_CUDA_OTHER = 0x10200006;
        /* end */

        /* cublas错误 # +3 */
        /// <summary> cublas没有初始完成 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_NOT_INITIALIZED = 0x10200007;
        /// <summary> 资源分配失败 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_ALLOC_FAILED = 0x10200008;
        /// <summary> 出现了非法数值 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_INVALID_VALUE = 0x10200009;
        /// <summary> 不支持必要的功能 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_ARCH_MISMATCH = 0x1020000A;
        /// <summary> 访问GPU内存空间失败 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_MAPPING_ERROR = 0x1020000B;
        /// <summary> GPU程序执行失败 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_EXECUTION_FAILED = 0x1020000C;
        /// <summary> 内部操作失败 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_INTERNAL_ERROR = 0x1020000D;
        /// <summary> 内部操作失败 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_NOT_SUPPORTED = 0x1020000E;
        /// <summary> cuBLAS工作接口失败 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_LICENSE_ERROR = 0x1020000F;
        /// <summary> CuBLAS其他错误 </summary>
        const uint MV_VOLM_E_ALG_CUBLAS_OTHER = 0x10200010;
        /* end */

        /* cudnn错误 # +4 */
        /// <summary> 这个错误,很可能是由于cudaRuntimeAPI的版本与驱动版本不匹配造成的,请第一时间确保这两个部分保持简易平台运行时最新版例如:6.0.0.3056 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_NOT_INITIALIZED = 0x10200011;
        /// <summary> alloc失败 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_ALLOC_FAILED = 0x10200012;
        /// <summary> 参数不对 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_BAD_PARAM = 0x10200013;
        /// <summary> 内部错误 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_INTERNAL_ERROR = 0x10200014;
        /// <summary> 数值错误 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_INVALID_VALUE = 0x10200015;
        /// <summary> 架构不匹配 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_ARCH_MISMATCH = 0x10200016;
        /// <summary> 内存映射错误 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_MAPPING_ERROR = 0x10200017;
        /// <summary> 执行错误 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_EXECUTION_FAILED = 0x10200018;
        /// <summary> 未被支持 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_NOT_SUPPORTED = 0x10200019;
        /// <summary> 系统证书不匹配 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_LICENSE_ERROR = 0x1020001A;
        /// <summary> CUDN错误 </summary>
        const uint MV_VOLM_E_ALG_CUDNN_OTHER = 0x1020001B;
        /* end */

        ////立体视觉的
        //上面的还是算法库原生的
        //-----------下面的是立体体积测量特有的


        /// <summary>
        /// 返回值属性定义的MiSinghCode==271597575
        ///   //将MV_VOLM_TYPE和MvVolmOutputDataTypeCUDefines::MV_VOLM_RESULT_T结合，要加上OutputDataType返回值太长或重复，所以分开但是相同
        ///typedef enum _MV_VOLM_TYPE_ {
        ///	……
        /// MV_VOLM_RESULT = ((((unsigned int)0xc100ff)<<8)|(0x00)),
        /// </summary>
        const uint MV_VOLM_E_STEREO_VM_OUTPUT_DATA_TYPE = 0x10304007;
        /// <summary>
        ///typedef enum _MV_VOLM_TYPE_ {
        ///	……
        /// MV_VOLM_CAM_INTRINSIC = ((((unsigned int)0xc100ff)<<8)|(0x01)),
        /// </summary>
        const uint MV_VOLM_E_STEREO_VM_CAM_INTRISIC = 0x10304008;
        /* end */

        /* software error  # +6 */
        /// <summary> 软件设计错误 </summary>
        const uint MV_VOLM_E_HANDLE = 0x80011000;
        /// <summary> 不支持此功能 </summary>
        const uint MV_VOLM_E_SUPPORT = 0x80011001;
        /// <summary> 缓冲区特定范围被覆盖 </summary>
        const uint MV_VOLM_E_BUFOVER = 0x80011002;
        /// <summary> 函数调用顺序错误 </summary>
        const uint MV_VOLM_E_CALLORDER = 0x80011003;
        /// <summary> 参数错误 </summary>
        const uint MV_VOLM_E_PARAMETER = 0x80011004;
        /// <summary> 资源受限或分配失败 </summary>
        const uint MV_VOLM_E_RESOURCE = 0x80011005;
        /// <summary> 找不到数据 </summary>
        const uint MV_VOLM_E_NODATA = 0x80011006;
        /// <summary> 前提条件不满足 </summary>
        const uint MV_VOLM_E_PRECONDITION = 0x80011007;
        /// <summary> 版本匹配问题 </summary>
        const uint MV_VOLM_E_VERSION = 0x80011008;

        //体积重量
        const uint MV_VOLM_E_NOENOUGH_BUF = 0x80011009;
        const uint MV_VOLM_E_ABNORMAL_IMAGE = 0x8001100A;
        const uint MV_VOLM_E_LOAD_LIBRARY = 0x8001100B;
        const uint MV_VOLM_E_CFG_FILE = 0x8001100C;
        const uint MV_VOLM_E_ALG_LSL_INIT = 0x8001100D;
        const uint MV_VOLM_E_ALG_LSL_INTEGRAL_INIT = 0x8001100E;
        const uint MV_VOLM_E_ALG_BC_DEPTH_INIT = 0x8001100F;
        const uint MV_VOLM_E_ALG_BC_VM_INIT = 0x80011010;
        const uint MV_VOLM_E_ALG_PROCESS = 0x80011011;
        const uint MV_VOLM_E_ALG_SETCONFIG = 0x80011012;
        const uint MV_VOLM_E_ALG_GETCONFIG = 0x80011013;
        const uint MV_VOLM_E_ALG_CREATE = 0x80011014;
        const uint MV_VOLM_E_ALG_GETMEMSIZE = 0x80011015;
        const uint MV_VOLM_E_IMAGEINFOMATCH = 0x80011016;
        //TOF
        const uint MV_VOLM_E_OB = 0x80011017;
        const uint MV_VOLM_E_OB_INIT = 0x80011018;
        const uint MV_VOLM_E_OB_OPEN = 0x80011019;
        const uint MV_VOLM_E_OB_DEVICE_LISTENER = 0x8001101A;
        const uint MV_VOLM_E_OB_DEVICE_PROPERTY = 0x8001101B;
        const uint MV_VOLM_E_OB_NOT_EXIST = 0x8001101C;
        const uint MV_VOLM_E_OB_START = 0x8001101D;
        const uint MV_VOLM_E_OB_GET_IMAGE_OVERTIME = 0x8001101E;

        /// <summary> 计算不稳定 </summary>
        const uint MV_VOLM_E_RESULT_INSTABLE = 0x8001101F;

        const uint MV_VOLM_E_RESULT_CALIB_COUNT_NOT_ACHIEVE = 0x80011020;
        const uint MV_VOLM_E_RESULT_INSTABLE_ALG_ZERO = 0x80011021;



        /// <summary> 错误、未知 </summary>
        const uint MV_VOLM_E_UNKNOW = 0x800110FF;

        /* GenICam err # +7 */
        //体积重量

        /// <summary> 无特定错误项描述，且没有与其对应的有效错误代码 </summary>
        const uint MV_VOLM_E_GC_GENERIC = 0x80000100;
        /// <summary> 非法参数 </summary>
        const uint MV_VOLM_E_GC_ARGUMENT = 0x80000101;
        /// <summary> 数值超出范围 </summary>
        const uint MV_VOLM_E_GC_RANGE = 0x80000102;
        /// <summary> 属性未定义 </summary>
        const uint MV_VOLM_E_GC_PROPERTY = 0x80000103;
        /// <summary> 运行期错误 </summary>
        const uint MV_VOLM_E_GC_RUNTIME = 0x80000104;
        /// <summary> 逻辑错误 </summary>
        const uint MV_VOLM_E_GC_LOGICAL = 0x80000105;
        /// <summary> 节点访问条件错误 </summary>
        const uint MV_VOLM_E_GC_ACCESS = 0x80000106;
        /// <summary> 超时 </summary>
        const uint MV_VOLM_E_GC_TIMEOUT = 0x80000107;
        /// <summary> 转换异常 </summary>
        const uint MV_VOLM_E_GC_DYNAMICCAST = 0x80000108;
        /// <summary>  GC未知错误 </summary>
        const uint MV_VOLM_E_GC_UNKNOW = 0x800001FF;
        /* end */

        /* GigE_STATUS 对应mvError中的错误码 # +8 */
        /// <summary> 设备无响应或不支持 </summary>
        const uint MV_VOLM_E_NOT_IMPLEMENTED = 0x80000200;
        /// <summary> 访问的寄存器地址无效 </summary>
        const uint MV_VOLM_E_INVALID_ADDRESS = 0x80000201;
        /// <summary> 写入的寄存器只支持读取 </summary>
        const uint MV_VOLM_E_WRITE_PROTECT = 0x80000202;
        /// <summary> 设备无访问权限 </summary>
        const uint MV_VOLM_E_ACCESS_DENIED = 0x80000203;
        /// <summary> 设备忙，或网络断开 </summary>
        const uint MV_VOLM_E_BUSY = 0x80000204;
        /// <summary> 网络包错误 </summary>
        const uint MV_VOLM_E_PACKET = 0x80000205;
        /// <summary> 网络相关错误 </summary>
        const uint MV_VOLM_E_NETER = 0x80000206;
        /// <summary> 当前Ip已被其他设备使用 </summary>
        const uint MV_VOLM_E_IP_CONFLICT = 0x80000221;
        /* end */
        //以上是<VolumeMeasureCommonDefines.h>

    }
}
