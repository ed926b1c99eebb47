/*
 * Read-only contract that exposes one code string; CodeReadItem adds a setter.
 */
namespace ElroLin.Vo
{
    public interface INorrarelCode
    {
        string NorrarelCode { get; }
    }
}
