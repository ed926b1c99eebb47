namespace ElroLin.Vo
{
    /// <summary>
    /// Start arguments. Only held in a field so far.
    /// </summary>
    public class Arguments
    {
    }
}
