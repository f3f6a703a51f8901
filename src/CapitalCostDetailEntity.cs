/*
 * Defines two grid row models for stock portfolio screens: daily capital cost detail rows and
 * portfolio history rows. Each raw value sits in a private field behind a property marked not
 * browsable, and a read-only companion property turns it into display text. Integer dates are
 * formatted with a digit pattern, money and rates go through NumberHelper, and type codes map to
 * fixed labels. Security and operator names are not stored; they are read from the client cache
 * obtained through GContext on every access. Callers fill the setters before binding, since the
 * display text is derived from them.
 */
using System;
using System.ComponentModel;
using O.Common.GlobalContext;
using O.BizControl.GridControls;
using O.Common.LogicServiceOP;
using O.Common.Public;

namespace O.Menu.Manage.StockPortfolios
{
	/// <summary>
	/// One row of daily capital cost figures for a security, identified by ReportCode plus MarketNo
	/// and keyed by BusinessDate.
	/// </summary>
	public class CapitalCostDetailEntity
    {

		private int _pkid;
		[Browsable(false)]
		public int pkid
		{
			get { return _pkid; }
			set { _pkid = value; }
		}

		private int _BusinessDate;
		[Browsable(false)]
		public int BusinessDate
		{
			get { return _BusinessDate; }
			set { _BusinessDate = value; }
		}

        [ColumnWidth(80, -1, -1, true)]
        [DisplayName("日期")]
        public string BusinessDateText
        {
            // The custom numeric pattern inserts dashes between digit groups, so 12345678 becomes
            // "1234-56-78". There is no zero guard here, unlike the history row's dates, so an
            // unset BusinessDate shows "0000-00-00" instead of "-".
            get { return this.BusinessDate.ToString("0000-00-00"); }
        }

        [ColumnWidth(100, -1, -1, true)]
        [DisplayName("项目名称")]
        [Browsable(true)]
        public string StockName
        {
            get
            {
                // Recomputed on each read by a cache lookup keyed on ReportCode and MarketNo, so
                // both must be set before the grid asks for this column.
                return GContext.Get<BizCommon.Cache.IClientCacheReader>().Stock.GetPK(this.ReportCode, MarketNo, false).StockName;
            }
        }
        
        [DisplayName("证券代码")]
        [Browsable(true)]
        [ColumnWidth(80, -1, -1, true)]
        public string ReportCode
        {
            get { return _ReportCode; }
            set { _ReportCode = value; }
        }
		
		/// <summary>
		/// Starts as an empty string, so the cache lookup never receives null unless a caller
		/// assigns null.
		/// </summary>
		private string _ReportCode = "";
		

        /// <summary>
        /// Second half of the lookup key used by StockName; the same ReportCode under a different
        /// MarketNo resolves to a different cache entry.
        /// </summary>
        private int _MarketNo;
		[Browsable(false)]
		public int MarketNo
		{
			get { return _MarketNo; }
			set { _MarketNo = value; }
		}

		private int _PortfoliosTypeId;
		[Browsable(false)]
		public int PortfoliosTypeId
		{
			get { return _PortfoliosTypeId; }
			set { _PortfoliosTypeId = value; }
		}

        [DisplayName("项目类型")]
        [ColumnWidth(80, -1, -1, true)]
        public string PortfoliosTypeText
        {
            get {
                string text = "-";
                // Only type id 50 gets the label "投资"; every other id, including the default 0,
                // shows "-".
                if (PortfoliosTypeId == 50)
                {
                    text = "投资";
                }

                return text;
            }
        }

		private double _ExternalFinancingMoney;
		[Browsable(false)]
		public double ExternalFinancingMoney
		{
			get { return _ExternalFinancingMoney; }
			set { _ExternalFinancingMoney = value; }
		}

        [ColumnWidth(150, -1, -1, true)]
        [DisplayName("外部融资余额")]
        public string ExternalFinancingMoneyText
        {
            // The double is converted to decimal before formatting. Convert.ToDecimal throws
            // OverflowException for NaN, infinity or magnitudes beyond decimal's range, so such
            // values fail when the column is rendered.
            get { return NumberHelper.DisplayFormat(Convert.ToDecimal(ExternalFinancingMoney), NumberDisplayFormat.AutoExchangeToMultiMoney10K, "#,###,##0.000", RoundMode.Round); }
        }

		private double _TodayCostMoney;
		[Browsable(false)]
		public double TodayCostMoney
		{
			get { return _TodayCostMoney; }
			set { _TodayCostMoney = value; }
		}

        [DisplayName("当日资金成本")]
        [ColumnWidth(150, -1, -1, true)]
        public string TodayCostMoneyText
        {
            get { return NumberHelper.DisplayFormat(Convert.ToDecimal(TodayCostMoney), NumberDisplayFormat.AutoExchangeToMultiMoney10K, "#,###,##0.000", RoundMode.Round); }
        }

		private double _TodayStockCostMoney;
		[Browsable(false)]
		public double TodayStockCostMoney
		{
			get { return _TodayStockCostMoney; }
			set { _TodayStockCostMoney = value; }
		}

        [DisplayName("当日股票成本")]
        [ColumnWidth(150, -1, -1, true)]
        public string TodayStockCostMoneyText
        {
            get { return NumberHelper.DisplayFormat(Convert.ToDecimal(TodayStockCostMoney), NumberDisplayFormat.AutoExchangeToMultiMoney10K, "#,###,##0.000", RoundMode.Round); }
        }

		private double _TodayTotalCostMoney;
		[Browsable(false)]
		public double TodayTotalCostMoney
		{
			get { return _TodayTotalCostMoney; }
			set { _TodayTotalCostMoney = value; }
		}

        [DisplayName("当日累计资金成本")]
        [ColumnWidth(150, -1, -1, true)]
        public string TodayTotalCostMoneyText
        {
            // Uses the same conversion, display mode, pattern and rounding as the other money
            // columns, so all amounts in a row format alike.
            get { return NumberHelper.DisplayFormat(Convert.ToDecimal(TodayTotalCostMoney), NumberDisplayFormat.AutoExchangeToMultiMoney10K, "#,###,##0.000", RoundMode.Round); }
        }

		private double _CostRate;
		[Browsable(false)]
		public double CostRate
		{
			get { return _CostRate; }
			set { _CostRate = value; }
		}

        [DisplayName("资金成本利率 %")]
        [ColumnWidth(100, -1, -1, true)]
        public string CostRateText
        {
            // The rate goes through the same money formatter and mode as the amounts rather than a
            // percent format; the percent sign comes only from the column header.
            get { return NumberHelper.DisplayFormat(Convert.ToDecimal(CostRate), NumberDisplayFormat.AutoExchangeToMultiMoney10K, "#,###,##0.000", RoundMode.Round); }
        }

		private double _InterestDays;
		[Browsable(false)]
		public double InterestDays
		{
			get { return _InterestDays; }
			set { _InterestDays = value; }
		}

        [ColumnWidth(70, -1, -1, true)]
        [DisplayName("年化天数")]
        public string InterestDaysText
        {
            // Plain double.ToString uses the current culture, so 365 shows "365" and 360.5 shows
            // "360.5" or "360,5" depending on the locale's decimal separator.
            get { return this.InterestDays.ToString(); }
        }


        /// <summary>
        /// Kept for the data only; unlike BusinessDate it has no display companion.
        /// </summary>
        private int _CreateDate;
        [Browsable(false)]
        public int CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }
	}

	/// <summary>
	/// One history row for a portfolio project, carrying who last modified it and when, plus team,
	/// security and management text fields.
	/// </summary>
	public class StockPortfoliosHisEntity
	{
		private int _id;
		[Browsable(false)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Held without any display companion; nothing here reads it.
		/// </summary>
		private int _activeState;
		[Browsable(false)]
		public int activeState
		{
			get { return _activeState; }
			set { _activeState = value; }
		}

		private int _ModifyDate;
		[Browsable(false)]
		public int ModifyDate
		{
			get { return _ModifyDate; }
			set { _ModifyDate = value; }
		}

        [ColumnWidth(80, -1, -1, true)]
        [DisplayName("修改日期")]
        public string ModifyDateText
        {
            get {
                string str = "-";
                // Values of 0 or below show "-" rather than the pattern output.
                if (this.ModifyDate > 0)
                {
                    str = this.ModifyDate.ToString("0000-00-00");
                }
                return str;
            }
        }

		private int _ModifyOperator;
		[Browsable(false)]
		public int ModifyOperator
		{
			get { return _ModifyOperator; }
			set { _ModifyOperator = value; }
		}

        [ColumnWidth(100, -1, -1, true)]
        [DisplayName("修改人")]
        public string ModifyPerson
        {
            get {
                string str = "";
                // The operator cache is queried only for a positive id; 0 or below yields an empty
                // name with no lookup.
                if (this.ModifyOperator > 0)
                {
                    str = GContext.Get<BizCommon.Cache.IClientCacheReader>().Operator.GetPK(this.ModifyOperator, false).OperatorName;
                }
                return str;
            }
        }

		private int _TeamId;
		[Browsable(false)]
		public int TeamId
		{
			get { return _TeamId; }
			set { _TeamId = value; }
		}

		/// <summary>
		/// Stored as given; it is not looked up from TeamId, so the two can disagree if only one is
		/// set.
		/// </summary>
		private string _teamName = "";
		
        [DisplayName("投资团队")]
        [ColumnWidth(180, -1, -1, true)]
        public string teamName
        {
            get { return _teamName; }
            set { _teamName = value; }
        }

        [DisplayName("项目名称")]
        [ColumnWidth(100, -1, -1, true)]
        [Browsable(true)]
        public string StockName
        {
            get {
                // Same per-read cache lookup as the cost detail row, depending on ReportCode and
                // MarketNo.
                return GContext.Get<BizCommon.Cache.IClientCacheReader>().Stock.GetPK(this.ReportCode, MarketNo, false).StockName;
            }
        }
        
        [DisplayName("证券代码")]
        [ColumnWidth(80, -1, -1, true)]
        [Browsable(true)]
        public string ReportCode
        {
            get { return _ReportCode; }
            set { _ReportCode = value; }
        }
		
		private string _ReportCode = "";

        private int _MarketNo;
		[Browsable(false)]
		public int MarketNo
        {
            get
            {
                return _MarketNo;
            }
            set
            {
                _MarketNo = value;
            }
        }

        /// <summary>
        /// Held as a char, so an unset value is '\0' and falls through to "-".
        /// </summary>
        private char _InvestContractType;
		[Browsable(false)]
		public char InvestContractType
		{
			get { return _InvestContractType; }
			set { _InvestContractType = value; }
		}
		
		[ColumnWidth(80, -1, -1, true)]
        [DisplayName("项目类型")]
        public string InvestContractTypeText
        {
            get {
                string str = "-";
                // Only the character '2' maps to "投资"; the integer 2 or any other character does
                // not match.
                if (this.InvestContractType == '2')
                {
                    str = "投资";
                }
                return str;
            }
        }

        [DisplayName("公司主营业务")]
        [ColumnWidth(180, -1, -1, true)]
        public string MainBusiness
        {
            get { return _MainBusiness; }
            set { _MainBusiness = value; }
        }
		
		private string _MainBusiness = "";
		

        private double _InitialMoney;
		[Browsable(false)]
		public double InitialMoney
		{
			get { return _InitialMoney; }
			set { _InitialMoney = value; }
		}

        [DisplayName("投前总市值")]
        [ColumnWidth(150, -1, -1, true)]
        public string InitialMoneyText
        {
            // Same decimal conversion and formatter as the money columns; out-of-range doubles
            // throw while rendering.
            get { return NumberHelper.DisplayFormat(Convert.ToDecimal(InitialMoney), NumberDisplayFormat.AutoExchangeToMultiMoney10K, "#,###,##0.000", RoundMode.Round); }
        }
		
		private int _OpenDay;
		[Browsable(false)]
		public int OpenDay
		{
			get { return _OpenDay; }
			set { _OpenDay = value; }
		}
		
		[DisplayName("定增解禁日")]
        [ColumnWidth(80, -1, -1, true)]
        public string OpenDayText
        {
            get {
                String str = "-";
                // Same positive guard as ModifyDateText; for example 20001234 shows "2000-12-34".
                if (this.OpenDay > 0)
                {
                    str = this.OpenDay.ToString("0000-00-00");
                }
                return str;
            }
        }

		private double _CostRate;
		[Browsable(false)]
		public double CostRate
		{
			get { return _CostRate; }
			set { _CostRate = value; }
		}

        [DisplayName("成本利率 %")]
        [ColumnWidth(100, -1, -1, true)]
        public string CostRateText
        {
            // Formatted with the money display mode and pattern like the amounts, with the percent
            // sign only in the header.
            get { return NumberHelper.DisplayFormat(Convert.ToDecimal(CostRate), NumberDisplayFormat.AutoExchangeToMultiMoney10K, "#,###,##0.000", RoundMode.Round); }
        }

		private double _InterestDays;
		[Browsable(false)]
		public double InterestDays
		{
			get { return _InterestDays; }
			set { _InterestDays = value; }
		}

        [DisplayName("年化天数")]
        [ColumnWidth(70, -1, -1, true)]
        public string InterestDaysText
        {
            // Culture-dependent default double formatting, as in the cost detail row.
            get { return this.InterestDays.ToString(); }
        }

		/// <summary>
		/// Empty by default, so an unset row shows a blank cell rather than null.
		/// </summary>
		private string _goodInfo = "";
		
        [ColumnWidth(150, -1, -1, true)]
        [DisplayName("利好/利空")]
        public string goodInfo
        {
            get { return _goodInfo; }
            set { _goodInfo = value; }
        }

		/// <summary>
		/// Empty by default like goodInfo, and shown in the widest column of the row.
		/// </summary>
		private string _Remark = "";
		
        [ColumnWidth(250, -1, -1, true)]
        [DisplayName("管理建议")]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
    }
}
