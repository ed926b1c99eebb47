// Stand-in for the sign-in service: no login server is asked; the login data are those set in the
// exe's settings (appSettings UserCode, EmployeeName, OrgCode, OrgName).
using System.Configuration;
using HttpTransport;

namespace RenreTro
{
    /// <summary>
    /// 登录：取得登录返回信息
    /// </summary>
    public class LoginCore
    {
        public LoginData_Return Login()
        {
            LoginData_Return loginData = new LoginData_Return
            {
                userCode = ConfigurationManager.AppSettings["UserCode"],
                employeeName = ConfigurationManager.AppSettings["EmployeeName"],
                orgCode = ConfigurationManager.AppSettings["OrgCode"],
                orgName = ConfigurationManager.AppSettings["OrgName"]
            };
            ServiceConfigHelper.CurrentUserInfo = loginData;
            return loginData;
        }
    }
}
