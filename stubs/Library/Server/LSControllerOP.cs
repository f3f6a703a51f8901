// Stand-in for the client's proxy of the logic-service server (O.Common.LogicServiceOP, not
// available): the eight securities-investment calls with their input and output types, each
// answered by the in-memory LogicServiceStore in this folder.
using System;
using System.Collections.Generic;
using StandIns;

namespace O.Common.LogicServiceOP
{
    public class LSFunction<TInput, TOutput>
    {
        private readonly Func<TInput, TOutput> _call;

        public LSFunction(Func<TInput, TOutput> call)
        {
            _call = call;
        }

        public TOutput Call(TInput input)
        {
            return _call(input);
        }
    }

    public class LSControllerOP
    {
        public LSControllerOP(LogicServiceStore server)
        {
            LS_证券投资管理_查询 = new LSFunction<LSINPUT_证券投资管理_查询, LSOUTPUT_证券投资管理_查询>(server.Query);
            LS_证券投资管理_新增 = new LSFunction<LSINPUT_证券投资管理_新增, LSOUTPUT_证券投资管理_新增>(server.Add);
            LS_证券投资管理_修改 = new LSFunction<LSINPUT_证券投资管理_修改, LSOUTPUT_证券投资管理_修改>(server.Modify);
            LS_证券投资管理_删除 = new LSFunction<LSINPUT_证券投资管理_删除, LSOUTPUT_证券投资管理_删除>(server.Delete);
            LS_证券投资管理_累计资金成本调整 = new LSFunction<LSINPUT_证券投资管理_累计资金成本调整, LSOUTPUT_证券投资管理_累计资金成本调整>(server.AdjustTotalCost);
            LS_证券投资管理_团队查询 = new LSFunction<LSINPUT_证券投资管理_团队查询, LSOUTPUT_证券投资管理_团队查询>(server.QueryTeams);
            LS_证券投资管理_资金成本明细查询 = new LSFunction<LSINPUT_证券投资管理_资金成本明细查询, LSOUTPUT_证券投资管理_资金成本明细查询>(server.QueryCostDetail);
            LS_证券投资管理_资金成本计算明细查询 = new LSFunction<LSINPUT_证券投资管理_资金成本计算明细查询, LSOUTPUT_证券投资管理_资金成本计算明细查询>(server.QueryFinancing);
        }

        public LSFunction<LSINPUT_证券投资管理_查询, LSOUTPUT_证券投资管理_查询> LS_证券投资管理_查询 { get; }
        public LSFunction<LSINPUT_证券投资管理_新增, LSOUTPUT_证券投资管理_新增> LS_证券投资管理_新增 { get; }
        public LSFunction<LSINPUT_证券投资管理_修改, LSOUTPUT_证券投资管理_修改> LS_证券投资管理_修改 { get; }
        public LSFunction<LSINPUT_证券投资管理_删除, LSOUTPUT_证券投资管理_删除> LS_证券投资管理_删除 { get; }
        public LSFunction<LSINPUT_证券投资管理_累计资金成本调整, LSOUTPUT_证券投资管理_累计资金成本调整> LS_证券投资管理_累计资金成本调整 { get; }
        public LSFunction<LSINPUT_证券投资管理_团队查询, LSOUTPUT_证券投资管理_团队查询> LS_证券投资管理_团队查询 { get; }
        public LSFunction<LSINPUT_证券投资管理_资金成本明细查询, LSOUTPUT_证券投资管理_资金成本明细查询> LS_证券投资管理_资金成本明细查询 { get; }
        public LSFunction<LSINPUT_证券投资管理_资金成本计算明细查询, LSOUTPUT_证券投资管理_资金成本计算明细查询> LS_证券投资管理_资金成本计算明细查询 { get; }
    }

    /// <summary>
    /// ErrorNo 0 is success; otherwise ErrorInfo says why the call failed.
    /// </summary>
    public class LSOUTPUT
    {
        public int ErrorNo { get; set; }
        public string ErrorInfo { get; set; }
    }

    public class LSOUTPUT<TRow> : LSOUTPUT
    {
        public List<TRow> Rows { get; set; } = new List<TRow>();
    }

    public class LSINPUT_证券投资管理_查询
    {
        /// <summary>
        /// '1' the active portfolios, '2' the recorded versions of SerialNo.
        /// </summary>
        public char ActiveState { get; set; }
        public string FundTypeList { get; set; }
        public string ItemList { get; set; }
        public int MarketNo { get; set; }
        public string ReportCode { get; set; }
        public int SerialNo { get; set; }
    }

    public class LSOUTPUT_证券投资管理_查询 : LSOUTPUT<LSOUTPUT_证券投资管理_查询.Row>
    {
        /// <summary>
        /// One portfolio, or one recorded version of it; YearRate is a fraction.
        /// </summary>
        public class Row
        {
            public int SerialNo { get; set; }
            public int ActiveState { get; set; }
            public string ReportCode { get; set; }
            public int MarketNo { get; set; }
            public char InvestContractType { get; set; }
            public int FundgroupId { get; set; }
            public string FundgroupName { get; set; }
            public string Description { get; set; }
            public double TotalAsset { get; set; }
            public double YearRate { get; set; }
            public double InterestDays { get; set; }
            public int ListingDate { get; set; }
            public double TotalCost { get; set; }
            public string PositionTypeName { get; set; }
            public string RemarkLong { get; set; }
            public int ModifyDate { get; set; }
            public int ModifyOperator { get; set; }

            internal Row Copy()
            {
                return (Row)MemberwiseClone();
            }
        }
    }

    public class LSINPUT_证券投资管理_新增
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public char InvestContractType { get; set; }
        public int FundgroupId { get; set; }
        public string Description { get; set; }
        public double TotalAsset { get; set; }
        public double YearRate { get; set; }
        public double InterestDays { get; set; }
        public int ListingDate { get; set; }
        public string PositionTypeName { get; set; }
        public string RemarkLong { get; set; }
    }

    public class LSOUTPUT_证券投资管理_新增 : LSOUTPUT
    {
    }

    public class LSINPUT_证券投资管理_修改
    {
        public int SerialNo { get; set; }
        public int FundgroupId { get; set; }
        public string Description { get; set; }
        public double TotalAsset { get; set; }
        public double YearRate { get; set; }
        public double InterestDays { get; set; }
        public int ListingDate { get; set; }
        public string PositionTypeName { get; set; }
        public string RemarkLong { get; set; }
    }

    public class LSOUTPUT_证券投资管理_修改 : LSOUTPUT
    {
    }

    public class LSINPUT_证券投资管理_删除
    {
        public int SerialNo { get; set; }
    }

    public class LSOUTPUT_证券投资管理_删除 : LSOUTPUT
    {
    }

    public class LSINPUT_证券投资管理_累计资金成本调整
    {
        public int SerialNo { get; set; }
        public double TotalCost { get; set; }
    }

    public class LSOUTPUT_证券投资管理_累计资金成本调整 : LSOUTPUT
    {
    }

    public class LSINPUT_证券投资管理_团队查询
    {
    }

    public class LSOUTPUT_证券投资管理_团队查询 : LSOUTPUT<LSOUTPUT_证券投资管理_团队查询.Row>
    {
        public class Row
        {
            public int FundgroupId { get; set; }
            public string FundgroupName { get; set; }
        }
    }

    public class LSINPUT_证券投资管理_资金成本明细查询
    {
        /// <summary>
        /// yyyyMMdd; 0 leaves that end of the range open.
        /// </summary>
        public int BeginDate { get; set; }
        public int EndDate { get; set; }
        public int MarketNo { get; set; }
        public string ReportCode { get; set; }
    }

    public class LSOUTPUT_证券投资管理_资金成本明细查询 : LSOUTPUT<LSOUTPUT_证券投资管理_资金成本明细查询.Row>
    {
        /// <summary>
        /// The capital cost of one portfolio on one business date.
        /// </summary>
        public class Row
        {
            public int SerialNo { get; set; }
            public int BusinessDate { get; set; }
            public int CreateDate { get; set; }
            public int MarketNo { get; set; }
            public string ReportCode { get; set; }
            public char InvestContractType { get; set; }
            public double StockCost { get; set; }
            public double BalanceCostChange { get; set; }
            public double TotalCost { get; set; }
            public double FinanceDebit { get; set; }
            public double YearRate { get; set; }
            public double InterestDays { get; set; }
        }
    }

    public class LSINPUT_证券投资管理_资金成本计算明细查询
    {
        public int SerialNo { get; set; }
        public int BusinessDate { get; set; }
        public int CreateDate { get; set; }
        public int MarketNo { get; set; }
        public string ReportCode { get; set; }
    }

    public class LSOUTPUT_证券投资管理_资金成本计算明细查询 : LSOUTPUT<LSOUTPUT_证券投资管理_资金成本计算明细查询.Row>
    {
        /// <summary>
        /// One external-financing item; YearRate is a fraction.
        /// </summary>
        public class Row
        {
            public int FirstValueDate { get; set; }
            public double FinanceDebit { get; set; }
            public double YearRate { get; set; }
        }
    }
}
