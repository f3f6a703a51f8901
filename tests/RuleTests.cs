/*
 * Tests the rules beneath the jobs. It covers how the entities format their values, how the
 * dialogs spell amounts and how the rate is converted at the service. It also covers how history
 * versions and failures come back and how the panels merge results in place. SetUp starts the host
 * program with the test operator, whose id later appears on saved versions. The last two tests
 * drive StockPortfoliosPresenter against FakePanel, whose callbacks set Done so the test can wait
 * for the background query.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.LogicServiceOP;
using O.Common.Public;

namespace O.Menu.Manage.StockPortfolios.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    [TestFixture]
    public class RuleTests
    {
        [SetUp]
        public void StartHost()
        {
            Host.Program.Start(Ui.Operator);
        }

        [TearDown]
        public void CloseForms()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Today as a yyyyMMdd integer, the form in which ModifyDate is stored.
        /// </summary>
        private static int Today
        {
            get { return int.Parse(DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture)); }
        }

        [Test]
        public void PortfolioTextsShowEmptyMarkersTypeLabelsAndRoundUpToFourDecimals()
        {
            // 1.00001 shows as 1.0001, not 1.0000, so money rounds up at the fourth decimal; an
            // OpenDay of 0 shows the empty marker.
            StockPortfoliosEntity plain = new StockPortfoliosEntity { ReportCode = "600101", MarketNo = 1, InvestContractType = '1', InitialMoney = 1.00001, CostRate = 4.5, InterestDays = 365 };
            // A nonzero OpenDay is zero-padded to eight digits, so 5 becomes 00000005.
            StockPortfoliosEntity other = new StockPortfoliosEntity { OpenDay = 5, InvestContractType = '2' };

            Assert.That(new[] { plain.StockName, plain.OpenDayText, plain.InvestContractTypeText, plain.InitialMoneyText, plain.CostRateText,
                plain.InterestDaysText, other.OpenDayText, other.InvestContractTypeText },
                Is.EqualTo(new[] { "示例能源", "<空>", "股权投资", "1.0001万元", "4.5000", "365", "00000005", "二级市场" }));
        }

        [Test]
        public void HistoryTextsShowDashesForMissingValuesAndTheOperatorsName()
        {
            // In history, an unset date shows a dash, an unset operator an empty name, type '1' a
            // dash, and the rate has three decimals.
            StockPortfoliosHisEntity empty = new StockPortfoliosHisEntity { InvestContractType = '1', CostRate = 4.5 };
            // Type '2' shows the investment label, and dates are written as yyyy-MM-dd.
            StockPortfoliosHisEntity full = new StockPortfoliosHisEntity { ModifyDate = 20261214, ModifyOperator = 1002, InvestContractType = '2', OpenDay = 20261015 };

            Assert.That(new[] { empty.ModifyDateText, empty.ModifyPerson, empty.InvestContractTypeText, empty.OpenDayText, empty.CostRateText },
                Is.EqualTo(new[] { "-", "", "-", "-", "4.500" }));
            Assert.That(new[] { full.ModifyDateText, full.ModifyPerson, full.InvestContractTypeText, full.OpenDayText },
                Is.EqualTo(new[] { "2026-12-14", "李华", "投资", "2026-10-15" }));
        }

        [Test]
        public void CostTextsShowDatesTypeFiftyAndAmountsInTenThousandsOrHundredMillions()
        {
            // 12345 shows as 1.235万 (12345 / 10000 rounded to three decimals) and 123456789 as
            // 1.235亿 (divided by 100000000), while -999.5 and 0 stay in plain units with three
            // decimals; type id 50 shows the investment label and '1' a dash.
            CapitalCostDetailEntity row = new CapitalCostDetailEntity
            {
                BusinessDate = 20240115, PortfoliosTypeId = 50, TodayCostMoney = 12345, TodayStockCostMoney = 123456789,
                TodayTotalCostMoney = -999.5, ExternalFinancingMoney = 0
            };

            Assert.That(new[] { row.BusinessDateText, row.PortfoliosTypeText, row.TodayCostMoneyText, row.TodayStockCostMoneyText,
                row.TodayTotalCostMoneyText, row.ExternalFinancingMoneyText, new CapitalCostDetailEntity { PortfoliosTypeId = '1' }.PortfoliosTypeText },
                Is.EqualTo(new[] { "2024-01-15", "投资", "1.235万", "1.235亿", "-999.500", "0.000", "-" }));
        }

        [Test]
        public void FinancingTextsShowTheValueDateAndCutAmountsToTwoDecimals()
        {
            // 4.359 becomes 4.35, so the rate is cut rather than rounded; 1234567.891 becomes
            // 1,234,567.89 with thousands separators.
            ExtFinancingEntity item = new ExtFinancingEntity { InterestDay = 20260115, YearRate = 4.359, ExternalFinancingMoney = 1234567.891 };

            Assert.That(new[] { item.InterestDayText, item.YearRateText, item.ExternalFinancingMoneyText },
                Is.EqualTo(new[] { "2026-01-15", "4.35", "1,234,567.89" }));
        }

        [Test]
        public void TheDialogsWriteTheAmountBesideTheInput()
        {
            List<string> tips = new List<string>();
            // Both dialogs are built and shown without the panel: the add dialog with a null
            // argument and an empty team list, and the adjust dialog for portfolio 600101.
            using (AddDialog add = new AddDialog(null) { TeamEntity = new List<InvestmentTeamEntity>() })
            using (AllCapitalCostDialog adjust = new AllCapitalCostDialog(new StockPortfoliosEntity { ReportCode = "600101", MarketNo = 1 }))
            {
                add.Show();
                adjust.Show();
                // Each amount goes to the add dialog as is and to the adjust dialog doubled: 25000
                // reads 2.50万元 and 1005.5 is spelled in Chinese words, while the adjust dialog
                // shows 50,000 for 50000 and formal Chinese numerals for 2011.
                foreach (decimal amount in new[] { 25000m, 1005.5m })
                {
                    Ui.Get<OLabelNumericUpDown>(add, "txtInitialMoney").Value = amount;
                    tips.Add(Ui.Get<OLabel>(add, "lblInitialMoney").Text);
                    Ui.Get<OLabelNumericUpDown>(adjust, "txtAllCapitalCost").Value = amount * 2;
                    tips.Add(Ui.Get<OLabel>(adjust, "lblAllCapitalCost").Text);
                }
            }

            Assert.That(tips, Is.EqualTo(new[] { "2.50万元", "50,000", "一千零五点五元", "贰仟零壹拾壹" }));
        }

        [Test]
        public void TheRateIsAPercentOnScreenAndAFractionAtTheService()
        {
            DataService service = new DataService();
            service.AddInfo(new StockPortfoliosEntity { ReportCode = "300404", MarketNo = 2, InvestContractType = '1', TeamId = 1, CostRate = 4.2, InterestDays = 365 });

            // The stored value is read through the raw LS query call, bypassing DataService: 4.2
            // on screen is stored as 0.042, a hundredth of it, and DataService turns it back into
            // 4.2.
            double stored = GContext.Get<LSControllerOP>().LS_证券投资管理_查询.Call(new LSINPUT_证券投资管理_查询 { ActiveState = '1', ReportCode = "300404" }).Rows.Single().YearRate;
            double shown = service.QueryInfo(new SeniorQueryEntity { ActiveState = '1', ReportCode = "300404" }).Single().CostRate;

            Assert.That(stored, Is.EqualTo(0.042).Within(1e-12));
            Assert.That(shown, Is.EqualTo(4.2).Within(1e-9));
        }

        [Test]
        public void HistoryRowsAreTheRecordedVersionsOfOnePortfolio()
        {
            DataService service = new DataService();
            // Portfolio 1 already has one recorded version from its seed data, and the modify adds
            // a second.
            StockPortfoliosEntity portfolio = service.QueryInfo(new SeniorQueryEntity { ActiveState = '1', SerialNo = 1 }).Single();
            portfolio.CostRate = 4.8;
            portfolio.Remark = "减仓观望";
            service.ModifyInfo(portfolio);

            List<StockPortfoliosHisEntity> versions = service.QueryHisInfo(1);

            Assert.That(versions.Select(v => v.Remark), Is.EqualTo(new[] { "长期持有，按季复核", "减仓观望" }));
            Assert.That(versions.Select(v => v.CostRate), Is.EqualTo(new[] { 4.5, 4.8 }).Within(1e-9));
            Assert.That(versions.Select(v => v.ModifyDate), Is.EqualTo(new[] { 20260301, Today }));
            // The new version carries today's date and the operator the host was started with,
            // following the seeded version by operator 1001.
            Assert.That(versions.Select(v => v.ModifyOperator), Is.EqualTo(new[] { 1001, Ui.Operator }));
        }

        [Test]
        public void AFailingServiceCallEndsInAnOExceptionWithTheCallsMessage()
        {
            // No portfolio 999 exists, so the delete fails.
            OException ex = Assert.Throws<OException>(() => new DataService().DelInfo(999));

            Assert.That(ex.Message, Is.EqualTo("删除证券投资列表失败！"));
            // The outer exception carries the generic delete failure message, and the inner
            // OException holds the service's detail naming the missing id.
            Assert.That(((OException)ex.InnerException).Detail, Is.EqualTo("证券投资999不存在或已删除"));
        }

        [Test]
        public void AListResultIsMergedIntoTheSameRowObjects()
        {
            Form window = Ui.OpenHost();
            StockPortfoliosPanel panel = Ui.ListPanel(window);
            OGridView view = Ui.Get<OGridView>(panel, "gvlist");
            // The row object at index 0 is kept to prove that the merge updates it in place
            // instead of replacing it.
            object first = view.GetRow(0);
            List<StockPortfoliosEntity> result = new DataService().QueryInfo(new SeniorQueryEntity { ActiveState = '1' });
            // The result is changed in three ways: the first row's remark is edited, the second
            // row (000303) is removed, and a new portfolio with id 99 is appended.
            result[0].Remark = "新的建议";
            result.RemoveAt(1);
            result.Add(new StockPortfoliosEntity { id = 99, ReportCode = "300404", MarketNo = 2 });

            panel.QueryComplete(result);

            Assert.That(view.GetRow(0), Is.SameAs(first));
            Assert.That(Ui.Column(panel, "gv", "管理建议")[0], Is.EqualTo("新的建议"));
            // The removed row drops out, the kept rows keep their order, and the new one is
            // appended at the end.
            Assert.That(Ui.Column(panel, "gv", "证券代码"), Is.EqualTo(new[] { "600101", "430505", "300404" }));
        }

        [Test]
        public void ACostResultIsMergedIntoTheSameRowObjectsNewestFirst()
        {
            Form window = Ui.OpenHost();
            CapitalCostDetailPanel panel = Ui.CostPanel(window);
            OGridView view = Ui.Get<OGridView>(panel, "gvlist");
            // The oldest row (2026-11-30) sits at index 4 of the five rows, which are ordered
            // newest first.
            CapitalCostDetailEntity oldest = (CapitalCostDetailEntity)view.GetRow(4);
            List<CapitalCostDetailEntity> result = new DataService().QueryCapitalCostDetailInfo(new SeniorQueryEntity());
            result.Single(r => r.BusinessDate == 20261130).TodayCostMoney = 20000;
            // One 2026-12-02 row is dropped, so the oldest row moves to index 3 while staying the
            // same object; its changed cost of 20000 shows as 2.000万.
            result.RemoveAll(r => r.BusinessDate == 20261202 && r.pkid == 1);

            panel.QueryComplete(result);

            Assert.That(view.GetRow(3), Is.SameAs(oldest));
            Assert.That(Ui.Column(panel, "gv", "日期"), Is.EqualTo(new[] { "2026-12-02", "2026-12-01", "2026-12-01", "2026-11-30" }));
            Assert.That(Ui.Column(panel, "gv", "当日资金成本")[3], Is.EqualTo("2.000万"));
        }

        [Test]
        public void ASecondQueryWhileOneRunsIsDropped()
        {
            Warnings log = new Warnings();
            GContext.Register<ILogManager>(log);
            // QueryAgain makes the panel start a second query from inside QueryComplete while the
            // first still counts as running, and the test expects it to be dropped with a warning.
            FakePanel view = new FakePanel { QueryAgain = true };
            view.Presenter = new StockPortfoliosPresenter(view);

            view.Presenter.QueryInfo(new SeniorQueryEntity { ActiveState = '1' });

            // Done is set once the first QueryComplete returns; the 10-second timeout stops a hung
            // background query from blocking the run.
            Assert.That(view.Done.WaitOne(10000), Is.True);
            Assert.That(log.Texts, Is.EqualTo(new[] { "正在后台查询中，请稍后" }));
        }

        [Test]
        public void ABackgroundFailureReachesFailHandle()
        {
            FakePanel view = new FakePanel();
            view.Presenter = new StockPortfoliosPresenter(view);

            // A query entity with no fields set makes the background list call fail, and the
            // presenter hands the error to FailHandle, which sets Done.
            view.Presenter.QueryInfo(new SeniorQueryEntity());

            Assert.That(view.Done.WaitOne(10000), Is.True);
            Assert.That(view.Failures.Single().Message, Is.EqualTo("获取证券投资列表失败！"));
        }

        /// <summary>
        /// Records the warning texts so the test can check the dropped query's message.
        /// </summary>
        private class Warnings : ILogManager
        {
            public List<string> Texts { get; } = new List<string>();

            public void LogCache_Warn(string module, string text)
            {
                Texts.Add(text);
            }
        }

        /// <summary>
        /// A panel without any form: both callbacks set Done so the test thread can wait for the
        /// background query, and failures are collected for inspection.
        /// </summary>
        private class FakePanel : IStockPortfoliosPanel
        {
            public StockPortfoliosPresenter Presenter;
            public bool QueryAgain;
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public readonly List<Exception> Failures = new List<Exception>();

            public void FailHandle(Exception ex)
            {
                Failures.Add(ex);
                Done.Set();
            }

            public void QueryComplete(List<StockPortfoliosEntity> entities)
            {
                if (QueryAgain)
                {
                    Presenter.QueryInfo(new SeniorQueryEntity { ActiveState = '1' });
                }
                Done.Set();
            }

            /// <summary>
            /// History results are ignored, since these tests only query the list.
            /// </summary>
            public void QueryHisComplete(List<StockPortfoliosHisEntity> entities)
            {
            }
        }
    }
}
