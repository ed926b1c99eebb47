
/*
 * Contract for the control configuration, made of readable and writable sections, each typed by
 * its own class. They cover output codes, DWS info, several TCP server enable and config pairs,
 * delay time, line number, and window and serial settings.
 */
namespace ElroLin.Configs
{
    public interface ICtrlConfig
    {
        OutputCodeDefine OutputCodeDefine { get; set; }

        DwsInfoConfig DwsInfoConfig { get; set; }

        DrarelorConfig DrarelorConfig { get; set; }

        TcpServerEnableDwsTimePLC TcpServerEnableDwsTimePLC { get; set; }

        TcpServerConfigDwsTimePLC TcpServerConfigDwsTimePLC { get; set; }

        TcpServerConfig TcpServerConfig { get; set; }

        TcpServerEnable4PLC TcpServerEnable4PLC { get; set; }

        TcpServerConfig4PLC TcpServerConfig4PLC { get; set; }

        TcpServerEnableBaiBiPLC TcpServerEnableBaiBiPLC { get; set; }

        TcpServerConfigBaiBiPLC TcpServerConfigBaiBiPLC { get; set; }

        BaiBiPositionDelayTime BaiBiPositionDelayTime { get; set; }

        DwsLineNo DwsLineNo { get; set; }

        WindowEnable WindowEnable { get; set; }

        WindowIndex WindowIndex { get; set; }

        SerialEnable SerialEnable { get; set; }
    }
}
