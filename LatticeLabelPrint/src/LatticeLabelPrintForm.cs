/*
 * Hosts the lattice label print page in a borderless Windows form. The constructor binds the print
 * core, an HTTP request core, a global data core and a printer core into the web view it is given,
 * and the web view is only docked to fill the form and added to it on Load.
 */
using HttpTransport;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorrarelWebViewFramework;

namespace LatticeLabelPrint
{
    public class LatticeLabelPrintForm : Form, common.IMyForm
    {
        // 操作核心
        LatticeLabelPrintCore _latticeLabelPrintCore;
        // 连接核心
        HttpRequestCore _httpRequestCore;
        // 全局数据
        GlobalDataCore _globalDataCore;
        // 硬件核心
        PrinterCore _printCore;

        private IContainer components = null;

        private NorrarelWebView _webView { get; }


        public LatticeLabelPrintForm(NorrarelWebView norrarelWebView)
        {
            InitializeComponent();

            this.Load += new System.EventHandler(this.ScanForTranWshForm_Load);

            // 获取传入的webView
            _webView = norrarelWebView;

            // 操作核心
            _latticeLabelPrintCore = new LatticeLabelPrintCore();
            // Page scripts reach SubmitPrint through the name "obj_latticeLabelPrint".
            _webView.BindObj("obj_latticeLabelPrint", _latticeLabelPrintCore);

            // 连接核心
            _httpRequestCore = HttpRequestInject.BindHttpRequestCore(_webView);

            // 注入全局数据核心
            _globalDataCore = GlobalDataCoreInject.BindGlobalDataCore(_webView);

            // 注入硬件核心
            _printCore = new PrinterCore();
            _webView.BindObj("obj_Printer_Core", _printCore);
        }

        /// <summary>
        /// The web view joins the form's controls only here, after all bindings were made in the
        /// constructor.
        /// </summary>
        private void ScanForTranWshForm_Load(object sender, EventArgs e)
        {
            _latticeLabelPrintCore.OnLoad();
            _webView.Dock = DockStyle.Fill;
            Controls.Add(_webView);
        }

        /// <summary>
        /// Login data is simply handed on to the print core.
        /// </summary>
        public void SetParam(LoginData_Return loginData)
        {
            _latticeLabelPrintCore.SetLoginData(loginData);
        }

        #region 重写窗体

        public object Title
        {
            get;set;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LatticeLabelPrintForm";
            this.Text = "格口包签打印";
            this.ResumeLayout(false);
        }
    }
}
