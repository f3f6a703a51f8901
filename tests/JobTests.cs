/*
 * Drives each job of the portfolio menu through the host window and checks what the grids and
 * message boxes show afterwards. Each test starts with its own host, so the three seeded active
 * portfolios (600101, 000303, 430505) are always the starting point. Dialogs and message boxes are
 * answered by an Answers chain built before the click, listed in the order they are expected to
 * appear. Its recorded Messages are checked after the using block ends. Data added behind the
 * scenes goes through DataService directly, so the grid only shows it after something re-queries.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using O.BizControl;
using O.BizControl.BaseControl;

namespace O.Menu.Manage.StockPortfolios.Tests
{
    /// <summary>
    /// One test a job of the menu, each started from the host stand-in's window.
    /// </summary>
    [TestFixture]
    public class JobTests
    {
        /// <summary>
        /// The host window opened for the current test; the list and cost panels are looked up
        /// inside it.
        /// </summary>
        private Form _window;

        [SetUp]
        public void OpenHost()
        {
            _window = Ui.OpenHost();
        }

        [TearDown]
        public void CloseHost()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Today's date as yyyy-MM-dd, the form the history grid's modify-date column uses; the
        /// invariant culture keeps the digits and calendar fixed whatever the machine's culture.
        /// </summary>
        private static string Today
        {
            get { return DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Stores a portfolio through DataService alone, bypassing the panel, so the grid does not
        /// show it until a re-query; only code, market, type and team vary, and the other fields
        /// are fixed filler.
        /// </summary>
        private static void AddBehindTheScenes(string code, int market, char type, int team)
        {
            new DataService().AddInfo(new StockPortfoliosEntity
            {
                ReportCode = code, MarketNo = market, InvestContractType = type, TeamId = team, MainBusiness = "其他业务",
                InitialMoney = 100, CostRate = 3, InterestDays = 365, goodInfo = "无", Remark = "后台添加"
            });
        }

        [Test]
        public void OpeningTheMenuFillsTheListWithTheActivePortfolios()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);

            // The twelve headers in display order; the row arrays below are compared position by
            // position against this order.
            Assert.That(Ui.Headers(panel, "gv"), Is.EqualTo(new[] { "投资团队", "项目名称", "证券代码", "项目类型", "公司主营业务", "投前总市值",
                "定增解禁日", "成本利率 %", "年化天数", "累计资金成本", "利好/利空", "管理建议" }));
            Assert.That(Ui.Column(panel, "gv", "证券代码"), Is.EqualTo(new[] { "600101", "000303", "430505" }));
            // The second seeded portfolio: money shows four decimals with the 万元 unit, the rate
            // four decimals, and the lock-up date as an eight-digit integer.
            Assert.That(Ui.Rows(panel, "gv")[1], Is.EqualTo(new[] { "成长投资团队", "示例医药", "000303", "二级市场", "创新药研发", "18000.5000万元",
                "20261015", "5.0000", "360", "860.2500", "集采压力利空", "控制仓位" }));
        }

        [Test]
        public void AddingAPortfolioStoresItAndShowsTheNewRow()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);
            // The add dialog is filled and confirmed, then the success box is answered with btnOK;
            // the chain follows that order.
            Answers answers = new Answers().Dialog<AddDialog>(d =>
            {
                ComboStockHorizontal stock = Ui.Get<ComboStockHorizontal>(d, "txtStockCode");
                stock.MarketNo = 2;
                stock.StockCode = "300404";
                // Type value "2" appears as the second-market label in the new row, and team "3"
                // as the team name in its first column.
                Ui.Get<OLabelComboBox>(d, "cmbPortfoliosType").Value = "2";
                Ui.Get<OLabelDateTimePicker>(d, "dtpOpenDay").DateIntegerValue = 20270301;
                Ui.Get<OLabelComboBox>(d, "cmbteamName").Value = "3";
                Ui.Get<OLabelTextBox>(d, "txtMainBusiness").Value = "芯片设计";
                Ui.Get<OLabelNumericUpDown>(d, "txtInitialMoney").Value = 5000m;
                Ui.Get<OLabelNumericUpDown>(d, "txtCostRate").Value = 4.2m;
                Ui.Get<OLabelNumericUpDown>(d, "txtAnnualDays").Value = 365m;
                Ui.Get<OLabelTextBox>(d, "txtgoodInfo").Value = "国产替代利好";
                Ui.Get<OMemoEdit>(d, "txtRemark").Text = "分批建仓";
                Ui.Click(d, "btnOK");
            }).Box("btnOK");
            using (answers)
            {
                Ui.Click(panel, "btnAdd");
            }

            Assert.That(answers.Messages, Is.EqualTo(new[] { "添加成功" }));
            // Four rows: the three seeded portfolios plus the new one, which is appended at index
            // 3.
            Ui.WaitFor(() => Ui.Rows(panel, "gv").Count == 4, "the new row");
            // A new portfolio starts with an accumulated capital cost of 0.0000, and its remark
            // fills the advice column.
            Assert.That(Ui.Rows(panel, "gv")[3], Is.EqualTo(new[] { "量化投资团队", "示例科技", "300404", "二级市场", "芯片设计", "5000.0000万元",
                "20270301", "4.2000", "365", "0.0000", "国产替代利好", "分批建仓" }));
        }

        [Test]
        public void ModifyingAPortfolioChangesItsRowAndAddsAVersion()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);
            // The focused first row must first show its single history version, so the later count
            // of two can only come from the edit.
            Ui.WaitFor(() => Ui.Rows(panel, "gc").Count == 1, "the first row's history");
            // The dialog's state is captured into locals while it is open and checked only after
            // it has closed.
            bool stockLocked = false, typeLocked = false;
            string team = null, type = null;
            Answers answers = new Answers().Dialog<AddDialog>(d =>
            {
                stockLocked = !Ui.Get<ComboStockHorizontal>(d, "txtStockCode").Enabled;
                typeLocked = !Ui.Get<OLabelComboBox>(d, "cmbPortfoliosType").Enabled;
                team = Ui.Get<OLabelComboBox>(d, "cmbteamName").Value;
                type = Ui.Get<OLabelComboBox>(d, "cmbPortfoliosType").Value;
                Ui.Get<OLabelComboBox>(d, "cmbteamName").Value = "2";
                Ui.Get<OLabelNumericUpDown>(d, "txtInitialMoney").Value = 26000m;
                Ui.Click(d, "btnOK");
            }).Box("btnOK");
            using (answers)
            {
                Ui.Click(panel, "btnModify");
            }

            // On modify, the stock and type inputs are disabled, and the dialog loads team "1" and
            // type "1" from the first row.
            Assert.That(new object[] { stockLocked, typeLocked, team, type }, Is.EqualTo(new object[] { true, true, "1", "1" }));
            Assert.That(answers.Messages, Is.EqualTo(new[] { "修改成功。" }));
            Ui.WaitFor(() => Ui.Rows(panel, "gc").Count == 2, "the new version");
            string[] row = Ui.Rows(panel, "gv")[0];
            // Team 2 shows its team name, the type keeps its equity label because its input is
            // locked, and 26000 shows as 26000.0000万元.
            Assert.That(new[] { row[0], row[3], row[5] }, Is.EqualTo(new[] { "成长投资团队", "股权投资", "26000.0000万元" }));
            // The history holds the seeded version dated 2026-03-01 and then the new one dated
            // today, oldest first; its team column shows the old team followed by the new one.
            Assert.That(Ui.Column(panel, "gc", "修改日期"), Is.EqualTo(new[] { "2026-03-01", Today }));
            Assert.That(Ui.Column(panel, "gc", "修改人"), Is.EqualTo(new[] { "张明", "张明" }));
            Assert.That(Ui.Column(panel, "gc", "投资团队"), Is.EqualTo(new[] { "价值投资团队", "成长投资团队" }));
        }

        [Test]
        public void DeletingAPortfolioRemovesItsRow()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);
            // Row index 1 is 000303, which the remaining codes confirm is the one removed.
            Ui.FocusRow(panel, "gv", 1);
            // Delete first asks for confirmation, answered with btnYes, and then reports success,
            // answered with btnOK.
            Answers answers = new Answers().Box("btnYes").Box("btnOK");
            using (answers)
            {
                Ui.Click(panel, "btnDel");
            }

            Assert.That(answers.Messages, Is.EqualTo(new[] { "确定删除该组合的所有子基金么？", "删除成功。" }));
            Ui.WaitFor(() => Ui.Rows(panel, "gv").Count == 2, "the row to go");
            Assert.That(Ui.Column(panel, "gv", "证券代码"), Is.EqualTo(new[] { "600101", "430505" }));
        }

        [Test]
        public void AdjustingTheAccumulatedCapitalCostShowsTheNewTotal()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);
            // Row 2 is 430505; after the adjustment its accumulated-cost cell reads 1500.75 with
            // four decimals.
            Ui.FocusRow(panel, "gv", 2);
            Answers answers = new Answers().Dialog<AllCapitalCostDialog>(d =>
            {
                Ui.Get<OLabelNumericUpDown>(d, "txtAllCapitalCost").Value = 1500.75m;
                Ui.Click(d, "btnOK");
            }).Box("btnOK");
            using (answers)
            {
                Ui.Click(panel, "btnCapitalCost");
            }

            Assert.That(answers.Messages, Is.EqualTo(new[] { "修改成功。" }));
            Ui.WaitFor(() => Ui.Column(panel, "gv", "累计资金成本")[2] == "1500.7500", "the new total");
        }

        [Test]
        public void TheAdvancedQueryFiltersTheListAndLaterRefreshes()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);
            // The advanced query asks for type "1" and team "3", which leaves only 430505.
            using (new Answers().Dialog<SeniorQueryDialog>(d =>
            {
                Ui.Get<OLabelMultiComboBox>(d, "cmbPortfoliosType").Value = "1";
                Ui.Get<OLabelMultiComboBox>(d, "cmbteamName").Value = "3";
                Ui.Click(d, "btnOK");
            }))
            {
                Ui.Click(panel, "btnSeniorQuery");
            }
            Ui.WaitFor(() => Ui.Rows(panel, "gv").Count == 1, "the filtered list");
            Assert.That(Ui.Column(panel, "gv", "证券代码"), Is.EqualTo(new[] { "430505" }));

            // Two team-3 portfolios are stored without the grid knowing, one of type '1' and one
            // of type '2'.
            AddBehindTheScenes("300404", 2, '1', 3);
            AddBehindTheScenes("600202", 1, '2', 3);
            // Refresh re-runs the last advanced query rather than the plain list: only the type
            // '1' one (300404) joins, and 600202 stays filtered out.
            Ui.Click(panel, "btnRefresh");

            Ui.WaitFor(() => Ui.Rows(panel, "gv").Count == 2, "the refreshed list");
            Assert.That(Ui.Column(panel, "gv", "证券代码"), Is.EqualTo(new[] { "430505", "300404" }));
        }

        [Test]
        public void TheHostsRefreshRequeriesTheVisibleList()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);
            AddBehindTheScenes("600202", 1, '1', 2);

            // OnKeyDown is protected on Control, so reflection is used to deliver F5 to the host
            // window as a key press would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_window, new object[] { new KeyEventArgs(Keys.F5) });

            // F5 re-queries the visible list, so 600202 appears as a fourth row at the end.
            Ui.WaitFor(() => Ui.Rows(panel, "gv").Count == 4, "the refreshed list");
            Assert.That(Ui.Column(panel, "gv", "证券代码")[3], Is.EqualTo("600202"));
        }

        [Test]
        public void ExportingTheListWritesTheShownColumnsAndRows()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);

            // The exported sheet is a list of rows of cells with the headers first.
            var sheet = Ui.Export(panel);

            Assert.That(sheet[0], Is.EqualTo(Ui.Headers(panel, "gv")));
            Assert.That(sheet.Skip(1), Is.EqualTo(Ui.Rows(panel, "gv")));
            // When the target file is already open, the export reports a message starting with
            // "Sharing violation" instead of writing.
            Assert.That(Ui.ExportToAnOpenFile(panel), Does.StartWith("Sharing violation"));
        }

        [Test]
        public void FocusingARowShowsItsHistory()
        {
            StockPortfoliosPanel panel = Ui.ListPanel(_window);

            Ui.FocusRow(panel, "gv", 1);

            // Focusing row 1 (000303) shows its single history version; the history fills after
            // the focus change, so the check is on its operator column.
            Ui.WaitFor(() => Ui.Column(panel, "gc", "修改人").SequenceEqual(new[] { "李华" }), "the second row's history");
            string[] row = Ui.Rows(panel, "gc")[0];
            // Cells 0, 3 and 4 of the history row are the modify date, the project name and the
            // stock code.
            Assert.That(new[] { row[0], row[3], row[4] }, Is.EqualTo(new[] { "2026-04-15", "示例医药", "000303" }));
        }

        [Test]
        public void TheCostTabShowsTheDailyRowsNewestFirst()
        {
            CapitalCostDetailPanel panel = Ui.CostPanel(_window);

            // Five daily rows sorted by date, newest first, with rows of equal date kept side by
            // side.
            Assert.That(Ui.Column(panel, "gv", "日期"), Is.EqualTo(new[] { "2026-12-02", "2026-12-02", "2026-12-01", "2026-12-01", "2026-11-30" }));
            // The 000303 row for 2026-12-02: money columns in 万 or 亿 with three decimals and
            // thousands separators, the rate with three decimals.
            Assert.That(Ui.Rows(panel, "gv").Single(r => r[0] == "2026-12-02" && r[2] == "000303"), Is.EqualTo(new[] {
                "2026-12-02", "示例医药", "000303", "投资", "5,000.000万", "2.500万", "1.800亿", "860.253万", "5.000", "360" }));
        }

        [Test]
        public void TheCostAdvancedQueryKeepsTheRowsInRangeOfThatStock()
        {
            CapitalCostDetailPanel panel = Ui.CostPanel(_window);
            using (new Answers().Dialog<SeniorQueryCostDialog>(d =>
            {
                ComboStockHorizontal stock = Ui.Get<ComboStockHorizontal>(d, "txtStockCode");
                stock.MarketNo = 1;
                stock.StockCode = "600101";
                // Start and end are both 20261201, so the range covers that single day, and
                // together with stock 600101 one row remains.
                Ui.Get<OLabelDateTimePicker>(d, "dtpDay").DateIntegerValue = 20261201;
                Ui.Get<OLabelDateTimePicker>(d, "dtpDayEnd").DateIntegerValue = 20261201;
                Ui.Click(d, "btnOK");
            }))
            {
                Ui.Click(panel, "btnSeniorQuery");
            }

            Ui.WaitFor(() => Ui.Rows(panel, "gv").Count == 1, "the filtered rows");
            Assert.That(Ui.Rows(panel, "gv")[0].Take(3), Is.EqualTo(new[] { "2026-12-01", "示例能源", "600101" }));
        }

        [Test]
        public void FocusingACostRowShowsItsFinancingNewestFirst()
        {
            CapitalCostDetailPanel panel = Ui.CostPanel(_window);

            // The row is found by its date and code rather than by a fixed position, since two
            // rows share each recent date.
            Ui.FocusRow(panel, "gv", Ui.Rows(panel, "gv").FindIndex(r => r[0] == "2026-12-01" && r[2] == "600101"));

            // Two financing items, newest value date first, showing the rate with two decimals and
            // the balance with thousands separators.
            Ui.WaitFor(() => Ui.Rows(panel, "gc").Count == 2, "the financing items");
            Assert.That(Ui.Headers(panel, "gc"), Is.EqualTo(new[] { "起息日", "外部融资利率 %", "外部融资余额" }));
            Assert.That(Ui.Rows(panel, "gc"), Is.EqualTo(new[] {
                new[] { "2026-06-10", "4.80", "30,000,000.00" }, new[] { "2026-01-15", "5.00", "50,000,000.00" } }));
        }

        [Test]
        public void TheCostTabRefreshesAndExports()
        {
            CapitalCostDetailPanel panel = Ui.CostPanel(_window);
            // Removing the first item of the panel's private _list and refreshing the grid shows
            // four rows without touching the stored data, so btnRefresh bringing back five proves
            // that it re-queries.
            Ui.Get<System.Collections.IList>(panel, "_list").RemoveAt(0);
            Ui.Get<DevExpress.XtraGrid.GridControl>(panel, "gv").RefreshDataSource();
            Assert.That(Ui.Rows(panel, "gv").Count, Is.EqualTo(4));

            Ui.Click(panel, "btnRefresh");
            Ui.WaitFor(() => Ui.Rows(panel, "gv").Count == 5, "the refreshed rows");
            // The export is compared against the refreshed five-row grid.
            var sheet = Ui.Export(panel);

            Assert.That(sheet[0], Is.EqualTo(Ui.Headers(panel, "gv")));
            Assert.That(sheet.Skip(1), Is.EqualTo(Ui.Rows(panel, "gv")));
            Assert.That(Ui.ExportToAnOpenFile(panel), Does.StartWith("Sharing violation"));
        }
    }
}
