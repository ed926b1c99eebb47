/*
 * Object tree that Json.NET fills from the configuration file through ToolsSystemConfig. Each
 * section starts as a new instance, so a file that omits a section still gives a non-null section
 * whose fields are null or default.
 */
namespace common
{
    /// <summary>
    /// 系统配置：config\SystemConfig.json 的内容（见 ToolsSystemConfig）
    /// </summary>
    public class SystemConfig
    {
        public ModeInfoConfig ModeInfo { get; set; } = new ModeInfoConfig();
        public ServerConfigInfo ServerConfig { get; set; } = new ServerConfigInfo();
        public WscConfigInfo WscConfig { get; set; } = new WscConfigInfo();
        public MonitorConfigInfo MonitorConfig { get; set; } = new MonitorConfigInfo();
        public OSDConfigInfo OSDConfig { get; set; } = new OSDConfigInfo();

        public class ModeInfoConfig
        {
            /// <summary>
            /// ToolsSystemConfig.GetAutoMode returns this as an int. When the file omits it, it
            /// stays 0.
            /// </summary>
            public ModeType Mode_Type { get; set; }
            public ModeAddType ModeAdd_Type { get; set; }
            public string CommunicationMode { get; set; }
            public string RollWeightCom { get; set; }
            /// <summary>
            /// The baud rate is text with a default of "9600", so callers must parse it before
            /// opening a port.
            /// </summary>
            public string RollWeightBaudrate { get; set; } = "9600";
            public string RollCtlCmd { get; set; }
        }
        /// <summary>
        /// Declared between the nested classes, but it is an ordinary top-level section like the
        /// others and is also created with defaults.
        /// </summary>
        public ImageParamConfig ImageParam { get; set; } = new ImageParamConfig();
        public class ImageParamConfig
        {
            public string DWSServicePath { get; set; }
            public string OtherServicePath { get; set; }
        }

        public class ServerConfigInfo
        {
            public string ServerIP { get; set; }
            /// <summary>
            /// Server, WCS and monitor ports are all strings, so whoever connects must parse them.
            /// </summary>
            public string ServerPort { get; set; }
        }

        public class WscConfigInfo
        {
            /// <summary>
            /// The WCS flag defaults to false when the file leaves it out.
            /// </summary>
            public bool WcsUserd { get; set; }
            public string WcsIP { get; set; }
            public string WcsPort { get; set; }
        }

        public class MonitorConfigInfo
        {
            public string MonitorIP { get; set; }
            public string MonitorPort { get; set; }
        }

        public class OSDConfigInfo
        {
            /// <summary>
            /// Startup is false unless the file sets it. The OSD address, credentials and screen
            /// positions are all kept as text.
            /// </summary>
            public bool Startup { get; set; }
            public string IpAddress { get; set; }
            public string Port { get; set; }
            public string UserName { get; set; }
            public string Password { get; set; }
            public string TunnelOrder { get; set; }
            public string xPos { get; set; }
            public string yPos { get; set; }
        }
    }
}
