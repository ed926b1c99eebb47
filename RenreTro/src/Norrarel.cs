using RenroTix;

/// <summary>
/// 主体设置文档
/// </summary>
[NorrarelSettingAttribute]
public class Norrarel
{

    #region 程序设置内容

    /// <summary>
    /// Kept as a string, so any text is accepted here.
    /// </summary>
    public string InOutFlag { get; set; }

    /// <summary>
    /// 当前计算机名称
    /// </summary>
    public string CompName { get; set; }

    /// <summary>
    /// 第8层语音播报
    /// </summary>
    public string TipVoiceLayer8 { get; set; }

    /// <summary>
    /// 第9层语音播报
    /// </summary>
    public string TipVoiceLayer9 { get; set; }

    /// <summary>
    /// 第10层语音播报
    /// </summary>
    public string TipVoiceLayer10 { get; set; }

    /// <summary>
    /// 是否启用电子屏
    /// </summary>
    public string IsElectronicScreenUsing { get; set; }

    public string ElectronicScreenIp { get; set; }

    /// <summary>
    /// Zero until it is set.
    /// </summary>
    public int ElectronicScreenPort { get; set; }

    public int HardWareTypes { get; set; }

    /// <summary>
    /// 启用显示器类型
    /// </summary>
    public int MonitorType { get; set; }

    /// <summary>
    /// 恒温箱测重
    /// </summary>
    public bool HKWeightCheck { get; set; }

    /// <summary>
    /// 摆臂取件PLC
    /// </summary>
    public bool SwingArmPLC { get; set; }

    /// <summary>
    /// 摆臂PLCTCP端口
    /// </summary>
    public string SwingArmPLCTCPPort { get; set; }

    #endregion



    /// <summary>
    /// 保存设置
    /// </summary>
    public void Save()
    {
        // Saves through the shared NorrarelSetting store rather than this object's own fields.
        NorrarelSetting.Instance.Save();
    }
    /// <summary>
    /// Lazily created on first access without locking, so two threads reading Default at the same
    /// moment can each build a separate instance, and only one of them is kept.
    /// </summary>
    internal static Norrarel Default => Norrarel._default ?? (Norrarel._default = new Norrarel());

    private static Norrarel _default;
}
