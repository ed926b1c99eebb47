/*
 * Form that shows camera images as its background and checks the next-station text box against
 * center codes read from configuration. With no CenterOrgCodes setting, the list is empty and no
 * code counts as a center.
 */
namespace ScanForGetOn
{
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class Form1 : Form, Camera.ICameraDisplay
    {
        /// <summary>
        /// 中心网点编码（App.config 的 CenterOrgCodes，逗号分隔）
        /// </summary>
        private static string[] centerOrgCodes = (ConfigurationManager.AppSettings["CenterOrgCodes"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// 车签中的日期（车签第 8 位起 6 位）
        /// </summary>
        private string loginDate;

        public Form1()
        {
            // Creates and places the designer controls before anything else touches them.
            InitializeComponent();
        }

        /// <summary>
        /// 下一网点是否为中心
        /// </summary>
        private bool nextOrgcodeIsCenterCode => centerOrgCodes.Contains(tbx_nextWebPoint.Text.Trim());

        /// <summary>
        /// Each new image replaces the form background; a null image clears it.
        /// </summary>
        public void Display(Image image)
        {
            BackgroundImage = image;
        }
    }
}
