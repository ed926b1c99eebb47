using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Motor settings: direction, count, speed, delay and run time, each as its own element.
    /// </summary>
    [XmlRoot(ElementName = "BldcmConfig")]
    public class BldcmConfig
    {
        private Dir dir;
        private CarNum carNum;
        private Speed speed;
        private DelayTime delayTime;
        private RunTime runTime;
    }
}
