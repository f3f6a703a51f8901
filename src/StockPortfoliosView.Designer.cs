namespace O.Menu.Manage.StockPortfolios
{
    partial class StockPortfoliosView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabCapitalCostDetail = new DevExpress.XtraTab.XtraTabPage();
            this.tabStockPortfolios = new DevExpress.XtraTab.XtraTabPage();
            this.devTabStockPortfolios = new O.BizControl.BaseControl.ODevTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.devTabStockPortfolios)).BeginInit();
            this.devTabStockPortfolios.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCapitalCostDetail
            // 
            this.tabCapitalCostDetail.Name = "tabCapitalCostDetail";
            this.tabCapitalCostDetail.Size = new System.Drawing.Size(601, 326);
            this.tabCapitalCostDetail.Text = "资金成本明细";
            // 
            // tabStockPortfolios
            // 
            this.tabStockPortfolios.Name = "tabStockPortfolios";
            this.tabStockPortfolios.Size = new System.Drawing.Size(601, 326);
            this.tabStockPortfolios.Text = "证券投资列表";
            // 
            // devTabStockPortfolios
            // 
            this.devTabStockPortfolios.Cursor = System.Windows.Forms.Cursors.Default;
            this.devTabStockPortfolios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devTabStockPortfolios.Location = new System.Drawing.Point(0, 0);
            this.devTabStockPortfolios.Name = "devTabStockPortfolios";
            this.devTabStockPortfolios.SelectedTabPage = this.tabStockPortfolios;
            this.devTabStockPortfolios.Size = new System.Drawing.Size(601, 363);
            this.devTabStockPortfolios.TabControlName = "tabStockPortfolios";
            this.devTabStockPortfolios.TabIndex = 14;
            this.devTabStockPortfolios.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabStockPortfolios,
            this.tabCapitalCostDetail});
            this.devTabStockPortfolios.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.devTabStockPortfolios_SelectedPageChanged);
            // 
            // StockPortfoliosView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.devTabStockPortfolios);
            this.Name = "StockPortfoliosView";
            this.Size = new System.Drawing.Size(601, 363);
            ((System.ComponentModel.ISupportInitialize)(this.devTabStockPortfolios)).EndInit();
            this.devTabStockPortfolios.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraTab.XtraTabPage tabCapitalCostDetail;
        private DevExpress.XtraTab.XtraTabPage tabStockPortfolios;
        private O.BizControl.BaseControl.ODevTabControl devTabStockPortfolios;
    }
}
