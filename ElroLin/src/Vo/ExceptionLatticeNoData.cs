namespace ElroLin.Vo
{
    /// <summary>
    /// Exception chute map for parcels. Only held in a field so far.
    /// </summary>
    public class ExceptionLatticeNoData
    {
    }
}
