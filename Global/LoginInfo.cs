/*
 * Logged-in user data; GlobalConfig fills userCode, employeeName and orgCode from settings,
 * leaving orgName and userName null.
 */
namespace Global
{
    /// <summary>
    /// 当前登录信息
    /// </summary>
    public class LoginInfo
    {
        public string userCode { get; set; }
        public string employeeName { get; set; }
        public string orgCode { get; set; }
        public string orgName { get; set; }
        public string userName { get; set; }
    }
}
