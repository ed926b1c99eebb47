/*
 * Maps the settings of an XML configuration file onto plain classes through XmlSerializer
 * attributes. The settings cover output code strings, serial and TCP links, weight parsing and
 * sampling, windows, a volume camera and a Drarelor group. Container classes such as
 * OutputCodeDefine, WeightCfg, WeightParse, WeightSample, RollWeightConfig, DrarelorConfig and the
 * TcpServerConfig variants hold leaf classes as properties, so one Deserialize call fills the
 * whole tree from the root down. No methods are shown, so the rules that matter come from
 * XmlSerializer itself: element names must match exactly, int and double elements must parse, and
 * an absent element leaves its property at null or 0.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{
    /// <summary>
    /// Each child is its own nested element. One absent from the file leaves its property null, so
    /// OutputCodeDefine.TailString.ReplaceChar throws NullReferenceException when the TailString
    /// element is missing.
    /// </summary>
    [XmlRoot(ElementName = "OutputCodeDefine")]
    public class OutputCodeDefine
    {
        /// <summary>
        /// SpecialEnable here uses the same class that can also be read as a document root. Inside
        /// OutputCodeDefine, the XmlElement name on this property decides the tag, not the class's
        /// XmlRoot.
        /// </summary>
        [XmlElement(ElementName = "SpecialEnable")]
        public SpecialEnable SpecialEnable { get; set; }
        [XmlElement(ElementName = "PlcCommunicate")]
        public PlcCommunicate PlcCommunicate { get; set; }
        [XmlElement(ElementName = "HeadString")]
        public HeadString HeadString { get; set; }
        /// <summary>
        /// TailString and SpaceString declare identical element sets, so the same inner XML fills
        /// either one. Only the wrapping element name decides which property receives it.
        /// </summary>
        [XmlElement(ElementName = "TailString")]
        public TailString TailString { get; set; }
        [XmlElement(ElementName = "SpaceString")]
        public SpaceString SpaceString { get; set; }
        [XmlElement(ElementName = "NoReadString")]
        public NoReadString NoReadString { get; set; }
    }

    /// <summary>
    /// LuaEnable, QrSplitEnable and VerifyEnable are parsed with XmlConvert rules. "1" gives 1 and
    /// "+1" also gives 1, but "1.0", "true" or an empty element make Deserialize throw
    /// InvalidOperationException.
    /// </summary>
    [XmlRoot(ElementName = "OutputUnitName")]
    public class OutputUnitName
    {
        [XmlElement(ElementName = "StrValue")]
        public string StrValue { get; set; }
        [XmlElement(ElementName = "LuaEnable")]
        public int LuaEnable { get; set; }
        [XmlElement(ElementName = "QrSplitEnable")]
        public int QrSplitEnable { get; set; }
        [XmlElement(ElementName = "VerifyEnable")]
        public int VerifyEnable { get; set; }
        /// <summary>
        /// LuaContent is plain string text, so the script arrives after XML unescaping: "a &amp;lt;
        /// b" in the file reads as "a &lt; b", and a CDATA section is read as text too.
        /// </summary>
        [XmlElement(ElementName = "LuaContent")]
        public string LuaContent { get; set; }
        [XmlElement(ElementName = "ListCount")]
        public int ListCount { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// CheckMode and PassCount are strings, so any text loads for them without a parse error.
    /// Verify, DeProtocol, DisplayEnable and Index are ints and must hold whole numbers.
    /// </summary>
    [XmlRoot(ElementName = "Parity")]
    public class Parity
    {
        [XmlElement(ElementName = "CheckMode")]
        public string CheckMode { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "DeProtocol")]
        public int DeProtocol { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
        [XmlElement(ElementName = "Index")]
        public int Index { get; set; }
        /// <summary>
        /// PassCount stays text: "3" is the string "3", and any numeric use needs its own
        /// conversion by the reader of this property.
        /// </summary>
        [XmlElement(ElementName = "PassCount")]
        public string PassCount { get; set; }
    }

    /// <summary>
    /// PassWord and UserName declare the same element set, so one block's contents fit either
    /// class. Value is kept exactly as the element text after XML unescaping.
    /// </summary>
    [XmlRoot(ElementName = "PassWord")]
    public class PassWord
    {
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
        /// <summary>
        /// Binds only to an element spelled exactly "Defalut". XML names are case-sensitive, so
        /// "Default" or "defalut" in this block is skipped and the property stays 0.
        /// </summary>
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// CommunicateModel and CommunicateMod are separate elements, and each fills only its own
    /// property. A file holding just one of them leaves the other null.
    /// </summary>
    [XmlRoot(ElementName = "PlcCommunicate")]
    public class PlcCommunicate
    {
        [XmlElement(ElementName = "Value")]
        public int Value { get; set; }
        [XmlElement(ElementName = "CommunicateModel")]
        public string CommunicateModel { get; set; }
        [XmlElement(ElementName = "Index")]
        public int Index { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "CommunicateMod")]
        public string CommunicateMod { get; set; }
        [XmlElement(ElementName = "Type")]
        public int Type { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Value and StrPort are independent elements and nothing here keeps them in step. A file
    /// giving Value 9000 and StrPort "9001" loads both as written.
    /// </summary>
    [XmlRoot(ElementName = "PortNum")]
    public class PortNum
    {
        [XmlElement(ElementName = "Value")]
        public int Value { get; set; }
        [XmlElement(ElementName = "StrPort")]
        public string StrPort { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        /// <summary>
        /// This class uses the element name "Default", not "Defalut" as most others do, so a
        /// "Defalut" element inside a PortNum block is not read.
        /// </summary>
        [XmlElement(ElementName = "Default")]
        public int Default { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Index")]
        public int Index { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Both children are optional to the serializer. Either one absent from the file yields a null
    /// property without any error.
    /// </summary>
    [XmlRoot(ElementName = "RollWeightConfig")]
    public class RollWeightConfig
    {
        [XmlElement(ElementName = "RollWeightEnable")]
        public RollWeightEnable RollWeightEnable { get; set; }
        [XmlElement(ElementName = "BldcmConfig")]
        public BldcmConfig BldcmConfig { get; set; }
    }

    /// <summary>
    /// WcDesc1 and WcDesc2 must parse as ints, while CommunicateModel and Desc4Bldcm take any text.
    /// </summary>
    [XmlRoot(ElementName = "RollWeightEnable")]
    public class RollWeightEnable
    {
        [XmlElement(ElementName = "CommunicateModel")]
        public string CommunicateModel { get; set; }
        [XmlElement(ElementName = "Index")]
        public int Index { get; set; }
        [XmlElement(ElementName = "WcDesc1")]
        public int WcDesc1 { get; set; }
        [XmlElement(ElementName = "WcDesc2")]
        public int WcDesc2 { get; set; }
        [XmlElement(ElementName = "Desc4Bldcm")]
        public string Desc4Bldcm { get; set; }
    }

    /// <summary>
    /// RtsSet is text and takes any value, while Verify, Type and DisplayEnable must parse as ints.
    /// An empty Type element makes Deserialize throw.
    /// </summary>
    [XmlRoot(ElementName = "RtsControl")]
    public class RtsControl
    {
        [XmlElement(ElementName = "RtsSet")]
        public string RtsSet { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Type")]
        public int Type { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Minutes is a string, so "30", "30.5" and "abc" all load without error. Any numeric check
    /// falls to whatever code reads it; TimeEnable, by contrast, must be a whole number.
    /// </summary>
    [XmlRoot(ElementName = "RunTime")]
    public class RunTime
    {
        [XmlElement(ElementName = "Minutes")]
        public string Minutes { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Type")]
        public int Type { get; set; }
        [XmlElement(ElementName = "TimeEnable")]
        public int TimeEnable { get; set; }
        /// <summary>
        /// Ip has no format check here. An empty Ip element yields an empty string, and a missing
        /// one yields null.
        /// </summary>
        [XmlElement(ElementName = "Ip")]
        public string Ip { get; set; }
    }

    /// <summary>
    /// The flag element in this block is spelled "Verift", so a "Verify" element here is ignored
    /// and Verift stays 0. DaysCount parses as an int: "7" gives 7.
    /// </summary>
    [XmlRoot(ElementName = "SaveImageEnable")]
    public class SaveImageEnable
    {
        [XmlElement(ElementName = "StrFile")]
        public string StrFile { get; set; }
        [XmlElement(ElementName = "Verift")]
        public int Verift { get; set; }
        [XmlElement(ElementName = "DaysCount")]
        public int DaysCount { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        /// <summary>
        /// IsSavePic is text and VolIsSavePic is an int. The two are read independently, and
        /// neither is derived from the other.
        /// </summary>
        [XmlElement(ElementName = "IsSavePic")]
        public string IsSavePic { get; set; }
        [XmlElement(ElementName = "VolIsSavePic")]
        public int VolIsSavePic { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Uses "Verift" and "DisEnable" as element names, which differ from the Verify/DisplayEnable
    /// spelling used by most other classes. Check is an int and Detail is free text.
    /// </summary>
    [XmlRoot(ElementName = "SerialEnable")]
    public class SerialEnable
    {
        [XmlElement(ElementName = "Enable")]
        public string Enable { get; set; }
        [XmlElement(ElementName = "Verift")]
        public int Verift { get; set; }
        [XmlElement(ElementName = "DisEnable")]
        public int DisEnable { get; set; }
        [XmlElement(ElementName = "Check")]
        public int Check { get; set; }
        [XmlElement(ElementName = "Detail")]
        public string Detail { get; set; }
    }

    /// <summary>
    /// StringSpaceChar and ReplaceChar are kept exactly as the element text. No conversion happens
    /// in this class whatever Hexidecimal or EffectScope hold.
    /// </summary>
    [XmlRoot(ElementName = "SpaceString")]
    public class SpaceString
    {
        [XmlElement(ElementName = "StringSpaceChar")]
        public string StringSpaceChar { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "ReplaceChar")]
        public string ReplaceChar { get; set; }
        [XmlElement(ElementName = "EffectScope")]
        public int EffectScope { get; set; }
        [XmlElement(ElementName = "Hexidecimal")]
        public int Hexidecimal { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// StrSpecialChar and UserStr take any text, while Line, Verify, DisplayEnable and Index must
    /// be whole numbers.
    /// </summary>
    [XmlRoot(ElementName = "SpecialEnable")]
    public class SpecialEnable
    {
        [XmlElement(ElementName = "StrSpecialChar")]
        public string StrSpecialChar { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Line")]
        public int Line { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "UserStr")]
        public string UserStr { get; set; }
        [XmlElement(ElementName = "Index")]
        public int Index { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Remark here is an int, so a text remark such as "fast" in a Speed block makes Deserialize
    /// throw. Under most other classes the same element name is a string.
    /// </summary>
    [XmlRoot(ElementName = "Speed")]
    public class Speed
    {
        [XmlElement(ElementName = "SpeedValue")]
        public string SpeedValue { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Remark")]
        public int Remark { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        /// <summary>
        /// Desc4Local is a string in Speed and Strlen but an int in WeighType. The same tag
        /// therefore accepts different content depending on the parent class.
        /// </summary>
        [XmlElement(ElementName = "Desc4Local")]
        public string Desc4Local { get; set; }
    }

    /// <summary>
    /// Format is read as raw text. No check here ensures it is a valid format pattern.
    /// </summary>
    [XmlRoot(ElementName = "StableWeightFormat")]
    public class StableWeightFormat
    {
        [XmlElement(ElementName = "Format")]
        public string Format { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Desc4Config")]
        public string Desc4Config { get; set; }
    }

    /// <summary>
    /// Precision is text and Fvalue a double. They are separate elements and are not kept
    /// consistent with each other.
    /// </summary>
    [XmlRoot(ElementName = "StableWeightPrecision")]
    public class StableWeightPrecision
    {
        [XmlElement(ElementName = "Precision")]
        public string Precision { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        /// <summary>
        /// Parsed with XmlConvert in invariant form: "0.01" and "1E-2" both give 0.01, and "INF"
        /// gives positive infinity. "0,01" throws whatever the machine culture.
        /// </summary>
        [XmlElement(ElementName = "Fvalue")]
        public double Fvalue { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Desc4Config")]
        public string Desc4Config { get; set; }
    }

    /// <summary>
    /// Remark is an int here as in Speed, so only a whole number is accepted. SampleString takes
    /// any text.
    /// </summary>
    [XmlRoot(ElementName = "StableWeightSampleCount")]
    public class StableWeightSampleCount
    {
        [XmlElement(ElementName = "SampleString")]
        public string SampleString { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Remark")]
        public int Remark { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "Desc4Config")]
        public string Desc4Config { get; set; }
    }

    /// <summary>
    /// The Event and Gprs elements form two independent sets. DisplayGprs is a string while
    /// DisplayEvent is an int, so the Gprs display value accepts any text.
    /// </summary>
    [XmlRoot(ElementName = "StopBits")]
    public class StopBits
    {
        [XmlElement(ElementName = "BitsEvent ")]
        public string BitsEvent { get; set; }
        [XmlElement(ElementName = "VerifyEvent ")]
        public int VerifyEvent { get; set; }
        [XmlElement(ElementName = "DisplayEvent ")]
        public int DisplayEvent { get; set; }
        [XmlElement(ElementName = "DefalutEvent ")]
        public int DefalutEvent { get; set; }
        [XmlElement(ElementName = "BitsGprs")]
        public string BitsGprs { get; set; }
        [XmlElement(ElementName = "VerifyGprs")]
        public int VerifyGprs { get; set; }
        [XmlElement(ElementName = "DisplayGprs")]
        public string DisplayGprs { get; set; }
    }

    /// <summary>
    /// Len is a string, so "12" must be converted by its reader. Index, Verify and Defalut must
    /// parse as ints.
    /// </summary>
    [XmlRoot(ElementName = "Strlen")]
    public class Strlen
    {
        [XmlElement(ElementName = "Len")]
        public string Len { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "Index")]
        public int Index { get; set; }
        [XmlElement(ElementName = "Desc4Local")]
        public string Desc4Local { get; set; }
    }

    /// <summary>
    /// When nested, TailString is filled only from the TailString element inside OutputCodeDefine;
    /// its XmlRoot name applies only when a TailString is the document root. EffectScope and
    /// Hexidecimal must be whole numbers.
    /// </summary>
    [XmlRoot(ElementName = "TailString")]
    public class TailString
    {
        [XmlElement(ElementName = "StringSpaceChar")]
        public string StringSpaceChar { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "ReplaceChar")]
        public string ReplaceChar { get; set; }
        [XmlElement(ElementName = "EffectScope")]
        public int EffectScope { get; set; }
        [XmlElement(ElementName = "Hexidecimal")]
        public int Hexidecimal { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// The element is named StrIpAddress while its type is IpStrAddress. Only the ElementName
    /// appears in the XML, so renaming the type does not change the file format.
    /// </summary>
    [XmlRoot(ElementName = "TcpServerConfig")]
    public class TcpServerConfig
    {
        [XmlElement(ElementName = "StrIpAddress")]
        public IpStrAddress StrIpAddress { get; set; }
        [XmlElement(ElementName = "PortNum")]
        public PortNum PortNum { get; set; }
    }

    /// <summary>
    /// IpStrAddress and StrIpAddress map to the same type but to separate properties. A file may
    /// fill either or both, and code reading one sees null if only the other is present.
    /// </summary>
    [XmlRoot(ElementName = "TcpServerConfig4PLC")]
    public class TcpServerConfig4PLC
    {
        [XmlElement(ElementName = "IpStrAddress")]
        public IpStrAddress IpStrAddress { get; set; }
        [XmlElement(ElementName = "StrIpAddress")]
        public IpStrAddress StrIpAddress { get; set; }
        [XmlElement(ElementName = "PortNum")]
        public PortNum PortNum { get; set; }
    }

    /// <summary>
    /// There are four properties in two pairs of the same type: BaiBiIpStrAddress with
    /// StrIpAddress, and BaiBiPortNum with PortNum. Each pair is read from its own element, and
    /// nothing merges them.
    /// </summary>
    [XmlRoot(ElementName = "TcpServerConfigBaiBiPLC")]
    public class TcpServerConfigBaiBiPLC
    {
        [XmlElement(ElementName = "BaiBiIpStrAddress")]
        public BaiBiIpStrAddress BaiBiIpStrAddress { get; set; }
        [XmlElement(ElementName = "BaiBiPortNum")]
        public BaiBiPortNum BaiBiPortNum { get; set; }
        [XmlElement(ElementName = "StrIpAddress")]
        public BaiBiIpStrAddress StrIpAddress { get; set; }
        [XmlElement(ElementName = "PortNum")]
        public BaiBiPortNum PortNum { get; set; }
    }

    /// <summary>
    /// Follows the same two-pair layout as TcpServerConfigBaiBiPLC with the DwsTime types. Each
    /// element fills only its own property, and an unfilled one stays null.
    /// </summary>
    [XmlRoot(ElementName = "TcpServerConfigDwsTimePLC")]
    public class TcpServerConfigDwsTimePLC
    {
        [XmlElement(ElementName = "DwsTimeIpStrAddress")]
        public DwsTimeIpStrAddress DwsTimeIpStrAddress { get; set; }
        [XmlElement(ElementName = "DwsTimePortNum")]
        public DwsTimePortNum DwsTimePortNum { get; set; }
        [XmlElement(ElementName = "StrIpAddress")]
        public DwsTimeIpStrAddress StrIpAddress { get; set; }
        [XmlElement(ElementName = "PortNum")]
        public DwsTimePortNum PortNum { get; set; }
    }

    /// <summary>
    /// Enable is text, so "1", "true" and "on" all load. Type, Verify, DisplayEnable and
    /// DefalutForWith must parse as ints.
    /// </summary>
    [XmlRoot(ElementName = "TcpServerEnable")]
    public class TcpServerEnable
    {
        [XmlElement(ElementName = "Enable")]
        public string Enable { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Type")]
        public int Type { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
        [XmlElement(ElementName = "DefalutForWith")]
        public int DefalutForWith { get; set; }
        [XmlElement(ElementName = "Desc4ClearGross")]
        public string Desc4ClearGross { get; set; }
    }

    /// <summary>
    /// Adds an int Value to the elements of TcpServerEnable. A block without Value still
    /// deserializes into this class, with Value left at 0.
    /// </summary>
    [XmlRoot(ElementName = "TcpServerEnable4PLC")]
    public class TcpServerEnable4PLC
    {
        [XmlElement(ElementName = "Value")]
        public int Value { get; set; }
        [XmlElement(ElementName = "Enable")]
        public string Enable { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Type")]
        public int Type { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
        [XmlElement(ElementName = "DefalutForWith")]
        public int DefalutForWith { get; set; }
        [XmlElement(ElementName = "Desc4ClearGross")]
        public string Desc4ClearGross { get; set; }
    }

    /// <summary>
    /// Has the same element set as TcpServerEnable4PLC, but it is a distinct type with no shared
    /// base. Moving values between the two needs copying field by field.
    /// </summary>
    [XmlRoot(ElementName = "TcpServerEnableBaiBiPLC")]
    public class TcpServerEnableBaiBiPLC
    {
        [XmlElement(ElementName = "Value")]
        public int Value { get; set; }
        [XmlElement(ElementName = "Enable")]
        public string Enable { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Type")]
        public int Type { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
        [XmlElement(ElementName = "DefalutForWith")]
        public int DefalutForWith { get; set; }
        [XmlElement(ElementName = "Desc4ClearGross")]
        public string Desc4ClearGross { get; set; }
    }

    /// <summary>
    /// Matches TcpServerEnableBaiBiPLC element for element. A Value of "1" gives 1 here as there,
    /// and an empty Value element throws in both.
    /// </summary>
    [XmlRoot(ElementName = "TcpServerEnableDwsTimePLC")]
    public class TcpServerEnableDwsTimePLC
    {
        [XmlElement(ElementName = "Value")]
        public int Value { get; set; }
        [XmlElement(ElementName = "Enable")]
        public string Enable { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Type")]
        public int Type { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
        [XmlElement(ElementName = "DefalutForWith")]
        public int DefalutForWith { get; set; }
        [XmlElement(ElementName = "Desc4ClearGross")]
        public string Desc4ClearGross { get; set; }
    }

    /// <summary>
    /// Repeats the CommunicateModel/CommunicateMod pair seen in PlcCommunicate, with each read
    /// separately. WcControl1 and WcControl2 must be whole numbers.
    /// </summary>
    [XmlRoot(ElementName = "TranSpeed")]
    public class TranSpeed
    {
        [XmlElement(ElementName = "CommunicateModel")]
        public string CommunicateModel { get; set; }
        [XmlElement(ElementName = "Index")]
        public int Index { get; set; }
        [XmlElement(ElementName = "CommunicateMod")]
        public string CommunicateMod { get; set; }
        [XmlElement(ElementName = "WcControl1")]
        public int WcControl1 { get; set; }
        [XmlElement(ElementName = "WcControl2")]
        public int WcControl2 { get; set; }
        [XmlElement(ElementName = "Desc4Bldcm")]
        public string Desc4Bldcm { get; set; }
    }

    /// <summary>
    /// Value and StrRemark are free text, while Verify, Defalut and DisplayEnable are ints. A
    /// missing Defalut reads as 0.
    /// </summary>
    [XmlRoot(ElementName = "UserName")]
    public class UserName
    {
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Remark")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Three text class names pair with ints: RuleClass with RuleValue and ValidateClass with
    /// ValidateValue, plus IsValidate and DwsClass. No check here ties a value to its class string.
    /// </summary>
    [XmlRoot(ElementName = "ValidateRule")]
    public class ValidateRule
    {
        [XmlElement(ElementName = "RuleClass")]
        public string RuleClass { get; set; }
        [XmlElement(ElementName = "RuleValue")]
        public int RuleValue { get; set; }
        [XmlElement(ElementName = "ValidateClass")]
        public string ValidateClass { get; set; }
        [XmlElement(ElementName = "ValidateValue")]
        public int ValidateValue { get; set; }
        [XmlElement(ElementName = "IsValidate")]
        public int IsValidate { get; set; }
        [XmlElement(ElementName = "DwsClass")]
        public string DwsClass { get; set; }
    }

    /// <summary>
    /// Port parses within the full Int32 range, so 70000 loads without error. "3000000000" exceeds
    /// that range and makes Deserialize throw.
    /// </summary>
    [XmlRoot(ElementName = "VolumeCameraModel")]
    public class VolumeCameraModel
    {
        [XmlElement(ElementName = "StrIP")]
        public string StrIP { get; set; }
        [XmlElement(ElementName = "Port")]
        public int Port { get; set; }
        [XmlElement(ElementName = "StrModel")]
        public string StrModel { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// Inside WeightParse this class is read from an element named "WeightType". This XmlRoot name
    /// matters only when a WeighType is deserialized as the document root.
    /// </summary>
    [XmlRoot(ElementName = "WeighType")]
    public class WeighType
    {
        [XmlElement(ElementName = "Weight")]
        public string Weight { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "GpEnable")]
        public int GpEnable { get; set; }
        /// <summary>
        /// Norrarel is read as an int, so the element must hold a whole number.
        /// </summary>
        [XmlElement(ElementName = "Norrarel")]
        public int Norrarel { get; set; }
        [XmlElement(ElementName = "Detail")]
        public string Detail { get; set; }
        /// <summary>
        /// Desc4Local is an int in this class. Text that loads fine under Speed or Strlen makes
        /// Deserialize throw here.
        /// </summary>
        [XmlElement(ElementName = "Desc4Local")]
        public int Desc4Local { get; set; }
        [XmlElement(ElementName = "Desc4Gryp")]
        public string Desc4Gryp { get; set; }
    }

    /// <summary>
    /// Each of the three children is optional to the serializer and is null when its element is
    /// absent, so readers of WeightCfg need a null check per branch.
    /// </summary>
    [XmlRoot(ElementName = "WeightCfg")]
    public class WeightCfg
    {
        [XmlElement(ElementName = "ComCfg")]
        public ComCfg ComCfg { get; set; }
        [XmlElement(ElementName = "WeightSample")]
        public WeightSample WeightSample { get; set; }
        [XmlElement(ElementName = "WeightParse")]
        public WeightParse WeightParse { get; set; }
    }

    /// <summary>
    /// DefalutForWith is a string here but an int in the TcpServerEnable classes, so "abc" loads
    /// here yet throws there. TotalCount must be a whole number.
    /// </summary>
    [XmlRoot(ElementName = "WeightChange")]
    public class WeightChange
    {
        [XmlElement(ElementName = "StartSet")]
        public string StartSet { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "Type")]
        public int Type { get; set; }
        [XmlElement(ElementName = "TotalCount")]
        public int TotalCount { get; set; }
        [XmlElement(ElementName = "CheckCode")]
        public string CheckCode { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "DefalutForWith")]
        public string DefalutForWith { get; set; }
    }

    /// <summary>
    /// The WeighType property binds to the element "WeightType". Renaming the property leaves the
    /// file format unchanged, while changing the ElementName breaks existing files.
    /// </summary>
    [XmlRoot(ElementName = "WeightParse")]
    public class WeightParse
    {
        [XmlElement(ElementName = "WeightType")]
        public WeighType WeighType { get; set; }
        [XmlElement(ElementName = "InString")]
        public InString InString { get; set; }
        [XmlElement(ElementName = "InSampleRate")]
        public InSampleRate InSampleRate { get; set; }
        [XmlElement(ElementName = "Strlen")]
        public Strlen Strlen { get; set; }
        [XmlElement(ElementName = "IDentifier")]
        public IDentifier IDentifier { get; set; }
        [XmlElement(ElementName = "IDentifierPos")]
        public IDentifierPos IDentifierPos { get; set; }
        [XmlElement(ElementName = "IntegerBegin")]
        public IntegerBegin IntegerBegin { get; set; }
        [XmlElement(ElementName = "IntegerEnd")]
        public IntegerEnd IntegerEnd { get; set; }
        [XmlElement(ElementName = "DecimalsBegin")]
        public DecimalsBegin DecimalsBegin { get; set; }
        [XmlElement(ElementName = "DecimalsEnd")]
        public DecimalsEnd DecimalsEnd { get; set; }
        [XmlElement(ElementName = "IsReversal")]
        public IsReversal IsReversal { get; set; }
    }

    /// <summary>
    /// Groups the four sampling settings. A file may omit any of them, and the matching property
    /// then stays null.
    /// </summary>
    [XmlRoot(ElementName = "WeightSample")]
    public class WeightSample
    {
        [XmlElement(ElementName = "StableWeightSampleCount")]
        public StableWeightSampleCount StableWeightSampleCount { get; set; }
        [XmlElement(ElementName = "StableWeightPrecision")]
        public StableWeightPrecision StableWeightPrecision { get; set; }
        [XmlElement(ElementName = "StableWeightFormat")]
        public StableWeightFormat StableWeightFormat { get; set; }
        [XmlElement(ElementName = "WeightChange")]
        public WeightChange WeightChange { get; set; }
    }

    /// <summary>
    /// Uses "Verift" and "BtnVerift" as int elements. VersionBtn and ClearBtn take any text, and
    /// EnableLan must be a whole number.
    /// </summary>
    [XmlRoot(ElementName = "WindowEnable")]
    public class WindowEnable
    {
        [XmlElement(ElementName = "Enable")]
        public string Enable { get; set; }
        [XmlElement(ElementName = "Verift")]
        public int Verift { get; set; }
        [XmlElement(ElementName = "BtnVerift")]
        public int BtnVerift { get; set; }
        [XmlElement(ElementName = "DisEnable")]
        public int DisEnable { get; set; }
        [XmlElement(ElementName = "VersionBtn")]
        public string VersionBtn { get; set; }
        [XmlElement(ElementName = "EnableLan")]
        public int EnableLan { get; set; }
        [XmlElement(ElementName = "ClearBtn")]
        public string ClearBtn { get; set; }
    }
    /// <summary>
    /// MainWindowStop is text while MainWindowStop4Index is an int, read as separate elements.
    /// SettingIndex, VolMeasureIndex and LableReaderIndex must each parse as ints.
    /// </summary>
    [XmlRoot(ElementName = "WindowIndex")]
    public class WindowIndex
    {
        [XmlElement(ElementName = "MainWindowStop")]
        public string MainWindowStop { get; set; }
        [XmlElement(ElementName = "SettingIndex")]
        public int SettingIndex { get; set; }
        [XmlElement(ElementName = "VolMeasureIndex")]
        public int VolMeasureIndex { get; set; }
        [XmlElement(ElementName = "LableReaderIndex")]
        public int LableReaderIndex { get; set; }
        [XmlElement(ElementName = "MainWindowStop4Index")]
        public int MainWindowStop4Index { get; set; }
        [XmlElement(ElementName = "StrLan")]
        public string StrLan { get; set; }
    }

    /// <summary>
    /// XmlSerializer reads and writes only public fields and properties. Serializing this class
    /// yields an empty element, and the private fields below are neither written nor filled on
    /// load.
    /// </summary>
    public class ElroLinConfig
    {
        /// <summary>
        /// Being static, _default holds one value shared by every ElroLinConfig instance in the
        /// process, and it starts as null.
        /// </summary>
        private static ElroLinConfig _default;
        /// <summary>
        /// strHead and strTail are per-instance fields that start as null.
        /// </summary>
        private string strHead;
        private string strTail;
    }

    /// <summary>
    /// Each Drarelor child has its own class and element. Any one missing from the file leaves its
    /// property null while the others still load.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorConfig")]
    public class DrarelorConfig
    {
        [XmlElement(ElementName = "DrarelorUrl")]
        public DrarelorUrl DrarelorUrl { get; set; }
        [XmlElement(ElementName = "DrarelorKey")]
        public DrarelorKey DrarelorKey { get; set; }
        [XmlElement(ElementName = "DrarelorSortNum")]
        public DrarelorSortNum DrarelorSortNum { get; set; }
        [XmlElement(ElementName = "DrarelorWeightSN")]
        public DrarelorWeightSN DrarelorWeightSN { get; set; }
        [XmlElement(ElementName = "DrarelorIncomeClerk")]
        public DrarelorIncomeClerk DrarelorIncomeClerk { get; set; }
        [XmlElement(ElementName = "DrarelorScanman")]
        public DrarelorScanman DrarelorScanman { get; set; }
        [XmlElement(ElementName = "DrarelorMaxWeight")]
        public DrarelorMaxWeight DrarelorMaxWeight { get; set; }
        /// <summary>
        /// DrarelorMaxLenght is the element and type name as spelled. The file must match it.
        /// </summary>
        [XmlElement(ElementName = "DrarelorMaxLenght")]
        public DrarelorMaxLenght DrarelorMaxLenght { get; set; }
        [XmlElement(ElementName = "DrarelorNeedWeight")]
        public DrarelorNeedWeight DrarelorNeedWeight { get; set; }
        [XmlElement(ElementName = "DrarelorNeedVolume")]
        public DrarelorNeedVolume DrarelorNeedVolume { get; set; }
    }

    /// <summary>
    /// Apart from the double IntAddr, the element set matches DrarelorScanman, so a block copied
    /// between the two loads as long as IntAddr stays a valid number.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorIncomeClerk")]
    public class DrarelorIncomeClerk
    {
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        /// <summary>
        /// IntAddr is a double here and an int in the other Drarelor classes. This one accepts a
        /// fraction such as 1.5, and XmlSerializer reads it with a '.' decimal point whatever the
        /// machine culture.
        /// </summary>
        [XmlElement(ElementName = "IntAddr")]
        public double IntAddr { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// StrKey takes the place of IntAddr and is kept as plain element text with no length or format
    /// check.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorKey")]
    public class DrarelorKey
    {
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "StrKey")]
        public string StrKey { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// Adds an int Value beside StrAddr and IntAddr. The two ints parse independently, so Value 500
    /// with IntAddr 0 loads as given.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorMaxLenght")]
    public class DrarelorMaxLenght
    {
        [XmlElement(ElementName = "Value")]
        public int Value { get; set; }
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "IntAddr")]
        public int IntAddr { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// Same element set as DrarelorMaxLenght. For example, a Value element holding 30 gives 30, and
    /// "30kg" makes Deserialize throw.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorMaxWeight")]
    public class DrarelorMaxWeight
    {
        [XmlElement(ElementName = "Value")]
        public int Value { get; set; }
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "IntAddr")]
        public int IntAddr { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// DrarelorNeedVolume and DrarelorNeedWeight have no Defalut element, unlike the other Drarelor classes. A
    /// Defalut written there is ignored.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorNeedVolume")]
    public class DrarelorNeedVolume
    {
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "IntAddr")]
        public int IntAddr { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// The element set is identical to DrarelorNeedVolume. Which property of DrarelorConfig gets
    /// filled depends only on the enclosing element name.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorNeedWeight")]
    public class DrarelorNeedWeight
    {
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "IntAddr")]
        public int IntAddr { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// StrAddr is text, while Verify, IntAddr, DisplayEnable and Defalut must parse as ints. A
    /// missing int element reads as 0.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorScanman")]
    public class DrarelorScanman
    {
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "IntAddr")]
        public int IntAddr { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// StrAddr and StrOrigin are both free text. Only Verify, DisplayEnable and Defalut are parsed
    /// as numbers.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorSortNum")]
    public class DrarelorSortNum
    {
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        /// <summary>
        /// StrOrigin is shared with DrarelorWeightSN, and both classes take the same element set.
        /// </summary>
        [XmlElement(ElementName = "StrOrigin")]
        public string StrOrigin { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }

    [XmlRoot(ElementName = "DrarelorUrl")]
    public class DrarelorUrl
    {
        /// <summary>
        /// DrarelorUrl carries the enable flag for the whole Drarelor group through EnableDrarelor. If it is
        /// missing from the file, it reads as 0.
        /// </summary>
        [XmlElement(ElementName = "StrNorrarelUrl")]
        public string StrNorrarelUrl { get; set; }
        [XmlElement(ElementName = "EnableDrarelor")]
        public int EnableDrarelor { get; set; }
        /// <summary>
        /// Verify is a string in this class, unlike the int Verify in the other Drarelor classes,
        /// so "1" and "yes" both load here without error.
        /// </summary>
        [XmlElement(ElementName = "Verify")]
        public string Verify { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "StrRemark ")]
        public string StrRemark { get; set; }
    }

    /// <summary>
    /// StrOrigin and StrAddr load as raw text. The three int elements throw on non-numeric content,
    /// and an empty element counts as non-numeric.
    /// </summary>
    [XmlRoot(ElementName = "DrarelorWeightSN")]
    public class DrarelorWeightSN
    {
        [XmlElement(ElementName = "StrAddr")]
        public string StrAddr { get; set; }
        [XmlElement(ElementName = "Verify")]
        public int Verify { get; set; }
        [XmlElement(ElementName = "StrOrigin")]
        public string StrOrigin { get; set; }
        [XmlElement(ElementName = "DisplayEnable")]
        public int DisplayEnable { get; set; }
        [XmlElement(ElementName = "Defalut")]
        public int Defalut { get; set; }
        [XmlElement(ElementName = "StrRemark")]
        public string StrRemark { get; set; }
    }
}
