/*
 * Loads the error-code table from Config/ErrorCode.json under the app base directory, re-reading
 * the file on every call; a missing file yields an empty dictionary.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace CodeModelSys.BLL
{
    public static class ErrorCodeUtil
    {
        /// <summary>
        /// 错误码表：Config/ErrorCode.json，键为异常类型名，值为提示（{0} 为参数）
        /// </summary>
        public static Dictionary<string, string> getAll()
        {
            var path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Config", "ErrorCode.json");
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            // A file that holds only the JSON literal null gives null here, not an empty
            // dictionary.
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path));
        }
    }
}
