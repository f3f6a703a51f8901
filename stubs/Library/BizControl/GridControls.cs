// Stand-in for the client program's grid controls (O.BizControl.GridControls, not available): the
// DevExpress grid stand-in with the column width taken from [ColumnWidth].
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace O.BizControl.GridControls
{
    /// <summary>
    /// The first number is the column's width in pixels.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnWidthAttribute : Attribute
    {
        public ColumnWidthAttribute(int width)
        {
            Width = width;
        }

        public ColumnWidthAttribute(int width, int minWidth, int maxWidth, bool allowResize)
            : this(width)
        {
        }

        public int Width { get; }
    }

    public class OGridControl : GridControl
    {
        public bool DragSelectEnabled { get; set; }
        public bool IsDrawBottomLine { get; set; }

        protected override void SetUpColumn(DataGridViewColumn column, PropertyInfo property)
        {
            ColumnWidthAttribute width = property.GetCustomAttribute<ColumnWidthAttribute>();
            if (width != null)
            {
                column.Width = width.Width;
            }
        }
    }

    public class OGridView : GridView
    {
        public string GridViewName { get; set; }
        public bool IsCustomSort { get; set; }
        public object OFindControlView { get; set; }
        public Action RefreshDataAction { get; set; }
    }
}
