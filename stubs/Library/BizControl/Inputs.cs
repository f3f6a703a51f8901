// Stand-in for the client program's labelled input controls (O.BizControl.BaseControl and
// O.BizControl, not available): each is a label beside a plain Windows Forms editor, and each takes
// part in a button's validation group through HSValidating.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using HSUCF.Controls;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;

namespace O.BizControl.BaseControl
{
    /// <summary>
    /// Shared part of the labelled inputs: the label on the left and the HSValidating event.
    /// </summary>
    public class OLabelEdit : UserControl
    {
        private readonly Label _label = new Label { Dock = DockStyle.Left, Width = 70, TextAlign = ContentAlignment.MiddleRight };

        public event EventHandler<HSValidatingEventArgs> HSValidating;

        public string LabelText
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        public int LabelWidth
        {
            get { return _label.Width; }
            set { _label.Width = value; }
        }

        public FontSizeType FontSizeType { get; set; }

        internal void OnHSValidating(HSValidatingEventArgs e)
        {
            HSValidating?.Invoke(this, e);
        }

        protected void AddEditor(Control editor)
        {
            editor.Dock = DockStyle.Fill;
            Controls.Add(editor);
            Controls.Add(_label);
        }

        /// <summary>
        /// Key and shown text of each item of a bound list, read from the named properties (the
        /// item itself when no name is given).
        /// </summary>
        protected static List<KeyValuePair<string, string>> Entries(object source, string keyName, string visibleColumnNames)
        {
            return (source as IEnumerable ?? new object[0]).Cast<object>()
                .Select(item => new KeyValuePair<string, string>(Read(item, keyName), Read(item, visibleColumnNames)))
                .ToList();
        }

        private static string Read(object item, string names)
        {
            if (string.IsNullOrEmpty(names))
            {
                return Convert.ToString(item);
            }
            return string.Join(" ", names.Split(',').Select(n => Convert.ToString(item.GetType().GetProperty(n.Trim())?.GetValue(item, null))));
        }
    }

    /// <summary>
    /// A labelled drop-down over Items (strings) or a DataSource list; Value is the selected key.
    /// </summary>
    public class OLabelComboBox : OLabelEdit
    {
        private readonly ComboBox _combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly List<string> _keys = new List<string>();
        private string[] _items = new string[0];
        private object _dataSource;

        public OLabelComboBox()
        {
            AddEditor(_combo);
            _combo.SelectedIndexChanged += (sender, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ValueChanged;

        public string KeyName { get; set; }
        public string VisibleColumnNames { get; set; }
        public string AllItemValue { get; set; }

        /// <summary>
        /// When false, filling the list selects its first item.
        /// </summary>
        public bool AllowEmpty { get; set; } = true;

        public string[] Items
        {
            get { return _items; }
            set
            {
                _items = value ?? new string[0];
                Fill(_items.Select(i => new KeyValuePair<string, string>(i, i)));
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Fill(Entries(value, KeyName, VisibleColumnNames));
            }
        }

        /// <summary>
        /// The selected key, "" when none; setting it selects the item with that key.
        /// </summary>
        public string Value
        {
            get { return SelectedIndex < 0 ? "" : _keys[SelectedIndex]; }
            set { SelectedIndex = _keys.IndexOf(value ?? ""); }
        }

        /// <summary>
        /// The shown text; setting it selects the item that shows that text.
        /// </summary>
        public override string Text
        {
            get { return _combo.Text; }
            set
            {
                int index = _combo.FindStringExact(value);
                if (index >= 0)
                {
                    SelectedIndex = index;
                }
            }
        }

        public int SelectedIndex
        {
            get { return _combo.SelectedIndex; }
            set { _combo.SelectedIndex = value >= 0 && value < _keys.Count ? value : -1; }
        }

        public int ItemIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public void Clear()
        {
            Fill(new KeyValuePair<string, string>[0]);
        }

        private void Fill(IEnumerable<KeyValuePair<string, string>> entries)
        {
            _combo.Items.Clear();
            _keys.Clear();
            foreach (KeyValuePair<string, string> entry in entries)
            {
                _keys.Add(entry.Key);
                _combo.Items.Add(entry.Value);
            }
            if (!AllowEmpty && _keys.Count > 0)
            {
                SelectedIndex = 0;
            }
        }
    }

    /// <summary>
    /// A labelled drop-down of check boxes; Value is the checked keys joined with commas, or
    /// AllItemValue when none or all are checked.
    /// </summary>
    public class OLabelMultiComboBox : OLabelEdit
    {
        private readonly TextBox _text = new TextBox { ReadOnly = true };
        private readonly CheckedListBox _list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
        private readonly ToolStripDropDown _dropDown = new ToolStripDropDown();
        private readonly List<string> _keys = new List<string>();
        private object _dataSource;

        public OLabelMultiComboBox()
        {
            AddEditor(_text);
            _dropDown.Items.Add(new ToolStripControlHost(_list));
            _text.Click += (sender, e) =>
            {
                _list.Width = _text.Width;
                _dropDown.Show(_text, 0, _text.Height);
            };
            _dropDown.Closed += (sender, e) => ShowChecked();
        }

        public string KeyName { get; set; }
        public string VisibleColumnNames { get; set; }
        public string AllItemValue { get; set; }
        public string ErrorMessage { get; set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Clear();
                foreach (KeyValuePair<string, string> entry in Entries(value, KeyName, VisibleColumnNames))
                {
                    _keys.Add(entry.Key);
                    _list.Items.Add(entry.Value);
                }
            }
        }

        /// <summary>
        /// Setting it (null or "" clears) checks the keys in the comma-separated list.
        /// </summary>
        public string Value
        {
            get
            {
                List<string> keys = _list.CheckedIndices.Cast<int>().Select(i => _keys[i]).ToList();
                return keys.Count == 0 || keys.Count == _keys.Count ? AllItemValue : string.Join(",", keys);
            }
            set
            {
                string[] wanted = (value ?? "").Split(',');
                for (int i = 0; i < _keys.Count; i++)
                {
                    _list.SetItemChecked(i, wanted.Contains(_keys[i]));
                }
                ShowChecked();
            }
        }

        public void Clear()
        {
            _list.Items.Clear();
            _keys.Clear();
            ShowChecked();
        }

        private void ShowChecked()
        {
            _text.Text = string.Join(",", _list.CheckedItems.Cast<object>());
        }
    }

    public class OLabelNumericUpDown : OLabelEdit
    {
        private readonly NumericUpDown _number = new NumericUpDown { Maximum = 999999999999m };
        private readonly Label _unit = new Label { Dock = DockStyle.Right, Width = 24, TextAlign = ContentAlignment.MiddleLeft };

        public OLabelNumericUpDown()
        {
            AddEditor(_number);
            Controls.Add(_unit);
            _number.ValueChanged += (sender, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ValueChanged;

        public decimal Value
        {
            get { return _number.Value; }
            set { _number.Value = value; }
        }

        public int DecimalPlaces
        {
            get { return _number.DecimalPlaces; }
            set { _number.DecimalPlaces = value; }
        }

        public decimal Increment
        {
            get { return _number.Increment; }
            set { _number.Increment = value; }
        }

        public decimal Maximum
        {
            get { return _number.Maximum; }
            set { _number.Maximum = value; }
        }

        public string NumericUpDownUnit
        {
            get { return _unit.Text; }
            set { _unit.Text = value; }
        }

        public int LabelUnitWidth
        {
            get { return _unit.Width; }
            set { _unit.Width = value; }
        }
    }

    public class OLabelTextBox : OLabelEdit
    {
        private readonly TextBox _text = new TextBox();

        public OLabelTextBox()
        {
            AddEditor(_text);
        }

        /// <summary>
        /// The typed text, "" when empty, never null.
        /// </summary>
        public string Value
        {
            get { return _text.Text ?? ""; }
            set { _text.Text = value ?? ""; }
        }
    }

    /// <summary>
    /// A labelled date picker; a Value equal to NullValue counts as empty.
    /// </summary>
    public class OLabelDateTimePicker : OLabelEdit
    {
        private readonly DateTimePicker _picker = new DateTimePicker();

        public OLabelDateTimePicker()
        {
            AddEditor(_picker);
        }

        public DateTime NullValue { get; set; } = DateTimePicker.MinimumDateTime;
        public DateTime Today { get; set; } = DateTime.Today;
        public int Radius { get; set; }

        public DateTime Value
        {
            get { return _picker.Value; }
            set { _picker.Value = value; }
        }

        public string CustomFormat
        {
            get { return _picker.CustomFormat; }
            set { _picker.CustomFormat = value; }
        }

        public DateTimePickerFormat Format
        {
            get { return _picker.Format; }
            set { _picker.Format = value; }
        }

        /// <summary>
        /// The date as yyyyMMdd, 0 when empty; setting 0 or less empties the picker.
        /// </summary>
        public int DateIntegerValue
        {
            get { return Value.Date == NullValue.Date ? 0 : int.Parse(Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture)); }
            set { Value = value <= 0 ? NullValue : DateTime.ParseExact(value.ToString("D8"), "yyyyMMdd", CultureInfo.InvariantCulture); }
        }
    }

    public class OMemoEdit : TextBox
    {
        public OMemoEdit()
        {
            Multiline = true;
        }

        public Font AppearanceFont
        {
            get { return Font; }
            set { Font = value; }
        }

        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseOptimizedRendering { get; set; }
    }
}

namespace O.BizControl
{
    /// <summary>
    /// A stock picker over the client stock cache, with an empty first item for no stock.
    /// </summary>
    public class ComboStockHorizontal : OLabelEdit
    {
        private readonly ComboBox _combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private int _marketNo;

        public ComboStockHorizontal()
        {
            AddEditor(_combo);
        }

        public bool AllowEmpty { get; set; }
        public string EmptyTextTip { get; set; }
        public Color EmptyTextTipColor { get; set; }
        public bool EnableWhiteList { get; set; }
        public string MarketLimit { get; set; }
        public string StockTypeLimit { get; set; }
        public string AssetTypeLimit { get; set; }

        public IStockCache SelectedStockCache
        {
            get { return Selected; }
            set
            {
                if (value != null)
                {
                    _marketNo = value.MarketNo;
                    StockCode = value.ReportCode;
                }
            }
        }

        /// <summary>
        /// The picked stock's market, 0 when none; a value set names the market of the next
        /// StockCode.
        /// </summary>
        public int MarketNo
        {
            get { return Selected == null ? 0 : Selected.MarketNo; }
            set { _marketNo = value; }
        }

        /// <summary>
        /// The picked stock's code, "" when none.
        /// </summary>
        public string StockCode
        {
            get { return Selected == null ? "" : Selected.ReportCode; }
            set
            {
                LoadStocks();
                int index = _combo.Items.Cast<StockItem>().ToList().FindIndex(i => i.Stock != null
                    && i.Stock.ReportCode == value && (_marketNo == 0 || i.Stock.MarketNo == _marketNo));
                _combo.SelectedIndex = Math.Max(index, 0);
            }
        }

        private IStockCache Selected
        {
            get { return (_combo.SelectedItem as StockItem)?.Stock; }
        }

        protected override void OnCreateControl()
        {
            LoadStocks();
            base.OnCreateControl();
        }

        private void LoadStocks()
        {
            if (_combo.Items.Count > 0)
            {
                return;
            }
            _combo.Items.Add(new StockItem(null));
            foreach (IStockCache stock in GContext.Get<IClientCacheReader>().Stock.All)
            {
                _combo.Items.Add(new StockItem(stock));
            }
            _combo.SelectedIndex = 0;
        }

        private class StockItem
        {
            public StockItem(IStockCache stock)
            {
                Stock = stock;
            }

            public IStockCache Stock { get; }

            public override string ToString()
            {
                return Stock == null ? "" : Stock.ReportCode + " " + Stock.StockName;
            }
        }
    }
}
