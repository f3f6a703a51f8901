// Stand-in for the DevExpress tab library (not available): a Windows Forms TabControl whose
// SelectedPageChanged is raised when the user picks a page and once for the selected page when the
// control is first shown.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage page)
        {
            Page = page;
        }

        public XtraTabPage Page { get; }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _wanted;
        private XtraTabPage _announced;
        private bool _shown;

        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>
        /// May be set before the page is added, as the designer does; the page is selected once
        /// it arrives.
        /// </summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage ?? _wanted; }
            set
            {
                _wanted = value;
                if (value != null && TabPages.Contains(value))
                {
                    SelectedTab = value;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == _wanted)
            {
                SelectedTab = _wanted;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            _shown = true;
            Announce();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_shown)
            {
                Announce();
            }
        }

        private void Announce()
        {
            XtraTabPage page = SelectedTab as XtraTabPage;
            if (page == null || page == _announced)
            {
                return;
            }
            _announced = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(page));
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
