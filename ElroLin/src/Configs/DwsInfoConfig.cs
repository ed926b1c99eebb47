/*
 * Binds a parent XML element with two nested children, each read by XmlSerializer into its own
 * object.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Groups the line speed and the volume camera model.
    /// </summary>
    [XmlRoot(ElementName = "DwsInfoConfig")]
    public class DwsInfoConfig
    {
        /// <summary>
        /// Null when the DwsSpeed element is absent, so DwsSpeed.Value then throws.
        /// </summary>
        private DwsSpeed dwsSpeed;
        private VolumeCameraModel volumeCameraModel;

        [XmlElement(ElementName = "DwsSpeed")]
        public DwsSpeed DwsSpeed { get => dwsSpeed; set => dwsSpeed = value; }
        [XmlElement(ElementName = "VolumeCameraModel")]
        public VolumeCameraModel VolumeCameraModel { get => volumeCameraModel; set => volumeCameraModel = value; }
    }
}
