/*
 * Pairs a process id with the list of ports it holds.
 */
using System.Collections.Generic;

namespace RaltaTix.entity
{
    /// <summary>
    /// 进程占用的端口
    /// </summary>
    public class WindowsSystemPorts
    {
        public int Pid { get; set; }

        public List<int> Ports { get; set; }
    }
}
