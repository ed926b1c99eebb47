/*
 * Two static checks shared by the business classes: whether OSD printing is active, and which kind
 * of executable the current process is.
 */
using Global;
using System;
using System.Linq;
using System.Threading.Tasks;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model;


namespace NORRAREL.Automation.Business
{
    public class CommonBLL
    {
        public static bool IsPrintOSD()
        {
            // All three must hold: OSD printing is enabled in config, the video device is logged
            // in, and the current MonitorType is in MonitorTypeList. Each call reads them fresh.
            return common.ToolsSystemConfig.GetConfig().OSDConfig.Startup //是否启动打印OSD
                            && GlobalConfig.MonitorLoginStatus  //是否登录视频设备
                            && GlobalConfig.MonitorTypeList.Contains(GlobalConfig.MonitorType);
        }
        public static ExecuteSubjectEnum GetExecuteSubject()
        {
            System.Diagnostics.ProcessModule thisPM = System.Diagnostics.Process.GetCurrentProcess().MainModule;
            // Decided from the main module's file path: a name ending in Task.exe gives Task, and
            // anything else, including a null module, gives ConsoleManager.
            if (thisPM != null && thisPM.FileName.EndsWith("Task.exe"))
            {
                return ExecuteSubjectEnum.Task;
            }
            return ExecuteSubjectEnum.ConsoleManager;
        }
    }
}
