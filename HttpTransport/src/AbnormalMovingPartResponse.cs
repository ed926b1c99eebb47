namespace HttpTransport
{
    /// <summary>
    /// 异常走件上传应答
    /// </summary>
    public class AbnormalMovingPartResponse
    {
    }
}
