/*
 * A small top-most prompt window built in code. Without a cancel button it is shown modelessly and
 * the call returns OK at once. With a cancel button it runs as a modal dialog and returns the
 * user's choice. Both public entry points go through Show, which also stores in the static bIsOk
 * whether the result was OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorrarelControl
{
    /// <summary>
    /// 提示框：无取消按钮时为不阻塞的提示，有取消按钮时为确认框
    /// </summary>
    public class MessageFrm : Form
    {
        private readonly Label labelMsg = new Label();

        /// <summary>
        /// 最近一次提示是否按了确定
        /// </summary>
        public static bool bIsOk;

        public string Message
        {
            get { return labelMsg.Text; }
        }

        private MessageFrm(string msg, string okText, string cancelText, bool showCancel)
        {
            Text = "提示";
            Size = new Size(420, 200);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            labelMsg.Text = msg;
            labelMsg.Font = new Font(Font.FontFamily, 12F);
            labelMsg.SetBounds(12, 12, 380, 90);
            var ok = new Button { Text = string.IsNullOrEmpty(okText) ? "确定" : okText, DialogResult = DialogResult.OK };
            // OK moves left to x=200 when Cancel takes the x=300 slot, keeping both buttons on one
            // row.
            ok.SetBounds(showCancel ? 200 : 300, 120, 90, 30);
            // This handler is needed in the modeless case, because a button's DialogResult only
            // closes forms shown with ShowDialog.
            ok.Click += (s, e) => Close();
            Controls.Add(labelMsg);
            Controls.Add(ok);
            AcceptButton = ok;
            if (showCancel)
            {
                var cancel = new Button { Text = string.IsNullOrEmpty(cancelText) ? "取消" : cancelText, DialogResult = DialogResult.Cancel };
                cancel.SetBounds(300, 120, 90, 30);
                Controls.Add(cancel);
                CancelButton = cancel;
            }
        }

        public static DialogResult NoticeFrmShow(string msg, string okText = "", string cancelText = "", bool isYesOrNo = false, IWin32Window owner = null)
        {
            return Show(new MessageFrm(msg, okText, cancelText, isYesOrNo), isYesOrNo, owner);
        }

        /// <summary>
        /// 标题为 caption 的提示；按钮为 OK 时不阻塞，否则为确认框
        /// </summary>
        public static DialogResult NoticeFrmShow(string msg, string caption, MessageBoxButtons buttons)
        {
            // Any choice other than OK, such as YesNo, gives a two-button confirm that still shows
            // the default OK and Cancel texts.
            bool isYesOrNo = buttons != MessageBoxButtons.OK;
            return Show(new MessageFrm(msg, "", "", isYesOrNo) { Text = caption }, isYesOrNo, null);
        }

        private static DialogResult Show(MessageFrm frm, bool isYesOrNo, IWin32Window owner)
        {
            DialogResult result = DialogResult.OK;
            if (isYesOrNo)
            {
                result = frm.ShowDialog(owner);
            }
            else
            {
                frm.Show(owner);
            }
            // For modeless prompts the result stays OK, so bIsOk is true before anything is
            // clicked. Because bIsOk is static, all prompts share it and the last call wins.
            bIsOk = result == DialogResult.OK;
            return result;
        }
    }
}
