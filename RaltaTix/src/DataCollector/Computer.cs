/*
 * Gathers descriptive data about the local Windows machine and its processes as strings, lists and
 * small entity objects. It draws on four sources: WMI queries through System.Management, a cmd.exe
 * child process running netstat -ano or systeminfo whose output is read line by line, environment
 * and registry values, and one HTTP page download. Every method is static and stands alone, so
 * calls may come in any order, and the only shared state is the read-only set of excluded device
 * classes. Failure handling differs per method: some return an empty string, "unknow" or a partial
 * collection, some log, and others let the exception reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Management;
using System.Threading;
using RaltaTix.entity;

namespace RaltaTix.DataCollector
{
    public static class Computer
    {
        /// <summary>
        /// PnP class names that GetWindowsUSBDevices drops. Matching is exact and case-sensitive
        /// because the set uses the default string comparer.
        /// </summary>
        private static readonly HashSet<string> ExcludedDeviceClasses = new HashSet<string>
        {
            "System", "Computer", "Processor", "Volume", "VolumeSnapshot", "Firmware", "HDC", "SCSIAdapter",
            "SecurityDevices", "Display", "Monitor", "AudioProcessingObject", "AudioEndpoint", "SoftwareDevice",
            "SoftwareComponent", "Memory", "Battery", "Net", "DiskDrive", "MEDIA", "PrintQueue"
        };

        /// <summary>
        /// 获取主机UUID
        /// </summary>
        public static string GetDeviceId()
        {
            // Stays empty if the query returns no rows or anything throws, including a null UUID,
            // so callers get "" rather than null in all of those cases.
            string deviceId = "";
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystemProduct"))
                {
                    using (ManagementObjectCollection results = searcher.Get())
                    {
                        foreach (ManagementObject queryObj in results)
                        {
                            deviceId = queryObj["UUID"].ToString(); // Trigger the iterator to get the first element
                            // Only the first row is read and any further rows are ignored.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message goes to the console only, and the caller just sees the empty string.
                Console.WriteLine(ex.Message);
            }

            return deviceId;
        }

        /// <summary>
        /// Concatenates the trimmed PNPDeviceID of every disk drive in enumeration order with no
        /// separator between them, so two drives give the first ID immediately followed by the
        /// second.
        /// </summary>
        public static string DiskDrive()
        {
            string diskDrive = "";
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive"))
                {
                    using (ManagementObjectCollection moc = searcher.Get())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            diskDrive += mo["PNPDeviceID"].ToString().Trim();
                        }
                    }
                }
            }
            catch
            {
            }
            // If a later drive throws, for example on a null PNPDeviceID, the IDs appended before
            // it are still returned because the empty catch swallows the exception.
            return diskDrive;
        }

        /// <summary>
        /// Returns the SerialNumber of the first Win32_PhysicalMedia instance, or null when there
        /// are none. Nothing is caught, so WMI errors or a null serial surface as exceptions.
        /// </summary>
        public static string DiskEx()
        {
            // 使用newManagementClass包含了WMI命名空间和类的名字  
            using (ManagementClass mc = new ManagementClass("Win32_PhysicalMedia"))
            {
                // 取得集合  
                using (ManagementObjectCollection moc = mc.GetInstances())
                {
                    string serial = null;
                    foreach (ManagementObject mo in moc)
                    {
                        serial = mo.Properties["SerialNumber"].Value.ToString();
                        break;
                    }
                    return serial;
                }
            }
        }

        /// <summary>
        /// Performs the same lookup as DiskEx: the untrimmed serial of the first
        /// Win32_PhysicalMedia instance, or null with no instances, with exceptions propagating.
        /// </summary>
        public static string DiskID()
        {
            // 使用newManagementClass包含了WMI命名空间和类的名字  
            using (ManagementClass mc = new ManagementClass("Win32_PhysicalMedia"))
            {
                // 取得集合  
                using (ManagementObjectCollection moc = mc.GetInstances())
                {
                    string serial = null;
                    foreach (ManagementObject mo in moc)
                    {
                        serial = mo.Properties["SerialNumber"].Value.ToString();
                        //使用break中断使用，否则下面将获取所有的PC serialnumber 
                        break;
                    }
                    return serial;
                }
            }
        }

        /// <summary>
        /// 获取计算机名称
        /// </summary>
        public static string GetComputerName()
        {
            // Environment.MachineName comes from the OS, and any exception reading it yields
            // "unknow" instead.
            try
            {
                return System.Environment.MachineName;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 获取cpu序列号
        /// </summary>
        /// <returns></returns>
        public static string GetCpuID()
        {            
            // The loop never breaks, so on a machine reporting several processor instances the
            // last one's ProcessorId is returned. A null ProcessorId or a WMI failure returns
            // "unknow".
            try
            {
                string Id = "";

                using (ManagementClass mc = new ManagementClass("Win32_Processor"))
                {
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            Id = mo.Properties["ProcessorId"].Value.ToString();
                        }
                    }
                }
                return Id;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 获取硬盘ID
        /// </summary>
        /// <returns></returns>
        public static string GetDiskID()
        {
            // Returns the Model of the last drive enumerated. The direct (string) cast turns a
            // null Model into null rather than an exception, while WMI failures or a non-string
            // value yield "unknow".
            try
            {
               //获取硬盘ID 

                String HDid = "";

                using (ManagementClass mc = new ManagementClass("Win32_DiskDrive"))
                {
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            HDid = (string)mo.Properties["Model"].Value;
                        }
                    }
                }
                return HDid;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 获取外网IP
        /// </summary>
        /// <returns></returns>
        public static string GetExternalNetworkIPAddress()
        {
            // This default is returned whenever the download fails with a WebException or the page
            // lacks an <h2>…</h2> pair.
            string ip = "0.0.0.0";
            try
            {
                using (WebClient web = new WebClient())
                {
                    web.Credentials = CredentialCache.DefaultCredentials;
                    Byte[] pageData = web.DownloadData("http://www.net.cn/static/customercare/yourip.asp");//获取外网IP地址
                    // The response bytes are decoded with the system's default code page.
                    string content = System.Text.Encoding.Default.GetString(pageData);
                    int start = content.IndexOf("<h2>");//取匹配字符串中前面的位数
                    int end = content.IndexOf("</h2>");//取匹配字符串中后面的位数
                    // Both tags must be present, with the closing tag after the opening one.
                    // Otherwise ip keeps its default.
                    if (start >= 0 && end > start)
                    {
                        ip = content.Substring(start + 1, (end - 1) - start);//截取出，你所需要的字符串
                        ip = ip.Substring(3, ip.Length - 3);
                    }
                }
            }
            catch (WebException ex)
            {
                // Only WebException is handled here. Its message is discarded and the default
                // address is returned.
                ex.Message.ToString();
            }
            return ip;
        }

        /// <summary>
        /// 获取硬盘名称
        /// </summary>
        /// <returns></returns>
        public static string GetHardDiskID()
        {
            // Works like GetDiskID but calls ToString, so a null Model throws and lands in the
            // catch. The lowercase class name still resolves because WMI class names are
            // case-insensitive.
            try
            {
                //获取硬盘ID 

                string HDid = string.Empty;

                using (ManagementClass mc = new ManagementClass("win32_DiskDrive"))
                {
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            HDid = mo.Properties["Model"].Value.ToString();
                        }
                    }
                }
                return HDid;
            }
            
            catch
            {
                // This failure value differs from the "unknow" returned by the neighbouring
                // methods, so a caller checking for one value will not catch both.
                return "quasavo";
            }
        }

        /// <summary>
        /// 获取ip地址
        /// </summary>
        /// <returns></returns>
        public static string GetIPAddress()
        {
            try
            {
                String st = "";

                using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                {
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            // IPEnabled is unboxed directly, so an adapter where it is null throws
                            // and the method returns "unknow".
                            if ((bool)mo["IPEnabled"] == true)
                            {
                                // Element 0 of the first enabled adapter's IpAddress array is
                                // returned, whether it is an IPv4 or an IPv6 address. With no
                                // enabled adapter the result is "".
                                st = ((System.Array)(mo.Properties["IpAddress"].Value)).GetValue(0).ToString();
                                break;
                            }
                        }
                    }
                }
                return st;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 获取设备唯一标识
        /// </summary>
        /// <returns></returns>
        public static string GetMachineGuid()
        {
            const string subKey = @"SOFTWARE\Microsoft\Cryptography";
            const string valueName = "MachineGuid";

            // Opening the 64-bit registry view explicitly lets a 32-bit process on 64-bit Windows
            // read the native key rather than the redirected WOW6432Node copy.
            using (Microsoft.Win32.RegistryKey localMachineX64View = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
            {
                using (Microsoft.Win32.RegistryKey key = localMachineX64View.OpenSubKey(subKey))
                {
                    // Nothing in this method is caught. A missing key raises KeyNotFoundException
                    // and a missing value raises IndexOutOfRangeException, each naming what was
                    // not found.
                    if (key == null)
                    {

                        throw new KeyNotFoundException(string.Format("Key Not Found: {0}", subKey));
                    }

                    object value = key.GetValue(valueName);
                    if (value == null)
                    {
                        throw new IndexOutOfRangeException(string.Format("Index Not Found: {0}", valueName));
                    }

                    return value.ToString();
                }
            }
        }

        /// <summary>
        /// 获取端口
        /// </summary>
        /// <param name="pid"></param>
        public static entity.WindowsSystemPorts GetMachinePorts(int pid)
        {
            // Ports starts empty, so a pid with no matching netstat rows comes back with an empty
            // list rather than null.
            entity.WindowsSystemPorts windowsSystemPorts = new entity.WindowsSystemPorts();
            windowsSystemPorts.Ports = new List<int>();
            windowsSystemPorts.Pid = pid;

            using (Process compiler = new Process())
            {
                compiler.StartInfo.FileName = "cmd.exe";
                compiler.StartInfo.UseShellExecute = false;
                compiler.StartInfo.RedirectStandardInput = true;
                compiler.StartInfo.RedirectStandardOutput = true;
                compiler.StartInfo.RedirectStandardError = true;
                compiler.StartInfo.CreateNoWindow = true;
                compiler.Start();
                compiler.StandardInput.WriteLine("netstat -ano");
                // Writing exit before reading makes cmd end once netstat finishes. StandardOutput
                // then reaches end of stream and the read loop below stops instead of blocking.
                compiler.StandardInput.WriteLine("exit");

                // Collapses each run of whitespace into one comma so the columns can be picked out
                // by position.
                Regex reg = new Regex("\\s+", RegexOptions.Compiled);

                string line = null;
                while ((line = compiler.StandardOutput.ReadLine()) != null)
                {
                    line = line.Trim();
                    // Only connection rows are parsed. The column header and cmd's echoed prompt
                    // lines do not start with TCP or UDP.
                    if (line.StartsWith("TCP", StringComparison.OrdinalIgnoreCase))
                    {
                        line = reg.Replace(line, ",");
                        string[] arr = line.Split(',');
                        // The pid is compared as a string and must match exactly. A row with too
                        // few fields or a non-numeric port throws out of the method, since nothing
                        // here is caught.
                        if (arr[4] == pid.ToString())
                        {
                            string s = arr[1];
                            // Splitting at the last colon keeps IPv6 local addresses working:
                            // "[::]:445" yields 445.
                            int index = s.LastIndexOf(':');
                            int port = int.Parse(s.Substring(index + 1));
                            // One entry is added per row, so a process with several connections on
                            // one local port gets that port several times.
                            windowsSystemPorts.Ports.Add(port);
                        }
                    }
                    else if (line.StartsWith("UDP", StringComparison.OrdinalIgnoreCase))
                    {
                        line = reg.Replace(line, ",");
                        string[] arr = line.Split(',');
                        if (arr[3] == pid.ToString())
                        {
                            string s = arr[1];
                            int index = s.LastIndexOf(':');
                            int port = int.Parse(s.Substring(index + 1));
                            windowsSystemPorts.Ports.Add(port);
                        }
                    }
                }
            }

            return windowsSystemPorts;
        }

        /// <summary>
        /// 获取主板序列
        /// </summary>
        /// <returns></returns>
        public static string GetMotherBoardSerialNumber()
        {
            // Returns the SerialNumber of the first baseboard instance, or "" when none is
            // reported. Exceptions, including a null serial, are not caught.
            using (ManagementClass mc = new ManagementClass("WIN32_BaseBoard"))
            {
                using (ManagementObjectCollection moc = mc.GetInstances())
                {
                    string Id = "";
                    foreach (ManagementObject mo in moc)
                    {
                        Id = mo.Properties["SerialNumber"].Value.ToString();
                        break;
                    }
                    return Id;
                }
            }
        }

        /// <summary>
        /// 获取端口信息
        /// </summary>
        public static List<string> GetProcessPorts()
        {
            List<string> result = new List<string>();

            try
            {
                using (Process compiler = new Process())
                {
                    compiler.StartInfo.FileName = "cmd.exe";
                    compiler.StartInfo.UseShellExecute = false;
                    compiler.StartInfo.RedirectStandardInput = true;
                    compiler.StartInfo.RedirectStandardOutput = true;
                    compiler.StartInfo.RedirectStandardError = true;
                    compiler.StartInfo.CreateNoWindow = true;
                    compiler.Start();
                    compiler.StandardInput.WriteLine("netstat -ano");
                    compiler.StandardInput.WriteLine("exit");

                    Regex reg = new Regex("\\s+", RegexOptions.Compiled);

                    string line = null;
                    while ((line = compiler.StandardOutput.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.StartsWith("TCP", StringComparison.OrdinalIgnoreCase) || line.StartsWith("UDP", StringComparison.OrdinalIgnoreCase))
                        {
                            line = reg.Replace(line, ",");
                            // Rows are returned comma-joined but otherwise unparsed, in netstat's
                            // order. A failure part way returns the rows read so far.
                            result.Add(line);
                        }
                    }
                    compiler.Close();
                }
            }
            catch (Exception)
            {
               
            }

            return result;
        }

        /// <summary>
        /// 获取操作系统信息
        /// </summary>
        public static List<string> GetSystemInfo()
        {
            List<string> result = new List<string>();

            try
            {
                using (Process compiler = new Process())
                {
                    compiler.StartInfo.FileName = "cmd.exe";
                    compiler.StartInfo.UseShellExecute = false;
                    compiler.StartInfo.RedirectStandardInput = true;
                    compiler.StartInfo.RedirectStandardOutput = true;
                    compiler.StartInfo.RedirectStandardError = true;
                    compiler.StartInfo.CreateNoWindow = true;
                    compiler.Start();
                    compiler.StandardInput.WriteLine("systeminfo");
                    compiler.StandardInput.WriteLine("exit");

                    Regex reg = new Regex("\\s+", RegexOptions.Compiled);

                    string line = null;
                    while ((line = compiler.StandardOutput.ReadLine()) != null)
                    {
                        // Every line cmd writes is kept untrimmed, not only systeminfo's own
                        // output, including blank lines. Callers must pick out the fields
                        // themselves.
                        result.Add(line);
                    }
                    compiler.Close();
                }
            }
            catch (Exception)
            {

            }

            return result;
        }

        /// <summary>
        /// 获取系统类型
        /// </summary>
        /// <returns></returns>
        public static string GetSystemType()
        {
            try
            {
                string st = "";

                using (ManagementClass mc = new ManagementClass("Win32_ComputerSystem"))
                {
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            // Overwritten for each Win32_ComputerSystem instance, so the last
                            // one's SystemType is returned. Any failure gives "unknow".
                            st = mo["SystemType"].ToString();
                        }
                    }
                }
                return st;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <returns></returns>
        public static string GetUserName()
        {

            // Environment.UserName is returned as is, and any exception becomes "unknow".
            try
            {
                return System.Environment.UserName;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// Lists every Plug and Play entity that has a non-empty PNPClass outside
        /// ExcludedDeviceClasses and a non-empty Name, whatever bus it sits on. There is no
        /// try/catch, so WMI failures propagate.
        /// </summary>
        public static List<WindowsUSBDevices> GetWindowsUSBDevices()
        {
            List<WindowsUSBDevices> windowsUSBDevicesList = new List<WindowsUSBDevices>();
            WindowsUSBDevices windowsUSBDevices = new WindowsUSBDevices();
            // Only Name and PNPClass are selected, which is all the loop reads.
            using (var searcher = new ManagementObjectSearcher("SELECT Name, PNPClass FROM Win32_PnPEntity"))
            {
                using (ManagementObjectCollection collection = searcher.Get())
                {
                    foreach (ManagementObject device in collection)
                    {
                        // Convert.ToString turns a null property into an empty string, so a device
                        // without a class fails the IsNullOrEmpty test and is skipped.
                        string pnpClass = Convert.ToString(device["PNPClass"]);

                        //过滤设备类型
                        if (!String.IsNullOrEmpty(pnpClass) && !ExcludedDeviceClasses.Contains(pnpClass))
                        {
                            string deviceName = Convert.ToString(device["Name"]);
                            if (!string.IsNullOrEmpty(deviceName))
                            {
                                // A fresh object for each device keeps the list entries
                                // independent. Reusing one instance would make every entry show
                                // the last device.
                                windowsUSBDevices = new WindowsUSBDevices();
                                windowsUSBDevices.DeviceName = deviceName;
                                windowsUSBDevices.DeviceType = pnpClass;
                                windowsUSBDevicesList.Add(windowsUSBDevices);
                            }
                        }
                    }
                }
            }

            return windowsUSBDevicesList;
        }

        /// <summary>
        /// 返回CPU使用信息
        /// </summary>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static string UsingProcess(Process pro)
        {
            // Sample window in milliseconds. Because it is multiplied by the logical processor
            // count below, the result is a share of the whole machine rather than of one core.
            int sampleInterval = 10;
            TimeSpan prevTotalProcessorTime = TimeSpan.Zero;

            TimeSpan currentTotalProcessorTime;
            try
            {
                // 取得当前进程的 TotalProcessorTime  
                currentTotalProcessorTime = pro.TotalProcessorTime;
            }
            catch (Exception)
            {
                //进程不存在或者无权访问 
                return "";
            }

            // Worked example: with 4 logical processors the budget is 40 ms. If the process used
            // 10 ms of CPU time during the sleep, the result is 10 / 40 * 100 = 25.
            double totalMillisecondsAvailable = sampleInterval * Environment.ProcessorCount;

            // 更新 lastTotalProcessorTime  
            prevTotalProcessorTime = currentTotalProcessorTime;

            // 延迟一段时间以取得具有区分度的值  
            Thread.Sleep(sampleInterval);

            try
            {
                // This second reading is taken after the sleep. Its difference from the first
                // reading is the CPU time spent inside the window.
                currentTotalProcessorTime = pro.TotalProcessorTime;
            }
            catch (Exception)
            {
                //进程不存在或者无权访问 
                return "";
            }

            double usedMilliseconds = (currentTotalProcessorTime - prevTotalProcessorTime).TotalMilliseconds;

            double cpuUsage = (usedMilliseconds / totalMillisecondsAvailable) * 100;
            // The double is formatted with default ToString, so it uses the current culture's
            // decimal separator. An empty string means the process could not be read.
            return cpuUsage.ToString();
        }

        /// <summary>
        /// 一次性获取所有进程的端口和连接信息，避免多次调用netstat
        /// </summary>
        /// <returns>Tuple包含端口映射和连接行列表</returns>
        public static Tuple<Dictionary<int, List<int>>, List<string>> GetNetstatOnce()
        {
            // Maps each pid to the local ports of its rows. Built alongside connectionLines from
            // the same single netstat run.
            Dictionary<int, List<int>> portMapping = new Dictionary<int, List<int>>();
            List<string> connectionLines = new List<string>();

            try
            {
                using (Process compiler = new Process())
                {
                    compiler.StartInfo.FileName = "cmd.exe";
                    compiler.StartInfo.UseShellExecute = false;
                    compiler.StartInfo.RedirectStandardInput = true;
                    compiler.StartInfo.RedirectStandardOutput = true;
                    compiler.StartInfo.RedirectStandardError = true;
                    compiler.StartInfo.CreateNoWindow = true;
                    compiler.Start();
                    compiler.StandardInput.WriteLine("netstat -ano");
                    compiler.StandardInput.WriteLine("exit");

                    Regex reg = new Regex("\\s+", RegexOptions.Compiled);

                    string line = null;
                    while ((line = compiler.StandardOutput.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.StartsWith("TCP", StringComparison.OrdinalIgnoreCase))
                        {
                            line = reg.Replace(line, ",");
                            connectionLines.Add(line);

                            string[] arr = line.Split(',');
                            // The length check and the TryParse calls skip malformed rows instead
                            // of throwing. Such a row is still kept in connectionLines, because it
                            // was added before parsing.
                            if (arr.Length >= 5)
                            {
                                int pid;
                                if (int.TryParse(arr[4], out pid))
                                {
                                    string s = arr[1];
                                    int index = s.LastIndexOf(':');
                                    if (index >= 0)
                                    {
                                        int port;
                                        if (int.TryParse(s.Substring(index + 1), out port))
                                        {
                                            // A pid's list is created the first time it appears,
                                            // and later rows append to it, so ports can repeat
                                            // within one list.
                                            if (!portMapping.ContainsKey(pid))
                                            {
                                                portMapping[pid] = new List<int>();
                                            }
                                            portMapping[pid].Add(port);
                                        }
                                    }
                                }
                            }
                        }
                        else if (line.StartsWith("UDP", StringComparison.OrdinalIgnoreCase))
                        {
                            line = reg.Replace(line, ",");
                            connectionLines.Add(line);
                            string[] arr = line.Split(',');
                            // A UDP row needs only four fields, with the pid at index 3.
                            if (arr.Length >= 4)
                            {
                                int pid;
                                if (int.TryParse(arr[3], out pid))
                                {
                                    string s = arr[1];
                                    int index = s.LastIndexOf(':');
                                    if (index >= 0)
                                    {
                                        int port;
                                        if (int.TryParse(s.Substring(index + 1), out port))
                                        {
                                            if (!portMapping.ContainsKey(pid))
                                            {
                                                portMapping[pid] = new List<int>();
                                            }
                                            portMapping[pid].Add(port);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a logged failure, whatever mapping and lines were gathered so far are
                // still returned, never null.
                RaltaTix.utils.LoggerUtil.Instance.LogError($"GetNetstatOnce失败: {ex.Message}");
            }

            // Item1 is the pid-to-ports mapping and Item2 holds the comma-joined TCP and UDP rows.
            return new Tuple<Dictionary<int, List<int>>, List<string>>(portMapping, connectionLines);
        }

        /// <summary>
        /// 通过性能计数器获取所有进程的CPU利用率，速度比逐个进程调用PerformanceCounter更快
        /// </summary>
        /// <returns>进程CPU使用率字典，key为进程ID</returns>
        public static Dictionary<int, float> GetAllProcessCpuUsage()
        {
            Dictionary<int, float> result = new Dictionary<int, float>();

            try
            {
                // 使用WMI查询Win32_PerfFormattedData_PerfProc_Process类读取性能计数器数据
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    "SELECT IDProcess, PercentProcessorTime FROM Win32_PerfFormattedData_PerfProc_Process"))
                {
                    using (ManagementObjectCollection collection = searcher.Get())
                    {
                        // Read once and used to scale every process's figure.
                        int processorCount = Environment.ProcessorCount;

                        foreach (ManagementObject queryObj in collection)
                        {
                            if (queryObj["IDProcess"] != null)
                            {
                                int pid = Convert.ToInt32(queryObj["IDProcess"]);

                                // 跳过_Total实例（PID为0）
                                if (pid == 0)
                                    continue;

                                if (queryObj["PercentProcessorTime"] != null)
                                {
                                    // PercentProcessorTime is measured against a single processor
                                    // and can exceed 100 on multi-core machines. Dividing by the
                                    // logical processor count rescales it: 200 on 8 processors
                                    // gives 25.
                                    float cpuUsage = Convert.ToSingle(queryObj["PercentProcessorTime"]) / processorCount;
                                    // Indexer assignment means a pid reported in several rows
                                    // keeps its last value instead of throwing on a duplicate key.
                                    result[pid] = cpuUsage;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RaltaTix.utils.LoggerUtil.Instance.LogError($"GetAllProcessCpuUsage失败: {ex.Message}");
            }

            return result;
        }
    }
}
