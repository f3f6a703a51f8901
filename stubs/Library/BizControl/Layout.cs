// Stand-in for the client program's control library (O.BizControl.BaseControl, not available): the
// layout controls, buttons, forms and the menu base that the menu's designers use, as plain Windows
// Forms controls. Style enums are kept as plain values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab;
using HSUCF.Controls;
using HSUCF.Controls.SplitContainer;
using O.Common.Skin;

namespace O.BizControl.BaseControl
{
    public enum FlatButtonStyleEx { Default, Primary, Blue, White, Regular, dialogFormMode, Confirm, Normal, Color }

    public enum OButtonStyle { Refresh, Refresh16x16 }

    public enum FontSizeType { Normal }

    public enum OBorderColorStyle { Separate, Border2, Light, Line }

    public enum LblBorderColorEnum { Default, TextBoxFocus }

    public enum LblForeColorEnum { Default, Red }

    public enum PnlBorderColorEnum { Default, Input }

    /// <summary>
    /// Names a client cache that the host must load before it shows the menu, and which part of it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MenuRequiredCacheAttribute : Attribute
    {
        public MenuRequiredCacheAttribute(string cacheName, string condition)
        {
            CacheName = cacheName;
            Condition = condition;
        }

        public string CacheName { get; }
        public string Condition { get; }
    }

    /// <summary>
    /// A menu that the client program docks into its main window; the host's refresh calls
    /// RefreshData.
    /// </summary>
    public class OMenuBase : UserControl
    {
        public virtual void RefreshData()
        {
        }
    }

    public class OUserControl : UserControl
    {
    }

    public class ODevTabControl : XtraTabControl
    {
        public string TabControlName { get; set; }
    }

    /// <summary>
    /// The dialogs' form: fixed size, centred on its owner.
    /// </summary>
    public class FlatForm : Form
    {
        public FlatForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }

    public class OSplitContainer : System.Windows.Forms.SplitContainer, ISupportInitialize
    {
        public int _minSize { get; set; }
        public CollapsePanel CollapsePanel { get; set; }
        public double percentPanel1 { get; set; }
        public hsSpliterPanelState SpliterPanelState { get; set; }

        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class OTabControl : TabControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class OPanel : Panel
    {
        public PnlBorderColorEnum BorderColorStyle { get; set; }
    }

    public class OSplitter : Splitter
    {
        public OSkinManager.ColorSetEnum SplitColorStyle { get; set; }
    }

    public class OSeparateLabel : Label
    {
        public OBorderColorStyle SeparateLine3 { get; set; }
        public bool UseBorderColorStyle { get; set; }
    }

    public class OLabel : Label
    {
        public LblBorderColorEnum BorderColorStyle { get; set; }
        public Padding BorderWidth { get; set; }
        public LblForeColorEnum ForeColorStyle { get; set; }
    }

    public class OButtonEx : Button
    {
        public OButtonStyle ButtonStyle { get; set; }
    }

    /// <summary>
    /// With EnabledValidate, a click first raises HSValidating on each enabled control of the
    /// button's ValidateGroup, in the order they were put into groups. The first that fails shows
    /// its message as a tip, and the click stops there: no Click handler and no DialogResult.
    /// </summary>
    public class OFlatButton : Button
    {
        private readonly List<KeyValuePair<Control, string>> _groups = new List<KeyValuePair<Control, string>>();
        private readonly Dictionary<Control, string> _failTexts = new Dictionary<Control, string>();

        public FlatButtonStyleEx ButtonStyleEx { get; set; }
        public RadioStyle RadioStyle { get; set; }
        public bool EnabledValidate { get; set; }
        public string ValidateGroup { get; set; }

        public void SetValidateGroup(Control control, string group)
        {
            _groups.Add(new KeyValuePair<Control, string>(control, group));
        }

        public void SetValidateFailText(Control control, string text)
        {
            _failTexts[control] = text;
        }

        protected override void OnClick(EventArgs e)
        {
            if (EnabledValidate)
            {
                foreach (KeyValuePair<Control, string> member in _groups)
                {
                    OLabelEdit control = member.Key as OLabelEdit;
                    if (member.Value != ValidateGroup || control == null || !control.Enabled)
                    {
                        continue;
                    }
                    HSValidatingEventArgs args = new HSValidatingEventArgs();
                    control.OnHSValidating(args);
                    if (!args.Result)
                    {
                        string failText;
                        _failTexts.TryGetValue(control, out failText);
                        OMsgBoxUtility.ShowTips(FindForm(), string.IsNullOrEmpty(args.ErrorMessage) ? failText : args.ErrorMessage);
                        return;
                    }
                }
            }
            base.OnClick(e);
        }
    }
}
