/*
 * A struct: CurrentUserInfo's fields cannot be set in place, so assign a whole new value.
 */
namespace HttpTransport
{
    /// <summary>
    /// 登录返回信息
    /// </summary>
    public struct LoginData_Return
    {
        public string userCode;
        public string userName;
        public string employeeName;
        public string orgCode;
        public string orgName;
    }
}
