/*
 * A modal form that adds a new stock portfolio or edits an existing one, depending on whether the
 * constructor receives null or an entity. OnLoad binds the team and type combos, then, when
 * editing, fills every input from the entity and locks the stock and type fields. The inputs are
 * registered in btnOK's "AddPortfolios" validation group, each with an HSValidating handler that
 * rejects an empty or zero value. btnOK_Click checks the remark, copies the inputs back into the
 * entity (creating one when adding) and sets DialogResult to OK. The caller should set TeamEntity
 * before the form loads.
 */
using HSUCF.Controls;
using O.BizCommon.Cache;
using O.Common.GlobalContext;
using O.Common.Public;
using O.BizControl.BaseControl;
using O.BizControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace O.Menu.Manage.StockPortfolios
{
    public class AddDialog : O.BizControl.BaseControl.FlatForm
    {
        #region 字段属性

        /// <summary>
        /// Null means "add": OnLoad and btnOK_Click both branch on it. The constructor always
        /// overwrites this initial instance with its argument.
        /// </summary>
        private StockPortfoliosEntity _Entity = new StockPortfoliosEntity();
        /// <summary>
        /// 组合信息
        /// </summary>
        public StockPortfoliosEntity Entity
        {
            // When editing, this is the caller's own object, changed in place by btnOK_Click; when
            // adding, it is the instance created there.
            get { return _Entity; }
        }
        /// <summary>
        /// 团队信息
        /// </summary>
        public List<InvestmentTeamEntity> TeamEntity { get; set; }
        #endregion
        #region 构造函数

        public AddDialog(StockPortfoliosEntity entity)
        {
            InitializeComponent();
            this._Entity = entity;
        }

        #endregion


        #region 窗口事件
        /// <summary>
        /// The combos are bound before the entity's values are written, because setting Value on a
        /// combo needs its key column and data source to be in place first.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.Text = _Entity == null ? "添加组合" : "编辑组合";
            cmbteamName.Clear();
            cmbteamName.KeyName = "TeamId";
            cmbteamName.VisibleColumnNames = "teamName";
            // TeamEntity must be assigned before the form is shown, or the team combo has nothing
            // to list.
            cmbteamName.DataSource = this.TeamEntity;

            cmbPortfoliosType.Clear();
            cmbPortfoliosType.KeyName = "PortfoliosTypeId";
            cmbPortfoliosType.VisibleColumnNames = "PortfoliosTypeName";
            cmbPortfoliosType.DataSource = PortfoliosTypeEntity.PortfoliosTypeList;

            this.dtpOpenDay.Today = DateTime.Now;

            if (_Entity != null)
            {
                // Looks up the cached stock by code and market, so the picker can show the stock
                // that is already selected.
                IStockCache stock = GContext.Get<IClientCacheReader>().Stock.GetPK(_Entity.ReportCode, _Entity.MarketNo, false);
                this.txtStockCode.SelectedStockCache = stock;
                this.txtStockCode.MarketNo = _Entity.MarketNo;
                this.txtStockCode.StockCode = _Entity.ReportCode;
                // The stock and the portfolio type are read-only when editing; only the other
                // fields can change.
                this.txtStockCode.Enabled = false;
                cmbPortfoliosType.Enabled = false;
                this.txtMainBusiness.Value = _Entity.MainBusiness;
                this.txtInitialMoney.Value = Convert.ToDecimal(_Entity.InitialMoney);
                this.dtpOpenDay.DateIntegerValue = _Entity.OpenDay; 
                this.txtCostRate.Value = Convert.ToDecimal(_Entity.CostRate);
                this.txtAnnualDays.Value = Convert.ToDecimal(_Entity.InterestDays);
                this.cmbPortfoliosType.Value = _Entity.InvestContractType.ToString();
                this.cmbteamName.Value = _Entity.TeamId.ToString();
                this.txtgoodInfo.Value = _Entity.goodInfo;
                this.txtRemark.Text = _Entity.Remark;
                // Text is assigned after Value, so the combo shows the entity's stored team name.
                this.cmbteamName.Text = _Entity.teamName;
            }

            // Called last so that any Load handlers see the controls already filled.
            base.OnLoad(e);
        }

        void txtInitialMoney_HSValidating(object sender, HSValidatingEventArgs e)
        {
            // Only an exact zero is rejected here.
            if (this.txtInitialMoney.Value == 0)
            {
                e.Result = false;
                e.ErrorMessage = "初始投资金额不允许小于等于零！";
            }
        }
        void txtCostRate_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (this.txtCostRate.Value == 0)
            {
                e.Result = false;
                e.ErrorMessage = "无风险收益率不能为零！";
            }
        }
        void txtAnnualDays_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (this.txtAnnualDays.Value == 0)
            {
                e.Result = false;
                e.ErrorMessage = "计算年化收益率天数不能为零！";
            }
        }
        void txtStockCode_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (this.txtStockCode.StockCode == "")
            {
                e.Result = false;
                e.ErrorMessage = "必须选择股票简称！";
            }
        }
        void txtMainBusiness_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (this.txtMainBusiness.Value.Trim() == "")
            {
                e.Result = false;
                e.ErrorMessage = "主要策略不能为空！";
            }
        }

        private void txtgoodInfo_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (this.txtgoodInfo.Value.Trim() == "")
            {
                e.Result = false;
                e.ErrorMessage = "比较基准不能为空！";
            }
        }

        void cmbteamName_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (this.cmbteamName.Value.Trim() == "")
            {
                e.Result = false;
                e.ErrorMessage = "所属投资团队不能为空！";
            }
        }

        void dtpOpenDay_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (this.dtpOpenDay.DateIntegerValue <= 0)
            {
                e.Result = false;
                e.ErrorMessage = "开仓日期不能为空！";
            }
        }
        #endregion
        #region 控件事件

        /// <summary>
        /// The check trims the text first, so a remark made only of spaces counts as empty.
        /// </summary>
        void txtRemark_Validating(object sender, CancelEventArgs e)
        {
            if (this.txtRemark.Text.Trim() == "")
                this.txtRemark.Focus();
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            // txtRemark is outside the validation group, so it is checked here before any value is
            // copied.
            if (this.txtRemark.Text.Trim() == "")
            {
                this.txtRemark.Focus();
                OMsgBoxUtility.ShowTips(this.FindForm(), "组合简介不能为空!!!", true);
                return;
            }
            // 
            // 获取值
            // 
            if (_Entity == null)
            {
                _Entity = new StockPortfoliosEntity();
            }
            _Entity.ReportCode = this.txtStockCode.StockCode;
            _Entity.MarketNo = this.txtStockCode.MarketNo;
            _Entity.MainBusiness = this.txtMainBusiness.Value;
            // The type combo is keyed on PortfoliosTypeId, so Convert.ToChar yields '1' or '2'.
            _Entity.InvestContractType = Convert.ToChar(this.cmbPortfoliosType.Value);
            _Entity.OpenDay = this.dtpOpenDay.DateIntegerValue;
            // Index 0 discards the picker's date and stores 0. For example, index 0 gives OpenDay
            // = 0, while index 1 gives the picker's integer date. This matches
            // cmbPortfoliosType_ValueChanged, which enables the picker only at index 1.
            if (cmbPortfoliosType.SelectedIndex == 0)
            {
                _Entity.OpenDay = 0;
            }

            // goodInfo and MainBusiness are stored untrimmed, although their validators test the
            // trimmed text; only Remark is trimmed.
            _Entity.goodInfo = this.txtgoodInfo.Value;


            _Entity.Remark = this.txtRemark.Text.Trim();

            _Entity.CostRate = Convert.ToDouble(this.txtCostRate.Value);
            _Entity.InitialMoney = Convert.ToDouble(this.txtInitialMoney.Value);
            _Entity.InterestDays = Convert.ToDouble(this.txtAnnualDays.Value);
            // The team combo is keyed on "TeamId", so its value parses as the team's id here.
            _Entity.TeamId = Convert.ToInt32(this.cmbteamName.Value);
            // Setting DialogResult closes the modal form, so the caller can read Entity as soon as
            // ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Fills the hint label under an amount. Values of 10000 or more are shown in ten-thousand
        /// units, rounded to 2 decimals, with 元 appended. Smaller values are written in lower-case
        /// Chinese numerals. For example, 9999 takes the numeral branch and 10000 takes the
        /// ten-thousand branch.
        /// </summary>
        private void RMBTip(OLabelNumericUpDown txt, OLabel lbl)
        {
            if (txt.Value >= 10000)
            {
                lbl.Text = NumberHelper.DisplayMoney(txt.Value, MoneyShowStyle.TenKAccurate, 2, RoundMode.Round) + "元";
            }
            else
            {
                lbl.Text = ChineseNumberHelper.DisplayValue(txt.Value, DisplayType.LowerCase, "元");
            }
        }

        private void txtInitialMoney_ValueChanged(object sender, EventArgs e)
        {
            // Runs on every change, so the hint under the amount stays current.
            RMBTip(this.txtInitialMoney, this.lblInitialMoney);
        }

        private void cmbPortfoliosType_ValueChanged(object sender, EventArgs e)
        {
            // Only the second type allows an opening date; any other index disables the picker
            // again.
            if (this.cmbPortfoliosType.SelectedIndex == 1)
            {
                this.dtpOpenDay.Enabled = true;
            }
            else
                this.dtpOpenDay.Enabled = false;
        }
        #endregion

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Each input except txtRemark is registered in btnOK's
        /// "AddPortfolios" validation group and gets its HSValidating handler wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new O.BizControl.BaseControl.OFlatButton();
            this.cmbPortfoliosType = new O.BizControl.BaseControl.OLabelComboBox();
            this.txtCostRate = new O.BizControl.BaseControl.OLabelNumericUpDown();
            this.txtAnnualDays = new O.BizControl.BaseControl.OLabelNumericUpDown();
            this.txtInitialMoney = new O.BizControl.BaseControl.OLabelNumericUpDown();
            this.txtStockCode = new O.BizControl.ComboStockHorizontal();
            this.txtMainBusiness = new O.BizControl.BaseControl.OLabelTextBox();
            this.dtpOpenDay = new O.BizControl.BaseControl.OLabelDateTimePicker();
            this.cmbteamName = new O.BizControl.BaseControl.OLabelComboBox();
            this.txtgoodInfo = new O.BizControl.BaseControl.OLabelTextBox();
            this.btnClose = new O.BizControl.BaseControl.OFlatButton();
            this.buttom_panel = new O.BizControl.BaseControl.OPanel();
            this.OSeparateLabel1 = new O.BizControl.BaseControl.OSeparateLabel();
            this.lblInitialMoney = new O.BizControl.BaseControl.OLabel();
            this.oLabel1 = new O.BizControl.BaseControl.OLabel();
            this.pnlRemark = new O.BizControl.BaseControl.OPanel();
            this.txtRemark = new O.BizControl.BaseControl.OMemoEdit();
            this.oLabel10 = new O.BizControl.BaseControl.OLabel();
            this.oLabel2 = new O.BizControl.BaseControl.OLabel();
            this.oLabel3 = new O.BizControl.BaseControl.OLabel();
            this.oLabel4 = new O.BizControl.BaseControl.OLabel();
            this.oLabel5 = new O.BizControl.BaseControl.OLabel();
            this.oLabel6 = new O.BizControl.BaseControl.OLabel();
            this.oLabel7 = new O.BizControl.BaseControl.OLabel();
            this.oLabel8 = new O.BizControl.BaseControl.OLabel();
            this.oLabel9 = new O.BizControl.BaseControl.OLabel();
            this.buttom_panel.SuspendLayout();
            this.pnlRemark.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Blue;
            this.btnOK.EnabledValidate = true;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOK.Location = new System.Drawing.Point(210, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.ValidateGroup = "AddPortfolios";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbPortfoliosType
            // 
            this.cmbPortfoliosType.AllItemValue = "";
            this.cmbPortfoliosType.AllowEmpty = false;
            this.cmbPortfoliosType.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmbPortfoliosType.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.cmbPortfoliosType.ItemIndex = 0;
            this.cmbPortfoliosType.Items = new string[] {
        "0",
        "1"};
            this.cmbPortfoliosType.LabelText = "组合类型";
            this.cmbPortfoliosType.Location = new System.Drawing.Point(26, 80);
            this.cmbPortfoliosType.Name = "cmbPortfoliosType";
            this.cmbPortfoliosType.SelectedIndex = 0;
            this.cmbPortfoliosType.Size = new System.Drawing.Size(318, 28);
            this.cmbPortfoliosType.TabIndex = 2;
            this.btnOK.SetValidateGroup(this.cmbPortfoliosType, "AddPortfolios");
            this.cmbPortfoliosType.Value = "0";
            this.cmbPortfoliosType.ValueChanged += new System.EventHandler(this.cmbPortfoliosType_ValueChanged);
            // 
            // txtCostRate
            // 
            this.txtCostRate.DecimalPlaces = 2;
            this.txtCostRate.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCostRate.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.txtCostRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtCostRate.LabelText = "无风险收益率";
            this.txtCostRate.LabelUnitWidth = 24;
            this.txtCostRate.Location = new System.Drawing.Point(26, 283);
            this.txtCostRate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtCostRate.Name = "txtCostRate";
            this.txtCostRate.NumericUpDownUnit = "%";
            this.txtCostRate.Size = new System.Drawing.Size(317, 28);
            this.txtCostRate.TabIndex = 7;
            this.btnOK.SetValidateGroup(this.txtCostRate, "AddPortfolios");
            this.txtCostRate.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.txtCostRate_HSValidating);
            // 
            // txtAnnualDays
            // 
            this.txtAnnualDays.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtAnnualDays.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.txtAnnualDays.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtAnnualDays.LabelText = "年化天数";
            this.txtAnnualDays.LabelUnitWidth = 24;
            this.txtAnnualDays.Location = new System.Drawing.Point(26, 318);
            this.txtAnnualDays.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.txtAnnualDays.Name = "txtAnnualDays";
            this.txtAnnualDays.Size = new System.Drawing.Size(317, 28);
            this.txtAnnualDays.TabIndex = 8;
            this.btnOK.SetValidateGroup(this.txtAnnualDays, "AddPortfolios");
            this.txtAnnualDays.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.txtAnnualDays_HSValidating);
            // 
            // txtInitialMoney
            // 
            this.txtInitialMoney.DecimalPlaces = 2;
            this.txtInitialMoney.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtInitialMoney.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.txtInitialMoney.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtInitialMoney.LabelText = "初始投资金额";
            this.txtInitialMoney.LabelUnitWidth = 24;
            this.txtInitialMoney.Location = new System.Drawing.Point(26, 186);
            this.txtInitialMoney.Name = "txtInitialMoney";
            this.txtInitialMoney.NumericUpDownUnit = "元";
            this.txtInitialMoney.Size = new System.Drawing.Size(318, 28);
            this.txtInitialMoney.TabIndex = 5;
            this.btnOK.SetValidateGroup(this.txtInitialMoney, "AddPortfolios");
            this.txtInitialMoney.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.txtInitialMoney_HSValidating);
            this.txtInitialMoney.ValueChanged += new System.EventHandler(this.txtInitialMoney_ValueChanged);
            // 
            // txtStockCode
            // 
            this.txtStockCode.AllowEmpty = false;
            this.txtStockCode.AssetTypeLimit = "";
            this.txtStockCode.EmptyTextTip = null;
            this.txtStockCode.EmptyTextTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.txtStockCode.EnableWhiteList = false;
            this.txtStockCode.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtStockCode.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.txtStockCode.Location = new System.Drawing.Point(26, 45);
            this.txtStockCode.MarketLimit = "";
            this.txtStockCode.MarketNo = 0;
            this.txtStockCode.Name = "txtStockCode";
            this.txtStockCode.Size = new System.Drawing.Size(318, 28);
            this.txtStockCode.StockTypeLimit = "";
            this.txtStockCode.TabIndex = 1;
            this.btnOK.SetValidateGroup(this.txtStockCode, "AddPortfolios");
            this.txtStockCode.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.txtStockCode_HSValidating);
            // 
            // txtMainBusiness
            // 
            this.txtMainBusiness.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMainBusiness.LabelText = "主要策略";
            this.txtMainBusiness.LabelWidth = 90;
            this.txtMainBusiness.Location = new System.Drawing.Point(6, 152);
            this.txtMainBusiness.Name = "txtMainBusiness";
            this.txtMainBusiness.Size = new System.Drawing.Size(338, 28);
            this.txtMainBusiness.TabIndex = 4;
            this.btnOK.SetValidateGroup(this.txtMainBusiness, "AddPortfolios");
            this.txtMainBusiness.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.txtMainBusiness_HSValidating);
            // 
            // dtpOpenDay
            // 
            this.dtpOpenDay.BackColor = System.Drawing.Color.Transparent;
            this.dtpOpenDay.CustomFormat = "yyyy-MM-dd";
            this.dtpOpenDay.Enabled = false;
            this.dtpOpenDay.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dtpOpenDay.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.dtpOpenDay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOpenDay.LabelText = "开仓日期";
            this.dtpOpenDay.Location = new System.Drawing.Point(26, 248);
            this.dtpOpenDay.Name = "dtpOpenDay";
            this.dtpOpenDay.NullValue = new System.DateTime(2018, 8, 29, 0, 0, 0, 0);
            this.dtpOpenDay.Radius = 2;
            this.dtpOpenDay.Size = new System.Drawing.Size(318, 28);
            this.dtpOpenDay.TabIndex = 6;
            this.dtpOpenDay.Today = new System.DateTime(2018, 4, 12, 9, 35, 24, 852);
            this.btnOK.SetValidateFailText(this.dtpOpenDay, "开仓日期不能为空！");
            this.btnOK.SetValidateGroup(this.dtpOpenDay, "AddPortfolios");
            this.dtpOpenDay.Value = new System.DateTime(2018, 8, 29, 0, 0, 0, 0);
            this.dtpOpenDay.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.dtpOpenDay_HSValidating);
            // 
            // cmbteamName
            // 
            this.cmbteamName.AllItemValue = "";
            this.cmbteamName.AllowEmpty = false;
            this.cmbteamName.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmbteamName.FontSizeType = O.BizControl.BaseControl.FontSizeType.Normal;
            this.cmbteamName.ItemIndex = 0;
            this.cmbteamName.Items = new string[0];
            this.cmbteamName.LabelText = "投资团队";
            this.cmbteamName.Location = new System.Drawing.Point(26, 115);
            this.cmbteamName.Name = "cmbteamName";
            this.cmbteamName.Size = new System.Drawing.Size(318, 28);
            this.cmbteamName.TabIndex = 3;
            this.btnOK.SetValidateGroup(this.cmbteamName, "AddPortfolios");
            this.cmbteamName.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.cmbteamName_HSValidating);
            // 
            // txtgoodInfo
            // 
            this.txtgoodInfo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtgoodInfo.LabelText = "比较基准";
            this.txtgoodInfo.LabelWidth = 90;
            this.txtgoodInfo.Location = new System.Drawing.Point(6, 353);
            this.txtgoodInfo.Name = "txtgoodInfo";
            this.txtgoodInfo.Size = new System.Drawing.Size(337, 28);
            this.txtgoodInfo.TabIndex = 9;
            this.btnOK.SetValidateGroup(this.txtgoodInfo, "AddPortfolios");
            this.txtgoodInfo.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.txtgoodInfo_HSValidating);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.White;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClose.Location = new System.Drawing.Point(293, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 30);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "取消";
            // 
            // buttom_panel
            // 
            this.buttom_panel.Controls.Add(this.OSeparateLabel1);
            this.buttom_panel.Controls.Add(this.btnOK);
            this.buttom_panel.Controls.Add(this.btnClose);
            this.buttom_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttom_panel.Location = new System.Drawing.Point(0, 478);
            this.buttom_panel.Margin = new System.Windows.Forms.Padding(0);
            this.buttom_panel.Name = "buttom_panel";
            this.buttom_panel.Size = new System.Drawing.Size(382, 51);
            this.buttom_panel.TabIndex = 2;
            // 
            // OSeparateLabel1
            // 
            this.OSeparateLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.OSeparateLabel1.Location = new System.Drawing.Point(0, 0);
            this.OSeparateLabel1.Name = "OSeparateLabel1";
            this.OSeparateLabel1.SeparateLine3 = O.BizControl.BaseControl.OBorderColorStyle.Separate;
            this.OSeparateLabel1.Size = new System.Drawing.Size(382, 1);
            this.OSeparateLabel1.TabIndex = 2;
            this.OSeparateLabel1.UseBorderColorStyle = true;
            // 
            // lblInitialMoney
            // 
            this.lblInitialMoney.BorderColorStyle = O.BizControl.BaseControl.LblBorderColorEnum.Default;
            this.lblInitialMoney.BorderWidth = new System.Windows.Forms.Padding(1);
            this.lblInitialMoney.Enabled = false;
            this.lblInitialMoney.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblInitialMoney.Location = new System.Drawing.Point(96, 213);
            this.lblInitialMoney.Name = "lblInitialMoney";
            this.lblInitialMoney.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.lblInitialMoney.Size = new System.Drawing.Size(248, 28);
            this.lblInitialMoney.TabIndex = 1037;
            this.lblInitialMoney.Text = "";
            this.lblInitialMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oLabel1
            // 
            this.oLabel1.AutoSize = true;
            this.oLabel1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel1.Location = new System.Drawing.Point(38, 393);
            this.oLabel1.Name = "oLabel1";
            this.oLabel1.Size = new System.Drawing.Size(55, 15);
            this.oLabel1.TabIndex = 1050;
            this.oLabel1.Text = "组合简介";
            // 
            // pnlRemark
            // 
            this.pnlRemark.BorderColorStyle = O.BizControl.BaseControl.PnlBorderColorEnum.Input;
            this.pnlRemark.Controls.Add(this.txtRemark);
            this.pnlRemark.Location = new System.Drawing.Point(96, 395);
            this.pnlRemark.Name = "pnlRemark";
            this.pnlRemark.Padding = new System.Windows.Forms.Padding(1);
            this.pnlRemark.Size = new System.Drawing.Size(249, 69);
            this.pnlRemark.TabIndex = 1051;
            // 
            // txtRemark
            // 
            this.txtRemark.AppearanceFont = new System.Drawing.Font("微软雅黑", 10F);
            this.txtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemark.Location = new System.Drawing.Point(1, 1);
            this.txtRemark.Margin = new System.Windows.Forms.Padding(1);
            this.txtRemark.MaxLength = 255;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.ReadOnly = false;
            this.txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemark.Size = new System.Drawing.Size(247, 67);
            this.txtRemark.TabIndex = 10;
            this.txtRemark.UseBackColor = true;
            this.txtRemark.UseFont = true;
            this.txtRemark.UseForeColor = true;
            this.txtRemark.UseOptimizedRendering = true;
            // 
            // oLabel10
            // 
            this.oLabel10.AutoSize = true;
            this.oLabel10.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel10.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel10.Location = new System.Drawing.Point(350, 51);
            this.oLabel10.Name = "oLabel10";
            this.oLabel10.Size = new System.Drawing.Size(12, 15);
            this.oLabel10.TabIndex = 1060;
            this.oLabel10.Text = "*";
            // 
            // oLabel2
            // 
            this.oLabel2.AutoSize = true;
            this.oLabel2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel2.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel2.Location = new System.Drawing.Point(350, 124);
            this.oLabel2.Name = "oLabel2";
            this.oLabel2.Size = new System.Drawing.Size(12, 15);
            this.oLabel2.TabIndex = 1061;
            this.oLabel2.Text = "*";
            // 
            // oLabel3
            // 
            this.oLabel3.AutoSize = true;
            this.oLabel3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel3.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel3.Location = new System.Drawing.Point(350, 88);
            this.oLabel3.Name = "oLabel3";
            this.oLabel3.Size = new System.Drawing.Size(12, 15);
            this.oLabel3.TabIndex = 1062;
            this.oLabel3.Text = "*";
            // 
            // oLabel4
            // 
            this.oLabel4.AutoSize = true;
            this.oLabel4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel4.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel4.Location = new System.Drawing.Point(350, 161);
            this.oLabel4.Name = "oLabel4";
            this.oLabel4.Size = new System.Drawing.Size(12, 15);
            this.oLabel4.TabIndex = 1063;
            this.oLabel4.Text = "*";
            // 
            // oLabel5
            // 
            this.oLabel5.AutoSize = true;
            this.oLabel5.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel5.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel5.Location = new System.Drawing.Point(351, 195);
            this.oLabel5.Name = "oLabel5";
            this.oLabel5.Size = new System.Drawing.Size(12, 15);
            this.oLabel5.TabIndex = 1064;
            this.oLabel5.Text = "*";
            // 
            // oLabel6
            // 
            this.oLabel6.AutoSize = true;
            this.oLabel6.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel6.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel6.Location = new System.Drawing.Point(351, 290);
            this.oLabel6.Name = "oLabel6";
            this.oLabel6.Size = new System.Drawing.Size(12, 15);
            this.oLabel6.TabIndex = 1065;
            this.oLabel6.Text = "*";
            // 
            // oLabel7
            // 
            this.oLabel7.AutoSize = true;
            this.oLabel7.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel7.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel7.Location = new System.Drawing.Point(351, 331);
            this.oLabel7.Name = "oLabel7";
            this.oLabel7.Size = new System.Drawing.Size(12, 15);
            this.oLabel7.TabIndex = 1066;
            this.oLabel7.Text = "*";
            // 
            // oLabel8
            // 
            this.oLabel8.AutoSize = true;
            this.oLabel8.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel8.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel8.Location = new System.Drawing.Point(350, 360);
            this.oLabel8.Name = "oLabel8";
            this.oLabel8.Size = new System.Drawing.Size(12, 15);
            this.oLabel8.TabIndex = 1067;
            this.oLabel8.Text = "*";
            // 
            // oLabel9
            // 
            this.oLabel9.AutoSize = true;
            this.oLabel9.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oLabel9.ForeColorStyle = O.BizControl.BaseControl.LblForeColorEnum.Red;
            this.oLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.oLabel9.Location = new System.Drawing.Point(351, 416);
            this.oLabel9.Name = "oLabel9";
            this.oLabel9.Size = new System.Drawing.Size(12, 15);
            this.oLabel9.TabIndex = 1068;
            this.oLabel9.Text = "*";
            // 
            // AddDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 529);
            this.Controls.Add(this.oLabel9);
            this.Controls.Add(this.oLabel8);
            this.Controls.Add(this.oLabel7);
            this.Controls.Add(this.oLabel6);
            this.Controls.Add(this.oLabel5);
            this.Controls.Add(this.oLabel4);
            this.Controls.Add(this.oLabel3);
            this.Controls.Add(this.oLabel2);
            this.Controls.Add(this.oLabel10);
            this.Controls.Add(this.cmbteamName);
            this.Controls.Add(this.pnlRemark);
            this.Controls.Add(this.oLabel1);
            this.Controls.Add(this.dtpOpenDay);
            this.Controls.Add(this.txtgoodInfo);
            this.Controls.Add(this.txtMainBusiness);
            this.Controls.Add(this.txtStockCode);
            this.Controls.Add(this.txtAnnualDays);
            this.Controls.Add(this.txtCostRate);
            this.Controls.Add(this.lblInitialMoney);
            this.Controls.Add(this.txtInitialMoney);
            this.Controls.Add(this.cmbPortfoliosType);
            this.Controls.Add(this.buttom_panel);
            this.Name = "AddDialog";
            this.Text = "添加组合";
            this.buttom_panel.ResumeLayout(false);
            this.pnlRemark.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Docked to the bottom, this panel holds the separator line and the two buttons.
        /// </summary>
        private O.BizControl.BaseControl.OPanel buttom_panel;
        private O.BizControl.BaseControl.OSeparateLabel OSeparateLabel1;
        /// <summary>
        /// btnOK runs the "AddPortfolios" group checks and then btnOK_Click. btnClose closes the
        /// form with DialogResult.Cancel and leaves the entity untouched.
        /// </summary>
        private O.BizControl.BaseControl.OFlatButton btnOK;
        private O.BizControl.BaseControl.OFlatButton btnClose;
        /// <summary>
        /// Its designer items "0" and "1" are replaced in OnLoad by PortfoliosTypeList.
        /// </summary>
        private O.BizControl.BaseControl.OLabelComboBox cmbPortfoliosType;
        private O.BizControl.BaseControl.OLabel lblInitialMoney;
        private O.BizControl.BaseControl.OLabelNumericUpDown txtInitialMoney;
        private O.BizControl.BaseControl.OLabelNumericUpDown txtCostRate;
        private O.BizControl.BaseControl.OLabelNumericUpDown txtAnnualDays;
        private O.BizControl.ComboStockHorizontal txtStockCode;
        private O.BizControl.BaseControl.OLabelTextBox txtMainBusiness;
        private O.BizControl.BaseControl.OLabelTextBox txtgoodInfo;
        /// <summary>
        /// The picker starts disabled, which matches the combo's initial index 0.
        /// </summary>
        private O.BizControl.BaseControl.OLabelDateTimePicker dtpOpenDay;
        private O.BizControl.BaseControl.OLabel oLabel1;
        private O.BizControl.BaseControl.OPanel pnlRemark;
        /// <summary>
        /// txtRemark is limited to 255 characters and sits inside pnlRemark, which draws the input
        /// border.
        /// </summary>
        private O.BizControl.BaseControl.OMemoEdit txtRemark;
        private O.BizControl.BaseControl.OLabelComboBox cmbteamName;
        /// <summary>
        /// oLabel10 and oLabel2 to oLabel9 are red "*" marks placed to the right of the input rows.
        /// </summary>
        private O.BizControl.BaseControl.OLabel oLabel10;
        private O.BizControl.BaseControl.OLabel oLabel2;
        private O.BizControl.BaseControl.OLabel oLabel3;
        private O.BizControl.BaseControl.OLabel oLabel4;
        private O.BizControl.BaseControl.OLabel oLabel5;
        private O.BizControl.BaseControl.OLabel oLabel6;
        private O.BizControl.BaseControl.OLabel oLabel7;
        private O.BizControl.BaseControl.OLabel oLabel8;
        private O.BizControl.BaseControl.OLabel oLabel9;

        #endregion
    }
}
