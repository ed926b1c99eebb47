namespace Global
{
    public static class ServiceConfigHelper
    {
        public static LoginInfo CurrentUserInfo
        {
            get { return GlobalConfig.LoginInfoData; }
        }
    }
}
