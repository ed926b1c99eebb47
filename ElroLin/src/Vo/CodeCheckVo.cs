/*
 * VoBase message that carries one code string.
 */
namespace ElroLin.Vo
{
    public class CodeCheckVo : VoBase
    {
        private string code;
    }
}
