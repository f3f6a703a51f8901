/*
 * A modal advanced-query dialog copies a query entity's stock, portfolio-type and team filters
 * into its controls on load, and writes the control values back into that same entity when OK is
 * clicked. The caller must set TeamEntity before showing the form, because OnLoad binds it as the
 * team combo's data source. OK and Cancel both carry DialogResult values, so either one closes the
 * dialog when it is shown modally, but only OK's click handler changes the entity. The file also
 * holds small data classes: a financing row that exposes formatted text columns for a grid, a
 * lazily built static list of portfolio types, a team, and the query entity.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.Common.GlobalContext;
using O.BizControl.BaseControl;
using System.Collections.Generic;

namespace O.Menu.Manage.StockPortfolios
{
    /// <summary>
    /// 组合-高级查询对话框
    /// </summary>
    public class SeniorQueryDialog : FlatForm
    {
        /// <summary>
        /// Held by reference, not copied, so the values written in btnOK_Click are visible through
        /// the caller's own instance as well as through Entity.
        /// </summary>
        private SeniorQueryEntity _entity;
        private System.ComponentModel.IContainer components = null;
        private OPanel buttom_panel;
        private OSeparateLabel OSeparateLabel1;
        private OFlatButton btnOK;
        private OFlatButton btnClose;
        private O.BizControl.ComboStockHorizontal txtStockCode;
        private OLabelMultiComboBox cmbteamName;
        private OLabelMultiComboBox cmbPortfoliosType;
        //团队列表
        private List<InvestmentTeamEntity> _teamEntity;
        #region 整个对话框参数Get/Set

        /// <summary>
        /// 获取高级查询实体
        /// </summary>
        public SeniorQueryEntity Entity
        {
            get { return _entity; }
        }
        /// <summary>
        /// 团队数据源
        /// </summary>
        public List<InvestmentTeamEntity> TeamEntity
        {
            // Read only in OnLoad, so assigning it after the form has loaded does not rebind the
            // team combo.
            get { return _teamEntity; }
            set { this._teamEntity = value; }
        }
        #endregion

        /// <summary>
        /// 初始化高级查询对话框
        /// </summary>
        /// <param name="entity"></param>
        public SeniorQueryDialog(SeniorQueryEntity entity)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // The controls are filled from the entity in OnLoad, not here, so changes made to the
            // entity before showing the form are still picked up.
            this._entity = entity;
        }

        /// <summary>
        /// 初始化加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //团队名称
            cmbteamName.Clear();
            // KeyName and VisibleColumnNames are matched against InvestmentTeamEntity property
            // names, TeamId as the value and teamName as the shown text, so renaming those
            // properties breaks the binding.
            cmbteamName.KeyName = "TeamId";
            cmbteamName.VisibleColumnNames = "teamName";
            cmbteamName.DataSource = this.TeamEntity;

            //组合类别
            cmbPortfoliosType.Clear();
            cmbPortfoliosType.KeyName = "PortfoliosTypeId";
            cmbPortfoliosType.VisibleColumnNames = "PortfoliosTypeName";
            // Reading this property builds the shared static list on first use, so the combo
            // always has its two built-in types.
            cmbPortfoliosType.DataSource = PortfoliosTypeEntity.PortfoliosTypeList;


            //获取股票实体
            if (!String.IsNullOrEmpty(_entity.ReportCode))
            {
                // The stock lookup runs only when a report code is present; the market number from
                // the entity is passed with the code to select the cache entry.
                IStockCache cach = GContext.Get<IClientCacheReader>().Stock.GetPK(_entity.ReportCode, _entity.MarketNo, false);
                this.txtStockCode.SelectedStockCache = cach;
                this.txtStockCode.MarketNo = _entity.MarketNo;
                this.txtStockCode.StockCode = _entity.ReportCode;
            }

            //组合类型
            if (_entity.PortfoliosTypeIdlist != "")
            {
                // Value is a string of ids; an empty string skips the assignment and leaves the
                // combo in its cleared state.
                this.cmbPortfoliosType.Value = _entity.PortfoliosTypeIdlist;
            }

            //团队名称
            if (_entity.teamIdlist != "")
            {
                this.cmbteamName.Value = _entity.teamIdlist;

            }


            // Called after the controls are filled, so handlers of the Load event already see the
            // restored filter values.
            base.OnLoad(e);
        }

        /// <summary>
        /// “确定”按钮单击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every field is overwritten from the controls, including empty selections, so the
            // entity mirrors exactly what the dialog showed when OK was pressed.
            this._entity.MarketNo = txtStockCode.MarketNo;
            this._entity.ReportCode = txtStockCode.StockCode;
            this._entity.PortfoliosTypeIdlist = cmbPortfoliosType.Value;
            this._entity.teamIdlist = cmbteamName.Value;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true, and base.Dispose always runs
            // afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// btnOK has EnabledValidate on and validate group "query", and the stock, portfolio-type
        /// and team controls are registered into that same group. Their tab order 1, 2, 3 follows
        /// their top-to-bottom positions at y 45, 82 and 119.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new OFlatButton();
            this.txtStockCode = new O.BizControl.ComboStockHorizontal();
            this.cmbteamName = new OLabelMultiComboBox();
            this.cmbPortfoliosType = new OLabelMultiComboBox();
            this.btnClose = new OFlatButton();
            this.buttom_panel = new OPanel();
            this.OSeparateLabel1 = new OSeparateLabel();
            this.buttom_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.ButtonStyleEx = FlatButtonStyleEx.Confirm;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.EnabledValidate = true;
            this.btnOK.Font = new Font("微软雅黑", 10F);
            this.btnOK.Location = new Point(176, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(78, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.ValidateGroup = "query";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // txtStockCode
            // 
            this.txtStockCode.AssetTypeLimit = "";
            this.txtStockCode.EmptyTextTip = null;
            this.txtStockCode.EmptyTextTipColor = Color.FromArgb(221, 221, 221);
            this.txtStockCode.EnableWhiteList = false;
            this.txtStockCode.Font = new Font("微软雅黑", 9F);
            this.txtStockCode.FontSizeType = FontSizeType.Normal;
            this.txtStockCode.Location = new Point(3, 45);
            this.txtStockCode.MarketLimit = "";
            this.txtStockCode.MarketNo = 0;
            this.txtStockCode.Name = "txtStockCode";
            this.txtStockCode.Size = new Size(318, 28);
            this.txtStockCode.StockTypeLimit = "";
            this.txtStockCode.TabIndex = 1;
            this.btnOK.SetValidateGroup(this.txtStockCode, "query");
            // 
            // cmbteamName
            // 
            this.cmbteamName.AllItemValue = "";
            this.cmbteamName.BackColor = Color.Transparent;
            this.cmbteamName.ErrorMessage = null;
            this.cmbteamName.Font = new Font("微软雅黑", 9F);
            this.cmbteamName.FontSizeType = FontSizeType.Normal;
            this.cmbteamName.LabelText = "团队名称";
            this.cmbteamName.Location = new Point(2, 119);
            this.cmbteamName.Name = "cmbteamName";
            this.cmbteamName.Size = new Size(318, 28);
            this.cmbteamName.TabIndex = 3;
            this.btnOK.SetValidateGroup(this.cmbteamName, "query");
            // 
            // cmbPortfoliosType
            // 
            this.cmbPortfoliosType.AllItemValue = "";
            this.cmbPortfoliosType.BackColor = Color.Transparent;
            this.cmbPortfoliosType.ErrorMessage = null;
            this.cmbPortfoliosType.Font = new Font("微软雅黑", 9F);
            this.cmbPortfoliosType.FontSizeType = FontSizeType.Normal;
            this.cmbPortfoliosType.LabelText = "组合类型";
            this.cmbPortfoliosType.Location = new Point(2, 82);
            this.cmbPortfoliosType.Name = "cmbPortfoliosType";
            this.cmbPortfoliosType.Size = new Size(318, 28);
            this.cmbPortfoliosType.TabIndex = 2;
            this.btnOK.SetValidateGroup(this.cmbPortfoliosType, "query");
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.ButtonStyleEx = FlatButtonStyleEx.Normal;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Font = new Font("微软雅黑", 10F);
            this.btnClose.Location = new Point(259, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(78, 30);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "取消";
            // 
            // buttom_panel
            // 
            this.buttom_panel.Controls.Add(this.OSeparateLabel1);
            this.buttom_panel.Controls.Add(this.btnOK);
            this.buttom_panel.Controls.Add(this.btnClose);
            this.buttom_panel.Dock = DockStyle.Bottom;
            this.buttom_panel.Location = new Point(0, 163);
            this.buttom_panel.Margin = new Padding(0);
            this.buttom_panel.Name = "buttom_panel";
            this.buttom_panel.Size = new Size(348, 51);
            this.buttom_panel.TabIndex = 2;
            // 
            // OSeparateLabel1
            // 
            this.OSeparateLabel1.Dock = DockStyle.Top;
            this.OSeparateLabel1.Location = new Point(0, 0);
            this.OSeparateLabel1.Name = "OSeparateLabel1";
            this.OSeparateLabel1.SeparateLine3 = OBorderColorStyle.Line;
            this.OSeparateLabel1.Size = new Size(348, 1);
            this.OSeparateLabel1.TabIndex = 2;
            this.OSeparateLabel1.UseBorderColorStyle = true;
            // 
            // SeniorQueryDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(348, 214);
            this.Controls.Add(this.cmbteamName);
            this.Controls.Add(this.cmbPortfoliosType);
            this.Controls.Add(this.txtStockCode);
            this.Controls.Add(this.buttom_panel);
            this.Name = "SeniorQueryDialog";
            this.Text = "高级查询";
            this.buttom_panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }

    /// <summary>
    /// 外部融资实体
    /// </summary>
    public class ExtFinancingEntity
    {
        #region 公共字段

        /// <summary>
        /// Raw values are marked Browsable(false), so a grid shows only the Text properties, which
        /// carry DisplayName and ColumnWidth attributes.
        /// </summary>
        private int _id;
        /// <summary>
        /// ID
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }

        private int _InterestDay;
        /// <summary>
        /// 起息日
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int InterestDay
        {
            set { _InterestDay = value; }
            get { return _InterestDay; }
        }

        /// <summary>
        ///起息日
        /// </summary>
        [System.ComponentModel.DisplayName("起息日")]
        [O.BizControl.GridControls.ColumnWidth(80)]
        public string InterestDayText
        {
            get
            {
                // The custom numeric format inserts dashes between digit groups, so 12345678
                // becomes "1234-56-78"; a value of 0 gives "0000-00-00".
                return InterestDay.ToString("0000-00-00");
            }
        }

        private double _YearRate;
        /// <summary>
        /// 外部融资利率
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double YearRate
        {
            set { _YearRate = value; }
            get { return _YearRate; }
        }
        /// <summary>
        ///外部融资利率
        /// </summary>
        [O.BizControl.GridControls.ColumnWidth(100)]
        [System.ComponentModel.DisplayName("外部融资利率 %")]
        public string YearRateText
        {
            get
            {
                // The double is converted to decimal before formatting, and Convert.ToDecimal
                // throws OverflowException for NaN, infinity or magnitudes beyond decimal's range.
                return Common.Public.NumberHelper.DisplayFormat(Convert.ToDecimal(YearRate), Common.Public.NumberDisplayFormat.Thousand, "", Common.Public.RoundMode.OmitOrFill);
            }
        }

        private double _ExternalFinancingMoney;
        /// <summary>
        /// 融资总额
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double ExternalFinancingMoney
        {
            set { _ExternalFinancingMoney = value; }
            get { return _ExternalFinancingMoney; }
        }
        /// <summary>
        ///外部融资余额
        /// </summary>
        [O.BizControl.GridControls.ColumnWidth(100)]
        [System.ComponentModel.DisplayName("外部融资余额")]
        public string ExternalFinancingMoneyText
        {
            get
            {
                // Uses the same thousand-separated format and rounding mode as the rate column.
                return Common.Public.NumberHelper.DisplayFormat(Convert.ToDecimal(ExternalFinancingMoney), Common.Public.NumberDisplayFormat.Thousand, "", Common.Public.RoundMode.OmitOrFill);
            }
        }

        #endregion
    }

    public class PortfoliosTypeEntity
    {
        #region  公共属性

        /// <summary>
        /// Shared static cache returned to every caller, so edits made to the returned list are
        /// seen by all readers.
        /// </summary>
        private static List<PortfoliosTypeEntity> _PortfoliosTypeList = null;
        ///<summary>
        /// 组合类型Id
        ///</summary>
        public char PortfoliosTypeId { get; set; }
        ///<summary>
        /// 组合类型名称
        ///</summary>
        public string PortfoliosTypeName { get; set; }

        /// <summary>
        /// 组合类型List
        /// </summary>
        public static List<PortfoliosTypeEntity> PortfoliosTypeList
        {
            get
            {
                // The list is rebuilt when it is null or has been emptied, so clearing it only
                // resets it to the two defaults on the next read.
                if (_PortfoliosTypeList == null || _PortfoliosTypeList.Count == 0)
                {
                    _PortfoliosTypeList = new List<PortfoliosTypeEntity>();
                    // Ids are characters, so the id-list strings stored in the query entity's
                    // PortfoliosTypeIdlist are built from these characters.
                    _PortfoliosTypeList.Add(new PortfoliosTypeEntity { PortfoliosTypeId = '1', PortfoliosTypeName = "自营组合" });
                    _PortfoliosTypeList.Add(new PortfoliosTypeEntity { PortfoliosTypeId = '2', PortfoliosTypeName = "专户组合" });
                }

                return _PortfoliosTypeList;
            }
        }
        #endregion
    }

    /// <summary>
    /// A team entry whose TeamId and teamName are bound by property name in the dialog's team
    /// combo.
    /// </summary>
    public class InvestmentTeamEntity
    {
        #region  公共属性

        /// <summary>
        /// 团队Id
        /// </summary>
        public int TeamId { get; set; }
        ///<summary>
        /// 团队名称
        ///</summary>
        public string teamName { get; set; }
        #endregion
    }

    //高级查询实体
    public class SeniorQueryEntity
    {
        #region  公共属性

        /// <summary>
        /// 股票名称
        /// </summary>
        public string StockName { get; set; }
        /// <summary>
        /// 证券代码
        /// </summary>
        public string ReportCode { get; set; }

        /// <summary>
        /// 市场编码
        /// </summary>
        public int MarketNo { get; set; }

        /// <summary>
        /// 活跃状态
        /// </summary>
        public char ActiveState { get; set; }

        /// <summary>
        /// 团队Id
        /// </summary>
        public string TeamIdlist { get; set; }

        ///<summary>
        /// 组合类型Id
        ///</summary>
        public string PortfoliosTypeIdlist { get; set; }

        ///<summary>
        /// 团队Id
        ///</summary>
        public string teamIdlist { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public int BeginDate { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public int EndDate { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int SerialNo { get; set; }
        #endregion
    }
}
