namespace CommonUserControl
{
    partial class ElroLinConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cb_highweight = new System.Windows.Forms.CheckBox();
            this.cb_ts_mode = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.摆臂相关配置 = new System.Windows.Forms.GroupBox();
            this.cb_tcpMode = new System.Windows.Forms.ComboBox();
            this.txt_dws_lineNo = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_baibi_speed = new System.Windows.Forms.TextBox();
            this.txt_baibi_tcpport = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_baibi_tcp_ip = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cb_no_portdata_cmd = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cb_suppled_code = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txt_min_wait_time = new System.Windows.Forms.TextBox();
            this.cb_no_code_cmd = new System.Windows.Forms.ComboBox();
            this.cb_0106_cmd = new System.Windows.Forms.ComboBox();
            this.cb_cmd_8803 = new System.Windows.Forms.ComboBox();
            this.cb_sync_8803_result = new System.Windows.Forms.CheckBox();
            this.cb_reply_880b = new System.Windows.Forms.CheckBox();
            this.cb_sendwith8885 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_saveimg = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cb_dws_time_mode = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txt_dws_time_port = new System.Windows.Forms.TextBox();
            this.txt_dws_time_ip = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_dws_tcp_iplist = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cb_dws_weightcom = new System.Windows.Forms.ComboBox();
            this.cb_dws_weight_baud = new System.Windows.Forms.ComboBox();
            this.cb_dws_baud = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_dws_com = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dws_tcp_ip = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_dws_tcpport = new System.Windows.Forms.TextBox();
            this.cb_dws_tcpmode = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cb_dws_plcCommunicate = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txt_dws_maxlength = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txt_dws_maxweight = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_cv_tcpport = new System.Windows.Forms.TextBox();
            this.cb_camera_read_code_mode = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cb_pver = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txt_sixreadCodeTime = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txt_deplytime = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txt_noread_savepath = new System.Windows.Forms.TextBox();
            this.cb_noread = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.btn_noread_openfolder = new System.Windows.Forms.Button();
            this.cb_jianrong = new System.Windows.Forms.CheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cb_vol_device_type = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.txt_wait_time = new System.Windows.Forms.TextBox();
            this.txt_diff_time = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.rdbtn00_jishi = new System.Windows.Forms.RadioButton();
            this.rdbtn01_jishi = new System.Windows.Forms.RadioButton();
            this.label39 = new System.Windows.Forms.Label();
            this.btn_enum_device = new System.Windows.Forms.Button();
            this.cb_devices = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btn_loadConfig = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.cb_highweight.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.摆臂相关配置.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_highweight
            // 
            this.cb_highweight.AutoSize = true;
            this.cb_highweight.Checked = true;
            this.cb_highweight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_highweight.Location = new System.Drawing.Point(179, 83);
            this.cb_highweight.Name = "cb_highweight";
            this.cb_highweight.Size = new System.Drawing.Size(157, 20);
            this.cb_highweight.TabIndex = 131;
            this.cb_highweight.Text = "是否启用快速称重模式";
            this.cb_highweight.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(37, 86);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(134, 16);
            this.label24.TabIndex = 130;
            this.label24.Text = "实时下位机时间模式：";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(1243, 624);
            this.tabControl2.TabIndex = 141;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPage1.Controls.Add(this.摆臂相关配置);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1235, 595);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "基本配置";
            // 
            // 摆臂相关配置
            // 
            this.摆臂相关配置.BackColor = System.Drawing.Color.LightSkyBlue;
            this.摆臂相关配置.Controls.Add(this.cb_tcpMode);
            this.摆臂相关配置.Controls.Add(this.txt_dws_lineNo);
            this.摆臂相关配置.Controls.Add(this.label14);
            this.摆臂相关配置.Controls.Add(this.label2);
            this.摆臂相关配置.Controls.Add(this.txt_baibi_speed);
            this.摆臂相关配置.Controls.Add(this.txt_baibi_tcpport);
            this.摆臂相关配置.Controls.Add(this.label3);
            this.摆臂相关配置.Controls.Add(this.txt_baibi_tcp_ip);
            this.摆臂相关配置.Controls.Add(this.label32);
            this.摆臂相关配置.Location = new System.Drawing.Point(3, 6);
            this.摆臂相关配置.Name = "摆臂相关配置";
            this.摆臂相关配置.Size = new System.Drawing.Size(407, 276);
            this.摆臂相关配置.TabIndex = 142;
            this.摆臂相关配置.TabStop = false;
            this.摆臂相关配置.Text = "分拣配置";
            // 
            // cb_tcpMode
            // 
            this.cb_tcpMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tcpMode.FormattingEnabled = true;
            this.cb_tcpMode.Items.AddRange(new object[] {
            "无",
            "服务端",
            "客户端"});
            this.cb_tcpMode.Location = new System.Drawing.Point(192, 29);
            this.cb_tcpMode.Name = "cb_tcpMode";
            this.cb_tcpMode.Size = new System.Drawing.Size(121, 24);
            this.cb_tcpMode.TabIndex = 106;
            // 
            // txt_dws_lineNo
            // 
            this.txt_dws_lineNo.Location = new System.Drawing.Point(192, 63);
            this.txt_dws_lineNo.Name = "txt_dws_lineNo";
            this.txt_dws_lineNo.Size = new System.Drawing.Size(100, 23);
            this.txt_dws_lineNo.TabIndex = 135;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(88, 67);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(82, 16);
            this.label14.TabIndex = 136;
            this.label14.Text = "称重上传线号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(88, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 16);
            this.label2.TabIndex = 134;
            this.label2.Text = "分拣系统TCP端口:";
            // 
            // txt_baibi_speed
            // 
            this.txt_baibi_speed.Location = new System.Drawing.Point(192, 131);
            this.txt_baibi_speed.Name = "txt_baibi_speed";
            this.txt_baibi_speed.Size = new System.Drawing.Size(100, 23);
            this.txt_baibi_speed.TabIndex = 0;
            // 
            // txt_baibi_tcpport
            // 
            this.txt_baibi_tcpport.Location = new System.Drawing.Point(192, 97);
            this.txt_baibi_tcpport.Name = "txt_baibi_tcpport";
            this.txt_baibi_tcpport.Size = new System.Drawing.Size(100, 23);
            this.txt_baibi_tcpport.TabIndex = 133;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(66, 134);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(127, 16);
            this.label3.TabIndex = 129;
            this.label3.Text = "分拣系统消息下发间隔";
            // 
            // txt_baibi_tcp_ip
            // 
            this.txt_baibi_tcp_ip.Location = new System.Drawing.Point(192, 165);
            this.txt_baibi_tcp_ip.Name = "txt_baibi_tcp_ip";
            this.txt_baibi_tcp_ip.Size = new System.Drawing.Size(100, 23);
            this.txt_baibi_tcp_ip.TabIndex = 137;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(5, 168);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(157, 16);
            this.label32.TabIndex = 138;
            this.label32.Text = "TCP下发服务器产品时请输入";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1235, 595);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "称重相关配置";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.LightSkyBlue;
            this.groupBox3.Controls.Add(this.cb_no_portdata_cmd);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.cb_suppled_code);
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.txt_min_wait_time);
            this.groupBox3.Controls.Add(this.cb_no_code_cmd);
            this.groupBox3.Controls.Add(this.cb_0106_cmd);
            this.groupBox3.Controls.Add(this.cb_cmd_8803);
            this.groupBox3.Controls.Add(this.cb_sync_8803_result);
            this.groupBox3.Controls.Add(this.cb_reply_880b);
            this.groupBox3.Controls.Add(this.cb_sendwith8885);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cb_saveimg);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Location = new System.Drawing.Point(868, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(356, 526);
            this.groupBox3.TabIndex = 141;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "分拣模式下无长条码称重配置";
            // 
            // cb_no_portdata_cmd
            // 
            this.cb_no_portdata_cmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_no_portdata_cmd.FormattingEnabled = true;
            this.cb_no_portdata_cmd.Items.AddRange(new object[] {
            "无",
            "扔格口",
            "正常",
            "退回",
            "条码无效"});
            this.cb_no_portdata_cmd.Location = new System.Drawing.Point(181, 440);
            this.cb_no_portdata_cmd.Name = "cb_no_portdata_cmd";
            this.cb_no_portdata_cmd.Size = new System.Drawing.Size(121, 24);
            this.cb_no_portdata_cmd.TabIndex = 137;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(12, 443);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(154, 16);
            this.label35.TabIndex = 136;
            this.label35.Text = "无格滤数据时回复指令：";
            // 
            // cb_suppled_code
            // 
            this.cb_suppled_code.CausesValidation = false;
            this.cb_suppled_code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_suppled_code.FormattingEnabled = true;
            this.cb_suppled_code.Items.AddRange(new object[] {
            "禁用",
            "启用系统生成",
            "启用条码秤支持"});
            this.cb_suppled_code.Location = new System.Drawing.Point(181, 101);
            this.cb_suppled_code.Name = "cb_suppled_code";
            this.cb_suppled_code.Size = new System.Drawing.Size(121, 24);
            this.cb_suppled_code.TabIndex = 73;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(35, 375);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(130, 16);
            this.label33.TabIndex = 84;
            this.label33.Text = "称重最小等待时间：";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(13, 104);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(154, 16);
            this.label34.TabIndex = 72;
            this.label34.Text = "无长条码是否补充条码";
            this.label34.Click += new System.EventHandler(this.label34_Click);
            // 
            // txt_min_wait_time
            // 
            this.txt_min_wait_time.Location = new System.Drawing.Point(181, 371);
            this.txt_min_wait_time.Name = "txt_min_wait_time";
            this.txt_min_wait_time.Size = new System.Drawing.Size(69, 23);
            this.txt_min_wait_time.TabIndex = 85;
            // 
            // cb_no_code_cmd
            // 
            this.cb_no_code_cmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_no_code_cmd.FormattingEnabled = true;
            this.cb_no_code_cmd.Items.AddRange(new object[] {
            "正常",
            "退回",
            "条码无效"});
            this.cb_no_code_cmd.Location = new System.Drawing.Point(181, 404);
            this.cb_no_code_cmd.Name = "cb_no_code_cmd";
            this.cb_no_code_cmd.Size = new System.Drawing.Size(121, 24);
            this.cb_no_code_cmd.TabIndex = 103;
            // 
            // cb_0106_cmd
            // 
            this.cb_0106_cmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_0106_cmd.FormattingEnabled = true;
            this.cb_0106_cmd.Items.AddRange(new object[] {
            "正常",
            "退回",
            "扔格口",
            "扔格口和退回"});
            this.cb_0106_cmd.Location = new System.Drawing.Point(181, 471);
            this.cb_0106_cmd.Name = "cb_0106_cmd";
            this.cb_0106_cmd.Size = new System.Drawing.Size(121, 24);
            this.cb_0106_cmd.TabIndex = 102;
            // 
            // cb_cmd_8803
            // 
            this.cb_cmd_8803.CausesValidation = false;
            this.cb_cmd_8803.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_cmd_8803.FormattingEnabled = true;
            this.cb_cmd_8803.Items.AddRange(new object[] {
            "禁用",
            "正常",
            "退回",
            "格口号+退回",
            "条码无效"});
            this.cb_cmd_8803.Location = new System.Drawing.Point(181, 338);
            this.cb_cmd_8803.Name = "cb_cmd_8803";
            this.cb_cmd_8803.Size = new System.Drawing.Size(121, 24);
            this.cb_cmd_8803.TabIndex = 98;
            // 
            // cb_sync_8803_result
            // 
            this.cb_sync_8803_result.AutoSize = true;
            this.cb_sync_8803_result.Checked = true;
            this.cb_sync_8803_result.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_sync_8803_result.Location = new System.Drawing.Point(15, 315);
            this.cb_sync_8803_result.Name = "cb_sync_8803_result";
            this.cb_sync_8803_result.Size = new System.Drawing.Size(299, 20);
            this.cb_sync_8803_result.TabIndex = 97;
            this.cb_sync_8803_result.Text = "禁用880B和880F后，是否根据8803下发结果判断";
            this.cb_sync_8803_result.UseVisualStyleBackColor = true;
            // 
            // cb_reply_880b
            // 
            this.cb_reply_880b.AutoSize = true;
            this.cb_reply_880b.Checked = true;
            this.cb_reply_880b.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_reply_880b.Location = new System.Drawing.Point(15, 288);
            this.cb_reply_880b.Name = "cb_reply_880b";
            this.cb_reply_880b.Size = new System.Drawing.Size(330, 20);
            this.cb_reply_880b.TabIndex = 94;
            this.cb_reply_880b.Text = "是否禁用880B和880F上传和分拣，由8803进行分拣控制";
            this.cb_reply_880b.UseVisualStyleBackColor = true;
            // 
            // cb_sendwith8885
            // 
            this.cb_sendwith8885.AutoSize = true;
            this.cb_sendwith8885.Location = new System.Drawing.Point(15, 335);
            this.cb_sendwith8885.Name = "cb_sendwith8885";
            this.cb_sendwith8885.Size = new System.Drawing.Size(164, 20);
            this.cb_sendwith8885.TabIndex = 105;
            this.cb_sendwith8885.Text = "8885和8803一起下发？";
            this.cb_sendwith8885.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 475);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 16);
            this.label1.TabIndex = 101;
            this.label1.Text = "关联0106回复：";
            // 
            // cb_saveimg
            // 
            this.cb_saveimg.AutoSize = true;
            this.cb_saveimg.Location = new System.Drawing.Point(15, 362);
            this.cb_saveimg.Name = "cb_saveimg";
            this.cb_saveimg.Size = new System.Drawing.Size(149, 20);
            this.cb_saveimg.TabIndex = 104;
            this.cb_saveimg.Text = "保存下标后的图片？";
            this.cb_saveimg.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(61, 408);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(104, 16);
            this.label23.TabIndex = 100;
            this.label23.Text = "无条码时回复：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(73, 342);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(92, 16);
            this.label22.TabIndex = 96;
            this.label22.Text = "8803指令回复：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(134, 21);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(215, 48);
            this.label21.TabIndex = 93;
            this.label21.Text = "如果称重模块是进行重量检查并根据重量检查结果进行分拣操\r\n作，则保持880B模式指令下的各个回复配置均为禁用即可";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.LightSkyBlue;
            this.groupBox2.Controls.Add(this.cb_dws_time_mode);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.txt_dws_time_port);
            this.groupBox2.Controls.Add(this.txt_dws_time_ip);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Location = new System.Drawing.Point(459, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(391, 208);
            this.groupBox2.TabIndex = 140;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "获取下位机时间配置";
            // 
            // cb_dws_time_mode
            // 
            this.cb_dws_time_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dws_time_mode.FormattingEnabled = true;
            this.cb_dws_time_mode.Items.AddRange(new object[] {
            "主机时间",
            "下位机TCP协议时间",
            "下位机HTTP协议时间",
            "西门子PLC时间"});
            this.cb_dws_time_mode.Location = new System.Drawing.Point(177, 28);
            this.cb_dws_time_mode.Name = "cb_dws_time_mode";
            this.cb_dws_time_mode.Size = new System.Drawing.Size(121, 24);
            this.cb_dws_time_mode.TabIndex = 109;
            this.cb_dws_time_mode.SelectedIndexChanged += new System.EventHandler(this.cb_dws_time_mode_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(33, 34);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(126, 16);
            this.label16.TabIndex = 108;
            this.label16.Text = "获取下位机时间方式：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 70);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(154, 16);
            this.label17.TabIndex = 114;
            this.label17.Text = "下位机TCP时间获取端口:";
            // 
            // txt_dws_time_port
            // 
            this.txt_dws_time_port.Location = new System.Drawing.Point(177, 66);
            this.txt_dws_time_port.Name = "txt_dws_time_port";
            this.txt_dws_time_port.Size = new System.Drawing.Size(100, 23);
            this.txt_dws_time_port.TabIndex = 115;
            // 
            // txt_dws_time_ip
            // 
            this.txt_dws_time_ip.Location = new System.Drawing.Point(177, 103);
            this.txt_dws_time_ip.Name = "txt_dws_time_ip";
            this.txt_dws_time_ip.Size = new System.Drawing.Size(100, 23);
            this.txt_dws_time_ip.TabIndex = 117;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(43, 106);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(118, 16);
            this.label18.TabIndex = 116;
            this.label18.Text = "下位机TCP时间IP:";
            // 
            // btn_loadConfig
            // 
            this.btn_loadConfig.Location = new System.Drawing.Point(318, 432);
            this.btn_loadConfig.Name = "btn_loadConfig";
            this.btn_loadConfig.Size = new System.Drawing.Size(120, 30);
            this.btn_loadConfig.TabIndex = 140;
            this.btn_loadConfig.Text = "导入原配置";
            this.btn_loadConfig.Click += new System.EventHandler(this.OnLoadConfigClick);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.groupBox1.Controls.Add(this.btn_loadConfig);
            this.groupBox1.Controls.Add(this.cb_dws_tcp_iplist);
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.cb_dws_weightcom);
            this.groupBox1.Controls.Add(this.cb_dws_weight_baud);
            this.groupBox1.Controls.Add(this.cb_dws_baud);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cb_dws_com);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.dws_tcp_ip);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txt_dws_tcpport);
            this.groupBox1.Controls.Add(this.cb_dws_tcpmode);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cb_dws_plcCommunicate);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cb_highweight);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Location = new System.Drawing.Point(6, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(447, 493);
            this.groupBox1.TabIndex = 139;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "称重模块配置";
            // 
            // cb_dws_tcp_iplist
            // 
            this.cb_dws_tcp_iplist.FormattingEnabled = true;
            this.cb_dws_tcp_iplist.Location = new System.Drawing.Point(192, 172);
            this.cb_dws_tcp_iplist.Name = "cb_dws_tcp_iplist";
            this.cb_dws_tcp_iplist.Size = new System.Drawing.Size(161, 24);
            this.cb_dws_tcp_iplist.TabIndex = 145;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(85, 177);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(104, 16);
            this.label40.TabIndex = 144;
            this.label40.Text = "选择作为服务器";
            // 
            // cb_dws_weightcom
            // 
            this.cb_dws_weightcom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dws_weightcom.FormattingEnabled = true;
            this.cb_dws_weightcom.Items.AddRange(new object[] {
            "无",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cb_dws_weightcom.Location = new System.Drawing.Point(180, 53);
            this.cb_dws_weightcom.Name = "cb_dws_weightcom";
            this.cb_dws_weightcom.Size = new System.Drawing.Size(121, 24);
            this.cb_dws_weightcom.TabIndex = 107;
            this.cb_dws_weightcom.SelectedIndexChanged += new System.EventHandler(this.cb_dws_weightcom_SelectedIndexChanged);
            // 
            // cb_dws_weight_baud
            // 
            this.cb_dws_weight_baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dws_weight_baud.FormattingEnabled = true;
            this.cb_dws_weight_baud.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "115200"});
            this.cb_dws_weight_baud.Location = new System.Drawing.Point(180, 17);
            this.cb_dws_weight_baud.Name = "cb_dws_weight_baud";
            this.cb_dws_weight_baud.Size = new System.Drawing.Size(121, 24);
            this.cb_dws_weight_baud.TabIndex = 106;
            // 
            // cb_dws_baud
            // 
            this.cb_dws_baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dws_baud.FormattingEnabled = true;
            this.cb_dws_baud.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "115200"});
            this.cb_dws_baud.Location = new System.Drawing.Point(180, 362);
            this.cb_dws_baud.Name = "cb_dws_baud";
            this.cb_dws_baud.Size = new System.Drawing.Size(121, 24);
            this.cb_dws_baud.TabIndex = 98;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(142, 16);
            this.label4.TabIndex = 69;
            this.label4.Text = "重量设备波特率配置：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(52, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 16);
            this.label5.TabIndex = 70;
            this.label5.Text = "重量设备串口配置：";
            // 
            // cb_dws_com
            // 
            this.cb_dws_com.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dws_com.FormattingEnabled = true;
            this.cb_dws_com.Items.AddRange(new object[] {
            "无",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cb_dws_com.Location = new System.Drawing.Point(180, 398);
            this.cb_dws_com.Name = "cb_dws_com";
            this.cb_dws_com.Size = new System.Drawing.Size(121, 24);
            this.cb_dws_com.TabIndex = 99;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(80, 368);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 16);
            this.label8.TabIndex = 92;
            this.label8.Text = "REV1波特率：";
            // 
            // dws_tcp_ip
            // 
            this.dws_tcp_ip.Location = new System.Drawing.Point(180, 264);
            this.dws_tcp_ip.Name = "dws_tcp_ip";
            this.dws_tcp_ip.Size = new System.Drawing.Size(161, 23);
            this.dws_tcp_ip.TabIndex = 110;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(92, 403);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(82, 16);
            this.label9.TabIndex = 93;
            this.label9.Text = "REV1串口：";
            // 
            // txt_dws_tcpport
            // 
            this.txt_dws_tcpport.Location = new System.Drawing.Point(180, 223);
            this.txt_dws_tcpport.Name = "txt_dws_tcpport";
            this.txt_dws_tcpport.Size = new System.Drawing.Size(161, 23);
            this.txt_dws_tcpport.TabIndex = 109;
            // 
            // cb_dws_tcpmode
            // 
            this.cb_dws_tcpmode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dws_tcpmode.FormattingEnabled = true;
            this.cb_dws_tcpmode.Items.AddRange(new object[] {
            "服务端",
            "客户端"});
            this.cb_dws_tcpmode.Location = new System.Drawing.Point(180, 129);
            this.cb_dws_tcpmode.Name = "cb_dws_tcpmode";
            this.cb_dws_tcpmode.Size = new System.Drawing.Size(121, 24);
            this.cb_dws_tcpmode.TabIndex = 108;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(92, 133);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 16);
            this.label10.TabIndex = 74;
            this.label10.Text = "称重连接方式";
            // 
            // cb_dws_plcCommunicate
            // 
            this.cb_dws_plcCommunicate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dws_plcCommunicate.FormattingEnabled = true;
            this.cb_dws_plcCommunicate.Items.AddRange(new object[] {
            "TCP通讯 ",
            "异步通讯"});
            this.cb_dws_plcCommunicate.Location = new System.Drawing.Point(180, 434);
            this.cb_dws_plcCommunicate.Name = "cb_dws_plcCommunicate";
            this.cb_dws_plcCommunicate.Size = new System.Drawing.Size(121, 24);
            this.cb_dws_plcCommunicate.TabIndex = 111;
            this.cb_dws_plcCommunicate.SelectedIndexChanged += new System.EventHandler(this.cb_dws_plcCommunicate_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(76, 438);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(98, 16);
            this.label7.TabIndex = 70;
            this.label7.Text = "与PLC通讯方式";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(21, 72);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(110, 16);
            this.label15.TabIndex = 78;
            this.label15.Text = "一包货物最大长度";
            // 
            // txt_dws_maxlength
            // 
            this.txt_dws_maxlength.Location = new System.Drawing.Point(180, 68);
            this.txt_dws_maxlength.Name = "txt_dws_maxlength";
            this.txt_dws_maxlength.Size = new System.Drawing.Size(100, 23);
            this.txt_dws_maxlength.TabIndex = 81;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(292, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(22, 16);
            this.label11.TabIndex = 83;
            this.label11.Text = "CM";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(19, 39);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 16);
            this.label13.TabIndex = 80;
            this.label13.Text = "一包货物最大重量";
            // 
            // txt_dws_maxweight
            // 
            this.txt_dws_maxweight.Location = new System.Drawing.Point(180, 35);
            this.txt_dws_maxweight.Name = "txt_dws_maxweight";
            this.txt_dws_maxweight.Size = new System.Drawing.Size(100, 23);
            this.txt_dws_maxweight.TabIndex = 79;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(292, 39);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(22, 16);
            this.label12.TabIndex = 82;
            this.label12.Text = "KG";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(21, 24);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(56, 16);
            this.label27.TabIndex = 0;
            this.label27.Text = "主相机";
            // 
            // cb_devices
            // 
            this.cb_devices.Location = new System.Drawing.Point(120, 20);
            this.cb_devices.Name = "cb_devices";
            this.cb_devices.Size = new System.Drawing.Size(300, 24);
            this.cb_devices.TabIndex = 1;
            this.cb_devices.FormattingEnabled = true;
            // 
            // btn_enum_device
            // 
            this.btn_enum_device.Location = new System.Drawing.Point(440, 19);
            this.btn_enum_device.Name = "btn_enum_device";
            this.btn_enum_device.Size = new System.Drawing.Size(90, 27);
            this.btn_enum_device.TabIndex = 2;
            this.btn_enum_device.Text = "刷新相机";
            this.btn_enum_device.Click += new System.EventHandler(this.OnRefreshDevicesClick);
            // 
            // cb_ts_mode
            // 
            this.cb_ts_mode.AutoSize = true;
            this.cb_ts_mode.Location = new System.Drawing.Point(120, 56);
            this.cb_ts_mode.Name = "cb_ts_mode";
            this.cb_ts_mode.Size = new System.Drawing.Size(90, 20);
            this.cb_ts_mode.TabIndex = 3;
            this.cb_ts_mode.Text = "提速模式";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "CV端口";
            // 
            // txt_cv_tcpport
            // 
            this.txt_cv_tcpport.Location = new System.Drawing.Point(180, 20);
            this.txt_cv_tcpport.Name = "txt_cv_tcpport";
            this.txt_cv_tcpport.Size = new System.Drawing.Size(100, 23);
            this.txt_cv_tcpport.TabIndex = 1;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(21, 57);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(98, 16);
            this.label28.TabIndex = 2;
            this.label28.Text = "六面扫读码时间";
            // 
            // txt_sixreadCodeTime
            // 
            this.txt_sixreadCodeTime.Location = new System.Drawing.Point(180, 53);
            this.txt_sixreadCodeTime.Name = "txt_sixreadCodeTime";
            this.txt_sixreadCodeTime.Size = new System.Drawing.Size(100, 23);
            this.txt_sixreadCodeTime.TabIndex = 3;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(21, 105);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(98, 16);
            this.label20.TabIndex = 84;
            this.label20.Text = "格口发送延时";
            // 
            // txt_deplytime
            // 
            this.txt_deplytime.Location = new System.Drawing.Point(180, 101);
            this.txt_deplytime.Name = "txt_deplytime";
            this.txt_deplytime.Size = new System.Drawing.Size(100, 23);
            this.txt_deplytime.TabIndex = 85;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(292, 105);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 16);
            this.label19.TabIndex = 86;
            this.label19.Text = "ms";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(21, 138);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(56, 16);
            this.label38.TabIndex = 87;
            this.label38.Text = "等待时间";
            // 
            // txt_wait_time
            // 
            this.txt_wait_time.Location = new System.Drawing.Point(180, 134);
            this.txt_wait_time.Name = "txt_wait_time";
            this.txt_wait_time.Size = new System.Drawing.Size(100, 23);
            this.txt_wait_time.TabIndex = 88;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(292, 138);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(24, 16);
            this.label25.TabIndex = 89;
            this.label25.Text = "ms";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(21, 171);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(56, 16);
            this.label26.TabIndex = 90;
            this.label26.Text = "时间差";
            // 
            // txt_diff_time
            // 
            this.txt_diff_time.Location = new System.Drawing.Point(180, 167);
            this.txt_diff_time.Name = "txt_diff_time";
            this.txt_diff_time.Size = new System.Drawing.Size(100, 23);
            this.txt_diff_time.TabIndex = 91;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(21, 204);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(70, 16);
            this.label31.TabIndex = 92;
            this.label31.Text = "协议版本";
            // 
            // cb_pver
            // 
            this.cb_pver.Location = new System.Drawing.Point(180, 200);
            this.cb_pver.Name = "cb_pver";
            this.cb_pver.Size = new System.Drawing.Size(150, 24);
            this.cb_pver.TabIndex = 93;
            this.cb_pver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_pver.FormattingEnabled = true;
            this.cb_pver.Items.AddRange(new object[] {
            "standard",
            "4.1.3"});
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(21, 237);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(84, 16);
            this.label37.TabIndex = 94;
            this.label37.Text = "体积相机类型";
            // 
            // cb_vol_device_type
            // 
            this.cb_vol_device_type.Location = new System.Drawing.Point(180, 233);
            this.cb_vol_device_type.Name = "cb_vol_device_type";
            this.cb_vol_device_type.Size = new System.Drawing.Size(150, 24);
            this.cb_vol_device_type.TabIndex = 95;
            this.cb_vol_device_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_vol_device_type.FormattingEnabled = true;
            this.cb_vol_device_type.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(21, 270);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(84, 16);
            this.label36.TabIndex = 96;
            this.label36.Text = "相机读码模式";
            // 
            // cb_camera_read_code_mode
            // 
            this.cb_camera_read_code_mode.Location = new System.Drawing.Point(180, 266);
            this.cb_camera_read_code_mode.Name = "cb_camera_read_code_mode";
            this.cb_camera_read_code_mode.Size = new System.Drawing.Size(150, 24);
            this.cb_camera_read_code_mode.TabIndex = 97;
            this.cb_camera_read_code_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_camera_read_code_mode.FormattingEnabled = true;
            this.cb_camera_read_code_mode.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(21, 303);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(56, 16);
            this.label39.TabIndex = 98;
            this.label39.Text = "计时方式";
            // 
            // rdbtn00_jishi
            // 
            this.rdbtn00_jishi.AutoSize = true;
            this.rdbtn00_jishi.Location = new System.Drawing.Point(180, 301);
            this.rdbtn00_jishi.Name = "rdbtn00_jishi";
            this.rdbtn00_jishi.Size = new System.Drawing.Size(50, 20);
            this.rdbtn00_jishi.TabIndex = 99;
            this.rdbtn00_jishi.Text = "00";
            this.rdbtn00_jishi.Tag = "00";
            this.rdbtn00_jishi.CheckedChanged += new System.EventHandler(this.OnJishiTypeChanged);
            // 
            // rdbtn01_jishi
            // 
            this.rdbtn01_jishi.AutoSize = true;
            this.rdbtn01_jishi.Location = new System.Drawing.Point(250, 301);
            this.rdbtn01_jishi.Name = "rdbtn01_jishi";
            this.rdbtn01_jishi.Size = new System.Drawing.Size(50, 20);
            this.rdbtn01_jishi.TabIndex = 100;
            this.rdbtn01_jishi.Text = "01";
            this.rdbtn01_jishi.Tag = "01";
            this.rdbtn01_jishi.CheckedChanged += new System.EventHandler(this.OnJishiTypeChanged);
            // 
            // cb_jianrong
            // 
            this.cb_jianrong.AutoSize = true;
            this.cb_jianrong.Location = new System.Drawing.Point(180, 334);
            this.cb_jianrong.Name = "cb_jianrong";
            this.cb_jianrong.Size = new System.Drawing.Size(90, 20);
            this.cb_jianrong.TabIndex = 101;
            this.cb_jianrong.Text = "兼容模式";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(21, 369);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(98, 16);
            this.label41.TabIndex = 102;
            this.label41.Text = "不读码图片路径";
            // 
            // txt_noread_savepath
            // 
            this.txt_noread_savepath.Location = new System.Drawing.Point(180, 365);
            this.txt_noread_savepath.Name = "txt_noread_savepath";
            this.txt_noread_savepath.Size = new System.Drawing.Size(300, 23);
            this.txt_noread_savepath.TabIndex = 103;
            // 
            // btn_noread_openfolder
            // 
            this.btn_noread_openfolder.Location = new System.Drawing.Point(490, 363);
            this.btn_noread_openfolder.Name = "btn_noread_openfolder";
            this.btn_noread_openfolder.Size = new System.Drawing.Size(70, 27);
            this.btn_noread_openfolder.TabIndex = 104;
            this.btn_noread_openfolder.Text = "浏览";
            this.btn_noread_openfolder.Click += new System.EventHandler(this.OnBrowseNoreadPathClick);
            // 
            // cb_noread
            // 
            this.cb_noread.AutoSize = true;
            this.cb_noread.Location = new System.Drawing.Point(180, 400);
            this.cb_noread.Name = "cb_noread";
            this.cb_noread.Size = new System.Drawing.Size(118, 20);
            this.cb_noread.TabIndex = 105;
            this.cb_noread.Text = "保存不读码图片";
            this.cb_noread.CheckedChanged += new System.EventHandler(this.OnNoreadSaveChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.cb_devices);
            this.tabPage3.Controls.Add(this.btn_enum_device);
            this.tabPage3.Controls.Add(this.cb_ts_mode);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1235, 595);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "海康相机配置";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPage4.Controls.Add(this.label28);
            this.tabPage4.Controls.Add(this.txt_sixreadCodeTime);
            this.tabPage4.Controls.Add(this.txt_cv_tcpport);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1235, 595);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "扫码相机配置";
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPage6.Controls.Add(this.cb_camera_read_code_mode);
            this.tabPage6.Controls.Add(this.label31);
            this.tabPage6.Controls.Add(this.cb_pver);
            this.tabPage6.Controls.Add(this.label20);
            this.tabPage6.Controls.Add(this.txt_deplytime);
            this.tabPage6.Controls.Add(this.label19);
            this.tabPage6.Controls.Add(this.txt_noread_savepath);
            this.tabPage6.Controls.Add(this.cb_noread);
            this.tabPage6.Controls.Add(this.label41);
            this.tabPage6.Controls.Add(this.btn_noread_openfolder);
            this.tabPage6.Controls.Add(this.cb_jianrong);
            this.tabPage6.Controls.Add(this.label38);
            this.tabPage6.Controls.Add(this.txt_wait_time);
            this.tabPage6.Controls.Add(this.txt_diff_time);
            this.tabPage6.Controls.Add(this.label26);
            this.tabPage6.Controls.Add(this.label25);
            this.tabPage6.Controls.Add(this.rdbtn00_jishi);
            this.tabPage6.Controls.Add(this.rdbtn01_jishi);
            this.tabPage6.Controls.Add(this.label39);
            this.tabPage6.Controls.Add(this.label36);
            this.tabPage6.Controls.Add(this.cb_vol_device_type);
            this.tabPage6.Controls.Add(this.label13);
            this.tabPage6.Controls.Add(this.label37);
            this.tabPage6.Controls.Add(this.txt_dws_maxweight);
            this.tabPage6.Controls.Add(this.label12);
            this.tabPage6.Controls.Add(this.txt_dws_maxlength);
            this.tabPage6.Controls.Add(this.label15);
            this.tabPage6.Controls.Add(this.label11);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(1235, 595);
            this.tabPage6.TabIndex = 6;
            this.tabPage6.Text = "派件模式相关配置";
            // 
            // ElroLinConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabControl2);
            this.Name = "ElroLinConfig";
            this.Size = new System.Drawing.Size(1243, 624);
            this.cb_highweight.ResumeLayout(false);
            this.cb_highweight.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.摆臂相关配置.ResumeLayout(false);
            this.摆臂相关配置.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.CheckBox cb_highweight;
        private System.Windows.Forms.CheckBox cb_ts_mode;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox 摆臂相关配置;
        private System.Windows.Forms.CheckBox cb_sync_8803_result;
        private System.Windows.Forms.TextBox txt_baibi_tcp_ip;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox cb_saveimg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_tcpMode;
        private System.Windows.Forms.TextBox txt_dws_lineNo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_baibi_speed;
        private System.Windows.Forms.TextBox txt_baibi_tcpport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cb_no_portdata_cmd;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox cb_suppled_code;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txt_min_wait_time;
        private System.Windows.Forms.ComboBox cb_no_code_cmd;
        private System.Windows.Forms.ComboBox cb_0106_cmd;
        private System.Windows.Forms.ComboBox cb_cmd_8803;
        private System.Windows.Forms.CheckBox cb_reply_880b;
        private System.Windows.Forms.CheckBox cb_sendwith8885;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cb_dws_time_mode;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txt_dws_time_port;
        private System.Windows.Forms.TextBox txt_dws_time_ip;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cb_dws_weightcom;
        private System.Windows.Forms.ComboBox cb_dws_weight_baud;
        private System.Windows.Forms.ComboBox cb_dws_baud;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cb_dws_com;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox dws_tcp_ip;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txt_dws_tcpport;
        private System.Windows.Forms.ComboBox cb_dws_tcpmode;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cb_dws_plcCommunicate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txt_dws_maxlength;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txt_dws_maxweight;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox txt_cv_tcpport;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.CheckBox cb_jianrong;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cb_vol_device_type;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cb_camera_read_code_mode;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btn_loadConfig;
        private System.Windows.Forms.ComboBox cb_dws_tcp_iplist;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txt_noread_savepath;
        private System.Windows.Forms.CheckBox cb_noread;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Button btn_noread_openfolder;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txt_wait_time;
        private System.Windows.Forms.TextBox txt_diff_time;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.RadioButton rdbtn00_jishi;
        private System.Windows.Forms.RadioButton rdbtn01_jishi;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cb_pver;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txt_deplytime;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btn_enum_device;
        private System.Windows.Forms.ComboBox cb_devices;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txt_sixreadCodeTime;
        private System.Windows.Forms.Label label28;
    }
}
