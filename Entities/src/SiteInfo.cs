/*
 * Holds a site code and name, a user name, id and site type, and a numeric system date.
 */
namespace Entities
{
    public class SiteInfo
    {
        public string SITECODE { get; set; }
        public string SITENAME { get; set; }
        //系统时间
        public long SYSTEMDATE { get; set; }
        public int USERSITETYPE { get; set; }
        public string USERNAME { get; set; }
        public int USERID { get; set; }
    }
}
