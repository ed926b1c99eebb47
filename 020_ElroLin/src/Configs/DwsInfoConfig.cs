using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Groups the line speed and the volume camera model.
    /// </summary>
    [XmlRoot(ElementName = "DwsInfoConfig")]
    public class DwsInfoConfig
    {
        private DwsSpeed dwsSpeed;
        private VolumeCameraModel volumeCameraModel;
    }
}
