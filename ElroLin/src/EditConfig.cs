/*
 * Holds the program's settings as static members. Fields marked [ServerConfig] read their value
 * from the ElroLin JSON store on first access, under the key "ElroLin:" plus the field name, and
 * fall back to their initializer when the store has none; each assignment saves the new text to
 * the store at once. Properties marked [XmlConfig] come from XML files instead. The unmarked
 * wrapper properties near the end let the settings control read and write these fields under its
 * own names and types.
 */
using ElroLin.Aspects;
using ElroLin.Configs;

namespace ElroLin
{
    public class EditConfig
    {


        /// <summary>
        /// A compile-time constant, not a stored setting; only [ServerConfig] members go through
        /// the store.
        /// </summary>
        public const string CameraStateDataType = "CameraState";
        //----------加密补偿配置-------------------------------------------
        [ServerConfig]
        public static int? crypticOffset = null;
        /// <summary>
        /// Being a string, an empty stored value stays "" here, whereas a nullable number such as
        /// crypticOffset turns "" into null.
        /// </summary>
        [ServerConfig]
        public static string cryptKeyStr = null;
        /// <summary>
        /// The -1 initializers on these four fields are what reads return until the store holds a
        /// value for them.
        /// </summary>
        [ServerConfig]
        public static int cryptcmd_sendip = -1;
        [ServerConfig]
        public static int cryptcmd_sendport = -1;
        [ServerConfig]
        public static int cryptcmd_recvip = -1;
        [ServerConfig]
        public static int cryptcmd_recvport = -1;




        //----------加密补偿配置-------------------------------------------

        //----------并不能被写入的配置-------------------------------------------


        /// <summary>
        /// 8885发送绿灯信号的tcp
        /// </summary>
        [ServerConfig] public static bool hasSend8885FromTestCV = false;


        //----------并不能被写入的配置-------------------------------------------






        //----------客户端服务器的配置，一般情况下不要修改，要修改先找我-------------------------------------------

        [ServerConfig] public static bool enableDoubleCom = false;
        /// <summary>
        /// Stored booleans are parsed by Convert.ChangeType: "True" or "false" work in any letter
        /// case, while "1" throws FormatException.
        /// </summary>
        [ServerConfig] public static bool enableRawTcpSend = false;

        /// <summary>
        /// This is a byte field: stored "1" reads as 1, and a value above 255, such as "300",
        /// throws OverflowException on first read.
        /// </summary>
        [ServerConfig] public static byte pcbIndex = 1;
        [ServerConfig] public static int ListenPort = -1;
        [ServerConfig] public static int WebsocketPort = -1;
        [ServerConfig] public static int WebsocketPortAfter = -1;
        [ServerConfig] public static string ClientAndroidKey = "ytoclient";
        [ServerConfig] public static string ClientPcKey = "NorrarelClientPcConfing";

        //----------客户端服务器的配置，一般情况下不要修改，要修改先找我-------------------------------------------

        //上位系统相关配置
        [ServerConfig] public static int dwsConfigVer = 0;
        /// <summary>
        /// Plain constants naming the accepted baibiVer values; baibiVer defaults to BaibiVer2.
        /// </summary>
        public const int BaibiVer0 = 0;
        public const int BaibiVer1 = 1;
        public const int BaibiVer2 = 2;
        //摆臂包体版本 0 1 2
        [ServerConfig] public static int baibiVer = BaibiVer2;
        [ServerConfig] public static string InnerListenIp = "127.0.0.1";
        [ServerConfig] public static string TcpModeList = "TcpClient";
        /// <summary>
        /// The exact text "TcpServer" or "TcpClient" maps to positions 1 and 2 of TcpModes through
        /// TcpServerEnableBaiBiPLCMode.
        /// </summary>
        [ServerConfig]
        public static string TcpMode = "TcpServer";
        /// <summary>
        /// Example: with no "SerialBaudRate" entry under the "ElroLin" section, the getter proceeds
        /// to the field, and the cached value is 115200.
        /// </summary>
        [ServerConfig]
        public static int SerialBaudRate = 115200;
        [ServerConfig]
        public static int BusinessId = -1;
        /// <summary>
        /// Not marked, so it is neither read from nor saved to the store.
        /// </summary>
        public static string NodeName;

        //车道距离
        [ServerConfig]
        public static int laneLength = -1;
        //摆渡长度
        [ServerConfig]
        public static int ferryLength = -1;
        //摆渡宽度
        [ServerConfig]
        public static int ferryWidth = -1;
        //最大宽度
        [ServerConfig]
        public static int MaxWidth = 575;
        //最大高度
        [ServerConfig]
        public static int MaxHeight = 575;
        //线体编号
        [ServerConfig]
        public static string lineNo = "-1";
        //配置类型
        [ServerConfig]
        public static string configType = "-1";

        [ServerConfig]
        public static string lineType = "-1";

        //图片路径
        [ServerConfig]
        public static string ImagePath = "./Images";
        //是否保存图片
        [ServerConfig]
        public static bool IsSaveImg = false;
        //发送图片内容和包体数据是否一起发送
        [ServerConfig]
        public static int sendWithPackageData = 0;

        //摆渡控制器配置
        [ServerConfig]
        public static string DwsPortName = "COM2";
        /// <summary>
        /// StartPlc opens DwsPortName at this rate, and PlcComRate reads and writes the same field.
        /// </summary>
        [ServerConfig]
        public static int DwsPortRate = 9600;
        /// <summary>
        /// StartPlc opens this as a second port only when enableDoubleCom is set and DwsTcpMode
        /// picks neither TCP mode.
        /// </summary>
        [ServerConfig]
        public static string DwsWeightPortName = "COM2";
        [ServerConfig]
        public static int DwsWeightPortRate = 9600;

        [ServerConfig]
        public static string weightTitle = "";

        //摆渡控制器网络配置
        [ServerConfig]
        public static string DwsIp = "-1";
        /// <summary>
        /// The port StartPlc listens on for "TcpServer" and "Mix"; DwsPlcTcpPort aliases it.
        /// </summary>
        [ServerConfig]
        public static int DwsControllerTcpPort = -1;
        /// <summary>
        /// StartPlc compares this text exactly: "TcpServer" listens on TCP, "Mix" adds the serial
        /// port, and anything else, including the "-1" default, uses serial ports.
        /// </summary>
        [ServerConfig]
        public static string DwsTcpMode = "-1";
        [ServerConfig]
        public static string DwsTcpModeForTime = "-1";

        /// <summary>
        /// Backing fields for the XML-backed properties. The aspect's getter never returns them, so
        /// they only receive what a setter passes on.
        /// </summary>
        private static CtrlConfig ctrlConfig;
        private static CtrlConfig2 ctrlConfig2;
        private static WeightCfg weightCfg;

        /// <summary>
        /// Both properties name OutputCtrlCfg.xml. Each is deserialized as its own type and cached
        /// separately, and each reads null while the file is absent.
        /// </summary>
        [XmlConfig("OutputCtrlCfg.xml")]
        public static CtrlConfig CtrlConfig { get => ctrlConfig; set => ctrlConfig = value; }
        [XmlConfig("OutputCtrlCfg.xml")]
        public static CtrlConfig2 CtrlConfig2 { get => ctrlConfig2; set => ctrlConfig2 = value; }
        /// <summary>
        /// Read from WeightCfg.xml in the same base folder.
        /// </summary>
        [XmlConfig("WeightCfg.xml")]
        public static WeightCfg WeightCtrlCfg { get => weightCfg; set => weightCfg = value; }



        //是否摆渡
        [ServerConfig]
        public static bool ferry = true;

        [ServerConfig]
        public static bool jianrong_onlytongan_no_supplecode = true;
        [ServerConfig]
        public static bool fitMask = false;
        [ServerConfig]
        public static bool enableComm = true;

        [ServerConfig]
        public static bool enableLog = true;
        //摆渡等待时间
        [ServerConfig]
        public static int ferryWaitTime = 5000;

        //同步摆渡控制时差
        [ServerConfig]
        public static int ComTime = 0;

        //均衡器

        [ServerConfig]
        public static int normalvalue = 75;
        [ServerConfig]
        public static int maxvalue = 95;
        [ServerConfig]
        public static int minvalue = 55;



        //相机控制器

        [ServerConfig]
        public static string cameraTcpIp = "127.0.0.1";
        [ServerConfig]
        public static int cameraTcpPort = 9100;

        [ServerConfig]
        public static bool diworeturn = false;

        [ServerConfig]
        public static bool readvol = false;
        [ServerConfig]
        public static bool save_state = true;


        [ServerConfig]
        public static bool hascfg = false;

        //保存体积重量图片
        [ServerConfig]
        public static bool save_vol_weight_img = false;

        //添加PLC和电脑串口通信
        [ServerConfig]
        public static string bosinghengguan = "enablecom";
        /// <summary>
        /// Kept as text and shown verbatim in the form's combo boxes, unlike the int DwsPortRate.
        /// </summary>
        [ServerConfig]
        public static string plc_com_name = "";
        [ServerConfig]
        public static string plc_com_rate = "";

        [ServerConfig]
        public static int plc_time_out = 200;
        [ServerConfig]
        public static string plc_weight_com_name = "";
        [ServerConfig]
        public static string plc_weight_com_rate = "";

        /// <summary>
        /// Text form of the read mode; HKReadMode parses it and gives -1 for "" or any non-number.
        /// </summary>
        [ServerConfig]
        public static string camera_read_code_mode = "";

        [ServerConfig]
        public static string oldversion = "";




        [ServerConfig]
        public static int cmd_8802_code = -1;
        [ServerConfig]
        public static int cmd_8803_force_code = -1;
        [ServerConfig]
        public static int cmd_8803_customer_code = -1;
        [ServerConfig]
        public static int cmd_0106_code = -1;
        [ServerConfig]
        public static int cmd_plc_code = -1;
        [ServerConfig]
        public static int vol_send_percenton = -1;

        [ServerConfig]
        public static int vol_send_percenton2 = -1;
        /// <summary>
        /// Shown as a number in the form and aliased as VolumeCameraType.
        /// </summary>
        [ServerConfig]
        public static int vol_dev_type = -1;
        
        [ServerConfig]
        public static bool vol_warning_yuzhi_no_valid_voldata = true;

        [ServerConfig]
        public static bool get_vol_is_free = true;
        [ServerConfig]
        public static bool check_res_is_verflow = false;
        [ServerConfig]
        public static bool sync_no_read_res = false;

        [ServerConfig]
        public static bool sync_8803_force = false;

        [ServerConfig]
        public static bool sendwith8885 = false;

        [ServerConfig]
        public static bool cutoff_ext = false;

        [ServerConfig]
        public static bool sendAndwaitResult = false;

        /// <summary>
        /// MinWaitTime, WaitTime, DiffTime and BaiBiPositionDelayTime expose these four fields
        /// under the settings control's names.
        /// </summary>
        [ServerConfig]
        public static int min_wait_time = 2000;
        [ServerConfig]
        public static int send_wait_time = 500;
        [ServerConfig]
        public static int diff_time = 200;
        [ServerConfig]
        public static int deplytime = 200;

        [ServerConfig]
        public static bool isFct = false;

        [ServerConfig]
        public static int portNo = 0;

        [ServerConfig]
        public static bool creadCarCode = false;
        [ServerConfig]
        public static bool creadBaibiCode = false;

        //----------客户端服务器的配置，一般情况下不要修改，要修改先找我-------------------------------------------
        public static string GetConfig(string key)
        {
            // Returns null when the section or key is absent, which makes ServerConfig keep the
            // initializer.
            return ElroLinConfig.Default["ElroLin:" + key];
        }
        public static void SaveServerConfig(string key, string value)
        {
            // Each call rewrites the whole JSON file through ElroLinConfig's indexer.
            ElroLinConfig.Default["ElroLin:" + key] =  value;
        }
        //----------客户端服务器的配置，一般情况下不要修改，要修改先找我-------------------------------------------

        [ServerConfig]
        public static int bosh_is_weight_max = 0;

        //----------设置控件（CommonUserControl.ElroLinConfig）读写的配置-------------------------------------------
        [ServerConfig] public static int PVer = 0;
        /// <summary>
        /// Values written by the settings control; with an empty store they read 0, "", 1, false or
        /// null, as initialized.
        /// </summary>
        [ServerConfig] public static int MaxLength = 0;
        [ServerConfig] public static int DwsPlcTcpMode = 0;
        [ServerConfig] public static int DwsPlcCommunicate = 0;
        [ServerConfig] public static int BaibiPlcPort = 0;
        [ServerConfig] public static int DwsSpeed = 0;
        [ServerConfig] public static int CvTcpPort = 0;
        [ServerConfig] public static int DWSPlcTimeMode = 0;
        [ServerConfig] public static int DWSPlcTimePort = 0;
        [ServerConfig] public static int VolumeCameraType2 = 0;
        [ServerConfig] public static int VolumeCameraType3 = 0;
        /// <summary>
        /// A byte like pcbIndex, so the stored text must be 0 to 255.
        /// </summary>
        [ServerConfig] public static byte DwsLineNo = 1;
        [ServerConfig] public static bool Reply880B = false;
        [ServerConfig] public static bool BaibiEnable = false;
        [ServerConfig] public static bool Sync8803Result = false;
        [ServerConfig] public static bool IsCompatibleMode = false;
        [ServerConfig] public static string Cmd8883 = "";
        [ServerConfig] public static string Cmd0106Error = "";
        [ServerConfig] public static string OutputComName = "";
        [ServerConfig] public static string DwsPlcTcpIp = "";
        [ServerConfig] public static string Baudrate = "";
        [ServerConfig] public static string WeightCom = "";
        [ServerConfig] public static string BaiBiIpStrAddress = "";
        [ServerConfig] public static string JishiType = "";
        [ServerConfig] public static string JishiType2 = "";
        [ServerConfig] public static string NoPortDataError = "";
        [ServerConfig] public static string NoCodeError = "";
        [ServerConfig] public static string SuppleCodeCmd = "";
        /// <summary>
        /// A null here is saved as "" and reads back as null.
        /// </summary>
        [ServerConfig] public static int? OutputComRate = null;
        [ServerConfig] public static int? MaxWeight = null;
        [ServerConfig] public static int? MaxWaitTime = null;

        //设置控件里与ElroLin自身配置相同的设置：读写ElroLin自己的字段
        public static string PlcComName { get => DwsPortName; set => DwsPortName = value; }
        /// <summary>
        /// Writing an alias assigns the marked field, so the change is saved to the store at once.
        /// A null value leaves the rate as it was, for example still 9600.
        /// </summary>
        public static int? PlcComRate { get => DwsPortRate; set => DwsPortRate = value ?? DwsPortRate; }
        public static string PlcWeightComName { get => DwsWeightPortName; set => DwsWeightPortName = value; }
        /// <summary>
        /// Unlike PlcComRate, a null value throws InvalidOperationException from .Value; DiffTime,
        /// WaitTime, MinWaitTime and SaveImage behave the same way.
        /// </summary>
        public static int? PlcWeightComRate { get => DwsWeightPortRate; set => DwsWeightPortRate = value.Value; }
        public static int DwsPlcTcpPort { get => DwsControllerTcpPort; set => DwsControllerTcpPort = value; }
        public static string DwsPlcTimeIp { get => DwsIp; set => DwsIp = value; }
        public static int BaiBiPositionDelayTime { get => deplytime; set => deplytime = value; }
        public static int? DiffTime { get => diff_time; set => diff_time = value.Value; }
        public static int? WaitTime { get => send_wait_time; set => send_wait_time = value.Value; }
        public static long? MinWaitTime { get => min_wait_time; set => min_wait_time = (int)value; }
        public static bool Sendwith8885 { get => sendwith8885; set => sendwith8885 = value; }
        public static bool? SaveImage { get => IsSaveImg; set => IsSaveImg = value.Value; }
        public static int SendWithPackageDataType { get => sendWithPackageData; set => sendWithPackageData = value; }
        public static int VolumeCameraType { get => vol_dev_type; set => vol_dev_type = value; }
        //相机读码模式、摆臂TCP模式：控件存下拉框的序号
        public static int? HKReadMode { get => int.TryParse(camera_read_code_mode, out var mode) ? mode : -1; set => camera_read_code_mode = value + ""; }
        /// <summary>
        /// In the getter, "TcpServer" gives 1, "TcpClient" 2, "" 0 and any other text -1. In the
        /// setter, indexes 0 to 2 pick an entry, and any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static int TcpServerEnableBaiBiPLCMode { get => System.Array.IndexOf(TcpModes, TcpMode); set => TcpMode = TcpModes[value]; }
        private static readonly string[] TcpModes = { "", "TcpServer", "TcpClient" };

    }



}
