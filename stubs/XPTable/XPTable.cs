// STAND-IN for the XPTable table library, which no package registry here serves. It holds only
// the types and members that FPSLogViewer (Form1, FileMgr) uses. FPSLogViewer shows no table
// control, so nothing here draws: the models just hold their columns, rows and cells.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XPTable.Models
{
    public enum ColumnAlignment
    {
        Left,
        Center,
        Right
    }

    public abstract class Column
    {
        public string Text { get; set; }
        public bool Editable { get; set; } = true;
        public ColumnAlignment Alignment { get; set; }
        public SortOrder SortOrder { get; set; }
    }

    public class TextColumn : Column
    {
    }

    public class NumberColumn : Column
    {
        public string Format { get; set; }
        public decimal Maximum { get; set; }
    }

    public class ColumnCollection : List<Column>
    {
    }

    public class ColumnModel
    {
        public ColumnCollection Columns { get; } = new ColumnCollection();
    }

    public class Cell
    {
        public object Data { get; set; }
        public string Text { get; set; }
    }

    public class CellCollection : List<Cell>
    {
    }

    public class Row
    {
        public CellCollection Cells { get; } = new CellCollection();
    }

    public class RowCollection : List<Row>
    {
    }

    public class TableModel
    {
        public RowCollection Rows { get; } = new RowCollection();
    }
}

namespace XPTable.Headers
{
    /// <summary>Where the table's column headers live; FPSLogViewer only imports the namespace.</summary>
    internal static class HeaderNamespace
    {
    }
}

namespace XPTable.Renderers
{
    public class GradientHeaderRenderer
    {
    }
}

namespace XPTable.Sorting
{
    public class NumberComparer
    {
    }
}

namespace XPTable.Events
{
    public class ColumnEventArgs : System.EventArgs
    {
        public ColumnEventArgs(XPTable.Models.Column column, int index)
        {
            Column = column;
            Index = index;
        }

        public XPTable.Models.Column Column { get; }
        public int Index { get; }
    }
}
