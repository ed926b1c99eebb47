/*
 * Reads network adapter data through System.Net.NetworkInformation and turns it into MAC address
 * strings and per-adapter records. Each public method enumerates the adapters afresh and relies on
 * two private helpers: one formats a physical address as uppercase hex pairs joined by hyphens,
 * the other picks an adapter's first IPv4 unicast address. When no usable MAC is found, the MAC
 * methods fall back to "00-00-00-00-00-00".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Management;
using RaltaTix.entity;

namespace RaltaTix.DataCollector
{
    /// <summary>
    /// 获取网络连接信息的实用工具类
    /// 提供获取MAC地址和网络接口详情的方法
    /// </summary>
    public static class NetworkUtility
    {
        /// <summary>
        /// 获取所有网络接口的综合信息
        /// 返回包含描述、MAC地址和IPv4地址的NetworkInterfaceInfo对象列表
        /// </summary>
        /// <returns>NetworkInterfaceInfo对象的列表</returns>
        public static List<RaltaTix.entity.NetworkInterfaceInfo> GetAllNetworkInterfaceInfo()
        {
            // Every interface is included whatever its type or status, so loopback and
            // disconnected adapters appear too. An error mid-loop returns the entries built so
            // far.
            List<RaltaTix.entity.NetworkInterfaceInfo> networkInterfaceInfos = new List<RaltaTix.entity.NetworkInterfaceInfo>();
            try
            {
                var allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                foreach (var nic in allNetworkInterfaces)
                {
                    var networkInterfaceInfo = new RaltaTix.entity.NetworkInterfaceInfo
                    {
                        Description = nic.Description,
                        MacAddress = GetFormattedMacAddress(nic.GetPhysicalAddress()),
                        IPv4Address = GetPreferredIPv4Address(nic)
                    };
                    networkInterfaceInfos.Add(networkInterfaceInfo);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error getting network interface information: {ex.Message}");
            }

            return networkInterfaceInfos;
        }

        /// <summary>
        /// 获取系统中第一个可用网络接口的MAC地址
        /// 格式为XX-XX-XX-XX-XX-XX（大写十六进制，用连字符分隔）
        /// </summary>
        /// <returns>MAC地址字符串，如果未找到则返回默认值"00-00-00-00-00-00"</returns>
        public static string GetMacAddress()
        {
            try
            {
                string macAddress = string.Empty;
                var allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                foreach (var nic in allNetworkInterfaces)
                {
                    // 跳过无效的MAC地址
                    if (string.IsNullOrEmpty(macAddress))
                    {
                        // Interfaces with an empty physical address are passed over, and the first
                        // one with any bytes wins.
                        var macBytes = nic.GetPhysicalAddress().GetAddressBytes();
                        if (macBytes != null && macBytes.Length > 0)
                        {
                            macAddress = GetFormattedMacAddress(new PhysicalAddress(macBytes));
                            break;
                        }
                    }
                }

                // Reached with an empty string only when no interface had address bytes.
                return string.IsNullOrEmpty(macAddress) ? "00-00-00-00-00-00" : macAddress;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error getting MAC address: {ex.Message}");
                return "00-00-00-00-00-00";
            }
        }

        /// <summary>
        /// 获取首选的MAC地址（以太网优先，其次是无线）
        /// </summary>
        /// <returns>格式化的MAC地址字符串</returns>
        public static string GetPreferredMacAddress()
        {
            string macAddress = string.Empty;

            // Takes the first interface that is Up and is Ethernet or Wireless80211, in
            // enumeration order, so a wireless adapter listed before an Ethernet one is chosen.
            // Nothing is caught here, unlike GetMacAddress.
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // 只考虑已启动的运行接口
                if (nic.OperationalStatus == OperationalStatus.Up)
                {
                    // 优先选择以太网，其次是无线
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                        nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    {
                        macAddress = GetFormattedMacAddress(nic.GetPhysicalAddress());
                        break;
                    }
                }
            }

            // A chosen interface with no address bytes formats to "" and so also falls back to the
            // all-zero string.
            if (!string.IsNullOrEmpty(macAddress))
            {
                return macAddress;
            }

            return "00-00-00-00-00-00";
        }

        /// <summary>
        /// 将物理地址格式化为XX-XX-XX-XX-XX-XX格式
        /// </summary>
        /// <param name="address">要格式化的物理地址</param>
        /// <returns>格式化的MAC地址字符串</returns>
        private static string GetFormattedMacAddress(PhysicalAddress address)
        {
            var bytes = address.GetAddressBytes();
            // Each byte becomes two uppercase hex digits: bytes 00 1A 2B 3C 4D 5E give
            // "00-1A-2B-3C-4D-5E", and an empty address gives "".
            return string.Join("-", bytes.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// 获取网络接口的首选IPv4地址
        /// </summary>
        /// <param name="nic">网络接口</param>
        /// <returns>IPv4地址字符串，如果未找到则返回空字符串</returns>
        private static string GetPreferredIPv4Address(NetworkInterface nic)
        {
            var ipProperties = nic.GetIPProperties();
            // Returns the first IPv4 unicast address in the order the OS lists them and skips IPv6
            // entries, so an adapter with only IPv6 addresses yields "".
            foreach (var ip in ipProperties.UnicastAddresses)
            {
                if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.Address.ToString();
                }
            }
            return string.Empty;
        }
    }
}
