using System.Xml.Serialization;

namespace ElroLin.Vo
{
    /// <summary>
    /// Pairs a barcode with a status, both strings.
    /// </summary>
    public class ErrorState: VoBase
    {
        /// <summary>
        /// PackageBarcode
        /// </summary>
        private string barCode;

        /// <summary>
        /// 状态码
        /// </summary>
        private string status;
    }
}
