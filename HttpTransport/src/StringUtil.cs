/*
 * List of strings whose AddString returns the list itself, so calls chain: new
 * StringUtil().AddString(a).AddString(b).
 */
using System.Collections.Generic;

namespace HttpTransport
{
    /// <summary>
    /// 条码列表：逐个加入条码，整体交给条码类型校验
    /// </summary>
    public class StringUtil : List<string>
    {
        public StringUtil AddString(string value)
        {
            Add(value);
            return this;
        }
    }
}
