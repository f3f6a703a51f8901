// Stand-in for the HSUCF control library of the client program (not available): only the event
// arguments and enums that the menu's dialogs and designers use.
using System;

namespace HSUCF.Controls
{
    /// <summary>
    /// Raised on each control of a button's validation group; a handler sets Result to false and
    /// ErrorMessage to stop the click.
    /// </summary>
    public class HSValidatingEventArgs : EventArgs
    {
        public bool Result { get; set; } = true;
        public string ErrorMessage { get; set; }
    }

    public enum RadioStyle { Left, Middle }
}

namespace HSUCF.Controls.SplitContainer
{
    public enum CollapsePanel { None }

    public enum hsSpliterPanelState { Default, Expanded }
}
