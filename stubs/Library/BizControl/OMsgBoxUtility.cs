// Stand-in for the client program's message boxes (O.BizControl.BaseControl.OMsgBoxUtility, not
// available): each is a small modal form named "OMsgBox" over the given owner, with its text in
// "txtMessage" and its buttons "btnOK", or "btnYes" and "btnNo".
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using O.Common.Public;

namespace O.BizControl.BaseControl
{
    public static class OMsgBoxUtility
    {
        public static void ShowTips(IWin32Window owner, string text, bool topMost = false)
        {
            Show(owner, "提示", text, topMost, "btnOK");
        }

        public static void ShowSuccess(IWin32Window owner, string text)
        {
            Show(owner, "成功", text, false, "btnOK");
        }

        /// <summary>
        /// Shows the message, then the detail that each OException or inner exception holds.
        /// </summary>
        public static void ShowException(IWin32Window owner, Exception ex, bool topMost = false)
        {
            StringBuilder text = new StringBuilder(ex.Message);
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                string detail = e is OException ? ((OException)e).Detail : e == ex ? null : e.Message;
                if (!string.IsNullOrEmpty(detail))
                {
                    text.AppendLine().Append(detail);
                }
            }
            Show(owner, "错误", text.ToString(), topMost, "btnOK");
        }

        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public static bool ShowConfirmYesNo(IWin32Window owner, string text)
        {
            return Show(owner, "确认", text, false, "btnYes", "btnNo") == DialogResult.Yes;
        }

        private static DialogResult Show(IWin32Window owner, string title, string text, bool topMost, params string[] buttons)
        {
            using (Form box = new FlatForm { Name = "OMsgBox", Text = title, TopMost = topMost, ClientSize = new Size(360, 150) })
            {
                FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft };
                foreach (string name in buttons)
                {
                    bar.Controls.Add(new Button
                    {
                        Name = name,
                        Text = name == "btnYes" ? "是" : name == "btnNo" ? "否" : "确定",
                        DialogResult = name == "btnYes" ? DialogResult.Yes : name == "btnNo" ? DialogResult.No : DialogResult.OK
                    });
                }
                box.Controls.Add(new TextBox { Name = "txtMessage", Text = text, Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical });
                box.Controls.Add(bar);
                return box.ShowDialog(owner);
            }
        }
    }
}
