namespace ElroLin.Vo
{
    /// <summary>
    /// One entry of the port-data list. Only held in fields so far.
    /// </summary>
    public class PortDataValue
    {
    }
}
