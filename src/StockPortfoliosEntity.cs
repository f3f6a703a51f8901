/*
 * Holds one row for a grid of key project holdings. Raw codes and numbers are hidden with
 * Browsable(false) and paired with read-only text properties, which the grid shows under their
 * DisplayName and ColumnWidth. StockName is not stored; it is read from the client cache on every
 * get, so ReportCode and MarketNo must be set before the grid reads it. Money, rate and cost
 * values are converted to decimal and formatted to four places with round-up.
 */
using O.BizCommon.Cache;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.Public;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace O.Menu.Manage.StockPortfolios
{
    /// <summary>  
    /// 重点项目组合
    /// </summary>  
    public class StockPortfoliosEntity
    {
        [Browsable(false)]
        public int id { get; set; }

        /// <summary>
        /// 0无效 1有效
        /// </summary>
        [Browsable(false)]
        public int ActiveState { get; set; }

        [Browsable(false)]
        public int TeamId { get; set; }

        [ColumnWidth(180)]
        [DisplayName("投资团队")]
        public string teamName { get; set; }

        /// <summary>
        /// 证券名称
        /// </summary>
        [ColumnWidth(100)]
        [Browsable(true)]
        [DisplayName("项目名称")]
        public string StockName{
            get{
               // Each read queries the cache again by code and market, passing false as the third
               // argument.
               return GContext.Get<IClientCacheReader>().Stock.GetPK(ReportCode, MarketNo, false).StockName;
            }
        }

        /// <summary>
        /// 代码
        /// </summary>
        [ColumnWidth(80)]
        [Browsable(true)]
        [DisplayName("证券代码")]
        public string ReportCode { get; set; }

        /// <summary>
        /// 市场
        /// </summary>
        [Browsable(false)]
        public int MarketNo { get; set; }

        [Browsable(false)]
        public char InvestContractType { get; set; }
        [ColumnWidth(80)]
        [DisplayName("项目类型")]
        public string InvestContractTypeText
        {
            get
            {
                string InvestContractTypeText =  "股权投资";
                // Only '2' maps to 二级市场; any other value, including the default '\0' of an unset
                // char, shows as 股权投资.
                if (InvestContractType == '2')
                {
                    InvestContractTypeText = "二级市场";
                }
                return InvestContractTypeText;
            }
        }

         [ColumnWidth(180)]
         [DisplayName("公司主营业务")]
        public string MainBusiness { get; set; }
        /// <summary>
        /// 投前总市值
        /// </summary>
        [Browsable(false)]
        public double InitialMoney { get; set; }
        [ColumnWidth(150)]
        [DisplayName("投前总市值")]
        public string InitialMoneyText
        {
            get
            {
                // The value is not scaled here; 万元 is only appended as a suffix. Convert.ToDecimal
                // throws OverflowException for NaN, infinity or a double outside decimal's range.
                return NumberHelper.DisplayFormat(Convert.ToDecimal(this.InitialMoney), NumberDisplayFormat.F4, "万元", RoundMode.RoundUp);
            }
        }
        /// <summary>
        /// 定增解禁日
        /// </summary>
        [Browsable(false)]
        public int OpenDay { get; set; }
        [ColumnWidth(80)]
        [DisplayName("定增解禁日")]
        public string OpenDayText {
            get
            {
                string OpenDayText = "<空>";
                // Zero and negative values show as <空>. A positive value is zero-padded to eight
                // digits, so 1234 shows as "00001234".
                if (OpenDay > 0)
                {
                    OpenDayText = OpenDay.ToString("D8");
                }
                return OpenDayText;
            }
        }
        /// <summary>
        /// 成本利率
        /// </summary>
        [Browsable(false)]
        public double CostRate { get; set; }
        [DisplayName("成本利率 %")]
        [ColumnWidth(100)]
        public string CostRateText
        {
            get
            {
                // The header says %, but the number is shown as stored, with no multiplication by
                // 100 and no suffix.
                return NumberHelper.DisplayFormat(Convert.ToDecimal(this.CostRate), NumberDisplayFormat.F4,"", RoundMode.RoundUp);
            }
        }
        /// <summary>
        /// 年化天数
        /// </summary>
        [Browsable(false)]
        public double InterestDays { get; set; }
        [ColumnWidth(70)]
        [DisplayName("年化天数")]
        public string InterestDaysText
        {
            get
            {
                // The default double ToString gives no fixed decimals, so 365.0 shows as "365",
                // and the decimal separator follows the current culture.
                return this.InterestDays.ToString();
            }
        }
        /// <summary>
        /// 累计资金成本
        /// </summary>
        [Browsable(false)]
        public double AllCapitalCost { get; set; }
        [ColumnWidth(120)]
        [DisplayName("累计资金成本")]
        public string AllCapitalCostText
        {
            get
            {
                // Uses the same four-place round-up format as CostRateText.
                return NumberHelper.DisplayFormat(Convert.ToDecimal(this.AllCapitalCost), NumberDisplayFormat.F4, "", RoundMode.RoundUp);
            }
        }

        [ColumnWidth(150)]
        [DisplayName("利好/利空")]
        public string goodInfo { get; set; }

        [ColumnWidth(250)]
        [DisplayName("管理建议")]
        public string Remark { get; set; }

        [Browsable(false)]
        public int ModifyDate { get; set; }

        /// <summary>
        /// 上次更新人
        /// </summary>
        [Browsable(false)]
        public int ModifyOperator { get; set; }
    }
}
