namespace Sense.UHF
{
    /// <summary>
    /// Frequency regions the reader can be set to.
    /// </summary>
    public enum Region
    {
        China,
        USA,
        Korea,
        Europe,
    }
}
