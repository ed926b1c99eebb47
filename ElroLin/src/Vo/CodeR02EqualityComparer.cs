namespace ElroLin.Vo
{
    /// <summary>
    /// Comparer for R02 codes. Only created so far.
    /// </summary>
    public class CodeR02EqualityComparer
    {
    }
}
