/*
 * A WinForms user control that lists records in an upper grid (gv) and shows the history rows of
 * the focused record in a lower grid (gc). Toolbar buttons open dialogs to add, modify, adjust
 * capital cost, delete, filter and export. After each change the control calls the presenter and
 * then re-queries through BindToGrid. Results arrive through QueryComplete and QueryHisComplete,
 * which switch to the UI thread and edit the two lists bound to the grids in place, so the
 * bindings stay intact and only need a refresh. The presenter is created in the Load handler, so
 * every path that uses it depends on Load having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.Public;
using O.Common.Skin;
using O.Common.Thread;

namespace O.Menu.Manage.StockPortfolios
{
    [ToolboxItem(true)]
    public class StockPortfoliosPanel : OUserControl, IStockPortfoliosPanel
    {
        /// <summary>
        /// Assigned only in the Load handler, so BindToGrid, RefreshView and the button handlers
        /// dereference null if they run before Load.
        /// </summary>
        private IStockPortfoliosPresenter _pre;
        /// <summary>
        /// This one instance stays bound as gv's data source; QueryComplete merges into it rather
        /// than replacing it.
        /// </summary>
        private List<StockPortfoliosEntity> _list;
        /// <summary>
        /// Bound to gc. It is cleared and refilled by QueryHisComplete, and cleared directly by
        /// ReloadDetail when no row is focused.
        /// </summary>
        private List<StockPortfoliosHisEntity> _hislist;
        /// <summary>
        /// Filled once in Load and handed to the add, modify and advanced query dialogs.
        /// </summary>
        private List<InvestmentTeamEntity> _teamInfo;
        /// <summary>
        /// The filter passed to every QueryInfo call. It starts with ActiveState set to '1' in Load
        /// and is replaced by the advanced query dialog's result.
        /// </summary>
        private SeniorQueryEntity _SeniorQueryEntity;

        private IContainer components;
        private OSplitContainer splitContainer;
        private OTabControl tcDetail;
        private TabPage tpHisDetails;
        protected OGridControl gv;
        protected OGridView gvlist;
        private OPanel pnlTop;
        private OFlatButton btnSeniorQuery;
        private OFlatButton btnExport;
        private OSplitter oSplitter1;
        protected OGridControl gc;
        protected OGridView gclist;
        private OButtonEx btnRefresh;
        private OFlatButton btnDel;
        private OFlatButton btnCapitalCost;
        private OFlatButton btnModify;
        private OFlatButton btnAdd;

        public StockPortfoliosPanel()
        {
            _list = new List<StockPortfoliosEntity>();
            _hislist = new List<StockPortfoliosHisEntity>();
            _teamInfo = new List<InvestmentTeamEntity>();
            _SeniorQueryEntity = new SeniorQueryEntity();
            InitializeComponent();
            FormHelper.IsDesignMode();

        }



        private void StockPortfoliosPanel_Load(object sender, EventArgs e)
        {
            _pre = new StockPortfoliosPresenter(this);
                _SeniorQueryEntity.ActiveState = '1';
            // Both lists are bound before the first query, so later results merge into lists the
            // grids already display.
            gv.DataSource = _list;
            gc.DataSource = _hislist;
            BindToGrid();
            _teamInfo = _pre.QueryTeamInfo();
            
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog file = new SaveFileDialog())
                {
                    file.Filter = "Excel文件(*.xlsx)|*.xlsx";
                    file.RestoreDirectory = true;
                    // The default name is a fixed prefix followed by today's date as an
                    // eight-digit yyyyMMdd string; only the upper grid is exported.
                    file.FileName = "示例公司" + DateTime.Now.ToString("yyyyMMdd");
                    if (file.ShowDialog() == DialogResult.OK)
                    {
                        string path = file.FileName;
                        gv.ExportToXlsx(path);
                    }
                }
            }
            catch (Exception ex)
            {
                FailHandle(ex);
            }
         
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Null is passed here, whereas the modify handler passes the selected entity to
                // the same dialog.
                using (AddDialog dialog = new AddDialog(null))
                {
                    dialog.TeamEntity = _teamInfo;
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        _pre.AddInfo(dialog.Entity);
                        BindToGrid();
                        OMsgBoxUtility.ShowSuccess(FindForm(), "添加成功");
                    }            
                }
            }
            catch (Exception ex)
            {

                FailHandle(ex);
            }
        }

        protected virtual void btnModify_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used, even when several rows are selected.
            int[] rows = gvlist.GetSelectedRows();
            if (rows == null || rows.Length == 0)
            {
                OMsgBoxUtility.ShowTips(FindForm(), "请先选择需要修改的数据！");
                return;
            }
            StockPortfoliosEntity item = gvlist.GetRow(rows[0]) as StockPortfoliosEntity;
            if (item == null)
                return;

            try
            {
                using (AddDialog dialog = new AddDialog(item))
                {
                       dialog.TeamEntity = _teamInfo;
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        // Only the local reference is replaced; the grid row changes when the
                        // re-query result is merged.
                        item = dialog.Entity;
                        _pre.ModifyInfo(item);
                        BindToGrid();
                        OMsgBoxUtility.ShowSuccess(FindForm(), "修改成功。");
                    }
                }
            }
            catch (Exception ex)
            {
                FailHandle(ex);
            }

        }
        private void btnSeniorQuery_Click(object sender, EventArgs e)
        {
            try
            {
                using (SeniorQueryDialog dialog = new SeniorQueryDialog(_SeniorQueryEntity))
                {
                    dialog.TeamEntity = _teamInfo;
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        // Kept in the field, so later refreshes and RefreshView reuse this filter.
                        _SeniorQueryEntity = dialog.Entity;
                        BindToGrid();
                    }
                }
            }
            catch (Exception ex)
            {

                FailHandle(ex);
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            BindToGrid();

        }
        public void RefreshView()
        {
            BindToGrid();
        }


        private void BindToGrid()
        {
            // Nothing is returned here; the grids change only when QueryComplete is called with a
            // list.
            _pre.QueryInfo(_SeniorQueryEntity);
        }

        protected void ReloadDetail()
        {
            // With no focused entity the history grid is emptied locally. Otherwise history is
            // requested by id and shown when QueryHisComplete runs.
            StockPortfoliosEntity entity = gvlist.GetFocusedRow() as StockPortfoliosEntity;
            if (entity == null)
            {
                _hislist.Clear();
                gc.RefreshDataSource();
                return;
            }
            _pre.QueryHisInfo(entity.id);
        }

        private void gvlist_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ReloadDetail();

        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int[] rows = gvlist.GetSelectedRows();
            if (rows == null || rows.Length == 0)
            {
                OMsgBoxUtility.ShowTips(FindForm(), "请选择想要删除的数据！");
                return;
            }
            StockPortfoliosEntity item = gvlist.GetRow(rows[0]) as StockPortfoliosEntity;
            if (item == null)
                return;

            // Only the first selected row is deleted, and only after the user confirms; answering
            // No does nothing.
            if (OMsgBoxUtility.ShowConfirmYesNo(FindForm(), "确定删除该组合的所有子基金么？"))
            {
                try
                {
                    _pre.DelInfo(item.id);
                    BindToGrid();
                    OMsgBoxUtility.ShowSuccess(FindForm(), "删除成功。");
                }
                catch (Exception ex)
                {
                    FailHandle(ex);
                }
            }
            
        }

        private void btnCapitalCost_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike modify and delete, the selection check here sits inside the try block.
                int[] rows = gvlist.GetSelectedRows();
                if (rows == null || rows.Length == 0)
                {
                    OMsgBoxUtility.ShowTips(FindForm(), "请先选择需要修改的数据！");
                    return;
                }
                var item = gvlist.GetRow(rows[0]) as StockPortfoliosEntity;
                if (item == null)
                    return;
                using (AllCapitalCostDialog dialog = new AllCapitalCostDialog(item))
                {
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        item = dialog.Entity;
                        _pre.adjustAllCapitalCost(item);
                        BindToGrid();
                        OMsgBoxUtility.ShowSuccess(FindForm(), "修改成功。");
                    }
                }
            }
            catch (Exception ex)
            {
                FailHandle(ex);
            }
        }
        
        
        public void FailHandle(Exception ex)
        {
            // Returning early on a disposed control stops BeginInvoke from being called on it,
            // which would throw.
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // Posts this same call to the UI thread and returns without waiting, so the
                // message box appears later.
                BeginInvoke(new Action<Exception>(FailHandle), ex);
                return;
            }
            OMsgBoxUtility.ShowException(FindForm(), ex);
        }

        public void QueryComplete(List<StockPortfoliosEntity> newlist)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<List<StockPortfoliosEntity>>(QueryComplete), newlist);
                return;
            }
            // Existing rows keep their position, new ids are appended, and missing ids are
            // removed. Example: _list holds ids 1,2 and newlist holds 2,3; row 2 is updated, row 3
            // is appended, then RemoveAll drops row 1, leaving 2,3. Each lookup scans the whole
            // list.
            foreach (var item in newlist)
            {
                StockPortfoliosEntity tempItem = _list.Find((p) => { return p.id == item.id; });
                if (tempItem == null)
                {
                    _list.Add(item);
                    continue;
                }

                // Only the properties listed here are copied onto an existing row; any other
                // property keeps its old value. The id assignment leaves id unchanged, because the
                // row was matched by id.
                tempItem.id = item.id;
                tempItem.ReportCode = item.ReportCode;
                tempItem.MarketNo = item.MarketNo;
                tempItem.InvestContractType = item.InvestContractType;
                tempItem.TeamId = item.TeamId;
                tempItem.teamName = item.teamName;
                tempItem.MainBusiness = item.MainBusiness;
                tempItem.InitialMoney = item.InitialMoney;
                tempItem.CostRate = item.CostRate;
                tempItem.InterestDays = item.InterestDays;
                tempItem.goodInfo = item.goodInfo;
                tempItem.OpenDay = item.OpenDay;
                tempItem.Remark = item.Remark;
                tempItem.AllCapitalCost = item.AllCapitalCost;
                tempItem.ModifyDate = item.ModifyDate;
                tempItem.ModifyOperator = item.ModifyOperator;
            }
            _list.RemoveAll((p) =>
            {
                return !newlist.Exists((q) => { return q.id == p.id; });
            });

            // ReloadDetail follows the refresh because the focused row may now be a different or
            // removed entity.
            gv.RefreshDataSource();
            ReloadDetail();

        }
        public void QueryHisComplete(List<StockPortfoliosHisEntity> newlist)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<List<StockPortfoliosHisEntity>>(QueryHisComplete), newlist);
                return;
            }
            // History is replaced wholesale rather than merged, because the list always belongs to
            // a single focused entity.
            _hislist.Clear();

            foreach (var item in newlist)
            {
                _hislist.Add(item);
            }
            gc.RefreshDataSource();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top panel with its buttons and the upper grid go in the split container's first
        /// panel, and a tab holding the history grid goes in the second. This method wires the
        /// Click, FocusedRowChanged and Load handlers. Button captions are set to empty strings
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            splitContainer = new OSplitContainer();
            gv = new OGridControl();
            gvlist = new OGridView();
            pnlTop = new OPanel();
            btnCapitalCost = new OFlatButton();
            btnDel = new OFlatButton();
            btnModify = new OFlatButton();
            btnRefresh = new OButtonEx();
            btnAdd = new OFlatButton();
            btnSeniorQuery = new OFlatButton();
            btnExport = new OFlatButton();
            oSplitter1 = new OSplitter();
            tcDetail = new OTabControl();
            tpHisDetails = new TabPage();
            gc = new OGridControl();
            gclist = new OGridView();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((ISupportInitialize)gv).BeginInit();
            ((ISupportInitialize)gvlist).BeginInit();
            pnlTop.SuspendLayout();
            ((ISupportInitialize)tcDetail).BeginInit();
            tcDetail.SuspendLayout();
            tpHisDetails.SuspendLayout();
            ((ISupportInitialize)gc).BeginInit();
            ((ISupportInitialize)gclist).BeginInit();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer._minSize = 25;
            splitContainer.CollapsePanel = HSUCF.Controls.SplitContainer.CollapsePanel.None;
            splitContainer.Cursor = Cursors.Default;
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.DoubleBuffered = true;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(gv);
            splitContainer.Panel1.Controls.Add(pnlTop);
            splitContainer.Panel2.Controls.Add(tcDetail);
            splitContainer.percentPanel1 = 0.3338192419825073;
            splitContainer.Size = new Size(608, 409);
            splitContainer.SpliterPanelState = HSUCF.Controls.SplitContainer.hsSpliterPanelState.Expanded;
            splitContainer.SplitterDistance = 231;
            splitContainer.SplitterWidth = 1;
            splitContainer.TabIndex = 4;
            // 
            // gv
            // 
            gv.Dock = DockStyle.Fill;
            gv.DragSelectEnabled = false;
            gv.Location = new Point(0, 45);
            gv.MainView = gvlist;
            gv.Name = "gv";
            gv.Size = new Size(608, 186);
            gv.TabIndex = 3;
            gv.UseDisabledStatePainter = false;
            gv.ViewCollection.AddRange(new BaseView[] { gvlist });
            // 
            // gvlist
            // 
            gvlist.GridControl = gv;
            gvlist.GridViewName = "";
            gvlist.IsCustomSort = false;
            gvlist.Name = "gvlist";
            gvlist.OFindControlView = null;
            gvlist.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            gvlist.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gvlist.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gvlist.RefreshDataAction = null;
            gvlist.FocusedRowChanged += new FocusedRowChangedEventHandler(gvlist_FocusedRowChanged);
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(btnCapitalCost);
            pnlTop.Controls.Add(btnDel);
            pnlTop.Controls.Add(btnModify);
            pnlTop.Controls.Add(btnRefresh);
            pnlTop.Controls.Add(btnAdd);
            pnlTop.Controls.Add(btnSeniorQuery);
            pnlTop.Controls.Add(btnExport);
            pnlTop.Controls.Add(oSplitter1);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(608, 45);
            pnlTop.TabIndex = 2;
            // 
            // btnCapitalCost
            // 
            btnCapitalCost.ButtonStyleEx = FlatButtonStyleEx.Primary;
            btnCapitalCost.Font = new Font("", 9F);
            btnCapitalCost.Location = new Point(175, 7);
            btnCapitalCost.Name = "btnCapitalCost";
            btnCapitalCost.Size = new Size(124, 28);
            btnCapitalCost.TabIndex = 4;
            btnCapitalCost.Text = "";
            btnCapitalCost.Click += new EventHandler(btnCapitalCost_Click);
            // 
            // btnDel
            // 
            btnDel.ButtonStyleEx = FlatButtonStyleEx.Primary;
            btnDel.Font = new Font("", 9F);
            btnDel.Location = new Point(112, 7);
            btnDel.Name = "btnDel";
            btnDel.Size = new Size(50, 28);
            btnDel.TabIndex = 3;
            btnDel.Text = "";
            btnDel.Click += new EventHandler(btnDel_Click);
            // 
            // btnModify
            // 
            btnModify.ButtonStyleEx = FlatButtonStyleEx.Primary;
            btnModify.Font = new Font("", 9F);
            btnModify.Location = new Point(56, 7);
            btnModify.Name = "btnModify";
            btnModify.RadioStyle = HSUCF.Controls.RadioStyle.Middle;
            btnModify.Size = new Size(50, 28);
            btnModify.TabIndex = 2;
            btnModify.Text = "";
            btnModify.Click += new EventHandler(btnModify_Click);
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRefresh.ButtonStyle = OButtonStyle.Refresh;
            btnRefresh.Location = new Point(569, 8);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(30, 26);
            btnRefresh.TabIndex = 7;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            // 
            // btnAdd
            // 
            btnAdd.ButtonStyleEx = FlatButtonStyleEx.Primary;
            btnAdd.Font = new Font("", 9F);
            btnAdd.Location = new Point(6, 7);
            btnAdd.Name = "btnAdd";
            btnAdd.RadioStyle = HSUCF.Controls.RadioStyle.Left;
            btnAdd.Size = new Size(50, 28);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnSeniorQuery
            // 
            btnSeniorQuery.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSeniorQuery.ButtonStyleEx = FlatButtonStyleEx.Primary;
            btnSeniorQuery.Font = new Font("", 9F);
            btnSeniorQuery.Location = new Point(490, 7);
            btnSeniorQuery.Name = "btnSeniorQuery";
            btnSeniorQuery.Size = new Size(70, 28);
            btnSeniorQuery.TabIndex = 6;
            btnSeniorQuery.Text = "";
            btnSeniorQuery.Click += new EventHandler(btnSeniorQuery_Click);
            // 
            // btnExport
            // 
            btnExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnExport.ButtonStyleEx = FlatButtonStyleEx.Primary;
            btnExport.Font = new Font("", 9F);
            btnExport.Location = new Point(431, 7);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(50, 28);
            btnExport.TabIndex = 5;
            btnExport.Text = "";
            btnExport.Click += new EventHandler(btnExport_Click);
            // 
            // oSplitter1
            // 
            oSplitter1.Dock = DockStyle.Bottom;
            oSplitter1.Location = new Point(0, 44);
            oSplitter1.Name = "oSplitter1";
            oSplitter1.Size = new Size(608, 1);
            oSplitter1.SplitColorStyle = OSkinManager.ColorSetEnum.SplitterColor;
            oSplitter1.TabIndex = 14;
            oSplitter1.TabStop = false;
            // 
            // tcDetail
            // 
            tcDetail.Controls.Add(tpHisDetails);
            tcDetail.Dock = DockStyle.Fill;
            tcDetail.Location = new Point(0, 0);
            tcDetail.Margin = new Padding(0);
            tcDetail.Name = "tcDetail";
            tcDetail.SelectedIndex = 0;
            tcDetail.Size = new Size(608, 177);
            tcDetail.TabIndex = 0;
            // 
            // tpHisDetails
            // 
            tpHisDetails.BackColor = Color.FromArgb(15, 15, 15);
            tpHisDetails.Controls.Add(gc);
            tpHisDetails.Location = new Point(0, 27);
            tpHisDetails.Name = "tpHisDetails";
            tpHisDetails.Size = new Size(608, 150);
            tpHisDetails.TabIndex = 0;
            tpHisDetails.Text = "";
            // 
            // gc
            // 
            gc.Dock = DockStyle.Fill;
            gc.DragSelectEnabled = false;
            gc.IsDrawBottomLine = false;
            gridLevelNode1.RelationName = "";
            gc.LevelTree.Nodes.AddRange(new GridLevelNode[] { gridLevelNode1 });
            gc.Location = new Point(0, 0);
            gc.MainView = gclist;
            gc.Name = "gc";
            gc.Size = new Size(608, 150);
            gc.TabIndex = 4;
            gc.UseDisabledStatePainter = false;
            gc.ViewCollection.AddRange(new BaseView[] { gclist });
            // 
            // gclist
            // 
            gclist.GridControl = gc;
            gclist.GridViewName = "";
            gclist.IsCustomSort = false;
            gclist.Name = "gclist";
            gclist.OFindControlView = null;
            gclist.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            gclist.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gclist.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gclist.RefreshDataAction = null;
            // 
            // StockPortfoliosPanel
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer);
            Name = "StockPortfoliosPanel";
            Size = new Size(608, 409);
            Load += new EventHandler(StockPortfoliosPanel_Load);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ((ISupportInitialize)gv).EndInit();
            ((ISupportInitialize)gvlist).EndInit();
            pnlTop.ResumeLayout(false);
            ((ISupportInitialize)tcDetail).EndInit();
            tcDetail.ResumeLayout(false);
            tpHisDetails.ResumeLayout(false);
            ((ISupportInitialize)gc).EndInit();
            ((ISupportInitialize)gclist).EndInit();
            ResumeLayout(false);
        }

    }
}
