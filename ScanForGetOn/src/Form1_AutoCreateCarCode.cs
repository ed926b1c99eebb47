/*
 * Part of the main form that asks a remote service for an automatically generated car tag for the
 * next outlet, shows it in the tag box and resets the total weight to zero. The checkbox handler
 * refuses the request when the next outlet is a center code: it shows an error and unchecks
 * itself. Unchecking the box clears the tag.
 */
namespace ScanForGetOn
{
    using System;
    using System.Windows.Forms;
    using HttpTransport;
    using Newtonsoft.Json.Linq;
    using NORRAREL.Automation.Model.HttpModel;

    public partial class Form1 : Form, Camera.ICameraDisplay
    {
        /// <summary>
        /// 获取自动生成的车签
        /// </summary>
        /// <param name="nextOrgCode">下一网点机构编码</param>
        private string RequestAutoCarCode(string nextOrgCode)
        {
            var code = string.Empty;

            try
            {
                // Only queryValue carries data, which is the next outlet code. The other fields
                // are sent empty or null.
                var body = new JObject()
                {
                    { "queryValue", nextOrgCode },
                    { "queryType", "" },
                    { "viewType", "" },
                    { "extend1", null },
                    { "extend2", null },
                    { "extend3", null }
                };
                var request = new BaseRequest<JObject>
                {
                    devMac = Global.GlobalConfig.LocalMac,
                    devType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                    body = body
                };

                var response = new HttpFacade().GetAutoCreatedCarCode(request);
                // A failed response is only logged. A null response or null data still falls
                // through to the empty-string return below.
                if (response == null || !response.isSuccess)
                {
                    common.LogHelper.WriteLog("获取", "");
                }

                var data = response?.data;

                if (data == null)
                {
                    return code;
                }

                if (data.Property("waybillno") != null)
                {
                    code = data.Value<string>("waybillno");
                    // This takes six characters starting at index 8. A code shorter than 14
                    // characters throws, and the catch swallows it, so the method returns the code
                    // but the tag box and weight are not updated.
                    loginDate = code.Substring(8, 6);
                    tbx_carSignNum.Text = code;

                    // 加载总重量
                    label_SumWeight.Text = "0";
                }
            }
            catch (Exception)
            {
            }

            // Any exception raised before the waybill number is read leaves this as the empty
            // string.
            return code;
        }

        /// <summary>
        /// 生成车签复选框事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void AutoCreateCarCodeCheckedChanged(object sender, EventArgs e)
        {
            if (this.cbx_AutoCreateCarCode.Checked)
            {
                if (this.nextOrgcodeIsCenterCode)
                {
                    this.label_scanReturnError.Text = "该线路无法自动生成车签";
                    this.cbx_AutoCreateCarCode.Checked = false;
                    return;
                }

                // The return value is ignored because the tag box is filled inside the call.
                this.RequestAutoCarCode(tbx_nextWebPoint.Text);
            }
            else
            {
                this.tbx_carSignNum.Text = string.Empty;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        private void DisposeResources(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form is disposed whether or not components existed.
            base.Dispose(disposing);
        }
    }
}
