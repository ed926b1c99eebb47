using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Timeout setting for the data claim reply, an int with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "DataClaimRspTimeout")]
    public class DataClaimRspTimeout
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
