/*
 * VoBase message that carries one error code string.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class ErrorInfoVo : VoBase
    {
        private string errorCode;
    }
}
