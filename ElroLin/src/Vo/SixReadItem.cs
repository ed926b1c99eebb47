namespace ElroLin.Vo
{
    /// <summary>
    /// One read of the six-side scanner. Only held in fields so far.
    /// </summary>
    public class SixReadItem
    {
    }
}
