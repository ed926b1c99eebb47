namespace NORRAREL.Automation.AcceptData
{
    /// <summary>
    /// 条码类型校验结果（ResultCode 200 为成功，Type 为条码类型编码，Info 为说明或运单号）
    /// </summary>
    public class CheckResult
    {
        public string ResultCode { get; set; }
        public string Type { get; set; }
        public string Info { get; set; }
    }
}
