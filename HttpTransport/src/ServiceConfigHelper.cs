/*
 * Static, so one user is shared process-wide; it holds default(LoginData_Return) until set.
 */
namespace HttpTransport
{
    public static class ServiceConfigHelper
    {
        /// <summary>
        /// 当前登录用户（登录后设置）
        /// </summary>
        public static LoginData_Return CurrentUserInfo { get; set; }
    }
}
