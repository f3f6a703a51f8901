using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiniExcelLibs;
using NUnit.Framework;
using O.BizControl.GridControls;
using O.Menu.Manage.StockPortfolios;

namespace O.Menu.Manage.StockPortfolios.Tests
{
    /// <summary>
    /// Drives the menu the way a user does, from the host stand-in's window.
    /// </summary>
    public static class Ui
    {
        public const int Operator = 1001;

        /// <summary>
        /// Starts the host over fresh stand-in data and shows its main window.
        /// </summary>
        public static Form OpenHost()
        {
            Host.Program.Start(Operator);
            Form window = Host.Program.CreateMainWindow();
            window.Show();
            return window;
        }

        public static StockPortfoliosView View(Form window)
        {
            return window.Controls.OfType<StockPortfoliosView>().Single();
        }

        /// <summary>
        /// The list panel, once its grid holds the first query's rows.
        /// </summary>
        public static StockPortfoliosPanel ListPanel(Form window)
        {
            StockPortfoliosPanel panel = null;
            WaitFor(() => (panel = Get<StockPortfoliosPanel>(View(window), "_manageView")) != null && Rows(panel, "gv").Count > 0, "the list");
            return panel;
        }

        public static CapitalCostDetailPanel CostPanel(Form window)
        {
            Get<DevExpress.XtraTab.XtraTabControl>(View(window), "devTabStockPortfolios").SelectedIndex = 1;
            CapitalCostDetailPanel panel = null;
            WaitFor(() => (panel = Get<CapitalCostDetailPanel>(View(window), "_manageCostDetailView")) != null && Rows(panel, "gv").Count > 0, "the cost rows");
            return panel;
        }

        public static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                {
                    return (T)info.GetValue(owner);
                }
            }
            throw new ArgumentException(field);
        }

        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        public static DataGridView Table(object panel, string grid)
        {
            return Get<OGridControl>(panel, grid).Controls.OfType<DataGridView>().Single();
        }

        public static List<string> Headers(object panel, string grid)
        {
            return Table(panel, grid).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToList();
        }

        public static List<string[]> Rows(object panel, string grid)
        {
            return Table(panel, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
        }

        /// <summary>
        /// The shown text of one column, row by row.
        /// </summary>
        public static List<string> Column(object panel, string grid, string header)
        {
            int index = Headers(panel, grid).IndexOf(header);
            return Rows(panel, grid).Select(r => r[index]).ToList();
        }

        /// <summary>
        /// Focuses (and selects) a row as a click on it does.
        /// </summary>
        public static void FocusRow(object panel, string grid, int row)
        {
            DataGridView table = Table(panel, grid);
            table.CurrentCell = table.Rows[row].Cells[0];
        }

        /// <summary>
        /// Exports the panel's grid through the save dialog and reads the file back, header row
        /// first.
        /// </summary>
        public static List<string[]> Export(object panel)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (new Answers().SaveAs(path))
            {
                Click(panel, "btnExport");
            }
            List<string[]> sheet = MiniExcel.Query(path).Cast<IDictionary<string, object>>()
                .Select(r => r.Values.Select(v => Convert.ToString(v)).ToArray()).ToList();
            File.Delete(path);
            return sheet;
        }

        /// <summary>
        /// Exports over a file that is held open elsewhere, confirms the overwrite, and returns
        /// the message box that the panel shows.
        /// </summary>
        public static string ExportToAnOpenFile(object panel)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            Answers answers = new Answers().SaveAs(path)
                .Step(f => f.GetType().Name == "MessageBoxForm", f => ((Button)f.AcceptButton).PerformClick()).Box("btnOK");
            using (File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            using (answers)
            {
                Click(panel, "btnExport");
            }
            File.Delete(path);
            return answers.Messages[0];
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    Assert.Fail("Timed out waiting for " + what);
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Answers the modal forms that a click opens, in order: each step waits for a visible form
    /// that it matches, then acts on it as a user would. A form that no step answers is closed
    /// after a while and reported.
    /// </summary>
    public sealed class Answers : IDisposable
    {
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 20 };
        private readonly List<string> _unanswered = new List<string>();
        private DateTime _progress = DateTime.Now;

        public Answers()
        {
            _timer.Tick += Tick;
            _timer.Start();
        }

        /// <summary>
        /// The texts of the message boxes answered so far.
        /// </summary>
        public List<string> Messages { get; } = new List<string>();

        public Answers Dialog<T>(Action<T> fill) where T : Form
        {
            return Step(f => f is T, f => fill((T)f));
        }

        public Answers Step(Func<Form, bool> match, Action<Form> act)
        {
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
            return this;
        }

        /// <summary>
        /// The save dialog, answered with the given file.
        /// </summary>
        public Answers SaveAs(string path)
        {
            return Step(f => f.GetType().Name == "DialogForm", f =>
            {
                f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        /// <summary>
        /// A message box, answered with its button "btnOK", "btnYes" or "btnNo".
        /// </summary>
        public Answers Box(string button)
        {
            return Step(f => f.Name == "OMsgBox", f =>
            {
                Messages.Add(f.Controls.Find("txtMessage", false).Single().Text);
                ((Button)f.Controls.Find(button, true).Single()).PerformClick();
            });
        }

        private void Tick(object sender, EventArgs e)
        {
            List<Form> modal = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList();
            if (_steps.Count > 0)
            {
                Form form = modal.LastOrDefault(_steps.Peek().Key);
                if (form != null)
                {
                    Action<Form> act = _steps.Dequeue().Value;
                    _progress = DateTime.Now;
                    form.BeginInvoke(act, form);
                    return;
                }
            }
            if (modal.Count > 0 && DateTime.Now - _progress > TimeSpan.FromSeconds(15))
            {
                _unanswered.AddRange(modal.Select(f => f.GetType().Name + " " + f.Text + " " + string.Join(" ", f.Controls.Find("txtMessage", false).Select(c => c.Text))));
                modal.ForEach(f => f.Close());
                _progress = DateTime.Now;
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
            Assert.That(_unanswered, Is.Empty, "forms left unanswered");
            Assert.That(_steps, Is.Empty, "expected forms that did not show");
        }
    }
}
