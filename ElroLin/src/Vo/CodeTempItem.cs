/*
 * Code record whose Equals compares only _value; the create time, MAC and security flag play no
 * part, and null is never equal.
 */
using System;

namespace ElroLin.Vo
{
    public class CodeTempItem : IEquatable<CodeTempItem>
    {
        private readonly string _value;
        private DateTime? _createTime;
        private string _mac;
        private bool? _isSecurityCode;

        public bool Equals(CodeTempItem other)
        {
            return other != null && _value == other._value;
        }
    }
}
