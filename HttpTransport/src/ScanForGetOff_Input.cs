/*
 * Request for MyHttpTransport.NewGetOff; body starts as an empty Body_GetOff_input object.
 */
namespace HttpTransport
{
    /// <summary>
    /// 下车扫描上传请求
    /// </summary>
    public class ScanForGetOff_Input
    {
        public string devMac;
        public string devType;
        public Body_GetOff_input body = new Body_GetOff_input();
    }
}
