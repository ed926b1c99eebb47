namespace ElroLin.Vo
{
    /// <summary>
    /// Per-minute upload statistics. Only created so far.
    /// </summary>
    public class UploadCount
    {
    }
}
