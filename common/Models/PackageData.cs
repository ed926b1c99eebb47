/*
 * Package width, height, length, weight and entered weight, all kept as unparsed strings.
 */
namespace common.Models
{
    /// <summary>
    /// 包裹尺寸与重量
    /// </summary>
    public class PackageData
    {
        public string width { get; set; }
        public string height { get; set; }
        public string length { get; set; }
        public string weight { get; set; }
        public string inputWeight { get; set; }
    }
}
