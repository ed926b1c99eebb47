/*
 * VoBase message that carries one free-text error message.
 */
namespace ElroLin.Vo
{
    public class OtherErrorInfoVo : VoBase
    {
        private string errorMsg;
    }
}
