namespace ScanForOutbound_GetOff
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbx_scanArea = new System.Windows.Forms.TextBox();
            this.label_scanReturnError = new System.Windows.Forms.Label();
            this.tbx_carSignNum = new System.Windows.Forms.TextBox();
            this.checkBox_CarcodeLocked = new System.Windows.Forms.CheckBox();
            this.label_numberInCar = new System.Windows.Forms.Label();
            this.label_PackageNumInCar = new System.Windows.Forms.Label();
            this.label_WholeWeight = new System.Windows.Forms.Label();
            this.tbx_nextWebPoint = new System.Windows.Forms.TextBox();
            this.NextWebPointName = new System.Windows.Forms.Label();
            this.checkBox_nextWebPointLock = new System.Windows.Forms.CheckBox();
            this.checkBox_AutoGetNextOrgCode = new System.Windows.Forms.CheckBox();
            this.cbx_recvType = new System.Windows.Forms.ComboBox();
            this.checkBox_recvTypeLock = new System.Windows.Forms.CheckBox();
            this.tbx_packetCode = new System.Windows.Forms.TextBox();
            this.textGetWeight = new System.Windows.Forms.TextBox();
            this.textPutinWeight = new System.Windows.Forms.TextBox();
            this.textVolumnWeight = new System.Windows.Forms.TextBox();
            this.textLength = new System.Windows.Forms.TextBox();
            this.textWidth = new System.Windows.Forms.TextBox();
            this.textHeight = new System.Windows.Forms.TextBox();
            this.button_Save = new System.Windows.Forms.Button();
            this.ckBoxNeedWeight = new System.Windows.Forms.CheckBox();
            this.ckOverWeightPromot = new System.Windows.Forms.CheckBox();
            this.cbx_IsNeedVoiceLayer = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.panel24 = new System.Windows.Forms.Panel();
            this.label51 = new System.Windows.Forms.Label();
            this.label_notArrivingCount = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label_notSentCount = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.RankInfoPanel = new System.Windows.Forms.Panel();
            this.CameraPicture = new System.Windows.Forms.PictureBox();
            this.tslb = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel24.SuspendLayout();
            this.RankInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CameraPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // tbx_scanArea
            // 
            this.tbx_scanArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.tbx_scanArea.Location = new System.Drawing.Point(12, 12);
            this.tbx_scanArea.Name = "tbx_scanArea";
            this.tbx_scanArea.Size = new System.Drawing.Size(360, 32);
            this.tbx_scanArea.TabIndex = 0;
            this.tslb.SetToolTip(this.tbx_scanArea, "扫描条码");
            this.tbx_scanArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_scanArea_KeyPress);
            // 
            // label_scanReturnError
            // 
            this.label_scanReturnError.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label_scanReturnError.ForeColor = System.Drawing.Color.Red;
            this.label_scanReturnError.Location = new System.Drawing.Point(384, 12);
            this.label_scanReturnError.Name = "label_scanReturnError";
            this.label_scanReturnError.Size = new System.Drawing.Size(600, 32);
            this.label_scanReturnError.MouseLeave += new System.EventHandler(this.label_scanReturnError_MouseLeave);
            this.label_scanReturnError.MouseHover += new System.EventHandler(this.label_scanReturnError_MouseHover);
            // 
            // tbx_carSignNum
            // 
            this.tbx_carSignNum.Location = new System.Drawing.Point(12, 56);
            this.tbx_carSignNum.Name = "tbx_carSignNum";
            this.tbx_carSignNum.Size = new System.Drawing.Size(200, 23);
            this.tslb.SetToolTip(this.tbx_carSignNum, "车签号");
            // 
            // checkBox_CarcodeLocked
            // 
            this.checkBox_CarcodeLocked.Location = new System.Drawing.Point(220, 56);
            this.checkBox_CarcodeLocked.Name = "checkBox_CarcodeLocked";
            this.checkBox_CarcodeLocked.Size = new System.Drawing.Size(100, 23);
            this.checkBox_CarcodeLocked.Text = "锁定车签";
            // 
            // label_numberInCar
            // 
            this.label_numberInCar.Location = new System.Drawing.Point(330, 59);
            this.label_numberInCar.Name = "label_numberInCar";
            this.label_numberInCar.Size = new System.Drawing.Size(80, 20);
            this.label_numberInCar.Text = "0";
            this.tslb.SetToolTip(this.label_numberInCar, "车签件数");
            // 
            // label_PackageNumInCar
            // 
            this.label_PackageNumInCar.Location = new System.Drawing.Point(420, 59);
            this.label_PackageNumInCar.Name = "label_PackageNumInCar";
            this.label_PackageNumInCar.Size = new System.Drawing.Size(80, 20);
            this.label_PackageNumInCar.Text = "0";
            this.tslb.SetToolTip(this.label_PackageNumInCar, "已下车件数");
            // 
            // label_WholeWeight
            // 
            this.label_WholeWeight.Location = new System.Drawing.Point(510, 59);
            this.label_WholeWeight.Name = "label_WholeWeight";
            this.label_WholeWeight.Size = new System.Drawing.Size(80, 20);
            this.label_WholeWeight.Text = "0";
            this.tslb.SetToolTip(this.label_WholeWeight, "总重量");
            // 
            // tbx_nextWebPoint
            // 
            this.tbx_nextWebPoint.Location = new System.Drawing.Point(12, 88);
            this.tbx_nextWebPoint.Name = "tbx_nextWebPoint";
            this.tbx_nextWebPoint.Size = new System.Drawing.Size(120, 23);
            this.tslb.SetToolTip(this.tbx_nextWebPoint, "下一站");
            // 
            // NextWebPointName
            // 
            this.NextWebPointName.Location = new System.Drawing.Point(140, 91);
            this.NextWebPointName.Name = "NextWebPointName";
            this.NextWebPointName.Size = new System.Drawing.Size(140, 20);
            // 
            // checkBox_nextWebPointLock
            // 
            this.checkBox_nextWebPointLock.Location = new System.Drawing.Point(290, 88);
            this.checkBox_nextWebPointLock.Name = "checkBox_nextWebPointLock";
            this.checkBox_nextWebPointLock.Size = new System.Drawing.Size(100, 23);
            this.checkBox_nextWebPointLock.Text = "锁定下一站";
            this.checkBox_nextWebPointLock.Click += new System.EventHandler(this.checkBox_nextWebPointLock_Click);
            // 
            // checkBox_AutoGetNextOrgCode
            // 
            this.checkBox_AutoGetNextOrgCode.Location = new System.Drawing.Point(400, 88);
            this.checkBox_AutoGetNextOrgCode.Name = "checkBox_AutoGetNextOrgCode";
            this.checkBox_AutoGetNextOrgCode.Size = new System.Drawing.Size(130, 23);
            this.checkBox_AutoGetNextOrgCode.Text = "自动获取下一站";
            this.checkBox_AutoGetNextOrgCode.Checked = true;
            // 
            // cbx_recvType
            // 
            this.cbx_recvType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_recvType.Location = new System.Drawing.Point(540, 88);
            this.cbx_recvType.Name = "cbx_recvType";
            this.cbx_recvType.Size = new System.Drawing.Size(120, 23);
            this.tslb.SetToolTip(this.cbx_recvType, "收发类型");
            // 
            // checkBox_recvTypeLock
            // 
            this.checkBox_recvTypeLock.Location = new System.Drawing.Point(670, 88);
            this.checkBox_recvTypeLock.Name = "checkBox_recvTypeLock";
            this.checkBox_recvTypeLock.Size = new System.Drawing.Size(120, 23);
            this.checkBox_recvTypeLock.Text = "锁定收发类型";
            this.checkBox_recvTypeLock.CheckedChanged += new System.EventHandler(this.checkBox_recvTypeLock_CheckedChanged);
            // 
            // tbx_packetCode
            // 
            this.tbx_packetCode.Location = new System.Drawing.Point(12, 120);
            this.tbx_packetCode.Name = "tbx_packetCode";
            this.tbx_packetCode.ReadOnly = true;
            this.tbx_packetCode.Size = new System.Drawing.Size(160, 23);
            this.tslb.SetToolTip(this.tbx_packetCode, "单号");
            // 
            // textGetWeight
            // 
            this.textGetWeight.Location = new System.Drawing.Point(180, 120);
            this.textGetWeight.Name = "textGetWeight";
            this.textGetWeight.Size = new System.Drawing.Size(70, 23);
            this.tslb.SetToolTip(this.textGetWeight, "称入重量");
            this.textGetWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberTextBox_KeyPress);
            this.textGetWeight.Leave += new System.EventHandler(this.NumberTextBox_Leave);
            // 
            // textPutinWeight
            // 
            this.textPutinWeight.Location = new System.Drawing.Point(256, 120);
            this.textPutinWeight.Name = "textPutinWeight";
            this.textPutinWeight.Size = new System.Drawing.Size(70, 23);
            this.tslb.SetToolTip(this.textPutinWeight, "输入重量");
            this.textPutinWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberTextBox_KeyPress);
            this.textPutinWeight.Leave += new System.EventHandler(this.NumberTextBox_Leave);
            // 
            // textVolumnWeight
            // 
            this.textVolumnWeight.Location = new System.Drawing.Point(332, 120);
            this.textVolumnWeight.Name = "textVolumnWeight";
            this.textVolumnWeight.Size = new System.Drawing.Size(70, 23);
            this.tslb.SetToolTip(this.textVolumnWeight, "体积重量");
            this.textVolumnWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberTextBox_KeyPress);
            this.textVolumnWeight.Leave += new System.EventHandler(this.NumberTextBox_Leave);
            // 
            // textLength
            // 
            this.textLength.Location = new System.Drawing.Point(408, 120);
            this.textLength.Name = "textLength";
            this.textLength.Size = new System.Drawing.Size(60, 23);
            this.tslb.SetToolTip(this.textLength, "长");
            this.textLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntegerTextBox_KeyPress);
            this.textLength.Leave += new System.EventHandler(this.NumberTextBox_Leave);
            // 
            // textWidth
            // 
            this.textWidth.Location = new System.Drawing.Point(474, 120);
            this.textWidth.Name = "textWidth";
            this.textWidth.Size = new System.Drawing.Size(60, 23);
            this.tslb.SetToolTip(this.textWidth, "宽");
            this.textWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntegerTextBox_KeyPress);
            this.textWidth.Leave += new System.EventHandler(this.NumberTextBox_Leave);
            // 
            // textHeight
            // 
            this.textHeight.Location = new System.Drawing.Point(540, 120);
            this.textHeight.Name = "textHeight";
            this.textHeight.Size = new System.Drawing.Size(60, 23);
            this.tslb.SetToolTip(this.textHeight, "高");
            this.textHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IntegerTextBox_KeyPress);
            this.textHeight.Leave += new System.EventHandler(this.NumberTextBox_Leave);
            // 
            // button_Save
            // 
            this.button_Save.Enabled = false;
            this.button_Save.Location = new System.Drawing.Point(610, 119);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(80, 25);
            this.button_Save.Text = "保存";
            // 
            // ckBoxNeedWeight
            // 
            this.ckBoxNeedWeight.Location = new System.Drawing.Point(12, 150);
            this.ckBoxNeedWeight.Name = "ckBoxNeedWeight";
            this.ckBoxNeedWeight.Size = new System.Drawing.Size(100, 23);
            this.ckBoxNeedWeight.Text = "需要称重";
            // 
            // ckOverWeightPromot
            // 
            this.ckOverWeightPromot.Location = new System.Drawing.Point(120, 150);
            this.ckOverWeightPromot.Name = "ckOverWeightPromot";
            this.ckOverWeightPromot.Size = new System.Drawing.Size(100, 23);
            this.ckOverWeightPromot.Text = "超重提示";
            // 
            // cbx_IsNeedVoiceLayer
            // 
            this.cbx_IsNeedVoiceLayer.Location = new System.Drawing.Point(230, 150);
            this.cbx_IsNeedVoiceLayer.Name = "cbx_IsNeedVoiceLayer";
            this.cbx_IsNeedVoiceLayer.Size = new System.Drawing.Size(100, 23);
            this.cbx_IsNeedVoiceLayer.Text = "分层语音";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Location = new System.Drawing.Point(12, 180);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(720, 440);
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "下车";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridView2);
            this.tabPage2.Controls.Add(this.panel24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "待下车";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.label51);
            this.panel24.Controls.Add(this.label_notArrivingCount);
            this.panel24.Controls.Add(this.label53);
            this.panel24.Controls.Add(this.label_notSentCount);
            this.panel24.Controls.Add(this.label55);
            this.panel24.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(712, 30);
            this.panel24.Visible = false;
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(6, 6);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(60, 20);
            this.label51.Text = "未到件：";
            // 
            // label_notArrivingCount
            // 
            this.label_notArrivingCount.Location = new System.Drawing.Point(66, 6);
            this.label_notArrivingCount.Name = "label_notArrivingCount";
            this.label_notArrivingCount.Size = new System.Drawing.Size(60, 20);
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(136, 6);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(60, 20);
            this.label53.Text = "未发件：";
            // 
            // label_notSentCount
            // 
            this.label_notSentCount.Location = new System.Drawing.Point(196, 6);
            this.label_notSentCount.Name = "label_notSentCount";
            this.label_notSentCount.Size = new System.Drawing.Size(60, 20);
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(266, 6);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(40, 20);
            this.label55.Text = "件";
            // 
            // RankInfoPanel
            // 
            this.RankInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RankInfoPanel.Controls.Add(this.CameraPicture);
            this.RankInfoPanel.Location = new System.Drawing.Point(744, 56);
            this.RankInfoPanel.Name = "RankInfoPanel";
            this.RankInfoPanel.Size = new System.Drawing.Size(240, 564);
            // 
            // CameraPicture
            // 
            this.CameraPicture.BackColor = System.Drawing.Color.Black;
            this.CameraPicture.Location = new System.Drawing.Point(83, 452);
            this.CameraPicture.Name = "CameraPicture";
            this.CameraPicture.Size = new System.Drawing.Size(150, 105);
            this.CameraPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.CameraPicture.Click += new System.EventHandler(this.CameraPicture_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(996, 632);
            this.Controls.Add(this.tbx_scanArea);
            this.Controls.Add(this.label_scanReturnError);
            this.Controls.Add(this.tbx_carSignNum);
            this.Controls.Add(this.checkBox_CarcodeLocked);
            this.Controls.Add(this.label_numberInCar);
            this.Controls.Add(this.label_PackageNumInCar);
            this.Controls.Add(this.label_WholeWeight);
            this.Controls.Add(this.tbx_nextWebPoint);
            this.Controls.Add(this.NextWebPointName);
            this.Controls.Add(this.checkBox_nextWebPointLock);
            this.Controls.Add(this.checkBox_AutoGetNextOrgCode);
            this.Controls.Add(this.cbx_recvType);
            this.Controls.Add(this.checkBox_recvTypeLock);
            this.Controls.Add(this.tbx_packetCode);
            this.Controls.Add(this.textGetWeight);
            this.Controls.Add(this.textPutinWeight);
            this.Controls.Add(this.textVolumnWeight);
            this.Controls.Add(this.textLength);
            this.Controls.Add(this.textWidth);
            this.Controls.Add(this.textHeight);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.ckBoxNeedWeight);
            this.Controls.Add(this.ckOverWeightPromot);
            this.Controls.Add(this.cbx_IsNeedVoiceLayer);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.RankInfoPanel);
            this.Name = "Form1";
            this.Text = "下车扫描（标准模式）";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel24.ResumeLayout(false);
            this.RankInfoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CameraPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbx_scanArea;
        private System.Windows.Forms.Label label_scanReturnError;
        private System.Windows.Forms.TextBox tbx_carSignNum;
        private System.Windows.Forms.CheckBox checkBox_CarcodeLocked;
        private System.Windows.Forms.Label label_numberInCar;
        private System.Windows.Forms.Label label_PackageNumInCar;
        private System.Windows.Forms.Label label_WholeWeight;
        private System.Windows.Forms.TextBox tbx_nextWebPoint;
        private System.Windows.Forms.Label NextWebPointName;
        private System.Windows.Forms.CheckBox checkBox_nextWebPointLock;
        private System.Windows.Forms.CheckBox checkBox_AutoGetNextOrgCode;
        private System.Windows.Forms.ComboBox cbx_recvType;
        private System.Windows.Forms.CheckBox checkBox_recvTypeLock;
        private System.Windows.Forms.TextBox tbx_packetCode;
        private System.Windows.Forms.TextBox textGetWeight;
        private System.Windows.Forms.TextBox textPutinWeight;
        private System.Windows.Forms.TextBox textVolumnWeight;
        private System.Windows.Forms.TextBox textLength;
        private System.Windows.Forms.TextBox textWidth;
        private System.Windows.Forms.TextBox textHeight;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.CheckBox ckBoxNeedWeight;
        private System.Windows.Forms.CheckBox ckOverWeightPromot;
        private System.Windows.Forms.CheckBox cbx_IsNeedVoiceLayer;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label_notArrivingCount;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label_notSentCount;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Panel RankInfoPanel;
        private System.Windows.Forms.PictureBox CameraPicture;
        private System.Windows.Forms.ToolTip tslb;
    }
}
