/*
 * Turns an exception into a message by looking up its runtime type name in a table loaded once.
 */
using System.Collections.Generic;

public static class ExceptionUtils
{
    private static Dictionary<string, string> erorMsgs = CodeModelSys.BLL.ErrorCodeUtil.getAll();

    /// <summary>
    /// 按异常类型名取错误码表中的提示，{0} 填入参数；表中没有时返回异常信息
    /// </summary>
    public static string GetExceptionMsg(System.Exception ex, string arg)
    {
        // Keys by the short type name, so exception types with the same name in different
        // namespaces share one entry.
        return erorMsgs.TryGetValue(ex.GetType().Name, out var msg) ? string.Format(msg, arg) : ex.Message;
    }
}
