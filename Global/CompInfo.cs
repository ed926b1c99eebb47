namespace Global
{
    /// <summary>
    /// 公司配置：NoRead 开关（1 开）
    /// </summary>
    public class CompInfo
    {
        public int NoReadSwitch { get; set; }
    }
}
