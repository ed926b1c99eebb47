/*
 * Builds camera OSD text from the operation name, waybill number, next org code and user name.
 */
using NORRAREL.Automation.Model.BusinessModel;

namespace BizEntityUtils
{
    public static class BizEntityUtils
    {
        /// <summary>
        /// OSD 文本：操作 单号 下一站 操作员，截到设备支持的字符数
        /// </summary>
        public static string GetOsdPrintText(CameraPrintCodeEntity codeEntity)
        {
            string text = $"{codeEntity.OpName} {codeEntity.WayBillNo} {codeEntity.NextOrgCode} {codeEntity.UserName}".Trim();
            // For example, with MaxTextSize 5, "Get 123" becomes "Get 1"; a value of 0 or less
            // keeps the full text.
            return codeEntity.MaxTextSize > 0 && text.Length > codeEntity.MaxTextSize ? text.Substring(0, codeEntity.MaxTextSize) : text;
        }
    }
}
