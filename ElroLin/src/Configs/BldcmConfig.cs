/*
 * Groups five motor settings under one element; each property is a nested object that
 * XmlSerializer builds from the child of the same name.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Motor settings: direction, count, speed, delay and run time, each as its own element.
    /// </summary>
    [XmlRoot(ElementName = "BldcmConfig")]
    public class BldcmConfig
    {
        /// <summary>
        /// Any child absent from the XML leaves its property null, and reading Dir.Value or the
        /// like then throws NullReferenceException.
        /// </summary>
        private Dir dir;
        private CarNum carNum;
        private Speed speed;
        private DelayTime delayTime;
        private RunTime runTime;

        [XmlElement(ElementName = "Dir")]
        public Dir Dir { get => dir; set => dir = value; }
        [XmlElement(ElementName = "CarNum")]
        public CarNum CarNum { get => carNum; set => carNum = value; }
        [XmlElement(ElementName = "Speed")]
        public Speed Speed { get => speed; set => speed = value; }
        [XmlElement(ElementName = "DelayTime")]
        public DelayTime DelayTime { get => delayTime; set => delayTime = value; }
        [XmlElement(ElementName = "RunTime")]
        public RunTime RunTime { get => runTime; set => runTime = value; }
    }
}
