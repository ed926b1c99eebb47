/*
 * Provides one lazily created, process-wide settings object whose Brand and UseBrand steer client
 * selection in ClientManager.
 */
namespace DalreNo
{
    /// <summary>
    /// 客户端管理配置
    /// </summary>
    public class ClientManagerConfig
    {

        static ClientManagerConfig _default;

        public static ClientManagerConfig Default
        {
            get
            {
                return _default ?? (_default = new ClientManagerConfig());
            }
        }

        /// <summary>
        /// Null or empty means no preferred brand, so the ordered fallback runs.
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        ///是否使用默认RFID驱动
        /// </summary>
        public string UseBrand { get; set; }
    }
}
