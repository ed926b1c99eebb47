/*
 * Per-antenna settings that GkRfidClient.Connect applies to the reader port given by the
 * dictionary key.
 */
namespace GkImpinjDll
{
    public class AntnnaSetInfo
    {
        public string name { get; set; }

        /// <summary>
        /// Applied as transmit power in dBm.
        /// </summary>
        public double power { get; set; }

        /// <summary>
        /// Applied as receive sensitivity in dBm.
        /// </summary>
        public int sensitivity { get; set; }
    }
}
