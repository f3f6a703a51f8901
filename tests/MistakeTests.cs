/*
 * Checks that each input mistake on the portfolio panel shows its message and leaves the stored
 * data unchanged. Every test opens a fresh host and list panel, triggers one mistake and answers
 * the resulting boxes. It then compares the recorded messages and reads the stored data back
 * through DataService, where the active count stays at the three seeded portfolios.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;
using O.BizControl;
using O.BizControl.BaseControl;

namespace O.Menu.Manage.StockPortfolios.Tests
{
    /// <summary>
    /// Harmless mistakes that the code checks: each shows its message and changes nothing.
    /// </summary>
    [TestFixture]
    public class MistakeTests
    {
        private StockPortfoliosPanel _panel;

        [SetUp]
        public void OpenList()
        {
            _panel = Ui.ListPanel(Ui.OpenHost());
        }

        [TearDown]
        public void CloseHost()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Counts the active portfolios straight from the service rather than the grid; it is three
        /// both before and after every mistake.
        /// </summary>
        private static int StoredCount
        {
            get { return new DataService().QueryInfo(new SeniorQueryEntity { ActiveState = '1' }).Count; }
        }

        /// <summary>
        /// Fills every input of the add dialog with valid values, so each test changes only the one
        /// field its mistake is about.
        /// </summary>
        private static void Fill(AddDialog dialog)
        {
            ComboStockHorizontal stock = Ui.Get<ComboStockHorizontal>(dialog, "txtStockCode");
            stock.MarketNo = 1;
            stock.StockCode = "600202";
            Ui.Get<OLabelTextBox>(dialog, "txtMainBusiness").Value = "零售银行";
            Ui.Get<OLabelNumericUpDown>(dialog, "txtInitialMoney").Value = 100m;
            Ui.Get<OLabelNumericUpDown>(dialog, "txtCostRate").Value = 3m;
            Ui.Get<OLabelNumericUpDown>(dialog, "txtAnnualDays").Value = 365m;
            Ui.Get<OLabelTextBox>(dialog, "txtgoodInfo").Value = "无";
            Ui.Get<OMemoEdit>(dialog, "txtRemark").Text = "观察";
        }

        /// <summary>
        /// Clicks the panel's button and answers its dialog: the change, OK, the tip, then Cancel
        /// on the dialog that stayed open.
        /// </summary>
        private Answers TryInDialog<T>(string button, Action<T> mistake) where T : Form
        {
            // The same dialog type is answered twice: after the failed OK and its tip, the dialog
            // is still open, and the second answer closes it with btnClose.
            Answers answers = new Answers()
                .Dialog<T>(d =>
                {
                    mistake(d);
                    Ui.Click(d, "btnOK");
                })
                .Box("btnOK")
                .Dialog<T>(d => Ui.Click(d, "btnClose"));
            using (answers)
            {
                Ui.Click(_panel, button);
            }
            return answers;
        }

        [Test]
        public void ABlankRemarkKeepsTheAddDialogOpenAndStoresNothing()
        {
            Answers answers = TryInDialog<AddDialog>("btnAdd", d =>
            {
                Fill(d);
                // A remark made only of spaces counts as blank.
                Ui.Get<OMemoEdit>(d, "txtRemark").Text = "  ";
            });

            Assert.That(answers.Messages, Is.EqualTo(new[] { "组合简介不能为空!!!" }));
            Assert.That(StoredCount, Is.EqualTo(3));
        }

        [Test]
        public void AZeroAmountStopsTheOkClickAtTheValidationGroup()
        {
            Answers answers = TryInDialog<AddDialog>("btnAdd", d =>
            {
                Fill(d);
                // Zero is rejected, as the message covers amounts less than or equal to zero.
                Ui.Get<OLabelNumericUpDown>(d, "txtInitialMoney").Value = 0m;
            });

            Assert.That(answers.Messages, Is.EqualTo(new[] { "初始投资金额不允许小于等于零！" }));
            Assert.That(StoredCount, Is.EqualTo(3));
        }

        [Test]
        public void AZeroAdjustmentCannotCloseTheDialog()
        {
            Answers answers = TryInDialog<AllCapitalCostDialog>("btnCapitalCost",
                d => Ui.Get<OLabelNumericUpDown>(d, "txtAllCapitalCost").Value = 0m);

            Assert.That(answers.Messages, Is.EqualTo(new[] { "" }));
            // The first portfolio keeps its seeded accumulated cost of 1200.5.
            Assert.That(new DataService().QueryInfo(new SeniorQueryEntity { ActiveState = '1', SerialNo = 1 })[0].AllCapitalCost, Is.EqualTo(1200.5));
        }

        [Test]
        public void DeletingWithNoRowSelectedOnlyShowsATip()
        {
            // With no row selected, delete shows only a tip and never asks for confirmation, so a
            // single box is answered.
            Ui.Table(_panel, "gv").ClearSelection();
            Answers answers = new Answers().Box("btnOK");
            using (answers)
            {
                Ui.Click(_panel, "btnDel");
            }

            Assert.That(answers.Messages, Is.EqualTo(new[] { "请选择想要删除的数据！" }));
            Assert.That(StoredCount, Is.EqualTo(3));
        }

        [Test]
        public void AFailingServiceCallShowsTheExceptionThroughFailHandle()
        {
            // Deleting portfolio 1 behind the panel makes the modify call fail for the row still
            // shown in the grid.
            new DataService().DelInfo(1);
            Answers answers = new Answers().Dialog<AddDialog>(d => Ui.Click(d, "btnOK")).Box("btnOK");
            using (answers)
            {
                Ui.Click(_panel, "btnModify");
            }

            // The failure box puts the modify failure message first and the service's detail about
            // the missing portfolio last.
            Assert.That(answers.Messages[0], Does.StartWith("修改证券投资失败！").And.EndsWith("证券投资1不存在或已删除"));
        }
    }
}
