/*
 * VoBase message that carries one bar code string.
 */
namespace ElroLin.Vo
{
    public class CodeUpload : VoBase
    {
        private string barCode;
    }
}
