/*
 * Declares the state of a settings window and a login window, a set of annotation attributes and
 * enums, and small static helpers for start counting, version text, Castle DynamicProxy generation
 * and zip data sources. The types declare state only: fields, enum values, attribute usages and
 * one native import. Control fields are reference types and stay null until assigned, so touching
 * one before then throws NullReferenceException. frm_login and VersionHelper each declare a
 * separate public static Regex named versionRegexItem, and assigning one leaves the other
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace RenreTro
{
    /// <summary>
    /// Form that holds the settings controls along with runtime fields for sound, devices and a
    /// socket; as a Form, its controls must be touched only on the UI thread that created its
    /// handle.
    /// </summary>
    public class frmSystemconfigWin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Control arrays that are null until assigned, so indexing one before then throws
        /// NullReferenceException, and any index at or beyond Length throws
        /// IndexOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.TextBox[] arrTbxFile;
        private System.Windows.Forms.PictureBox[] arrPctbxSelectBtn;
        private System.Windows.Forms.PictureBox[] arrPctbxPlayBtn;
        /// <summary>
        /// SoundPlayer derives from Component and is IDisposable, so whoever assigns it owns its
        /// disposal; Play returns at once and plays on another thread, while PlaySync blocks the
        /// caller until playback ends.
        /// </summary>
        private System.Media.SoundPlayer soundPlay;
        /// <summary>
        /// Point is a value type, so before any assignment this holds (0, 0) rather than null.
        /// </summary>
        private System.Drawing.Point downPoint;
        /// <summary>
        /// An int field starts at 0, so a read before the first assignment sees 0.
        /// </summary>
        private int nCodeScanSystemFlat;
        /// <summary>
        /// Delegate that takes a BizEntity.SendDataType and a string and returns nothing; invoking
        /// it while it is null throws, so callers need a null check or ?.Invoke.
        /// </summary>
        private System.Action<BizEntity.SendDataType, string> _DWSBaseObjAction;
        /// <summary>
        /// List&lt;T&gt; gives no thread safety, so adding device entries on one thread while
        /// another thread enumerates them can throw InvalidOperationException or corrupt the list
        /// unless access is locked.
        /// </summary>
        private System.Collections.Generic.List<BizEntity.HK_DEVICE_INFO> dEVICE_INFOs;
        /// <summary>
        /// Starts false until something sets it.
        /// </summary>
        private bool IsTesting;
        private MyTcpSocket.HKSocket hKSocket;
        /// <summary>
        /// Holds components that should be disposed along with the form; it is null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlBtn_operSetting;
        private System.Windows.Forms.Label lbl_operSetting;
        private System.Windows.Forms.Panel pnlBtn_rowSoundSetting;
        private System.Windows.Forms.Label lbl_rowSoundSetting;
        private System.Windows.Forms.Panel pnlBtn_soundSetting;
        private System.Windows.Forms.Label lbl_soundSetting;
        private System.Windows.Forms.Panel pnlBtn_serverSetting;
        private System.Windows.Forms.Label lbl_serverSetting;
        private System.Windows.Forms.Panel pnl_soundSetting;
        private System.Windows.Forms.Panel pnl_rowSoundSetting;
        /// <summary>
        /// Seven text boxes numbered 1 to 7 but declared from 7 down to 1; declaration order has no
        /// effect on layout or tab order, which come from Location, TabIndex and the Controls
        /// collection.
        /// </summary>
        private System.Windows.Forms.TextBox tbx_tipVoiceLayer7;
        private System.Windows.Forms.TextBox tbx_tipVoiceLayer6;
        private System.Windows.Forms.TextBox tbx_tipVoiceLayer5;
        private System.Windows.Forms.TextBox tbx_tipVoiceLayer4;
        private System.Windows.Forms.TextBox tbx_tipVoiceLayer3;
        private System.Windows.Forms.TextBox tbx_tipVoiceLayer2;
        private System.Windows.Forms.TextBox tbx_tipVoiceLayer1;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox tbx_startByDVoice;
        private System.Windows.Forms.TextBox tbx_pauseVoice;
        private System.Windows.Forms.TextBox tbx_wantedPackVoice;
        private System.Windows.Forms.TextBox tbx_packFillVoice;
        private System.Windows.Forms.TextBox tbx_warnVoice;
        private System.Windows.Forms.TextBox tbx_routeFailVoice;
        private System.Windows.Forms.TextBox tbx_operFailVoice;
        private System.Windows.Forms.TextBox tbx_operSuccessVoice;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Sixteen picture boxes, one 01 and one 02 for each of rows 01 to 08; the row number is
        /// only in the field name, so code addressing a row must name the matching pair.
        /// </summary>
        private System.Windows.Forms.PictureBox pctBx_voiceSet0802;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0801;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0702;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0701;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0602;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0601;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0502;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0501;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0402;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0401;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0302;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0301;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0202;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0201;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0102;
        private System.Windows.Forms.PictureBox pctBx_voiceSet0101;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.PictureBox pictureBox32;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// Fourteen picture boxes in 01/02 pairs for rows 01 to 07, one row fewer than the
        /// pctBx_voiceSet group above.
        /// </summary>
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0702;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0701;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0602;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0601;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0502;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0501;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0402;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0401;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0302;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0301;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0202;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0201;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0102;
        private System.Windows.Forms.PictureBox pctBx_rowVoiceSet0101;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnl_operSetting;
        private System.Windows.Forms.TextBox tbx_operTableName;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Panel pnlBtn_systemSelect;
        private System.Windows.Forms.Label lbl_systemSelect;
        private System.Windows.Forms.Panel pnl_systemSelect;
        private System.Windows.Forms.PictureBox pictureBox36;
        private System.Windows.Forms.Label label44;
        /// <summary>
        /// With AutoCheck on, RadioButtons sharing one parent container exclude each other, so
        /// these four scan-mode buttons, including rdBtn_manuScan, act as a single choice only
        /// while they share a parent.
        /// </summary>
        private System.Windows.Forms.RadioButton rdBtn_crazeScan;
        private System.Windows.Forms.RadioButton rdBtn_DWS;
        private System.Windows.Forms.RadioButton rdBtn_fastHand;
        private System.Windows.Forms.PictureBox pictureBox_close;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Button btn_save;
        /// <summary>
        /// CheckBox.Checked starts false unless it is set, so an unset box reads as off.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBx_setDefaultVoice;
        private System.Windows.Forms.CheckBox chkBx_setRowDefaultVoice;
        private System.Windows.Forms.GroupBox groupBox_outputTypeSelect;
        private System.Windows.Forms.CheckBox checkBox_volume;
        private System.Windows.Forms.CheckBox checkBox_weight;
        private System.Windows.Forms.CheckBox checkBox_code;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnl_serverSetting;
        private System.Windows.Forms.CheckBox checkBox_WCSEnable;
        /// <summary>
        /// Port and IP values arrive as text; int.Parse throws on empty or non-numeric input, and a
        /// valid TCP port must fall in 0 to 65535, e.g. "8080" parses to 8080, while "70000" parses
        /// but is out of range.
        /// </summary>
        private System.Windows.Forms.TextBox tbx_MonitorPort;
        private System.Windows.Forms.TextBox tbx_MonitorIP;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.CheckBox checkBox_MonitorEnable;
        private System.Windows.Forms.TextBox tbx_WCSPort;
        private System.Windows.Forms.TextBox tbx_WCSIP;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox tbx_servicePort;
        private System.Windows.Forms.TextBox tbx_serviceIP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rdBtn_manuScan;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// Like the scan-mode buttons, rb_Swing and rb_Cross exclude each other only when they
        /// share a parent container.
        /// </summary>
        private System.Windows.Forms.RadioButton rb_Swing;
        private System.Windows.Forms.RadioButton rb_Cross;
        private System.Windows.Forms.CheckBox ckb_AddItem;
        /// <summary>
        /// ComboBox.SelectedIndex is -1 while nothing is selected, and SelectedItem is then null.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_WeightOutput;
        private System.Windows.Forms.ComboBox cb_DeviceType;
        private System.Windows.Forms.TextBox tbx_DeviceTestInfo;
        private System.Windows.Forms.ComboBox cb_DeviceName;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox tbx_serviceBackIP;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox tbx_serviceBackPort;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Button btnDeviceTest;
        private System.Windows.Forms.Button btn_DeviceEnum;
        /// <summary>
        /// ckbl_Camera is a CheckedListBox, so its ticked entries are in CheckedItems, separate
        /// from the selection; ckbl_Camera_Choose is a plain ListBox with selection only.
        /// </summary>
        private System.Windows.Forms.CheckedListBox ckbl_Camera;
        private System.Windows.Forms.ListBox ckbl_Camera_Choose;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.CheckBox checkbox_Panorama;
        private System.Windows.Forms.Panel panel_Camera;
        private System.Windows.Forms.Panel panel_TestDevice;
        private System.Windows.Forms.TextBox tbx_TestVol;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox tbx_TestCode;
        private System.Windows.Forms.TextBox tbx_TestWeight;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox tbx_ImagePath;
        private System.Windows.Forms.Button btn_chooseImagePath;
        private System.Windows.Forms.Panel pnlBtn_localipselected;
        private System.Windows.Forms.Label lbl_iplocal;
        private System.Windows.Forms.Panel pnl_ipsetting;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Button btn_serachip;
        /// <summary>
        /// A CheckedListBox, so checked entries and the selected entry are tracked separately; a
        /// checked item need not be selected.
        /// </summary>
        private System.Windows.Forms.CheckedListBox cl_iplist;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label lblcurrentip;
        private System.Windows.Forms.Panel pnlOSD;
        private System.Windows.Forms.Label lblOSD;
        private System.Windows.Forms.Panel mainpnlOSD;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox txtOSDip;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox txtOSDport;
        private System.Windows.Forms.TextBox txtOSDyAir;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox txtOSDxAir;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.TextBox txtOSDpwd;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.TextBox txtOSDuser;
        private System.Windows.Forms.TextBox txtOSDtunnel;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label80;
        /// <summary>
        /// A CheckBox named like a method; it starts unchecked unless set.
        /// </summary>
        private System.Windows.Forms.CheckBox StartOSDConfig;
    }
}
namespace RenreTro
{
    /// <summary>
    /// Login form built on BaseLoginfrm, holding controls, static state shared by every instance,
    /// and thread fields.
    /// </summary>
    public class frm_login : BaseLoginfrm
    {
        private LoginCore _loginCore;
        private MainWindow mainFrm;
        /// <summary>
        /// Public and static, so every frm_login instance shares one value, any code with access
        /// can change it, and it starts false.
        /// </summary>
        public static bool manifestFlag;
        private System.Windows.Forms.ToolTip tslb;
        /// <summary>
        /// A Regex object is immutable and can be used for matching from several threads, but this
        /// field is public and can be replaced at any time.
        /// </summary>
        public static System.Text.RegularExpressions.Regex versionRegexItem;
        public string currentVision;
        /// <summary>
        /// Thread fields start null; a thread left in the foreground (IsBackground false) keeps the
        /// process running after the forms close until it ends.
        /// </summary>
        private System.Threading.Thread clearThread;
        /// <summary>
        /// Static, so one dictionary is shared by all instances and threads; Dictionary does not
        /// support concurrent writers, and its indexer throws KeyNotFoundException for a missing
        /// key, while TryGetValue returns false instead.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> gateWayVision;
        private static System.Threading.Thread _UpdateVueThread;
        /// <summary>
        /// Public static array; callers can swap the whole array or change its elements in place,
        /// and both changes are seen everywhere.
        /// </summary>
        public static string[] DependName;
        private System.Threading.Thread thread;
        /// <summary>
        /// nLoginFlag and num both start at 0.
        /// </summary>
        private int nLoginFlag;
        private System.Drawing.Point downPoint;
        private int num;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox cbx_account;
        private System.Windows.Forms.Label label_loginReturnTip;
        private System.Windows.Forms.Label label_process;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_login;
        private System.Windows.Forms.Label lblDebug;
        private System.Windows.Forms.Label lblversion;
        private System.Windows.Forms.Panel panDebug;
        private System.Windows.Forms.Panel panel_process;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.PictureBox pbx_logo;
        private System.Windows.Forms.PictureBox pctbx_background;
        private System.Windows.Forms.PictureBox pictureBox_login;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel pnl_LoginFrmTitle;
        private System.Windows.Forms.ProgressBar progressBar_login;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, so its handler can update controls
        /// directly, but a slow handler freezes the window.
        /// </summary>
        private System.Windows.Forms.Timer timer_login;
        private System.Windows.Forms.TextBox txt_account;
        private System.Windows.Forms.TextBox txt_password;
        private NorrarelWebViewFramework.NorrarelWebView norrarelWebView1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label_config;
        private System.Windows.Forms.Label lbl_PrivacyPolicy;
        /// <summary>
        /// Starts unchecked unless set, so a consent check reading Checked sees false by default.
        /// </summary>
        private System.Windows.Forms.CheckBox cbx_AgreePrivacyPolicy;
        /// <summary>
        /// Imports the Win32 SetDynamicTimeZoneInformation from kernel32; the structure is passed
        /// by reference, the BOOL result marshals to bool with false meaning failure, and changing
        /// the system time zone needs the time-zone privilege enabled for the calling process.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetDynamicTimeZoneInformation", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool SetDynamicTimeZoneInformation(ref DynamicTimeZoneInformation lpDynamicTimeZoneInformation);
    }
}
namespace RenreTro.Annotations
{
    /// <summary>
    /// AllowMultiple = true lets several instances sit on the same assembly, property or field,
    /// each with its own format string.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = true)]
    public sealed class AspMvcAreaPartialViewLocationFormatAttribute : System.Attribute
    {
        /// <summary>
        /// readonly, so only a constructor or initializer can set it, and the value is fixed once
        /// the attribute object is built.
        /// </summary>
        private readonly string format;
    }
    /// <summary>
    /// Same targets and multiplicity as the attribute above; the four location-format attributes
    /// differ only in their names.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = true)]
    public sealed class AspMvcAreaViewLocationFormatAttribute : System.Attribute
    {
        private readonly string format;
    }
    [System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = true)]
    public sealed class AspMvcMasterLocationFormatAttribute : System.Attribute
    {
        private readonly string format;
    }
    [System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = true)]
    public sealed class AspMvcViewLocationFormatAttribute : System.Attribute
    {
        private readonly string format;
    }
    /// <summary>
    /// A plain enum, not flags: values 0 to 3 are separate cases, and combining them gives no new
    /// meaning, e.g. IS_FALSE | IS_NULL is 1 | 2 = 3, which equals IS_NOT_NULL.
    /// </summary>
    public enum AssertionConditionType : int
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }
    /// <summary>
    /// With [Flags], ToString lists the set names, e.g. the value 3 prints "Read,
    /// ModifyExistingContent".
    /// </summary>
    [System.Flags]
    public enum CollectionAccessType : int
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// 6 is 2 | 4, so HasFlag(ModifyExistingContent) is true for UpdatedContent; bit 4 alone
        /// has no name and prints as "4".
        /// </summary>
        UpdatedContent = 6,
    }
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Parameter)]
    public sealed class HtmlAttributeValueAttribute : System.Attribute
    {
        private readonly string name;
    }
    [System.Flags]
    public enum ImplicitUseKindFlags : int
    {
        /// <summary>
        /// 7 is 1 | 2 | 4, so Default covers Access, Assign and
        /// InstantiatedWithFixedConstructorSignature but not
        /// InstantiatedNoFixedConstructorSignature (8).
        /// </summary>
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }
    [System.Flags]
    public enum ImplicitUseTargetFlags : int
    {
        /// <summary>
        /// Default and Itself are both 1, so no runtime check can tell them apart, and ToString may
        /// print either name.
        /// </summary>
        Default = 1,
        Itself = 1,
        Members = 2,
        WithInheritors = 4,
        /// <summary>
        /// 3 is Itself | Members; WithInheritors (4) is not part of it, and all three together, 7,
        /// has no name.
        /// </summary>
        WithMembers = 3,
    }
    /// <summary>
    /// AttributeTargets.All allows any target, and since AllowMultiple is left false, each target
    /// can carry it only once.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : System.Attribute
    {
        private readonly bool required;
    }
    /// <summary>
    /// Limited to methods, and, like the next two, at most once per target.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class MustUseReturnValueAttribute : System.Attribute
    {
        private readonly string justification;
    }
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : System.Attribute
    {
        private readonly string parameterName;
    }
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public sealed class PathReferenceAttribute : System.Attribute
    {
        private readonly string basePath;
    }
    /// <summary>
    /// AllowMultiple = true, so one member can name several providers, each stored in its own
    /// instance.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Parameter, AllowMultiple = true)]
    public sealed class ValueProviderAttribute : System.Attribute
    {
        private readonly string name;
    }
}
namespace RenreTro.Diagnostics.Interceptors
{
    public partial class MethodWaringInterceptors : Castle.DynamicProxy.IInterceptor
    {
        /// <summary>
        /// static readonly, so all interceptor instances share one value, set only by an
        /// initializer or static constructor; if never assigned it stays TimeSpan.Zero.
        /// </summary>
        private static readonly System.TimeSpan WarnTimeSpan;
    }
}
namespace RenreTro.Helpers
{
    /// <summary>
    /// Static class, so it cannot be instantiated and all its state lives once per AppDomain.
    /// </summary>
    public static class StartCountHelper
    {
        /// <summary>
        /// Static readonly paths are fixed during type initialization; if computing them throws,
        /// every later use of the class throws TypeInitializationException.
        /// </summary>
        private static readonly string appdataPath;
        private static readonly string iniPath;
        /// <summary>
        /// Static but not readonly, so the Ini instance can be replaced after initialization, and
        /// every caller sees the replacement.
        /// </summary>
        private static global::Ini ini;
        private const string key = "startCount";
    }
    public static class VersionHelper
    {
        public static System.Text.RegularExpressions.Regex versionRegexItem;
        /// <summary>
        /// Null until assigned, so a reader must treat null as "not yet determined".
        /// </summary>
        private static string _version;
    }
}
namespace RenreTro.Services
{
    public static class DynamicProxyHelper
    {
        /// <summary>
        /// One ProxyGenerator shared by every caller; Castle caches generated proxy types per
        /// generator, so reusing it avoids rebuilding the same proxy type.
        /// </summary>
        private static readonly Castle.DynamicProxy.ProxyGenerator ProxyGenerator;
    }
    /// <summary>
    /// C# structs default to sequential layout, so these five ints sit in declaration order and
    /// take 5 × 4 = 20 bytes; reordering them changes the layout that native code sees.
    /// </summary>
    public struct EventMsg
    {
        public int message;
        public int paramL;
        public int paramH;
        public int Time;
        public int hwnd;
    }
}
namespace RenreTro.Services.Vo
{
    public partial class StreamStaticDataSource : ICSharpCode.SharpZipLib.Zip.IStaticDataSource
    {
        /// <summary>
        /// Reference fixed at construction; IStaticDataSource.GetSource hands SharpZipLib a Stream
        /// to read when an entry is written, and the read starts from the stream's current
        /// position.
        /// </summary>
        private readonly System.IO.Stream stream;
    }
}
namespace RenreTro.UI.BaseFrm
{
    /// <summary>
    /// Form that only declares a components container.
    /// </summary>
    public class BassLogicUI : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null until components are added; disposing the form only reaches components placed in
        /// this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
