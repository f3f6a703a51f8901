/*
 * Edits the market, security code and begin/end dates of a SeniorQueryEntity in a small dialog.
 * OnLoad copies the entity passed to the constructor into the stock combo and two date pickers,
 * and the OK click writes the controls back into that same instance, which the caller can read
 * through Entity. OK closes with DialogResult.OK and Close with Cancel.
 */
using O.BizCommon.Cache;
using O.Common.GlobalContext;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace O.Menu.Manage.StockPortfolios
{
    public class SeniorQueryCostDialog : O.BizControl.BaseControl.FlatForm
    {
        private SeniorQueryEntity _entity;
        private System.ComponentModel.IContainer components = null;
        private O.BizControl.BaseControl.OPanel buttom_panel;
        private O.BizControl.BaseControl.OSeparateLabel OSeparateLabel1;
        private O.BizControl.BaseControl.OFlatButton btnOK;
        private O.BizControl.BaseControl.OFlatButton btnClose;
        private O.BizControl.ComboStockHorizontal txtStockCode;
        private O.BizControl.BaseControl.OLabelDateTimePicker dtpDayEnd;
        private O.BizControl.BaseControl.OLabelDateTimePicker dtpDay;

        public SeniorQueryEntity Entity
        {
            get { return _entity; }
        }
        public SeniorQueryCostDialog(SeniorQueryEntity entity)
        {
            InitializeComponent();
            _entity = entity;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Replaces the fixed Today values set in InitializeComponent with the current time
            // before the entity's dates are applied.
            dtpDay.Today = DateTime.Now;
            dtpDayEnd.Today = DateTime.Now;
            //赋值
            if (!string.IsNullOrEmpty(_entity.ReportCode))
            {
                IStockCache stockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(_entity.ReportCode, _entity.MarketNo, false);
                this.txtStockCode.SelectedStockCache = stockCache;
                this.txtStockCode.MarketNo = _entity.MarketNo;
                this.txtStockCode.StockCode = _entity.ReportCode;
            }

            // Dates are copied whether or not a code was set.
            this.dtpDay.DateIntegerValue = _entity.BeginDate;
            this.dtpDayEnd.DateIntegerValue = _entity.EndDate;

            base.OnLoad(e);
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Changes the caller's own entity object in place; Close leaves it untouched.
            _entity.MarketNo = txtStockCode.MarketNo;
            _entity.ReportCode = txtStockCode.StockCode;
            _entity.BeginDate = this.dtpDay.DateIntegerValue;
            _entity.EndDate = this.dtpDayEnd.DateIntegerValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds both pickers and the combo to btnOK's validation group.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new O.BizControl.BaseControl.OFlatButton();
            this.txtStockCode = new O.BizControl.ComboStockHorizontal();
            this.dtpDayEnd = new O.BizControl.BaseControl.OLabelDateTimePicker();
            this.dtpDay = new O.BizControl.BaseControl.OLabelDateTimePicker();
            this.btnClose = new O.BizControl.BaseControl.OFlatButton();
            this.buttom_panel = new O.BizControl.BaseControl.OPanel();
            this.OSeparateLabel1 = new O.BizControl.BaseControl.OSeparateLabel();
            this.buttom_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Primary;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.EnabledValidate = true;
            this.btnOK.Font = new System.Drawing.Font("", 10F);
            this.btnOK.Location = new System.Drawing.Point(176, 11);
            this.btnOK.Name = "";
            this.btnOK.Size = new System.Drawing.Size(78, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "";
            this.btnOK.ValidateGroup = "";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtStockCode
            // 
            this.txtStockCode.AssetTypeLimit = "";
            this.txtStockCode.EmptyTextTip = null;
            this.txtStockCode.EmptyTextTipColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.txtStockCode.EnableWhiteList = false;
            this.txtStockCode.Font = new System.Drawing.Font("", 9F);
            this.txtStockCode.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.txtStockCode.Location = new System.Drawing.Point(3, 45);
            this.txtStockCode.MarketLimit = "";
            this.txtStockCode.MarketNo = 0;
            this.txtStockCode.Name = "";
            this.txtStockCode.Size = new System.Drawing.Size(318, 28);
            this.txtStockCode.StockTypeLimit = "";
            this.txtStockCode.TabIndex = 1;
            this.btnOK.SetValidateGroup(this.txtStockCode, "");
            // 
            // dtpDayEnd
            // 
            this.dtpDayEnd.BackColor = System.Drawing.Color.Transparent;
            this.dtpDayEnd.CustomFormat = "";
            this.dtpDayEnd.Font = new System.Drawing.Font("", 9F);
            this.dtpDayEnd.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.dtpDayEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDayEnd.LabelText = "";
            this.dtpDayEnd.LabelWidth = 20;
            this.dtpDayEnd.Location = new System.Drawing.Point(192, 84);
            this.dtpDayEnd.Name = "";
            this.dtpDayEnd.NullValue = new System.DateTime(2018, 8, 29, 0, 0, 0, 0);
            this.dtpDayEnd.Radius = 2;
            this.dtpDayEnd.Size = new System.Drawing.Size(129, 28);
            this.dtpDayEnd.TabIndex = 13;
            this.dtpDayEnd.Today = new System.DateTime(2018, 4, 12, 9, 35, 24, 852);
            this.btnOK.SetValidateFailText(this.dtpDayEnd, "");
            this.btnOK.SetValidateGroup(this.dtpDayEnd, "");
            this.dtpDayEnd.Value = new System.DateTime(2018, 8, 29, 0, 0, 0, 0);
            // 
            // dtpDay
            // 
            this.dtpDay.BackColor = System.Drawing.Color.Transparent;
            this.dtpDay.CustomFormat = "";
            this.dtpDay.Font = new System.Drawing.Font("", 9F);
            this.dtpDay.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.dtpDay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDay.LabelText = "";
            this.dtpDay.Location = new System.Drawing.Point(4, 84);
            this.dtpDay.Name = "";
            this.dtpDay.NullValue = new System.DateTime(2018, 8, 29, 0, 0, 0, 0);
            this.dtpDay.Radius = 2;
            this.dtpDay.Size = new System.Drawing.Size(185, 28);
            this.dtpDay.TabIndex = 12;
            this.dtpDay.Today = new System.DateTime(2018, 4, 12, 9, 35, 24, 852);
            this.btnOK.SetValidateFailText(this.dtpDay, "");
            this.btnOK.SetValidateGroup(this.dtpDay, "");
            this.dtpDay.Value = new System.DateTime(2018, 8, 29, 0, 0, 0, 0);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Default;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("", 10F);
            this.btnClose.Location = new System.Drawing.Point(259, 11);
            this.btnClose.Name = "";
            this.btnClose.Size = new System.Drawing.Size(78, 30);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "";
            // 
            // buttom_panel
            // 
            this.buttom_panel.Controls.Add(this.OSeparateLabel1);
            this.buttom_panel.Controls.Add(this.btnOK);
            this.buttom_panel.Controls.Add(this.btnClose);
            this.buttom_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttom_panel.Location = new System.Drawing.Point(0, 132);
            this.buttom_panel.Margin = new System.Windows.Forms.Padding(0);
            this.buttom_panel.Name = "";
            this.buttom_panel.Size = new System.Drawing.Size(348, 51);
            this.buttom_panel.TabIndex = 2;
            // 
            // OSeparateLabel1
            // 
            this.OSeparateLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.OSeparateLabel1.Location = new System.Drawing.Point(0, 0);
            this.OSeparateLabel1.Name = "";
            this.OSeparateLabel1.SeparateLine3 = O.BizControl.BaseControl.OBorderColorStyle.Light;
            this.OSeparateLabel1.Size = new System.Drawing.Size(348, 1);
            this.OSeparateLabel1.TabIndex = 2;
            this.OSeparateLabel1.UseBorderColorStyle = true;
            // 
            // SeniorQueryCostDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 183);
            this.Controls.Add(this.dtpDayEnd);
            this.Controls.Add(this.dtpDay);
            this.Controls.Add(this.txtStockCode);
            this.Controls.Add(this.buttom_panel);
            this.Name = "";
            this.Text = "";
            this.buttom_panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
