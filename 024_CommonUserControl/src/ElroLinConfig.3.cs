using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using common;
using common.Theme;
using ElroLin;
using ElroLin.Configs;
using ElroLin.Aspects;

namespace CommonUserControl
{
    public partial class ElroLinConfig : UserControl
    {
        /// <summary>
        /// File names joined to the source path by CopyDependencyFiles and copied in this order.
        /// </summary>
        public static readonly string[] dependencyFileList = new[]
        {
            "HKR_BaseAlgorithm.dll",
            "MvStereoAppCtrl.dll",
            "MvStereoAppCtrlCfg.ini",
            "VolMeasure.dll",
            "VolMeasureCfg.ini",
            "measure.xml",
            "OpenNI2.dll"
        };

        /// <summary>
        /// CopyMelnonexDependencyFiles copies these names the same way.
        /// </summary>
        public static readonly string[] dependencyFileListMelnonex = new[]
        {
            "LogisticsBase.cfg",
        };

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private TabPage tabPage1;
        private TabControl tabControl2;
        private TabPage tabPage2;
        private GroupBox 摆臂相关配置;
        private CheckBox cb_sync_8803_result;
        private CheckBox cb_saveimg;
        private TabPage tabPage3;
        private GroupBox groupBox3;
        private CheckBox cb_reply_880b;
        private CheckBox cb_sendwith8885;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private TabPage tabPage4;
        private TabPage tabPage6;
        private ComboBox cb_dws_tcp_iplist;
        private ComboBox cb_pver;
        private void cb_noread_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btn_noread_openfolder_Click(object sender, EventArgs e)
        {
        }

        private void btn_enum_device_Click(object sender, EventArgs e)
        {
        }

        void EnumDeviceAcq()
        {
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label39;
            System.Windows.Forms.TableLayoutPanel panel1;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label13;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.Label label15;
            System.Windows.Forms.Label label16;
            System.Windows.Forms.Label label18;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label label20;
            System.Windows.Forms.Label label21;
            System.Windows.Forms.Label label22;
            System.Windows.Forms.Label label23;
            System.Windows.Forms.Label label34;
            System.Windows.Forms.Label label35;
            System.Windows.Forms.Label label36;
            System.Windows.Forms.Label label37;
            System.Windows.Forms.Label label29;
            System.Windows.Forms.Label label30;
            System.Windows.Forms.Label label32;
            label6 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label29 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_pver = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cb_reply_880b = new System.Windows.Forms.CheckBox();
            this.cb_sendwith8885 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cb_sync_8803_result = new System.Windows.Forms.CheckBox();
            this.cb_saveimg = new System.Windows.Forms.CheckBox();
            this.摆臂相关配置 = new System.Windows.Forms.GroupBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.cb_noread = new System.Windows.Forms.CheckBox();
            this.cb_dws_tcp_iplist = new System.Windows.Forms.ComboBox();
            panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.摆臂相关配置.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Right;
            label6.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label6.Location = new System.Drawing.Point(130, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(81, 20);
            label6.TabIndex = 4;
            label6.Text = "分拣机口令";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Right;
            label3.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label3.Location = new System.Drawing.Point(173, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(38, 20);
            label3.TabIndex = 5;
            label3.Text = "端口";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Right;
            label5.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label5.Location = new System.Drawing.Point(400, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(66, 20);
            label5.TabIndex = 6;
            label5.Text = "一级口令";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Right;
            label4.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label4.Location = new System.Drawing.Point(297, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(68, 20);
            label4.TabIndex = 7;
            label4.Text = "输送口令";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = System.Windows.Forms.DockStyle.Right;
            label9.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label9.Location = new System.Drawing.Point(547, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(66, 20);
            label9.TabIndex = 8;
            label9.Text = "单件超时";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Dock = System.Windows.Forms.DockStyle.Right;
            label39.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label39.Location = new System.Drawing.Point(17, 0);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(94, 20);
            label39.TabIndex = 9;
            label39.Text = "OUTPUTID";
            label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.ColumnCount = 8;
            panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.Controls.Add(label1, 3, 1);
            panel1.Controls.Add(label12, 3, 3);
            panel1.Controls.Add(label13, 0, 8);
            panel1.Controls.Add(label14, 4, 0);
            panel1.Controls.Add(label15, 7, 1);
            panel1.Controls.Add(label16, 4, 1);
            panel1.Controls.Add(label18, 6, 2);
            panel1.Controls.Add(label19, 0, 14);
            panel1.Controls.Add(label20, 3, 2);
            panel1.Controls.Add(label21, 0, 12);
            panel1.Controls.Add(label22, 2, 2);
            panel1.Controls.Add(label23, 3, 0);
            panel1.Controls.Add(label34, 7, 0);
            panel1.Controls.Add(label35, 0, 9);
            panel1.Controls.Add(label36, 0, 11);
            panel1.Controls.Add(label37, 0, 15);
            panel1.Controls.Add(label29, 4, 3);
            panel1.Controls.Add(label30, 6, 1);
            panel1.Controls.Add(label32, 5, 0);
            panel1.Controls.Add(label6, 4, 2);
            panel1.Controls.Add(label3, 2, 1);
            panel1.Controls.Add(label5, 0, 1);
            panel1.Controls.Add(label4, 0, 2);
            panel1.Controls.Add(label9, 0, 3);
            panel1.Controls.Add(this.cb_pver, 7, 2);
            panel1.Controls.Add(label39, 2, 0);
            panel1.Location = new System.Drawing.Point(11, 6);
            panel1.Name = "panel1";
            panel1.RowCount = 17;
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panel1.Size = new System.Drawing.Size(1011, 295);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Right;
            label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label1.Location = new System.Drawing.Point(421, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 20);
            label1.TabIndex = 28;
            label1.Text = "摆臂";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Dock = System.Windows.Forms.DockStyle.Right;
            label12.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label12.Location = new System.Drawing.Point(421, 51);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(45, 20);
            label12.TabIndex = 28;
            label12.Text = "白名单";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Dock = System.Windows.Forms.DockStyle.Right;
            label13.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label13.Location = new System.Drawing.Point(42, 153);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(69, 20);
            label13.TabIndex = 29;
            label13.Text = "测量模式";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Dock = System.Windows.Forms.DockStyle.Right;
            label14.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label14.Location = new System.Drawing.Point(546, 0);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(66, 20);
            label14.TabIndex = 30;
            label14.Text = "输送序号";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Dock = System.Windows.Forms.DockStyle.Right;
            label15.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label15.Location = new System.Drawing.Point(938, 17);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(55, 20);
            label15.TabIndex = 31;
            label15.Text = "输送速度";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Dock = System.Windows.Forms.DockStyle.Right;
            label16.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label16.Location = new System.Drawing.Point(536, 17);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(76, 20);
            label16.TabIndex = 32;
            label16.Text = "输送端口号";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Dock = System.Windows.Forms.DockStyle.Right;
            label18.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label18.Location = new System.Drawing.Point(921, 34);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(72, 20);
            label18.TabIndex = 34;
            label18.Text = "最大体  积";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Dock = System.Windows.Forms.DockStyle.Right;
            label19.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label19.Location = new System.Drawing.Point(55, 255);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(56, 20);
            label19.TabIndex = 33;
            label19.Text = "协议版本";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Dock = System.Windows.Forms.DockStyle.Right;
            label20.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label20.Location = new System.Drawing.Point(421, 34);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(45, 20);
            label20.TabIndex = 33;
            label20.Text = "补全码";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Dock = System.Windows.Forms.DockStyle.Right;
            label21.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label21.Location = new System.Drawing.Point(55, 221);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(56, 20);
            label21.TabIndex = 35;
            label21.Text = "体积模式";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Dock = System.Windows.Forms.DockStyle.Right;
            label22.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label22.Location = new System.Drawing.Point(413, 34);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(53, 20);
            label22.TabIndex = 36;
            label22.Text = "输送类型";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Dock = System.Windows.Forms.DockStyle.Right;
            label23.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label23.Location = new System.Drawing.Point(421, 0);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(45, 20);
            label23.TabIndex = 36;
            label23.Text = "输送器";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Dock = System.Windows.Forms.DockStyle.Right;
            label34.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label34.Location = new System.Drawing.Point(929, 0);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(64, 20);
            label34.TabIndex = 37;
            label34.Text = "SVFID类型";
            label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Dock = System.Windows.Forms.DockStyle.Right;
            label35.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label35.Location = new System.Drawing.Point(42, 187);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(69, 20);
            label35.TabIndex = 38;
            label35.Text = "集成类型";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Dock = System.Windows.Forms.DockStyle.Right;
            label36.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label36.Location = new System.Drawing.Point(31, 221);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(80, 20);
            label36.TabIndex = 40;
            label36.Text = "是否使用SDK";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Dock = System.Windows.Forms.DockStyle.Right;
            label37.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label37.Location = new System.Drawing.Point(30, 289);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(81, 20);
            label37.TabIndex = 41;
            label37.Text = "快慢件策略";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Dock = System.Windows.Forms.DockStyle.Right;
            label29.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label29.Location = new System.Drawing.Point(671, 51);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(76, 20);
            label29.TabIndex = 42;
            label29.Text = "最大尺寸   ";
            label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Dock = System.Windows.Forms.DockStyle.Right;
            label30.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label30.Location = new System.Drawing.Point(942, 17);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(51, 20);
            label30.TabIndex = 42;
            label30.Text = "开关口";
            label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Dock = System.Windows.Forms.DockStyle.Right;
            label32.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            label32.Location = new System.Drawing.Point(684, 0);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(63, 20);
            label32.TabIndex = 46;
            label32.Text = "输送速度";
            label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(panel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(3, 140);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1027, 306);
            this.groupBox1.TabIndex = 53;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "测量级DWS";
            // 
            // cb_pver
            // 
            this.cb_pver.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_pver.Enabled = false;
            this.cb_pver.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.cb_pver.FormattingEnabled = true;
            this.cb_pver.Items.AddRange(new object[] {
            "standard",
            "4.1.3"});
            this.cb_pver.Location = new System.Drawing.Point(929, 255);
            this.cb_pver.Margin = new System.Windows.Forms.Padding(2);
            this.cb_pver.Name = "cb_pver";
            this.cb_pver.Size = new System.Drawing.Size(100, 28);
            this.cb_pver.TabIndex = 45;
            this.cb_pver.SelectedIndexChanged += new System.EventHandler(this.DoCbPVerSelectedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.cb_reply_880b);
            this.groupBox3.Controls.Add(this.cb_sendwith8885);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(3, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1027, 62);
            this.groupBox3.TabIndex = 54;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "测量级摆臂通讯";
            // 
            // cb_reply_880b
            // 
            this.cb_reply_880b.AutoSize = true;
            this.cb_reply_880b.Checked = true;
            this.cb_reply_880b.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_reply_880b.Location = new System.Drawing.Point(322, 30);
            this.cb_reply_880b.Name = "cb_reply_880b";
            this.cb_reply_880b.Size = new System.Drawing.Size(158, 24);
            this.cb_reply_880b.TabIndex = 2;
            this.cb_reply_880b.Text = "PLC接收反馈(8800)";
            this.cb_reply_880b.UseVisualStyleBackColor = true;
            this.cb_reply_880b.CheckedChanged += new System.EventHandler(this.cb_reply_880b_CheckedChanged);
            // 
            // cb_sendwith8885
            // 
            this.cb_sendwith8885.AutoSize = true;
            this.cb_sendwith8885.Checked = true;
            this.cb_sendwith8885.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_sendwith8885.Location = new System.Drawing.Point(18, 30);
            this.cb_sendwith8885.Name = "cb_sendwith8885";
            this.cb_sendwith8885.Size = new System.Drawing.Size(298, 24);
            this.cb_sendwith8885.TabIndex = 1;
            this.cb_sendwith8885.Text = "自动复位(是否搭配拍照口开关信号使用)";
            this.cb_sendwith8885.UseVisualStyleBackColor = true;
            this.cb_sendwith8885.CheckedChanged += new System.EventHandler(this.cb_sendwith8885_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.cb_sync_8803_result);
            this.groupBox2.Controls.Add(this.cb_saveimg);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(3, 62);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1027, 78);
            this.groupBox2.TabIndex = 55;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "测量级专用";
            // 
            // cb_sync_8803_result
            // 
            this.cb_sync_8803_result.AutoSize = true;
            this.cb_sync_8803_result.Checked = true;
            this.cb_sync_8803_result.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_sync_8803_result.Location = new System.Drawing.Point(18, 44);
            this.cb_sync_8803_result.Name = "cb_sync_8803_result";
            this.cb_sync_8803_result.Size = new System.Drawing.Size(246, 24);
            this.cb_sync_8803_result.TabIndex = 1;
            this.cb_sync_8803_result.Text = "数数线同步上传度量结果(8803)";
            this.cb_sync_8803_result.UseVisualStyleBackColor = true;
            this.cb_sync_8803_result.CheckedChanged += new System.EventHandler(this.cb_sync_8803_result_CheckedChanged);
            // 
            // cb_saveimg
            // 
            this.cb_saveimg.AutoSize = true;
            this.cb_saveimg.Checked = true;
            this.cb_saveimg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_saveimg.Location = new System.Drawing.Point(18, 22);
            this.cb_saveimg.Name = "cb_saveimg";
            this.cb_saveimg.Size = new System.Drawing.Size(178, 24);
            this.cb_saveimg.TabIndex = 0;
            this.cb_saveimg.Text = "原始图像数据保存上传";
            this.cb_saveimg.UseVisualStyleBackColor = true;
            this.cb_saveimg.CheckedChanged += new System.EventHandler(this.cb_saveimg_CheckedChanged);
            // 
            // 摆臂相关配置
            // 
            this.摆臂相关配置.Controls.Add(this.tabControl2);
            this.摆臂相关配置.Dock = System.Windows.Forms.DockStyle.Top;
            this.摆臂相关配置.ForeColor = System.Drawing.Color.White;
            this.摆臂相关配置.Location = new System.Drawing.Point(3, 446);
            this.摆臂相关配置.Name = "摆臂相关配置";
            this.摆臂相关配置.Size = new System.Drawing.Size(1027, 280);
            this.摆臂相关配置.TabIndex = 56;
            this.摆臂相关配置.TabStop = false;
            this.摆臂相关配置.Text = "摆臂交互";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.tabControl2.Location = new System.Drawing.Point(3, 21);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(1021, 256);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 33);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1013, 219);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "DWS";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 33);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1013, 219);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "输送";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Location = new System.Drawing.Point(4, 33);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1013, 219);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "其他";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox1);
            this.tabPage4.Location = new System.Drawing.Point(4, 33);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1013, 219);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "测量级DWS";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.cb_noread);
            this.tabPage6.Location = new System.Drawing.Point(4, 33);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(1013, 219);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "不读码";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // cb_noread
            // 
            this.cb_noread.AutoSize = true;
            this.cb_noread.Location = new System.Drawing.Point(7, 12);
            this.cb_noread.Name = "cb_noread";
            this.cb_noread.Size = new System.Drawing.Size(330, 24);
            this.cb_noread.TabIndex = 0;
            this.cb_noread.Text = "是否将不读码的面单保存在下1线(9线生效)";
            this.cb_noread.UseVisualStyleBackColor = true;
            this.cb_noread.CheckedChanged += new System.EventHandler(this.cb_noread_CheckedChanged);
            // 
            // cb_dws_tcp_iplist
            // 
            this.cb_dws_tcp_iplist.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.cb_dws_tcp_iplist.FormattingEnabled = true;
            this.cb_dws_tcp_iplist.Location = new System.Drawing.Point(431, 51);
            this.cb_dws_tcp_iplist.Name = "cb_dws_tcp_iplist";
            this.cb_dws_tcp_iplist.Size = new System.Drawing.Size(211, 28);
            this.cb_dws_tcp_iplist.TabIndex = 30;
            // 
            // ElroLinConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.摆臂相关配置);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "ElroLinConfig";
            this.Size = new System.Drawing.Size(1033, 729);
            this.Load += new System.EventHandler(this.ElroLinConfig_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.摆臂相关配置.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.ResumeLayout(false);

        }

        private CheckBox cb_noread;

        #endregion

        private List<Control> FlattenControls(Control control)
        {
            var allControls = new List<Control>();
            // Children are collected before the control itself, so the returned list runs
            // innermost first with the root last.
            if (control.Controls.Count > 0)
            {
                foreach (Control c in control.Controls)
                {
                    allControls.AddRange(GetAllControls(c));
                }
            }
            allControls.Add(control);
            return allControls;
        }

        /// <summary>
        /// 禁用鼠标滚轮
        /// </summary>
        private void HookComboBoxMouseWheel()
        {
            // Only combo boxes that exist when Load fires get the handler. Marking the wheel event
            // handled keeps scrolling from changing the selection.
            this.Load += (sender, args) =>
            {
                var allControls = GetAllControls(this);
                foreach (var control in allControls)
                {

                    if (control is ComboBox comboBox)
                    {
                        comboBox.MouseWheel += (s1, e1) =>
                        {
                            ((HandledMouseEventArgs)e1).Handled = true;
                        };
                    }
                }
            };
        }


        private void LoadIpListItems(object sender, EventArgs e)
        {
            ApplyTheme();
            DisableMouseWheel();
            // AddRange appends, so each call adds the addresses again.
            cb_dws_tcp_iplist.Items.AddRange(GetIpList().ToArray());
        }
        /// <summary>
        /// 获取分拣机IP
        /// </summary>
        /// <returns></returns>
        private IEnumerable<string> EnumerateIpList()
        {
            //获取本地计算机名
            string hostname = Dns.GetHostName();

            //获取本机所有IP地址信息
            IPAddress[] address = Dns.GetHostAddresses(hostname);
            // Only IPv6 link-local addresses are dropped. IPv4 and other IPv6 addresses are kept.
            // The DNS lookup runs lazily, when the sequence is enumerated.
            foreach (IPAddress ip in address)//遍历
            {
                //排除IPv6链路本地地址
                if (!ip.IsIPv6LinkLocal)
                {
                    yield return ip.ToString();
                }
            }
        }
        /// <summary>
        /// 应用颜色主题
        /// </summary>
        private void ApplyTheme2()
        {
            Color color = ThemeColors.LightBackColor;
            this.BackColor = color;
            groupBox1.BackColor = color;
            groupBox2.BackColor = color;
            groupBox3.BackColor = color;
            摆臂相关配置.BackColor = color;
            tabPage1.BackColor = color;
            tabPage2.BackColor = color;
            tabPage3.BackColor = color;
            tabPage4.BackColor = color;
            tabPage6.BackColor = color;

        }
        /// <summary>
        /// 绘制窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaintGroupBorder(object sender, PaintEventArgs e)
        {
            GroupBox box = (GroupBox)sender;
            // Clearing first is needed because this handler draws the whole group box itself,
            // caption included.
            e.Graphics.Clear(box.BackColor);
            e.Graphics.DrawString(box.Text, box.Font, Brushes.Black, 10f, 1f);

            // The border lines run at half the caption height so they pass through the middle of
            // the title. A gap from x=8 to width+8 is left for the text, e.g. a caption 60 wide
            // and 20 high gives top segments at y=10 spanning 1–8 and 68 to Width-2.
            SizeF size = e.Graphics.MeasureString(box.Text, box.Font);


            e.Graphics.DrawLine(Pens.White, (float)1, (float)size.Height / 2, (float)8, ((float)size.Height) / 2);
            e.Graphics.DrawLine(Pens.White, (float)size.Width + 8, (float)size.Height / 2, (float)box.Width - 2, (float)size.Height / 2);
            e.Graphics.DrawLine(Pens.White, (float)1, (float)size.Height / 2, (float)1, (float)box.Height - 2);
            e.Graphics.DrawLine(Pens.White, 1, box.Height - 2, box.Width - 2, box.Height - 2);
            e.Graphics.DrawLine(Pens.White, (float)box.Width - 2, (float)size.Height / 2, (float)box.Width - 2, (float)box.Height - 2);
        }

        /// <summary>
        /// The page is an index into TabPages, not a TabIndex: 0 DWS, 1 输送, 2 其他, 3 测量级DWS, 4 不读码.
        /// tabPage6 sits at index 4 even though its TabIndex is 5. An out-of-range value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SelectTab(int page)
        {
            this.tabControl2.SelectedTab = this.tabControl2.TabPages[page];
        }

        /// <summary>
        /// 从指定目录复制体积度量库
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="destPath"></param>
        private void CopyDependencyFiles(string sourcePath, string destPath)
        {
            foreach (var file in dependencyFileList)
            {
                CopyDllFile(sourcePath, file, destPath);
            }
        }
        /// <summary>
        /// 复制体积dll
        /// </summary>
        /// <param name="basePath"></param>
        /// <param name="dll"></param>
        /// <param name="destPath"></param>
        /// <returns></returns>
        private bool CopyDllFile2(string basePath, string dll, string destPath)
        {
            try
            {
                string source = basePath + "\\" + dll;
                // A missing source file is logged and still counts as success. false comes only
                // from an exception.
                if (!File.Exists(source))
                {
                    LogHelper.WriteLog("源文件: " + source + " 不存在.");
                    return true;
                }
                // The copy overwrites an existing file at the destination.
                File.Copy(source, destPath + "/" + dll, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 分析原始日志 
        /// </summary>
        /// <param name="basePath"></param>
        private void GetPVer2(string basePath)
        {
            try
            {
                var logPath = @"\Log\Output";
                var path = basePath + logPath;
                if (!Directory.Exists(path))
                {
                    return;
                }
                //获取指定文件夹下所有的文件完整名
                string[] filePath = Directory.GetFiles(@path, "*.log", SearchOption.TopDirectoryOnly);
                //定义一个正则
                var regex = new Regex(@"]\s(\d{2}).+?_7c_", RegexOptions.IgnoreCase);
                //是否已经有8803A的协议发送过
                bool haveSend8803A = false;
                //循环检查
                foreach (var p in filePath)
                {
                    //读取当前正在分析的文件
                    string m = File.ReadAllText(p);
                    //匹配日志
                    var match = regex.Match(m);
                    //命中14 16 17任意一个日志
                    if (match.Groups[1].Value == "14" || match.Groups[1].Value == "16" || match.Groups[1].Value == "17")
                    {
                        //配置PVER为兼容版本
                        EditConfig.PVer = 1;
                        // Index 1 is "4.1.3" in cb_pver's items. Setting it raises
                        // SelectedIndexChanged.
                        this.cb_pver.SelectedIndex = 1;
                        break;
                    }
                    //正则 88_0B或者88-0B
                    if (Regex.IsMatch(m, @"88[_-]0?[bB]"))
                    {
                        EditConfig.Reply880B = true;
                    }
                    //正则 88_0A或者88-0A
                    if (Regex.IsMatch(m, @"88[_-]0?[aA]"))
                    {
                        haveSend8803A = true;
                    }

                }
                // This is decided only from the files scanned before any break.
                if (haveSend8803A)
                {
                    EditConfig.SendWithPackageDataType = 1;
                }
                else
                {
                    EditConfig.SendWithPackageDataType = 0;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("分析日志失败,函数名【GetPVer()】，异常详情: " + ex.ToString());
            }

        }

        /// <summary>
        /// 分析原始日志 
        /// </summary>
        /// <param name="basePath"></param>
        private void Get8803Cmd2(string basePath)
        {
            try
            {
                //设置路径
                var logPath = @"\Log\Output";
                var path = basePath + logPath;
                //如果路径不存在直接return
                if (!Directory.Exists(path))
                {
                    return;
                }
                foreach (var p in Directory.GetFiles(@path, "*.log", SearchOption.TopDirectoryOnly))
                {
                    //获取日志中的内容
                    string m = File.ReadAllText(p);
                    // Accepts both the unpadded and zero-padded spellings of the same byte
                    // sequence. The scan does not stop on a hit.
                    if (m.Contains("88_83_1_f_0_16") || m.Contains("88_83_01_0f_00_16"))
                    {
                        EditConfig.Cmd8883 = "88 83 01 0F 00 16";
                        EditConfig.Cmd0106Error = "88 83 01 07 00 16";
                    }
                    else if (p.Length > 5242880)
                    {
                        EditConfig.Cmd8883 = "88 83 01 07 00 16";
                        EditConfig.Cmd0106Error = "88 83 01 06 00 16";
                        //终止当前的循环
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("分析日志失败,函数:Get8803Cmd()" + ex.ToString());
            }
        }
        /// <summary>
        /// 加载配置
        /// </summary>
        private bool LoadOutputConfig(string sourcePath, string destPath, ref string errorPromot)
        {
            try
            {
                // The base paths point at the source Config folder while the values below are
                // read. XmlConfigAttribute's path is cleared only after the copy into EditConfig
                // is done.
                string source = sourcePath + @"/Config";
                //初始化为原目录
                XmlConfigAttribute.SetBasePath(source);
                ServerConfigAttribute.SetBasePath(source);
                var file = source + "/OutputCtrlCfg.xml";
                if (!File.Exists(file))
                {
                    errorPromot = "当前目录不包含OutputCtrlCfg.xml";
                    return false;
                }
                var basePath = File.ReadAllText(file);
                //获取配置文件
                ICtrlConfig config = null;
                // An ordinal, case-sensitive search for the literal tag picks which of the two
                // EditConfig config shapes is used.
                if (basePath.IndexOf("<TcpServerConfigDwsTimePLC>", StringComparison.Ordinal) >= 0)
                {
                    config = EditConfig.CtrlConfig;
                }
                else
                {
                    config = EditConfig.CtrlConfig2;
                }
                var weightConfig = EditConfig.WeightCtrlCfg;
                if (config == null || weightConfig == null)
                {
                    errorPromot = "无法解析读取配置文件，请重新选择后再试";
                    return false;
                }

                // This sets SendWithPackageDataType from BaibiEnable before the log analysis
                // further down runs.
                if (EditConfig.BaibiEnable)
                {
                    EditConfig.SendWithPackageDataType = 1;
                }
                else
                {
                    EditConfig.SendWithPackageDataType = 0;
                }
                EditConfig.PlcComName = "COM" + EditConfig.OutputComName;
                EditConfig.PlcComRate = EditConfig.OutputComRate;
                // A missing element falls back to 0, or to null for the string fields. DwsLineNo
                // is the exception and falls back to 1.
                EditConfig.BaiBiPositionDelayTime = config.BaiBiPositionDelayTime?.Value ?? 0;
                EditConfig.MaxLength = config.DrarelorConfig?.DrarelorMaxLenght?.Value ?? 0;
                EditConfig.DwsPlcTcpMode = config.TcpServerEnable4PLC?.Value ?? 0;
                EditConfig.DwsPlcTcpPort = config.TcpServerConfig4PLC?.PortNum?.Value ?? 0;
                EditConfig.DwsPlcTcpIp = config.TcpServerConfig4PLC?.IpStrAddress?.Value;
                EditConfig.DwsPlcCommunicate = config.OutputCodeDefine?.PlcCommunicate?.Value ?? 0;
                EditConfig.Baudrate = weightConfig.ComCfg?.Baudrate?.Value + string.Empty;
                EditConfig.WeightCom = weightConfig.ComCfg?.ComIndex.GetComName();
                EditConfig.DwsLineNo = config.DwsLineNo?.Value ?? 1;
                EditConfig.BaibiPlcPort = config.TcpServerConfigBaiBiPLC?.BaiBiPortNum?.Value ?? 0;
                EditConfig.BaiBiIpStrAddress = config.TcpServerConfigBaiBiPLC?.BaiBiIpStrAddress?.Value;
                EditConfig.DwsSpeed = config.DwsInfoConfig?.DwsSpeed?.Value ?? 0;
                EditConfig.CvTcpPort = config.TcpServerConfig?.PortNum?.Value ?? 0;
                EditConfig.TcpServerEnableBaiBiPLCMode = config.TcpServerEnableBaiBiPLC?.Value ?? 0;

                EditConfig.MaxWeight = config.DrarelorConfig?.DrarelorMaxWeight?.Value;
                EditConfig.DWSPlcTimeMode = config.TcpServerEnableDwsTimePLC?.Value ?? 0;
                EditConfig.DwsPlcTimeIp = config.TcpServerConfigDwsTimePLC?.DwsTimeIpStrAddress.Value + string.Empty;
                SetIntValue(config.TcpServerConfigDwsTimePLC?.DwsTimePortNum?.Value, port =>
                 {
                     EditConfig.DWSPlcTimePort = port;
                 });

                // If both are above zero, VolumeCameraType3 wins because it is applied second. A
                // zero or negative value leaves VolumeCameraType as it was.
                if (EditConfig.VolumeCameraType2 > 0)
                {
                    EditConfig.VolumeCameraType = EditConfig.VolumeCameraType2;
                }
                if (EditConfig.VolumeCameraType3 > 0)
                {
                    EditConfig.VolumeCameraType = EditConfig.VolumeCameraType3;
                }
                //输送口发送0x8885 摆臂接受反馈即发送0x8800
                //是否拍照口开关信号
                EditConfig.Sendwith8885 = this.cb_sendwith8885.Checked;
                //摆臂回复反馈0x8800
                EditConfig.Reply880B = cb_reply_880b.Checked;
                //测量级摆臂通信
                //数数线原始图像保存
                EditConfig.SaveImage = this.cb_saveimg.Checked;
                //数数线同步上传度量结果
                EditConfig.Sync8803Result = this.cb_sync_8803_result.Checked;
                //是否兼容模式 
                EditConfig.IsCompatibleMode = true;
                //清除库的缓存
                XmlConfigAttribute.ClearBasePath();
                GetPVer(sourcePath);
                Get8803Cmd(sourcePath);
                CopyHkDll(sourcePath, destPath);
                LoadElroLinConfig();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// 加载大华去读码的配置
        /// </summary>
        private bool LoadMelnonexExistingConfig(string sourcePath, string destPath, ref string errorPromot)
        {
            try
            {
                //获取配置文件路径
                string cfgSource = sourcePath + "\\Cfg";

                //加载xml文件并检查后返回
                string xml = cfgSource + "\\AppSetting.xml";
                // Both files must exist before anything is parsed, so a missing cfg fails early.
                if (!File.Exists(xml))
                {
                    errorPromot = "当前目录不包含AppSetting.xml";
                    return false;
                }
                //检查cfg文件是否存在
                string cfg = cfgSource + "\\LogisticsBase.cfg";
                if (!File.Exists(cfg))
                {
                    errorPromot = "当前目录不包含LogisticsBase.cfg";
                    return false;
                }
                XmlDocument xmlDoc = new XmlDocument();
                // Stops the document load from resolving external resources such as DTDs or
                // entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xml);
                if (xmlDoc == null)
                {
                    errorPromot = "无法解析读取配置文件，请重新选择后再试";
                    return false;
                }
                XmlNode node = xmlDoc.DocumentElement;
                if (node == null)
                {
                    errorPromot = "XML读取失败，无法解析，请重新选择后再试";
                    return false;
                }
                #region 自己进行的赋值
                //线体唯一标识为1
                EditConfig.DwsLineNo = 1;

                // A missing node or attribute throws NullReferenceException, and a non-numeric
                // value makes int.Parse throw. Both end in the catch, which returns false with
                // errorPromot unchanged.
                string baibiPlcPort = node.SelectSingleNode("CustomConfig/DHYTODWSConfig").Attributes["WCSPort"].InnerText;
                if (baibiPlcPort == null || baibiPlcPort == "")
                {
                    errorPromot = "无法解析读取配置文件：摆臂端口号读取失败";
                    return false;
                }
                EditConfig.BaibiPlcPort = int.Parse(baibiPlcPort);
                //配置DWS速度为123
                EditConfig.DwsSpeed = 123;
                //启动摆臂TCP
                EditConfig.TcpServerEnableBaiBiPLCMode = 1;
                //赋值摆臂地址
                EditConfig.BaiBiIpStrAddress = "127.0.0.1";
                //切换到TCP协议
                EditConfig.DwsPlcCommunicate = 1;
                //兼容大华
                EditConfig.DwsPlcTcpMode = 1;

                string dwsPlcTcpPort = node.SelectSingleNode("RollingBelt/TcpTypeCfg").Attributes["port"].InnerText;
                if (dwsPlcTcpPort == null || dwsPlcTcpPort == "")
                {
                    errorPromot = "无法解析读取配置文件：DWS端口号读取失败";
                    return false;
                }
                EditConfig.DwsPlcTcpPort = int.Parse(dwsPlcTcpPort);
                string maxLength = node.SelectSingleNode("Solution/DataChecking").Attributes["maxLength"].InnerText;
                if (maxLength == null || maxLength == "")
                {
                    errorPromot = "无法解析读取配置文件：最大长度读取失败";
                    return false;
                }
                EditConfig.MaxLength = int.Parse(maxLength);
                string maxWeight = node.SelectSingleNode("Solution/DataChecking")?.Attributes["maxWeight"]?.InnerText;
                if (maxWeight == null || maxWeight == "")
                {
                    errorPromot = "无法解析读取配置文件：最大重量读取失败";
                    return false;
                }
                //最大重量赋值 去掉最后三位
                EditConfig.MaxWeight = int.Parse(maxWeight) / 1000;
                string dwsDelayTime = node.SelectSingleNode("Solution/OutputConfig/UploadConfig").Attributes["delayMillisec"].InnerText;
                if (dwsDelayTime == null || dwsDelayTime == "")
                {
                    errorPromot = "无法解析读取配置文件：格口发送延时读取失败";
                    return false;
                }
                EditConfig.BaiBiPositionDelayTime = int.Parse(dwsDelayTime);
                //软件固定了大华传统5.0.0这个版本不会变了，所以这里做处理
                EditConfig.PVer = 1;
                EditConfig.Cmd8883 = "99 FF 64 00 07 F0";
                EditConfig.JishiType2 = "01";
                EditConfig.CvTcpPort = 59000;
                #endregion

                //复制配置文件和3DCfg
                if (Directory.Exists(cfgSource))
                {
                    CopyMelnonexFile(cfgSource, destPath + @"\Cfg");
                }
                else
                {
                    LogHelper.WriteLog("Cfg文件夹不存在，使用本路径下原来的Cfg文件");
                }
                if (Directory.Exists(sourcePath + @"\3DCfg"))
                {
                    // -1 is CopyFolder's failure result, and it aborts the import with a prompt.
                    if (CopyFolder(sourcePath + @"\3DCfg", destPath + @"\3DCfg") == -1)
                    {
                        errorPromot = "复制3DCfg文件夹异常，请重试";
                        return false;
                    }
                }
                else
                {
                    LogHelper.WriteLog("3DCfg文件夹不存在，使用本路径下原来的3DCfg文件");
                }
                LoadElroLinConfig();
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("读取大华原来的配置异常，函数名【LoadMelnonexAlreadyExistConfig】，异常详情: " + ex.ToString());
                return false;
            }

        }
        private void CopyMelnonexDependencyFiles(string sourcePath, string destPath)
        {
            foreach (var file in dependencyFileListMelnonex)
            {
                CopyDllFile(sourcePath, file, destPath);
            }
        }
        /// <summary>
        /// 递归拷贝通用的文件夹
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="destFolder"></param>
        private static int CopyFolder2(string sourceFolder, string destFolder)
        {
            try
            {
                //1、如果目标文件夹存在，先删除，再创建
                if (Directory.Exists(destFolder))
                {
                    LogHelper.WriteLog(destFolder + "文件夹存在，删除该文件夹和其所有文件");
                    Directory.Delete(destFolder, true);

                }
                Directory.CreateDirectory(destFolder);//创建不存在的文件夹
                LogHelper.WriteLog(destFolder + "文件夹创建成功");

                //2、获取源文件中的所有的文件
                string[] files = Directory.GetFiles(sourceFolder);
                //3、循环文件复制
                for (int i = 0; i < files.Length; i++)
                {
                    //文件路径
                    string file = files[i];
                    //文件名称
                    string fileName = Path.GetFileName(file);
                    //目标文件的路径名称
                    string destfile = Path.Combine(destFolder, fileName);
                    //执行文件拷贝
                    File.Copy(file, destfile);
                }
                //4、获取源文件中的所有的文件夹
                string[] directories = Directory.GetDirectories(sourceFolder);
                //5、循环文件夹复制
                for (int i = 0; i < directories.Length; i++)
                {
                    //文件夹路径
                    string directory = directories[i];
                    //文件夹名称
                    string dirName = Path.GetFileName(directory);
                    //目标文件夹的路径名称
                    string destdir = Path.Combine(destFolder, dirName);
                    //再次调用函数执行文件夹拷贝
                    CopyFolder(directory, destdir);
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("递归复制文件异常，函数名【CopyFolder】，异常详情: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Runs the action only for text that parses as an int greater than zero. "0", "-5", "abc"
        /// and null are all skipped, so the target keeps its previous value.
        /// </summary>
        private void TryParsePositive(string text, Action<int> action)
        {
            if (int.TryParse(text, out var v) && v > 0)
            {
                action.Invoke(v);
            }
        }

        void LoadElroLinConfig2()
        {
            // One try covers all loaders, so an exception in one skips every loader after it.
            try
            {
                LoadBaibiConfig();
                LoadDwsConfig();
                LoadCvConfig();
                LoadHkConfig();
                LoadNoReadConfig();
            }
            catch (Exception ex)
            {
                common.LogHelper.Error("LoadElroLinCofing", ex);
            }
        }

        /// <summary>
        /// 不读码相关配置
        /// </summary>
        void LoadNoReadConfig2()
        {
            // Only the exact string "1" checks the box. A missing key reads as "0". Setting
            // Checked raises CheckedChanged.
            if (NorrarelSetting.Instance.Get("elrolin", "noreadImage", "0") == "1")
            {
                cb_noread.Checked = true;
            }
            else
            {
                cb_noread.Checked = false;
            }
        }

        private void SaveElroLinConfig()
        {
            // One try covers all savers. If any earlier save throws, LocalIni is not written, and
            // a null LocalIni is skipped.
            try
            {
                common.LogHelper.WriteLog("开始保存elrolin配置");
                SaveBaibiConfig();
                SaveDwsConfig();
                SaveCvConfig();
                SaveHkConfig();

                Norrarel.Config.Value.LocalIni?.Save();
            }
            catch (Exception ex)
            {
                common.LogHelper.Error("保存Elrolin配置报错", ex);
            }
        }
    }
}
