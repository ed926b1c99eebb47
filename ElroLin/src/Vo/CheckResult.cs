namespace ElroLin.Vo
{
    /// <summary>
    /// Measuring result of one parcel.
    /// </summary>
    public class CheckResult
    {
        public double SizeX { get; set; }
        public double Volume { get; set; }
    }
}
