using common;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// Plain values with no range checks: zero or negative sizes and weights are accepted as given.
    /// Length, Width and Height are in centimetres and PutinWeight in kilograms, so a 30×20×10
    /// parcel holds 6000 cubic centimetres.
    /// </summary>
    public class NorrarelSize
    {
        /// <summary>
        /// 长度单位厘米
        /// </summary>
        [LogMethod]
        public double Length { get; set; }
        /// <summary>
        /// 宽度单位厘米
        /// </summary>
        [LogMethod]
        public double Width { get; set; }

        /// <summary>
        /// 高度单位厘米
        /// </summary>
        [LogMethod]
        public double Height { get; set; }

        /// <summary>
        /// 称重单位千克
        /// </summary>
        [LogMethod]
        public double PutinWeight { get; set; }
    }
}
