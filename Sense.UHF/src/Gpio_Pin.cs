namespace Sense.UHF
{
    /// <summary>
    /// One GPI input: pin number and level (0 low, otherwise high).
    /// </summary>
    public class Gpio_Pin
    {
        public int Id { get; set; }
        public int High { get; set; }
    }
}
