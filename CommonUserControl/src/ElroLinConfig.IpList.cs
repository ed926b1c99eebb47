/*
 * Resolves this machine's host name through DNS and yields each returned address as a string.
 */
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using NorrarelControl;
using Global;

namespace CommonUserControl
{
    public partial class ElroLinConfig : UserControl
    {
        /// <summary>
        /// 获取本机的IP地址列表
        /// </summary>
        /// <returns></returns>
        private IEnumerable<string> GetIpList2()
        {
            // This runs only when enumeration starts, since the method is an iterator.
            IPHostEntry hostEntry = Dns.Resolve(Dns.GetHostName());
            foreach (IPAddress address in hostEntry.AddressList)
            {
                yield return address.ToString();
            }
        }
    }
}
