// Stand-in for the DevExpress grid library (not available): a GridControl over a read-only
// DataGridView. Its columns come from the public properties of the bound list's row type
// ([Browsable(false)] hidden, [DisplayName] as header, declaration order), RefreshDataSource
// re-reads the same list, and the main view reports the focused and selected rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MiniExcelLibs;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
}

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        private const int InvalidRowHandle = int.MinValue;

        private readonly DataGridView _table = new DataGridView();
        private object _dataSource;
        private PropertyInfo[] _columns = new PropertyInfo[0];
        private int _focusedHandle = InvalidRowHandle;
        private object _focusedRow;
        private bool _reading;

        public GridControl()
        {
            _table.Dock = DockStyle.Fill;
            // Cells cannot be edited here, unlike a DevExpress grid, which lets the user edit
            // cells unless OptionsBehavior.Editable is turned off.
            _table.ReadOnly = true;
            _table.AllowUserToAddRows = false;
            _table.AllowUserToDeleteRows = false;
            _table.RowHeadersVisible = false;
            _table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _table.CurrentCellChanged += (sender, e) =>
            {
                if (!_reading)
                {
                    MoveFocus(_table.CurrentCell == null ? InvalidRowHandle : _table.CurrentCell.RowIndex);
                }
            };
            Controls.Add(_table);
        }

        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public bool UseDisabledStatePainter { get; set; }

        /// <summary>
        /// The bound list (for example a List&lt;T&gt;); the columns are built from its row type.
        /// </summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Type rowType = value == null ? null : value.GetType().GetInterfaces()
                    .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                    .Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
                _columns = rowType == null ? new PropertyInfo[0] : rowType
                    .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.GetCustomAttribute<BrowsableAttribute>()?.Browsable != false)
                    .OrderBy(p => p.MetadataToken).ToArray();
                _table.Columns.Clear();
                foreach (PropertyInfo property in _columns)
                {
                    DataGridViewColumn column = new DataGridViewTextBoxColumn();
                    column.Name = property.Name;
                    column.HeaderText = property.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? property.Name;
                    // Clicking a header never sorts here, unlike a DevExpress GridView, which
                    // sorts by column headers by default.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    SetUpColumn(column, property);
                    _table.Columns.Add(column);
                }
                RefreshDataSource();
            }
        }

        private IList Rows
        {
            get { return _dataSource as IList ?? new object[0]; }
        }

        /// <summary>
        /// Lets a derived grid read its own column attributes.
        /// </summary>
        protected virtual void SetUpColumn(DataGridViewColumn column, PropertyInfo property)
        {
        }

        /// <summary>
        /// Re-reads the bound list; the focus stays on the same row handle where it still exists.
        /// </summary>
        public void RefreshDataSource()
        {
            IList rows = Rows;
            int handle = rows.Count == 0 ? InvalidRowHandle : Math.Min(Math.Max(_focusedHandle, 0), rows.Count - 1);
            _reading = true;
            try
            {
                _table.Rows.Clear();
                if (_columns.Length > 0)
                {
                    foreach (object row in rows)
                    {
                        _table.Rows.Add(_columns.Select(p => p.GetValue(row, null)).ToArray());
                    }
                    if (handle != InvalidRowHandle)
                    {
                        _table.CurrentCell = _table.Rows[handle].Cells[0];
                    }
                }
            }
            finally
            {
                _reading = false;
            }
            MoveFocus(handle);
        }

        private void MoveFocus(int handle)
        {
            object row = GetRow(handle);
            if (handle == _focusedHandle && row == _focusedRow)
            {
                return;
            }
            _focusedHandle = handle;
            _focusedRow = row;
            (MainView as GridView)?.OnFocusedRowChanged(new FocusedRowChangedEventArgs());
        }

        internal object GetRow(int handle)
        {
            IList rows = Rows;
            return handle >= 0 && handle < rows.Count ? rows[handle] : null;
        }

        internal int FocusedRowHandle
        {
            get { return _focusedHandle; }
        }

        /// <summary>
        /// The DataGridView allows several selected rows by default, so this can return more than
        /// one handle, unlike a DevExpress GridView, whose OptionsSelection.MultiSelect is off by
        /// default.
        /// </summary>
        internal int[] GetSelectedRows()
        {
            return _table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Writes the shown columns' headers and cell texts to an .xlsx file.
        /// </summary>
        public void ExportToXlsx(string path)
        {
            DataTable sheet = new DataTable();
            foreach (DataGridViewColumn column in _table.Columns)
            {
                sheet.Columns.Add(column.HeaderText);
            }
            foreach (DataGridViewRow row in _table.Rows)
            {
                sheet.Rows.Add(row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray());
            }
            MiniExcel.SaveAs(path, sheet, overwriteFile: true);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Has no ShowAlways member, unlike the DevExpress enumeration.
    /// </summary>
    public enum ShowFilterPanelMode { Default, Never }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// Carries no row handles here, unlike DevExpress, whose arguments give PrevFocusedRowHandle
    /// and FocusedRowHandle.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// These options are only stored here and never change how the grid draws, unlike DevExpress,
    /// where they show or hide the filter panel and grid lines.
    /// </summary>
    public class GridOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public Utils.DefaultBoolean ShowHorizontalLines { get; set; }
        public Utils.DefaultBoolean ShowVerticalLines { get; set; }
    }

    public class GridView : BaseView
    {
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>
        /// Raised whenever the focused row changes, by the user or by a refresh of the data.
        /// </summary>
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        internal void OnFocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            FocusedRowChanged?.Invoke(this, e);
        }

        public int[] GetSelectedRows()
        {
            return GridControl.GetSelectedRows();
        }

        public object GetRow(int rowHandle)
        {
            return GridControl.GetRow(rowHandle);
        }

        /// <summary>
        /// The focused row object, or null when the grid is empty.
        /// </summary>
        public object GetFocusedRow()
        {
            return GridControl.GetRow(GridControl.FocusedRowHandle);
        }
    }
}
