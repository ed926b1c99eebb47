namespace NorrarelVolCamera
{
    /// <summary>
    /// Own wrapper of the volume camera SDK. Only created so far.
    /// </summary>
    public class NorrarelMvVolmeasure
    {
    }
}
