// Stand-in for the logic-service server (not available): an in-memory store of teams, portfolios
// with their recorded versions, daily capital-cost rows and their external-financing items, loaded
// at start from the stand-in data files under stubs/data. Every answer is computed from the request
// and the store's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using O.Common.LogicServiceOP;
using Portfolio = O.Common.LogicServiceOP.LSOUTPUT_证券投资管理_查询.Row;
using Team = O.Common.LogicServiceOP.LSOUTPUT_证券投资管理_团队查询.Row;
using CostRow = O.Common.LogicServiceOP.LSOUTPUT_证券投资管理_资金成本明细查询.Row;

namespace StandIns
{
    public class LogicServiceStore
    {
        private readonly object _lock = new object();
        private readonly List<Team> _teams;
        private readonly List<Portfolio> _portfolios;
        private readonly List<Portfolio> _versions = new List<Portfolio>();
        private readonly List<CostRow> _costs;
        private readonly List<FinancingItem> _financing;
        private readonly int _operatorNo;

        /// <summary>
        /// Loads the data files; changes are made by the operator signed in to the host.
        /// </summary>
        public LogicServiceStore(string dataFolder, int operatorNo)
        {
            _operatorNo = operatorNo;
            _teams = DataFile.Load<Team>(dataFolder, "teams.tsv");
            _portfolios = DataFile.Load<Portfolio>(dataFolder, "portfolios.tsv");
            _costs = DataFile.Load<CostRow>(dataFolder, "costs.tsv");
            _financing = DataFile.Load<FinancingItem>(dataFolder, "financing.tsv");
            _portfolios.ForEach(p => _versions.Add(p.Copy()));
        }

        public LSOUTPUT_证券投资管理_查询 Query(LSINPUT_证券投资管理_查询 input)
        {
            lock (_lock)
            {
                IEnumerable<Portfolio> rows;
                if (input.ActiveState == '2')
                {
                    rows = _versions.Where(v => v.SerialNo == input.SerialNo);
                }
                else if (input.ActiveState == '1')
                {
                    rows = _portfolios.Where(p => p.ActiveState == 1
                        && (input.MarketNo == 0 || p.MarketNo == input.MarketNo)
                        && (string.IsNullOrEmpty(input.ReportCode) || p.ReportCode == input.ReportCode)
                        && InList(input.FundTypeList, p.InvestContractType.ToString())
                        && InList(input.ItemList, p.FundgroupId.ToString(CultureInfo.InvariantCulture))
                        && (input.SerialNo == 0 || p.SerialNo == input.SerialNo));
                }
                else
                {
                    return new LSOUTPUT_证券投资管理_查询 { ErrorNo = -1, ErrorInfo = "查询状态只能是1或2：" + input.ActiveState };
                }
                return new LSOUTPUT_证券投资管理_查询
                {
                    Rows = rows.Select(p =>
                    {
                        Portfolio row = p.Copy();
                        row.FundgroupName = _teams.Where(t => t.FundgroupId == p.FundgroupId).Select(t => t.FundgroupName).FirstOrDefault();
                        return row;
                    }).ToList()
                };
            }
        }

        public LSOUTPUT_证券投资管理_新增 Add(LSINPUT_证券投资管理_新增 input)
        {
            lock (_lock)
            {
                Portfolio row = new Portfolio
                {
                    SerialNo = _portfolios.Select(p => p.SerialNo).DefaultIfEmpty(0).Max() + 1,
                    ActiveState = 1,
                    ReportCode = input.ReportCode,
                    MarketNo = input.MarketNo,
                    InvestContractType = input.InvestContractType,
                    TotalCost = 0
                };
                Change(row, input.FundgroupId, input.Description, input.TotalAsset, input.YearRate, input.InterestDays,
                    input.ListingDate, input.PositionTypeName, input.RemarkLong);
                _portfolios.Add(row);
                Record(row);
                return new LSOUTPUT_证券投资管理_新增();
            }
        }

        public LSOUTPUT_证券投资管理_修改 Modify(LSINPUT_证券投资管理_修改 input)
        {
            lock (_lock)
            {
                Portfolio row = Active(input.SerialNo);
                if (row == null)
                {
                    return new LSOUTPUT_证券投资管理_修改 { ErrorNo = -1, ErrorInfo = NotActive(input.SerialNo) };
                }
                Change(row, input.FundgroupId, input.Description, input.TotalAsset, input.YearRate, input.InterestDays,
                    input.ListingDate, input.PositionTypeName, input.RemarkLong);
                Record(row);
                return new LSOUTPUT_证券投资管理_修改();
            }
        }

        public LSOUTPUT_证券投资管理_累计资金成本调整 AdjustTotalCost(LSINPUT_证券投资管理_累计资金成本调整 input)
        {
            lock (_lock)
            {
                Portfolio row = Active(input.SerialNo);
                if (row == null)
                {
                    return new LSOUTPUT_证券投资管理_累计资金成本调整 { ErrorNo = -1, ErrorInfo = NotActive(input.SerialNo) };
                }
                row.TotalCost = input.TotalCost;
                Record(row);
                return new LSOUTPUT_证券投资管理_累计资金成本调整();
            }
        }

        public LSOUTPUT_证券投资管理_删除 Delete(LSINPUT_证券投资管理_删除 input)
        {
            lock (_lock)
            {
                Portfolio row = Active(input.SerialNo);
                if (row == null)
                {
                    return new LSOUTPUT_证券投资管理_删除 { ErrorNo = -1, ErrorInfo = NotActive(input.SerialNo) };
                }
                row.ActiveState = 0;
                return new LSOUTPUT_证券投资管理_删除();
            }
        }

        public LSOUTPUT_证券投资管理_团队查询 QueryTeams(LSINPUT_证券投资管理_团队查询 input)
        {
            lock (_lock)
            {
                return new LSOUTPUT_证券投资管理_团队查询 { Rows = _teams.ToList() };
            }
        }

        public LSOUTPUT_证券投资管理_资金成本明细查询 QueryCostDetail(LSINPUT_证券投资管理_资金成本明细查询 input)
        {
            return new LSOUTPUT_证券投资管理_资金成本明细查询
            {
                Rows = _costs.Where(c => (input.BeginDate == 0 || c.BusinessDate >= input.BeginDate)
                    && (input.EndDate == 0 || c.BusinessDate <= input.EndDate)
                    && (input.MarketNo == 0 || c.MarketNo == input.MarketNo)
                    && (string.IsNullOrEmpty(input.ReportCode) || c.ReportCode == input.ReportCode)).ToList()
            };
        }

        public LSOUTPUT_证券投资管理_资金成本计算明细查询 QueryFinancing(LSINPUT_证券投资管理_资金成本计算明细查询 input)
        {
            return new LSOUTPUT_证券投资管理_资金成本计算明细查询
            {
                Rows = _financing.Where(f => f.SerialNo == input.SerialNo && f.BusinessDate == input.BusinessDate
                        && f.CreateDate == input.CreateDate && f.MarketNo == input.MarketNo && f.ReportCode == input.ReportCode)
                    .Select(f => new LSOUTPUT_证券投资管理_资金成本计算明细查询.Row { FirstValueDate = f.FirstValueDate, FinanceDebit = f.FinanceDebit, YearRate = f.YearRate })
                    .ToList()
            };
        }

        private static bool InList(string list, string value)
        {
            return string.IsNullOrEmpty(list) || list.Split(',').Contains(value);
        }

        private static string NotActive(int serialNo)
        {
            return "证券投资" + serialNo + "不存在或已删除";
        }

        private Portfolio Active(int serialNo)
        {
            return _portfolios.FirstOrDefault(p => p.SerialNo == serialNo && p.ActiveState == 1);
        }

        private void Change(Portfolio row, int fundgroupId, string description, double totalAsset, double yearRate,
            double interestDays, int listingDate, string positionTypeName, string remarkLong)
        {
            row.FundgroupId = fundgroupId;
            row.Description = description;
            row.TotalAsset = totalAsset;
            row.YearRate = yearRate;
            row.InterestDays = interestDays;
            row.ListingDate = listingDate;
            row.PositionTypeName = positionTypeName;
            row.RemarkLong = remarkLong;
        }

        /// <summary>
        /// Stamps the change with today's date and the signed-in operator, and keeps a version.
        /// </summary>
        private void Record(Portfolio row)
        {
            row.ModifyDate = int.Parse(DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            row.ModifyOperator = _operatorNo;
            _versions.Add(row.Copy());
        }

        /// <summary>
        /// One external-financing item of a daily capital-cost row.
        /// </summary>
        public class FinancingItem
        {
            public int SerialNo { get; set; }
            public int BusinessDate { get; set; }
            public int CreateDate { get; set; }
            public int MarketNo { get; set; }
            public string ReportCode { get; set; }
            public int FirstValueDate { get; set; }
            public double FinanceDebit { get; set; }
            public double YearRate { get; set; }
        }
    }
}
