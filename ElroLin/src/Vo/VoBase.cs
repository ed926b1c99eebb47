namespace ElroLin.Vo
{
    /// <summary>
    /// Base of the messages sent to clients.
    /// </summary>
    public class VoBase
    {
    }
}
