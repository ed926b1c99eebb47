using CodingUtil.Exceptions;
using System.Collections.Generic;
using NORRAREL.Automation.Model;

public static class ExceptionUtils
{
    /// <summary>
    /// Loaded once on first use; if getAll throws, this class stays unusable.
    /// </summary>
    private static Dictionary<string, string> erorMsgs = CodeModelSys.BLL.ErrorCodeUtil.getAll();
}
