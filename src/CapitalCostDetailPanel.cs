/*
 * Shows capital cost detail rows in the top grid and, for the focused row, its external financing
 * rows in the bottom grid. Load creates the presenter, binds both lists as grid data sources and
 * asks the presenter to run the first query with the current advanced filter. Refresh, RefreshView
 * and an accepted advanced query all rerun that same query. The presenter reports back through
 * QueryComplete, QueryExtComplete and FailHandle, each of which moves itself onto the UI thread
 * before touching the lists. The lists stay bound for the panel's lifetime and are changed in
 * place, followed by RefreshDataSource.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using System.ComponentModel;
using O.Common.Public;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using System.Drawing;
using O.Common.Thread;

namespace O.Menu.Manage.StockPortfolios {
    /// <summary>
    /// 资金成本明细
    /// </summary>
    [ToolboxItem(true)]
    public class CapitalCostDetailPanel : OUserControl, ICapitalCostDetailPanel {
        /// <summary>
        /// Created in Load, so BindToGrid and ReloadDetail rely on Load having run first.
        /// </summary>
        private ICapitalCostDetailPresenter _pre;
        /// <summary>
        /// Bound to gv once in Load and then only mutated, never replaced, so the grid binding
        /// stays valid.
        /// </summary>
        private List<CapitalCostDetailEntity> _list;
        /// <summary>
        /// Holds the financing rows for the row focused in gvlist and is bound to gc in the same
        /// way.
        /// </summary>
        private List<ExtFinancingEntity> _extlist;
        /// <summary>
        /// The current filter, which is passed to every query and replaced only when the dialog
        /// returns OK.
        /// </summary>
        SeniorQueryEntity _SeniorQueryEntity;
        private System.ComponentModel.IContainer components;
        private O.BizControl.BaseControl.OSplitContainer splitContainer;
        private O.BizControl.BaseControl.OTabControl tcDetail;
        private System.Windows.Forms.TabPage tpDetails;
        protected O.BizControl.GridControls.OGridControl gv;
        protected O.BizControl.GridControls.OGridView gvlist;
        private O.BizControl.BaseControl.OPanel pnlTop;
        private O.BizControl.BaseControl.OFlatButton btnSeniorQuery;
        private O.BizControl.BaseControl.OFlatButton btnExport;
        private O.BizControl.BaseControl.OSplitter oSplitter1;
        protected O.BizControl.GridControls.OGridControl gc;
        protected O.BizControl.GridControls.OGridView gclist;
        private O.BizControl.BaseControl.OButtonEx btnRefresh;
        #region ==================== 构造 ====================
        public CapitalCostDetailPanel() {
            _list = new List<CapitalCostDetailEntity>();
            _extlist = new List<ExtFinancingEntity>();
            _SeniorQueryEntity = new SeniorQueryEntity();
            InitializeComponent();
            if (FormHelper.IsDesignMode()) {
                return;
            }
        }
        #endregion

        #region ==================== 事件 ====================
        /// <summary>
        /// Load事件
        /// </summary>
        private void CapitalCostDetailPanel_Load(object sender, EventArgs e) {
            // The presenter gets this panel as its view so it can call the completion methods
            // below.
            _pre = new CapitalCostDetailPresenter(this);

            // Binding happens before the query so the results merged into these lists appear in
            // the grids.
            gv.DataSource = _list;
            gc.DataSource = _extlist;
            BindToGrid();
        }

        private void btnExport_Click(object sender, EventArgs e) {
            try {
                using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
                    saveFileDialog.Filter = "Excel电子表格(*.xlsx)|*.xlsx";
                    saveFileDialog.RestoreDirectory = true;
                    // The time part uses hyphens because colons are not allowed in Windows file
                    // names.
                    saveFileDialog.FileName = "资金成本导出" + DateTime.Now.ToString("yyyy-MM-dd HH-mm");
                    if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                        string fileName = saveFileDialog.FileName;
                        // Only the top grid is exported; the financing grid is not included.
                        gv.ExportToXlsx(fileName);
                    }
                }
            } catch (Exception ex) {
                FailHandle(ex);
            }
        }

        private void btnSeniorQuery_Click(object sender, EventArgs e) {
            try {
                // The dialog starts from the current filter; on cancel the filter stays as it was
                // and no query runs.
                using (SeniorQueryCostDialog seniorForm = new SeniorQueryCostDialog(_SeniorQueryEntity)) {
                    if (seniorForm.ShowDialog(FindForm()) == DialogResult.OK) {
                        _SeniorQueryEntity = seniorForm.Entity;
                        BindToGrid();
                    }
                }
            } catch (Exception ex) {
                FailHandle(ex);
            }
        }
        #endregion

        private void btnRefresh_Click(object sender, EventArgs e) {
            BindToGrid();
        }

        public void RefreshView() {
            BindToGrid();
        }

        /// <summary>
        /// Only starts a query; the grid is updated later when the presenter calls QueryComplete.
        /// </summary>
        private void BindToGrid() {
            _pre.QueryInfo(_SeniorQueryEntity);
        }

        protected void ReloadDetail() {
            CapitalCostDetailEntity entity = gvlist.GetFocusedRow() as CapitalCostDetailEntity;
            // With no focused row, for example after the list empties, the detail grid is cleared
            // without a query.
            if (entity == null) {
                _extlist.Clear();
                gc.RefreshDataSource();
                return;
            }
            _pre.QueryExtInfo(entity);
        }

        private void gvlist_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            ReloadDetail();
        }

        public void FailHandle(Exception ex) {
            // A callback that arrives after disposal is dropped instead of touching a dead
            // control.
            if (IsDisposed)
                return;
            if (InvokeRequired) {
                // BeginInvoke posts the same call to the UI thread, where InvokeRequired is false
                // and it runs normally.
                BeginInvoke(new Action<Exception>(FailHandle), ex);
                return;
            }
            OMsgBoxUtility.ShowException(FindForm(), ex, true);
        }

        public void QueryComplete(List<CapitalCostDetailEntity> newlist) {
            if (IsDisposed)
                return;
            if (InvokeRequired) {
                BeginInvoke(new Action<List<CapitalCostDetailEntity>>(QueryComplete), newlist);
                return;
            }
            // Rows are matched on pkid, BusinessDate and CreateDate. A match is updated field by
            // field, which keeps the existing objects, the focused one included. For example,
            // current keys A and B with incoming B and C update B, append C and later drop A.
            foreach (CapitalCostDetailEntity item in newlist) {
                CapitalCostDetailEntity temp = _list.Find(p => p.pkid == item.pkid && p.BusinessDate == item.BusinessDate && p.CreateDate == item.CreateDate);
                if (temp == null)
                    _list.Add(item);
                else {
                    temp.pkid = item.pkid;
                    temp.ReportCode = item.ReportCode;
                    temp.PortfoliosTypeId = item.PortfoliosTypeId;
                    temp.BusinessDate = item.BusinessDate;
                    temp.CostRate = item.CostRate;
                    temp.InterestDays = item.InterestDays;
                    temp.ExternalFinancingMoney = item.ExternalFinancingMoney;
                    temp.MarketNo = item.MarketNo;
                    temp.TodayCostMoney = item.TodayCostMoney;
                    temp.TodayStockCostMoney = item.TodayStockCostMoney;
                    temp.CreateDate = item.CreateDate;
                }
            }
            // Removes rows absent from the new result. This checks each row against the whole new
            // list.
            _list.RemoveAll(p => !newlist.Exists(q => q.pkid == p.pkid && q.BusinessDate == p.BusinessDate && q.CreateDate == p.CreateDate));
            // The negated comparison sorts descending, so business days 1, 3, 2 become 3, 2, 1.
            _list.Sort((x, y) => -x.BusinessDate.CompareTo(y.BusinessDate));
            gv.RefreshDataSource();
            // Reloads the financing rows for whichever row is focused after the merge.
            ReloadDetail();
        }

        public void QueryExtComplete(List<ExtFinancingEntity> newlist) {
            if (IsDisposed)
                return;
            if (InvokeRequired) {
                BeginInvoke(new Action<List<ExtFinancingEntity>>(QueryExtComplete), newlist);
                return;
            }
            // The financing rows are replaced wholesale rather than merged, then sorted by
            // InterestDay with the latest first.
            _extlist.Clear();
            foreach (ExtFinancingEntity item in newlist) {
                _extlist.Add(item);
            }
            _extlist.Sort((x, y) => -x.InterestDay.CompareTo(y.InterestDay));
            gc.RefreshDataSource();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ==================== Windows 窗体设计器生成的代码 ====================
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.splitContainer = new O.BizControl.BaseControl.OSplitContainer();
            this.gv = new O.BizControl.GridControls.OGridControl();
            this.gvlist = new O.BizControl.GridControls.OGridView();
            this.pnlTop = new O.BizControl.BaseControl.OPanel();
            this.btnRefresh = new O.BizControl.BaseControl.OButtonEx();
            this.btnSeniorQuery = new O.BizControl.BaseControl.OFlatButton();
            this.btnExport = new O.BizControl.BaseControl.OFlatButton();
            this.oSplitter1 = new O.BizControl.BaseControl.OSplitter();
            this.tcDetail = new O.BizControl.BaseControl.OTabControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.gc = new O.BizControl.GridControls.OGridControl();
            this.gclist = new O.BizControl.GridControls.OGridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvlist)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcDetail)).BeginInit();
            this.tcDetail.SuspendLayout();
            this.tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gclist)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer._minSize = 25;
            this.splitContainer.CollapsePanel = HSUCF.Controls.SplitContainer.CollapsePanel.None;
            this.splitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.DoubleBuffered = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.gv);
            this.splitContainer.Panel1.Controls.Add(this.pnlTop);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tcDetail);
            this.splitContainer.percentPanel1 = 0.33381924198250731D;
            this.splitContainer.Size = new System.Drawing.Size(608, 409);
            this.splitContainer.SpliterPanelState = HSUCF.Controls.SplitContainer.hsSpliterPanelState.Default;
            this.splitContainer.SplitterDistance = 231;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 4;
            // 
            // gv
            // 
            this.gv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv.DragSelectEnabled = false;
            this.gv.Location = new System.Drawing.Point(0, 45);
            this.gv.MainView = this.gvlist;
            this.gv.Name = "gv";
            this.gv.Size = new System.Drawing.Size(608, 186);
            this.gv.TabIndex = 3;
            this.gv.UseDisabledStatePainter = false;
            this.gv.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvlist});
            // 
            // gvlist
            // 
            this.gvlist.GridControl = this.gv;
            this.gvlist.GridViewName = "gvlist_byKeyType";
            this.gvlist.IsCustomSort = false;
            this.gvlist.Name = "gvlist";
            this.gvlist.OFindControlView = null;
            this.gvlist.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvlist.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvlist.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvlist.RefreshDataAction = null;
            this.gvlist.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvlist_FocusedRowChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnRefresh);
            this.pnlTop.Controls.Add(this.btnSeniorQuery);
            this.pnlTop.Controls.Add(this.btnExport);
            this.pnlTop.Controls.Add(this.oSplitter1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(608, 45);
            this.pnlTop.TabIndex = 2;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.ButtonStyle = O.BizControl.BaseControl.OButtonStyle.Refresh16x16;
            this.btnRefresh.Location = new System.Drawing.Point(569, 7);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(30, 26);
            this.btnRefresh.TabIndex = 7;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSeniorQuery
            // 
            this.btnSeniorQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeniorQuery.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Color;
            this.btnSeniorQuery.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSeniorQuery.Location = new System.Drawing.Point(490, 7);
            this.btnSeniorQuery.Name = "btnSeniorQuery";
            this.btnSeniorQuery.Size = new System.Drawing.Size(70, 28);
            this.btnSeniorQuery.TabIndex = 6;
            this.btnSeniorQuery.Text = "高级查询";
            this.btnSeniorQuery.Click += new System.EventHandler(this.btnSeniorQuery_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Color;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnExport.Location = new System.Drawing.Point(431, 7);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(50, 28);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // oSplitter1
            // 
            this.oSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.oSplitter1.Location = new System.Drawing.Point(0, 44);
            this.oSplitter1.Name = "oSplitter1";
            this.oSplitter1.Size = new System.Drawing.Size(608, 1);
            this.oSplitter1.SplitColorStyle = O.Common.Skin.OSkinManager.ColorSetEnum.灰蓝色_淡;
            this.oSplitter1.TabIndex = 14;
            this.oSplitter1.TabStop = false;
            // 
            // tcDetail
            // 
            this.tcDetail.Controls.Add(this.tpDetails);
            this.tcDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDetail.Location = new System.Drawing.Point(0, 0);
            this.tcDetail.Margin = new System.Windows.Forms.Padding(0);
            this.tcDetail.Name = "tcDetail";
            this.tcDetail.SelectedIndex = 0;
            this.tcDetail.Size = new System.Drawing.Size(608, 177);
            this.tcDetail.TabIndex = 0;
            // 
            // tpDetails
            // 
            this.tpDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tpDetails.Controls.Add(this.gc);
            this.tpDetails.Location = new System.Drawing.Point(0, 27);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Size = new System.Drawing.Size(608, 150);
            this.tpDetails.TabIndex = 0;
            this.tpDetails.Text = "账户详情";
            // 
            // gc
            // 
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc.DragSelectEnabled = false;
            this.gc.IsDrawBottomLine = false;
            gridLevelNode1.RelationName = "level1";
            this.gc.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gc.Location = new System.Drawing.Point(0, 0);
            this.gc.MainView = this.gclist;
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(608, 150);
            this.gc.TabIndex = 4;
            this.gc.UseDisabledStatePainter = false;
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gclist});
            // 
            // gclist
            // 
            this.gclist.GridControl = this.gc;
            this.gclist.GridViewName = "gvlist_byKeyType";
            this.gclist.IsCustomSort = false;
            this.gclist.Name = "gclist";
            this.gclist.OFindControlView = null;
            this.gclist.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gclist.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gclist.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gclist.RefreshDataAction = null;
            // 
            // StockPortfoliosPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "StockPortfoliosPanel";
            this.Size = new System.Drawing.Size(608, 409);
            this.Load += new System.EventHandler(this.CapitalCostDetailPanel_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvlist)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcDetail)).EndInit();
            this.tcDetail.ResumeLayout(false);
            this.tpDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gclist)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
