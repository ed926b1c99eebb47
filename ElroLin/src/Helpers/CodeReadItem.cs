using MvCodeReaderSDKNet;
using ElroLin.Vo;

namespace ElroLin.Helpers
{
    /// <summary>
    /// One decoded code. Implements INorrarelCode and adds a setter for NorrarelCode.
    /// </summary>
    public class CodeReadItem : INorrarelCode
    {
        public string NorrarelCode { get; set; }
        public string Ps { get; set; }
        public bool IsSecurityCode { get; set; }
        public CheckResult CheckResult { get; set; }
        public HkImage Image { get; set; }
    }
}
