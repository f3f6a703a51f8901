/*
 * Hosts two tabs, the portfolio list and the capital-cost detail, and builds each tab's panel only
 * the first time that tab is selected, then keeps it in a field. Creation runs while drawing of
 * the parent window is locked, so the panel appears in one step. RefreshData asks each created
 * panel that is visible to reload.
 */
using System;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using DevExpress.XtraTab;
using System.Runtime.InteropServices;

namespace O.Menu.Manage.StockPortfolios
{
    /// <summary>
    /// 证券投资资产view
    /// </summary>
    [MenuRequiredCache("Stock", "market_no:1,2,10")]
    public partial class StockPortfoliosView : OMenuBase
    {

        /// <summary>
        /// Win32 call that suspends drawing of a window and its children; passing IntPtr.Zero
        /// releases the lock.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);

        #region 成员

        /// <summary>
        /// Null until the list tab is first selected; after that the same panel is kept for the
        /// life of the view.
        /// </summary>
        private StockPortfoliosPanel _manageView;
        private CapitalCostDetailPanel _manageCostDetailView;

        #endregion


        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public StockPortfoliosView()
        {
            InitializeComponent();
        }

        #endregion

        #region 界面联动

        private void devTabStockPortfolios_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (devTabStockPortfolios.SelectedTabPage == tabStockPortfolios)
            {
                if (_manageView == null)
                {
                    try
                    {
                        if (Parent != null)
                        {
                            LockWindowUpdate(Parent.Handle);
                        }
                        _manageView = new StockPortfoliosPanel();
                        _manageView.Dock = DockStyle.Fill;
                        tabStockPortfolios.Controls.Add(_manageView);
                    }
                    finally
                    {
                        // Runs in finally so the window is unlocked even if building the panel
                        // throws; the same Parent check means an unlock only follows a lock.
                        if (Parent != null)
                        {
                            LockWindowUpdate(IntPtr.Zero);
                        }
                    }
                }
            }
            else if (devTabStockPortfolios.SelectedTabPage == tabCapitalCostDetail)
            {
                if (_manageCostDetailView == null)
                {
                    try
                    {
                        if (Parent != null)
                        {
                            LockWindowUpdate(Parent.Handle);
                        }
                        _manageCostDetailView = new CapitalCostDetailPanel();
                        _manageCostDetailView.Dock = DockStyle.Fill;
                        tabCapitalCostDetail.Controls.Add(_manageCostDetailView);
                    }
                    finally
                    {
                        if (Parent != null)
                        {
                            LockWindowUpdate(IntPtr.Zero);
                        }
                    }
                }

            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 数据刷新
        /// </summary>
        public override void RefreshData()
        {
            // Panels that were never created or are not visible are skipped, so only a panel in
            // view reloads its data.
            if (_manageView != null && _manageView.Visible)
            {
                _manageView.RefreshView();
            }

            if (_manageCostDetailView != null && _manageCostDetailView.Visible)
            {
                _manageCostDetailView.RefreshView();
            }

            this.Refresh();
        }

        #endregion

    }
}
