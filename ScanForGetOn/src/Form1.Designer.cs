namespace ScanForGetOn
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            DisposeResources(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.tbx_nextWebPoint = new System.Windows.Forms.TextBox();
            this.cbx_AutoCreateCarCode = new System.Windows.Forms.CheckBox();
            this.tbx_carSignNum = new System.Windows.Forms.TextBox();
            this.label_SumWeight = new System.Windows.Forms.Label();
            this.label_scanReturnError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbx_nextWebPoint
            // 
            this.tbx_nextWebPoint.Location = new System.Drawing.Point(12, 12);
            this.tbx_nextWebPoint.Name = "tbx_nextWebPoint";
            this.tbx_nextWebPoint.Size = new System.Drawing.Size(160, 23);
            // 
            // cbx_AutoCreateCarCode
            // 
            this.cbx_AutoCreateCarCode.AutoSize = true;
            this.cbx_AutoCreateCarCode.Location = new System.Drawing.Point(190, 14);
            this.cbx_AutoCreateCarCode.Name = "cbx_AutoCreateCarCode";
            this.cbx_AutoCreateCarCode.Text = "自动生成车签";
            this.cbx_AutoCreateCarCode.CheckedChanged += new System.EventHandler(this.AutoCreateCarCodeCheckedChanged);
            // 
            // tbx_carSignNum
            // 
            this.tbx_carSignNum.Location = new System.Drawing.Point(12, 48);
            this.tbx_carSignNum.Name = "tbx_carSignNum";
            this.tbx_carSignNum.Size = new System.Drawing.Size(160, 23);
            // 
            // label_SumWeight
            // 
            this.label_SumWeight.AutoSize = true;
            this.label_SumWeight.Location = new System.Drawing.Point(190, 51);
            this.label_SumWeight.Name = "label_SumWeight";
            // 
            // label_scanReturnError
            // 
            this.label_scanReturnError.ForeColor = System.Drawing.Color.Red;
            this.label_scanReturnError.Location = new System.Drawing.Point(12, 84);
            this.label_scanReturnError.Name = "label_scanReturnError";
            this.label_scanReturnError.Size = new System.Drawing.Size(360, 23);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(384, 121);
            this.Controls.Add(this.tbx_nextWebPoint);
            this.Controls.Add(this.cbx_AutoCreateCarCode);
            this.Controls.Add(this.tbx_carSignNum);
            this.Controls.Add(this.label_SumWeight);
            this.Controls.Add(this.label_scanReturnError);
            this.Name = "Form1";
            this.Text = "上车扫描";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbx_nextWebPoint;
        private System.Windows.Forms.CheckBox cbx_AutoCreateCarCode;
        private System.Windows.Forms.TextBox tbx_carSignNum;
        private System.Windows.Forms.Label label_SumWeight;
        private System.Windows.Forms.Label label_scanReturnError;
    }
}
