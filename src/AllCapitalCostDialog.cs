/*
 * A dialog that shows one StockPortfoliosEntity and lets the user change only its all-capital
 * cost. The constructor builds the controls and keeps the entity. OnLoad then copies the entity's
 * stock, team, portfolio type and cost into controls. The stock, type and team controls are
 * disabled. Each change to the cost box rewrites the amount label through RMBTip. A zero cost
 * fails validation. The OK click writes the cost back into _entity, which callers read through
 * Entity.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using btFy13pd5uf4WC4h18;
using HSUCF.Controls;
using O.BizCommon.Cache;
using O.BizControl;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.Public;
using O.Common.GlobalContext;

namespace O.Menu.Manage.StockPortfolios
{
    public class AllCapitalCostDialog : FlatForm
    {
        private StockPortfoliosEntity _entity;

        #region Properties
        public StockPortfoliosEntity Entity
        {
            get
            {
                return _entity;
            }

        }
        #endregion


        public AllCapitalCostDialog(StockPortfoliosEntity entity)
        {
            InitializeComponent();

            _entity = entity;
        }

        protected override void OnLoad(EventArgs e)
        {
            this.cmbPortfoliosType.Clear();
            cmbPortfoliosType.KeyName = kgbOBx7BanbFa22Hp9.ol99ukmDA(90);
            cmbPortfoliosType.VisibleColumnNames =
                kgbOBx7BanbFa22Hp9.ol99ukmDA(126);
            cmbPortfoliosType.DataSource = PortfoliosTypeEntity.PortfoliosTypeList;
            // The controls are filled only when ReportCode is non-empty. Otherwise every control
            // keeps its designer default.
            if (_entity.ReportCode != "")
            {
                IStockCache stock = GContext.Get<IClientCacheReader>().Stock.
  GetPK(_entity.ReportCode, _entity.MarketNo, false);
                txtStockCode.SelectedStockCache = stock;
                txtStockCode.MarketNo = _entity.MarketNo;
                txtStockCode.StockCode = _entity.ReportCode;
                txtteam.Value = _entity.teamName;
                cmbPortfoliosType.Value = _entity.InvestContractType.ToString();
                // The entity stores the cost as double, but the numeric control works in decimal.
                // Convert.ToDecimal throws OverflowException for NaN or for values outside the
                // decimal range.
                txtAllCapitalCost.Value = Convert.ToDecimal(_entity.AllCapitalCost);                

            }

            // The base call comes after the controls are filled, so handlers of the Load event see
            // the populated values.
            base.OnLoad(e);
        }

        /// <summary>
        /// Amounts of 10000 or more get thousand separators and two decimals, so 12345.6 goes
        /// through DisplayMoney. Smaller amounts, such as 9999.99, go through ChineseNumberHelper
        /// in simplified style. Both branches append the same unit string that the cost box shows.
        /// </summary>
        private void RMBTip(OLabelNumericUpDown txt, O.BizControl.BaseControl.OLabel lbl)
        {
            if (txt.Value >= 10000)
            {
                lbl.Text = NumberHelper.DisplayMoney(txt.Value,
                                                     MoneyShowStyle.
                                                         ThousandSeparator,
                                                     2, RoundMode.Auto) + 
                                                     kgbOBx7BanbFa22Hp9.ol99ukmDA(390);
            }
            else
            {
                lbl.Text = ChineseNumberHelper.DisplayValue(txt.Value,
                                                            DisplayType.
                                                                Simplified,
                                                            kgbOBx7BanbFa22Hp9.ol99ukmDA(390));
            }
        }

        private void txtAllCapitalCost_ValueChanged(object sender, EventArgs e)
        {
            RMBTip(this.txtAllCapitalCost,this.lblAllCapitalCost);
        }

        private void txtAllCapitalCost_HSValidating(object sender, HSValidatingEventArgs e)
        {
            // Only exactly zero is rejected here. Negative values pass this check.
            if (txtAllCapitalCost.Value == 0)
            {
                e.Result = false;
                e.ErrorMessage = kgbOBx7BanbFa22Hp9.ol99ukmDA(1338);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK has DialogResult.OK, so the form closes after this runs. The caller then finds
            // the converted double in Entity.
            this._entity.AllCapitalCost = Convert.ToDouble(this.txtAllCapitalCost.Value);
        }

        #region 自动生成，不要修改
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AllCapitalCostDialog));
            this.btnOK = new OFlatButton();
            this.txtStockCode = new ComboStockHorizontal();
            this.txtAllCapitalCost = new OLabelNumericUpDown();
            this.cmbPortfoliosType = new OLabelComboBox();
            this.txtteam = new OLabelTextBox();
            this.btnClose = new OFlatButton();
            this.buttom_panel = new OPanel();
            this.OSeparateLabel1 = new OSeparateLabel();
            this.lblAllCapitalCost = new O.BizControl.BaseControl.OLabel();
            this.buttom_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.ButtonStyleEx = FlatButtonStyleEx.Regular;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.EnabledValidate = true;
            this.btnOK.Font = new System.Drawing.Font(kgbOBx7BanbFa22Hp9.ol99ukmDA(396), 10F);
            this.btnOK.Location = new System.Drawing.Point(189, 11);
            this.btnOK.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(410);
            this.btnOK.Size = new System.Drawing.Size(78, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(424);
            this.btnOK.ValidateGroup = kgbOBx7BanbFa22Hp9.ol99ukmDA(432);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtStockCode
            // 
            this.txtStockCode.AssetTypeLimit = "";
            this.txtStockCode.EmptyTextTip = null;
            this.txtStockCode.EmptyTextTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.txtStockCode.Enabled = false;
            this.txtStockCode.EnableWhiteList = false;
            this.txtStockCode.Font = new System.Drawing.Font(kgbOBx7BanbFa22Hp9.ol99ukmDA(396), 9F);
            this.txtStockCode.FontSizeType = FontSizeType.Normal;
            this.txtStockCode.Location = new System.Drawing.Point(23, 45);
            this.txtStockCode.MarketLimit = kgbOBx7BanbFa22Hp9.ol99ukmDA(672);
            this.txtStockCode.MarketNo = 0;
            this.txtStockCode.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(688);
            this.txtStockCode.Size = new System.Drawing.Size(298, 28);
            this.txtStockCode.StockTypeLimit = kgbOBx7BanbFa22Hp9.ol99ukmDA(716);
            this.txtStockCode.TabIndex = 1;
            this.btnOK.SetValidateGroup(this.txtStockCode, kgbOBx7BanbFa22Hp9.ol99ukmDA(432));
            // 
            // txtAllCapitalCost
            // 
            this.txtAllCapitalCost.DecimalPlaces = 2;
            this.txtAllCapitalCost.Font = new System.Drawing.Font(kgbOBx7BanbFa22Hp9.ol99ukmDA(396), 9F);
            this.txtAllCapitalCost.FontSizeType = FontSizeType.Normal;
            this.txtAllCapitalCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtAllCapitalCost.LabelText = kgbOBx7BanbFa22Hp9.ol99ukmDA(1364);
            this.txtAllCapitalCost.LabelUnitWidth = 24;
            this.txtAllCapitalCost.LabelWidth = 90;
            this.txtAllCapitalCost.Location = new System.Drawing.Point(3, 152);
            this.txtAllCapitalCost.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(1380);
            this.txtAllCapitalCost.NumericUpDownUnit = kgbOBx7BanbFa22Hp9.ol99ukmDA(390);
            this.txtAllCapitalCost.Size = new System.Drawing.Size(318, 28);
            this.txtAllCapitalCost.TabIndex = 1040;
            this.btnOK.SetValidateGroup(this.txtAllCapitalCost, kgbOBx7BanbFa22Hp9.ol99ukmDA(432));
            this.txtAllCapitalCost.HSValidating += new System.EventHandler<HSValidatingEventArgs>(this.txtAllCapitalCost_HSValidating);
            this.txtAllCapitalCost.ValueChanged += new System.EventHandler(this.txtAllCapitalCost_ValueChanged);
            // 
            // cmbPortfoliosType
            // 
            this.cmbPortfoliosType.AllItemValue = kgbOBx7BanbFa22Hp9.ol99ukmDA(450);
            this.cmbPortfoliosType.AllowEmpty = false;
            this.cmbPortfoliosType.Enabled = false;
            this.cmbPortfoliosType.Font = new System.Drawing.Font(kgbOBx7BanbFa22Hp9.ol99ukmDA(396), 9F);
            this.cmbPortfoliosType.FontSizeType = FontSizeType.Normal;
            this.cmbPortfoliosType.ItemIndex = 0;
            this.cmbPortfoliosType.Items = new[] {
            kgbOBx7BanbFa22Hp9.ol99ukmDA(456),
            kgbOBx7BanbFa22Hp9.ol99ukmDA(474)};
            this.cmbPortfoliosType.LabelText = kgbOBx7BanbFa22Hp9.ol99ukmDA(488);
            this.cmbPortfoliosType.Location = new System.Drawing.Point(23, 81);
            this.cmbPortfoliosType.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(500);
            this.cmbPortfoliosType.SelectedIndex = 0;
            this.cmbPortfoliosType.Size = new System.Drawing.Size(298, 28);
            this.cmbPortfoliosType.TabIndex = 1038;
            this.btnOK.SetValidateGroup(this.cmbPortfoliosType, kgbOBx7BanbFa22Hp9.ol99ukmDA(432));
            this.cmbPortfoliosType.Value = kgbOBx7BanbFa22Hp9.ol99ukmDA(456);
            // 
            // txtteam
            // 
            this.txtteam.Enabled = false;
            this.txtteam.Font = new System.Drawing.Font(kgbOBx7BanbFa22Hp9.ol99ukmDA(396), 9F);
            this.txtteam.LabelText = kgbOBx7BanbFa22Hp9.ol99ukmDA(852);
            this.txtteam.LabelWidth = 90;
            this.txtteam.Location = new System.Drawing.Point(2, 116);
            this.txtteam.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(1418);
            this.txtteam.Size = new System.Drawing.Size(319, 28);
            this.txtteam.TabIndex = 1042;
            this.btnOK.SetValidateGroup(this.txtteam, kgbOBx7BanbFa22Hp9.ol99ukmDA(432));
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.ButtonStyleEx = FlatButtonStyleEx.dialogFormMode;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font(kgbOBx7BanbFa22Hp9.ol99ukmDA(396), 10F);
            this.btnClose.Location = new System.Drawing.Point(272, 11);
            this.btnClose.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(930);
            this.btnClose.Size = new System.Drawing.Size(78, 30);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(950);
            // 
            // buttom_panel
            // 
            this.buttom_panel.Controls.Add(this.OSeparateLabel1);
            this.buttom_panel.Controls.Add(this.btnOK);
            this.buttom_panel.Controls.Add(this.btnClose);
            this.buttom_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttom_panel.Location = new System.Drawing.Point(0, 223);
            this.buttom_panel.Margin = new System.Windows.Forms.Padding(0);
            this.buttom_panel.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(958);
            this.buttom_panel.Size = new System.Drawing.Size(361, 51);
            this.buttom_panel.TabIndex = 2;
            // 
            // OSeparateLabel1
            // 
            this.OSeparateLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.OSeparateLabel1.Location = new System.Drawing.Point(0, 0);
            this.OSeparateLabel1.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(986);
            this.OSeparateLabel1.SeparateLine3 = OBorderColorStyle.Border2;
            this.OSeparateLabel1.Size = new System.Drawing.Size(361, 1);
            this.OSeparateLabel1.TabIndex = 2;
            this.OSeparateLabel1.UseBorderColorStyle = true;
            // 
            // lblAllCapitalCost
            // 
            this.lblAllCapitalCost.BorderColorStyle = LblBorderColorEnum.TextBoxFocus;
            this.lblAllCapitalCost.BorderWidth = new System.Windows.Forms.Padding(1);
            this.lblAllCapitalCost.Enabled = false;
            this.lblAllCapitalCost.Font = new System.Drawing.Font(kgbOBx7BanbFa22Hp9.ol99ukmDA(396), 10F);
            this.lblAllCapitalCost.Location = new System.Drawing.Point(93, 179);
            this.lblAllCapitalCost.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(1436);
            this.lblAllCapitalCost.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.lblAllCapitalCost.Size = new System.Drawing.Size(228, 28);
            this.lblAllCapitalCost.TabIndex = 1041;
            this.lblAllCapitalCost.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(1054);
            this.lblAllCapitalCost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AllCapitalCostDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 274);
            this.Controls.Add(this.txtteam);
            this.Controls.Add(this.lblAllCapitalCost);
            this.Controls.Add(this.txtAllCapitalCost);
            this.Controls.Add(this.cmbPortfoliosType);
            this.Controls.Add(this.txtStockCode);
            this.Controls.Add(this.buttom_panel);
            this.Name = kgbOBx7BanbFa22Hp9.ol99ukmDA(1474);
            this.Text = kgbOBx7BanbFa22Hp9.ol99ukmDA(1518);
            this.buttom_panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region 自动生成的变量声明，请不要修改
        private IContainer components;
        private OPanel buttom_panel;
        private OSeparateLabel OSeparateLabel1;
        private OFlatButton btnOK;
        private OFlatButton btnClose;
        private ComboStockHorizontal txtStockCode;
        private O.BizControl.BaseControl.OLabel lblAllCapitalCost;
        /// <summary>
        /// This is the only enabled input control apart from the two buttons.
        /// </summary>
        private OLabelNumericUpDown txtAllCapitalCost;
        private OLabelComboBox cmbPortfoliosType;
        private OLabelTextBox txtteam;
        #endregion
        #endregion
    }
}
