/*
 * Holds a network adapter's description, MAC address and IPv4 address as plain strings.
 */
namespace RaltaTix.entity
{
    /// <summary>
    /// 网卡信息
    /// </summary>
    public class NetworkInterfaceInfo
    {
        public string Description { get; set; }

        public string MacAddress { get; set; }

        public string IPv4Address { get; set; }
    }
}
