using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Choice-style entry; CtrlConfig-side code holds it as eventSetting.
    /// </summary>
    [XmlRoot(ElementName = "Event")]
    public class Event
    {
        private string name;
        private int type;
        private int value;
        private int defaultValue;
        private string options;
        private int optionIndex;
        private string description;
    }
}
