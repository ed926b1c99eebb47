/*
 * Model and user-defined name of one camera, as CodeReader.GetTheCamera returns them.
 */
namespace Camera
{
    /// <summary>
    /// 相机设备信息：型号、用户自定义名称
    /// </summary>
    public class CameraDeviceInfo
    {
        public string chModelName { get; set; }

        public string chUserDefinedName { get; set; }
    }
}
