/*
 * Main window of the program. The constructor builds the designer controls, then ComboBoxLoad
 * fills the serial-port, baud and mode lists and copies the current EditConfig values into them.
 * Closing the window sends the PLC end command when a channel exists and then saves EditConfig.
 * WndProc turns WM_HOTKEY messages into showing or hiding the window, using the ids in
 * HOTKEY_NORMAL and HOTKEY_MINIMIZE.
 */
using BizEntity;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ElroLin.Aspects;
using ElroLin.Channels;
using ElroLin.Helpers;
using ElroLin.Configs;

namespace ElroLin
{
    public partial class MainFrm : Form
    {

        private int _state;
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        #region 热键 跟ctrl有关  非常重要
        //窗体激活是发送的消息
        const int WM_HOTKEY = 0x0312;
        // 定义组合键，1 为Alt 2为ctrl
        const int MOD_ALT = 0x0001;
        const int MOD_CONTROL = 0x0002; //ctrl 
        //窗体缩小变量///////////////////////////////
        //窗体变量//////////////////////////////////
        int nPosX;
        int nPosY;
        int nHight;
        int nWidth;//////////////////////////////
        #endregion
        public static System.IO.Ports.SerialPort spClear = null;
        private BackgroundWorker backgroundWorker1;//显示其他信息
        private System.Threading.Thread t_RefreshDataThread = null;
        private bool bIsInitSuccess = false;
        /// <summary>
        /// WM_HOTKEY carries the hotkey id in WParam, which WndProc matches against these values,
        /// so they must equal the ids passed to RegisterHotKey.
        /// </summary>
        private const int HOTKEY_NORMAL = 1;
        private const int HOTKEY_MINIMIZE = 2;
        
        /// <summary>
        /// Fields for the designer-built controls; InitializeComponent must create them before
        /// ComboBoxLoad touches any of them.
        /// </summary>
        private IContainer components;
        private PictureBox pictureBox1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabControl tabControl2;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Button button1;
        private TabPage tabPage4;
        private TextBox txt_dws_lineNo;
        private Label label1;
        private TextBox txt_baibi_tcpport;
        private Label label2;
        private TextBox txt_baibi_speed;
        private Label label3;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Shows DwsPortName; like the other port boxes, it lists only the ports present when the
        /// form was built.
        /// </summary>
        private ComboBox cb_dws_com;
        private TextBox txt_cv_tcpport;
        private Label label6;
        private Button btn_ReLoadConfig;
        private Button btn_loadConfig;
        private Label label8;
        /// <summary>
        /// Shows DwsControllerTcpPort, the port StartPlc listens on in the TcpServer and Mix modes.
        /// </summary>
        private TextBox txt_dws_tcpport;
        private Label label9;
        private Label label10;
        private TextBox txt_dws_maxlength;
        private Label label7;
        private TextBox txt_dws_maxweight;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        /// <summary>
        /// Lists TcpServer and TcpClient and shows TcpMode.
        /// </summary>
        private ComboBox cb_tcpMode;
        private Label label15;
        private ComboBox cb_dws_plcCommunicate;
        /// <summary>
        /// Lists "-1", "TcpServer" and "Mix", the three cases StartPlc tells apart for DwsTcpMode.
        /// </summary>
        private ComboBox cb_dws_tcpmode;
        private NotifyIcon notifyIcon1;
        private TextBox txt_dws_time_port;
        private Label label18;
        /// <summary>
        /// Shows DwsIp, which the DwsPlcTimeIp alias also reads and writes.
        /// </summary>
        private TextBox txt_dws_time_ip;
        private Label label17;
        private Label label16;
        private ComboBox cb_dws_time_mode;
        private ComboBox cb_dws_baud;
        private GroupBox 摆臂相关配置;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// Shows DwsWeightPortName, the second port of the double-serial channel.
        /// </summary>
        private ComboBox cb_dws_weightcom;
        private ComboBox cb_dws_weight_baud;
        private Label label19;
        /// <summary>
        /// Shows deplytime, aliased as BaiBiPositionDelayTime.
        /// </summary>
        private TextBox txt_deplytime;
        private Label label20;
        private ComboBox cb_pver;
        private GroupBox groupBox3;
        private Label label21;
        private Label label22;
        private Label label23;
        /// <summary>
        /// Its checked state mirrors sendwith8885 when the form is built.
        /// </summary>
        private CheckBox cb_sendwith8885;
        private Label label24;
        /// <summary>
        /// Shows sendWithPackageData as a number.
        /// </summary>
        private ComboBox cb_sendWithPackageData;
        private CheckBox cb_reply_880b;
        private CheckBox cb_saveimg;
        private Label label26;
        private Label label25;
        /// <summary>
        /// These show diff_time, send_wait_time and min_wait_time as text; DiffTime, WaitTime and
        /// MinWaitTime are aliases for the same fields.
        /// </summary>
        private TextBox txt_diff_time;
        private TextBox txt_wait_time;
        private TabPage tabPage5;
        private Label label27;
        /// <summary>
        /// Shows plc_com_name; the PLC rate boxes show plc_com_rate, and the weight boxes show
        /// their own string fields.
        /// </summary>
        private ComboBox cb_plc_comname;
        private Label label28;
        private ComboBox cb_plc_comrate;
        private Label label29;
        private ComboBox cb_plc_weight_comrate;
        private Label label30;
        private ComboBox cb_plc_weight_comname;
        private TabPage tabPage6;
        /// <summary>
        /// Shows camera_read_code_mode as raw text, not the index HKReadMode computes.
        /// </summary>
        private ComboBox cb_camera_read_code_mode;
        private Label label31;
        private ComboBox cb_cmd_8803;
        private ComboBox cb_0106_cmd;
        private ComboBox cb_no_code_cmd;
        private Button button2;
        private Label label34;
        private TextBox txt_min_wait_time;
        private CheckBox cb_sync_8803_result;
        private TextBox txt_baibi_tcp_ip;
        private Label label32;
        private ComboBox cb_suppled_code;
        private Label label33;
        private ComboBox cb_no_portdata_cmd;
        private Label label35;
        private ComboBox cb_vol_device_type;
        private Label label36;
        private Label label37;
        private CheckBox cb_jianrong;
        private RadioButton rdbtn01_jishi;
        private RadioButton rdbtn00_jishi;
        private Label label38;
        private GroupBox groupBox4;
        private ComboBox cb_dws_tcp_iplist;
        private TabPage tabPage7;
        private Label lbl_total;
        private Label label39;
        private Label lbl_noread2;
        private Label label62;
        private Label lbl_multiplecode;
        private Label lbl_oversize;
        private Label lbl_novol;
        private Label label56;
        private Label lbl_overweight;
        private Label label54;
        private Label lbl_noweight;
        private Label label52;
        private Label lbl_noread;
        private Label label50;
        private Label lbl_nolattice;
        private Label label48;
        private Label lbl_haslattice;
        private Label label46;
        private Label label44;
        private Label label42;
        private ListBox listBox1;

        /// <summary>
        /// The id chosen here comes back in the WParam of WM_HOTKEY. fsModifiers takes MOD_ALT,
        /// MOD_CONTROL or both, for example 0x0003 for Ctrl+Alt.
        /// </summary>
        [DllImport("user32.dll")]//注册快捷键
        private static extern bool RegisterHotKey(
        IntPtr hWnd,                //要定义热键的窗口的句柄 当窗口变化的时候，系统会发防热键激活消息前台消息 WM_HOTKEY
        int id,                     //定义热键ID （不能与其它ID重复）
        int fsModifiers,            //标识热键是否在按Alt、Ctrl、Shift、Windows等键时才会生效 MOD_ALT,MOD_CONTROL,MOD_SHIFT,MOD_WIN
        int vk                      //定义热键的内容 虚拟键 参考 http://msdn.microsoft.com/en-us/library/dd375731(VS.85).aspx
        );
        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(
        IntPtr hWnd,                //要取消热键的窗口的句柄
        int id                      //要取消热键的ID
        );
        /// <summary>
        /// Brings the window to the front after WndProc shows it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private static readonly string[] dependencyFileList = new string[]
        {
            "global.dll"
        };

        /// <summary>
        /// InitializeComponent has to run first, because ComboBoxLoad writes into the controls it
        /// creates.
        /// </summary>
        public MainFrm()
        {
            this.InitializeComponent();
            FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
            ComboBoxLoad();
            
        }

        /// <summary>
        /// Fills the port and baud lists and shows the configured values.
        /// </summary>
        private void ComboBoxLoad()
        {
            // A snapshot: ports attached after construction are not listed until a new form is
            // built.
            var ports = System.IO.Ports.SerialPort.GetPortNames();
            // Rates are strings so that an entry matches the ToString text of the configured int,
            // for example 9600 shows as "9600".
            var rates = new object[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" };
            foreach (var cb in new[] { cb_dws_com, cb_dws_weightcom, cb_plc_comname, cb_plc_weight_comname })
            {
                // The same port array goes into all four port boxes.
                cb.Items.AddRange(ports);
            }
            foreach (var cb in new[] { cb_dws_baud, cb_dws_weight_baud, cb_plc_comrate, cb_plc_weight_comrate })
            {
                cb.Items.AddRange(rates);
            }
            cb_tcpMode.Items.AddRange(new object[] { "TcpServer", "TcpClient" });
            cb_dws_tcpmode.Items.AddRange(new object[] { "-1", "TcpServer", "Mix" });
            // Reading a [ServerConfig] field here loads it from the store if nothing has read it
            // yet.
            cb_dws_com.Text = EditConfig.DwsPortName;
            cb_dws_baud.Text = EditConfig.DwsPortRate.ToString();
            cb_dws_weightcom.Text = EditConfig.DwsWeightPortName;
            cb_dws_weight_baud.Text = EditConfig.DwsWeightPortRate.ToString();
            cb_plc_comname.Text = EditConfig.plc_com_name;
            cb_plc_comrate.Text = EditConfig.plc_com_rate;
            cb_plc_weight_comname.Text = EditConfig.plc_weight_com_name;
            cb_plc_weight_comrate.Text = EditConfig.plc_weight_com_rate;
            cb_tcpMode.Text = EditConfig.TcpMode;
            cb_dws_tcpmode.Text = EditConfig.DwsTcpMode;
            cb_camera_read_code_mode.Text = EditConfig.camera_read_code_mode;
            cb_vol_device_type.Text = EditConfig.vol_dev_type.ToString();
            cb_sendWithPackageData.Text = EditConfig.sendWithPackageData.ToString();
            txt_dws_tcpport.Text = EditConfig.DwsControllerTcpPort.ToString();
            txt_dws_time_ip.Text = EditConfig.DwsIp;
            txt_deplytime.Text = EditConfig.deplytime.ToString();
            txt_diff_time.Text = EditConfig.diff_time.ToString();
            txt_wait_time.Text = EditConfig.send_wait_time.ToString();
            txt_min_wait_time.Text = EditConfig.min_wait_time.ToString();
            cb_sendwith8885.Checked = EditConfig.sendwith8885;
            cb_saveimg.Checked = EditConfig.IsSaveImg;
        }

        /// <summary>
        /// Stops the swing wheel and saves the settings.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The end command is sent only when BaiBiPlcHelper has a channel, so closing works
            // even if no PLC channel was set.
            if (BaiBiPlcHelper._plcCommunicationChannel != null)
            {
                BaiBiPlcHelper.SendEndCmd();
            }
            // Called after the end command has been sent.
            ConfigAspects.Save(typeof(EditConfig));
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Assigning a [ServerConfig] field also writes false to the JSON store at once.
            EditConfig.ferry = false;
        }

        /// <summary>
        /// Hotkey ids other than the two known ones fall through to default and are ignored.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // 表示为热键事件
            if (m.Msg == WM_HOTKEY)
            {
                try
                {
                    // WParam holds the id of the hotkey that fired.
                    switch (m.WParam.ToInt32())
                    {
                        case HOTKEY_NORMAL:
                            Show();
                            SetForegroundWindow(this.Handle);
                            break;
                        case HOTKEY_MINIMIZE:
                            this.Hide();
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
            // Every message, hotkeys included, still goes to the base handler.
            base.WndProc(ref m);


        }
    }
}
