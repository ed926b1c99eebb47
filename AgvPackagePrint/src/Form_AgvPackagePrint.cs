/*
 * Hosts the AGV package printing page and exposes host objects to its scripts. The constructor
 * creates the core and several helper objects, binds each under a fixed name on the
 * NorrarelWebView, and then docks the view to fill the form. The other methods forward login data,
 * the WCS send delegate and incoming WCS messages to the core. They depend on Core, which the
 * constructor sets, and they add no logic of their own beyond keeping copies of the login values.
 */
using HttpTransport;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using NorrarelWebViewFramework;
using Newtonsoft.Json.Linq;

namespace AgvPackagePrint
{
    public partial class Form_AgvPackagePrint : Form
    {
        public AgvPackagePrintCore Core;
        public VueCommonFunction VueCommonCore;
        public FileCore fileCore;
        public HttpRequestCore httpRequestCore;
        public SystemCore systemCore;
        public GlobalDataCore globalDataCore;
        public CodeReaderCore codeReaderCore;


        private VueCommonFunction vueCommonFunction;
        private PrinterCore printerCore;
        private LocalDataCore localDataCore;

        private LoginData_Return m_stLoginReturn;

        MyHttpTransport myHttpTransport = new MyHttpTransport();

        public string m_strMacAndIp = "";
        public string m_strMac = "";
        public string m_strIp = "";

        /// <summary>
        /// Passes the values to the core first, then keeps its own copy of the same four login
        /// fields and the address strings. Always returns true.
        /// </summary>
        public bool setParam(LoginData_Return stLoginReturn, string strMacAndIp, string strMac, string strIp)
        {
            Core.setParam(stLoginReturn, strMacAndIp, strMac, strIp);

            m_strMacAndIp = strMacAndIp;
            m_strMac = strMac;
            m_strIp = strIp;

            //登录返回详细信息
            m_stLoginReturn.orgCode = stLoginReturn.orgCode;
            m_stLoginReturn.orgName = stLoginReturn.orgName;
            m_stLoginReturn.userCode = stLoginReturn.userCode;
            m_stLoginReturn.employeeName = stLoginReturn.employeeName;

            return true;
        }

        public Form_AgvPackagePrint(NorrarelWebView webView)
        {
            InitializeComponent();

            Core = new AgvPackagePrintCore(webView, this);
            // The page reaches each object by the name bound here, so renaming one here needs the
            // same change on the page.
            webView.BindObj("obj_AgvPackagePrint", Core);
            vueCommonFunction = new VueCommonFunction();
            webView.BindObj("obj_Common", vueCommonFunction);
            systemCore = new SystemCore();
            webView.BindObj("obj_System_Core", systemCore);
            httpRequestCore = new HttpRequestCore();
            webView.BindObj("obj_HttpRequest_Core", httpRequestCore);
            printerCore = new PrinterCore();
            webView.BindObj("obj_AgvPrinter_Core", printerCore);
            localDataCore = new LocalDataCore();
            webView.BindObj("obj_LocalData_Core", localDataCore);

            //将WebView设为窗口的子控件
            webView.Dock = DockStyle.Fill;
            this.Controls.Add(webView);
        }

        /// <summary>
        /// Forwards the delegate that carries outgoing WCS messages; until this is called, the
        /// core's sends are skipped.
        /// </summary>
        public void SetWcsTcpMessageAction(Action<object> action)
        {
            Core.SetSendWcsTcpMessageAction(action);
        }

        /// <summary>
        /// Entry point for messages from the WCS. The core logs, dispatches and answers them, and
        /// catches its own exceptions.
        /// </summary>
        public void RecvWcsTcpMessage(JObject data)
        {
            Core.RecvWcsTcpMessageAction(data);
        }
    }
}
