using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Delay setting with min/max bounds, referenced from CtrlConfig and through ICtrlConfig.
    /// </summary>
    [XmlRoot(ElementName = "BaiBiPositionDelayTime")]
    public class BaiBiPositionDelayTime
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
