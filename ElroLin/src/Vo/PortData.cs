namespace ElroLin.Vo
{
    /// <summary>
    /// Chute (port) answer for one parcel. Only held in fields so far.
    /// </summary>
    public class PortData
    {
    }
}
