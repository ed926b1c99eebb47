namespace RenreTro
{
    /// <summary>
    /// 登录窗体基类
    /// </summary>
    public class BaseLoginfrm : System.Windows.Forms.Form
    {
    }
}
