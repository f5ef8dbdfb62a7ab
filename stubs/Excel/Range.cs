// Stand-in for Excel's object model: ranges of cells and their formatting.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    internal enum RangeKind { Cells, Rows, Columns }

    public class Range
    {
        internal readonly List<Area> Areas;
        internal readonly RangeKind Kind;

        internal Range(Worksheet sheet, Area area, RangeKind kind = RangeKind.Cells)
            : this(sheet, new List<Area> { area }, kind)
        {
        }

        internal Range(Worksheet sheet, List<Area> areas, RangeKind kind = RangeKind.Cells)
        {
            Worksheet = sheet;
            Areas = areas;
            Kind = kind;
        }

        public Worksheet Worksheet { get; private set; }
        public Application Application { get { return Worksheet.Application; } }
        internal Area First { get { return Areas[0]; } }
        public int Row { get { return First.Top; } }
        public int Column { get { return First.Left; } }

        /// <summary>
        /// [row, column] relative to the range, 1-based; on Rows, [row, Missing] is a whole row.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = First.Top + Convert.ToInt32(RowIndex) - 1;
                if (Kind == RangeKind.Rows && (ColumnIndex == null || ColumnIndex is System.Reflection.Missing))
                    return new Range(Worksheet, new Area(row, 1, row, Worksheet.MaxColumns), RangeKind.Rows);
                int column = First.Left + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(Worksheet, new Area(row, column, row, column));
            }
        }

        internal IEnumerable<int[]> Positions()
        {
            foreach (Area area in Areas)
                for (int row = area.Top; row <= area.Bottom; row++)
                    for (int column = area.Left; column <= area.Right; column++)
                        yield return new[] { row, column };
        }

        /// <summary>
        /// Changes every cell of the range; a whole row is changed as a row (its format and the
        /// cells it has), not cell by cell.
        /// </summary>
        internal void Apply(Action<Cell> change)
        {
            foreach (Area area in Areas)
            {
                if (area.Left == 1 && area.Right == Worksheet.MaxColumns)
                {
                    for (int row = area.Top; row <= area.Bottom; row++)
                    {
                        Cell format;
                        if (!Worksheet.RowFormats.TryGetValue(row, out format)) Worksheet.RowFormats[row] = format = new Cell();
                        change(format);
                        foreach (KeyValuePair<long, Cell> cell in Worksheet.CellMap.Where(c => Worksheet.RowOf(c.Key) == row)) change(cell.Value);
                    }
                    continue;
                }
                for (int row = area.Top; row <= area.Bottom; row++)
                    for (int column = area.Left; column <= area.Right; column++)
                        change(Worksheet.GetCell(row, column, true));
            }
        }

        internal Cell TopLeft(bool create)
        {
            return Worksheet.GetCell(First.Top, First.Left, create);
        }

        /// <summary>
        /// One cell's value, or an object[,] of the first area. An array fills the range from its
        /// top-left cell (a 1-D array fills a row); any other value goes into every cell.
        /// </summary>
        public object Value
        {
            get
            {
                if (First.Rows == 1 && First.Columns == 1)
                {
                    Cell cell = TopLeft(false);
                    return cell == null ? null : cell.Value;
                }
                // Cells are indexed from 0 here, while the array Excel returns for several cells
                // is indexed from 1 in both dimensions.
                object[,] values = new object[First.Rows, First.Columns];
                for (int r = 0; r < First.Rows; r++)
                    for (int c = 0; c < First.Columns; c++)
                    {
                        Cell cell = Worksheet.GetCell(First.Top + r, First.Left + c, false);
                        values[r, c] = cell == null ? null : cell.Value;
                    }
                return values;
            }
            set
            {
                Array array = value as Array;
                if (array == null || value is string)
                {
                    Apply(cell => SetValue(cell, value));
                }
                else if (array.Rank == 1)
                {
                    // A 1-D array fills only the top row, while Excel writes it into every row of
                    // the range. Cells past the end of the array are left as they were, while
                    // Excel fills them with #N/A.
                    for (int i = 0; i < array.Length && i < First.Columns; i++)
                        SetValue(Worksheet.GetCell(First.Top, First.Left + i, true), array.GetValue(array.GetLowerBound(0) + i));
                }
                else
                {
                    // Cells past the array's bounds keep their values, while Excel fills them with
                    // #N/A.
                    for (int r = 0; r < array.GetLength(0) && r < First.Rows; r++)
                        for (int c = 0; c < array.GetLength(1) && c < First.Columns; c++)
                            SetValue(Worksheet.GetCell(First.Top + r, First.Left + c, true),
                                array.GetValue(array.GetLowerBound(0) + r, array.GetLowerBound(1) + c));
                }
            }
        }

        /// <summary>A cell formatted "@" keeps what it is given as text.</summary>
        private static void SetValue(Cell cell, object value)
        {
            if (value is DBNull) value = null;
            if (value != null && !(value is string) && cell.NumberFormat == "@")
                value = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            cell.Value = value;
        }

        public object NumberFormatLocal
        {
            // Only the top-left cell is read, while Excel gives null when the cells of the range
            // differ.
            get { Cell cell = TopLeft(false); return cell == null ? null : cell.NumberFormat; }
            set { Apply(cell => cell.NumberFormat = (string)value); }
        }

        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }

        public object HorizontalAlignment
        {
            get { Cell cell = TopLeft(false); return cell == null ? null : cell.HorizontalAlignment; }
            set { Apply(cell => cell.HorizontalAlignment = value); }
        }

        public object VerticalAlignment
        {
            get { Cell cell = TopLeft(false); return cell == null ? null : cell.VerticalAlignment; }
            set { Apply(cell => cell.VerticalAlignment = value); }
        }

        /// <summary>Merging joins each area into one merged area; unmerging splits the merged areas it touches.</summary>
        public object MergeCells
        {
            get { return Worksheet.Merges.Contains(First); }
            set
            {
                foreach (Area area in Areas)
                {
                    Worksheet.Merges.RemoveAll(m => m.Intersects(area));
                    if (Convert.ToBoolean(value) && (area.Rows > 1 || area.Columns > 1)) Worksheet.Merges.Add(area);
                }
            }
        }

        public object ClearContents()
        {
            Apply(cell => cell.Value = null);
            return true;
        }

        /// <summary>Shifts the range's rows down by inserting as many empty rows above it.</summary>
        public object Insert(object Shift, object CopyOrigin = null)
        {
            // Shift and CopyOrigin are ignored, and whole rows are always inserted. Excel inserts
            // whole rows only for a whole-row range; otherwise it shifts just the range's cells,
            // to the right when asked with xlShiftToRight.
            Worksheet.InsertRows(First.Top, First.Rows);
            return true;
        }

        public Range Columns { get { return new Range(Worksheet, Areas, RangeKind.Columns); } }
        public Range Rows { get { return new Range(Worksheet, Areas, RangeKind.Rows); } }

        /// <summary>
        /// Columns: each column's width becomes its longest text in the range (in characters).
        /// Rows: each row's height fits its largest font.
        /// </summary>
        public object AutoFit()
        {
            // Text is measured in characters here, not by its rendered width as in Excel, so
            // widths differ for proportional fonts.
            foreach (Area area in Areas)
            {
                if (Kind == RangeKind.Columns)
                {
                    for (int column = area.Left; column <= area.Right; column++)
                    {
                        int longest = 0;
                        for (int row = area.Top; row <= area.Bottom; row++)
                        {
                            Cell cell = Worksheet.GetCell(row, column, false);
                            if (cell != null && cell.Value != null) longest = Math.Max(longest, Text(cell.Value).Length);
                        }
                        if (longest > 0) Worksheet.ColumnWidths[column] = longest;
                    }
                }
                else
                {
                    for (int row = area.Top; row <= area.Bottom; row++)
                    {
                        double size = 11;
                        for (int column = area.Left; column <= area.Right; column++)
                        {
                            Cell cell = Worksheet.GetCell(row, column, false);
                            if (cell != null && cell.Size != null) size = Math.Max(size, Convert.ToDouble(cell.Size));
                        }
                        Worksheet.RowHeights[row] = Math.Round(size * 15 / 11 * 4) / 4;
                    }
                }
            }
            return true;
        }

        internal static string Text(object value)
        {
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>In characters, from 0 to 255 as in Excel; other values are refused.</summary>
        public object ColumnWidth
        {
            get { return Worksheet.ColumnWidth(First.Left); }
            set
            {
                double width = Convert.ToDouble(value);
                if (width < 0 || width > 255)
                    throw new System.Runtime.InteropServices.COMException("Unable to set the ColumnWidth property of the Range class", unchecked((int)0x800A03EC));
                foreach (Area area in Areas)
                    for (int column = area.Left; column <= area.Right; column++)
                        Worksheet.ColumnWidths[column] = width;
            }
        }

        public object RowHeight
        {
            get { return Worksheet.RowHeight(First.Top); }
            set
            {
                // Any value is accepted, while Excel refuses heights outside 0 to 409 points.
                foreach (Area area in Areas)
                    for (int row = area.Top; row <= area.Bottom; row++)
                        Worksheet.RowHeights[row] = Convert.ToDouble(value);
            }
        }

        /// <summary>Points across the columns of the range.</summary>
        public object Width
        {
            get
            {
                double width = 0;
                for (int column = First.Left; column <= First.Right; column++) width += Worksheet.WidthInPoints(Worksheet.ColumnWidth(column));
                return width;
            }
        }

        /// <summary>Points from the left edge of the sheet: the widths of the columns before.</summary>
        public object Left
        {
            get
            {
                double left = 0;
                for (int column = 1; column < First.Left; column++) left += Worksheet.WidthInPoints(Worksheet.ColumnWidth(column));
                return left;
            }
        }

        /// <summary>Points from the top of the sheet: the heights of the rows before.</summary>
        public object Top
        {
            get
            {
                double top = 0;
                for (int row = 1; row < First.Top; row++) top += Worksheet.RowHeight(row);
                return top;
            }
        }

        public object AutoFilter(object Field, object Criteria1, XlAutoFilterOperator Operator, object Criteria2, object VisibleDropDown)
        {
            // Only the area is kept. Field, criteria and operator are ignored, so no rows are
            // hidden, unlike Excel.
            Worksheet.AutoFilterArea = First;
            return true;
        }

        public FormatConditions FormatConditions { get { return new FormatConditions(this); } }

        public Comment Comment
        {
            get { Cell cell = TopLeft(false); return cell == null ? null : cell.Comment; }
        }

        public Comment AddComment(object Text)
        {
            Cell cell = TopLeft(true);
            // This stub throws InvalidOperationException, while Excel raises a COMException.
            if (cell.Comment != null) throw new InvalidOperationException("The cell already has a comment.");
            cell.Comment = new Comment();
            cell.Comment.Text(Text, null, null);
            return cell.Comment;
        }

        internal string Address
        {
            get { return Worksheet.Name + "!" + string.Join(",", Areas.Select(a => a.ToR1C1())); }
        }
    }

    public class Font
    {
        private readonly Range range;
        private readonly Cell own;

        internal Font(Range range) { this.range = range; }
        internal Font(Cell own) { this.own = own; }

        private object Get(Func<Cell, object> read)
        {
            Cell cell = own ?? range.TopLeft(false);
            return cell == null ? null : read(cell);
        }

        private void Set(Action<Cell> write)
        {
            if (own != null) write(own); else range.Apply(write);
        }

        public object Bold { get { return Get(c => c.Bold); } set { Set(c => c.Bold = Convert.ToBoolean(value)); } }
        public object Size { get { return Get(c => c.Size); } set { Set(c => c.Size = Convert.ToDouble(value)); } }
        public object Name { get { return Get(c => c.FontName); } set { Set(c => c.FontName = Convert.ToString(value)); } }
        public object ColorIndex { get { return Get(c => c.FontColorIndex); } set { Set(c => { c.FontColorIndex = Convert.ToInt32(value); c.FontColor = null; }); } }
        public object Color { get { return Get(c => c.FontColor); } set { Set(c => { c.FontColor = Convert.ToInt32(value); c.FontColorIndex = null; }); } }
    }

    public class Interior
    {
        private readonly Range range;
        private readonly Cell own;

        internal Interior(Range range) { this.range = range; }
        internal Interior(Cell own) { this.own = own; }

        private void Set(Action<Cell> write)
        {
            if (own != null) write(own); else range.Apply(write);
        }

        public object ColorIndex
        {
            get { Cell cell = own ?? range.TopLeft(false); return cell == null ? null : cell.InteriorColorIndex; }
            set { Set(c => { c.InteriorColorIndex = Convert.ToInt32(value); c.InteriorColor = null; }); }
        }
    }

    public class Borders
    {
        private readonly Range range;

        internal Borders(Range range) { this.range = range; }

        public Border this[XlBordersIndex Index] { get { return new Border(range, Index); } }
    }

    /// <summary>
    /// One side of a range: an outer edge, or the lines between its cells (kept on the cells'
    /// right and bottom edges).
    /// </summary>
    public class Border
    {
        private readonly Range range;
        private readonly XlBordersIndex index;

        internal Border(Range range, XlBordersIndex index)
        {
            this.range = range;
            this.index = index;
        }

        private void Set(Action<BorderLine> write)
        {
            foreach (Area area in range.Areas)
                for (int row = area.Top; row <= area.Bottom; row++)
                    for (int column = area.Left; column <= area.Right; column++)
                    {
                        int side = Side(area, row, column);
                        if (side < 0) continue;
                        Cell cell = range.Worksheet.GetCell(row, column, true);
                        BorderLine line = cell.Borders[side] == null ? new BorderLine() : cell.Borders[side].Clone();
                        write(line);
                        cell.Borders[side] = line;
                    }
        }

        private int Side(Area area, int row, int column)
        {
            switch (index)
            {
                case XlBordersIndex.xlEdgeLeft: return column == area.Left ? 0 : -1;
                case XlBordersIndex.xlEdgeTop: return row == area.Top ? 1 : -1;
                case XlBordersIndex.xlEdgeRight: return column == area.Right ? 2 : -1;
                case XlBordersIndex.xlEdgeBottom: return row == area.Bottom ? 3 : -1;
                case XlBordersIndex.xlInsideVertical: return column < area.Right ? 2 : -1;
                case XlBordersIndex.xlInsideHorizontal: return row < area.Bottom ? 3 : -1;
            }
            return -1;
        }

        /// <summary>
        /// These are write-only here, while Excel can also read them.
        /// </summary>
        public object LineStyle { set { Set(l => l.LineStyle = value); } }
        public object Weight { set { Set(l => l.Weight = value); } }
        public object ColorIndex { set { Set(l => l.ColorIndex = Convert.ToInt32(value)); } }
    }

    public class Comment
    {
        private string text = "";

        public Comment()
        {
            Shape = new Shape();
        }

        public bool Visible { get; set; }
        public Shape Shape { get; private set; }

        public string Text(object Text, object Start, object Overwrite)
        {
            // Start and Overwrite are ignored, and the whole text is replaced, while Excel can
            // insert at Start.
            if (Text != null && !(Text is System.Reflection.Missing)) text = Convert.ToString(Text);
            return text;
        }

        internal Comment Clone()
        {
            Comment copy = (Comment)MemberwiseClone();
            copy.Shape = Shape.Clone();
            return copy;
        }
    }

    public class Shape
    {
        public float Width { get; set; }
        public float Height { get; set; }
        public float Top { get; set; }
        public float Left { get; set; }

        internal Shape Clone()
        {
            return (Shape)MemberwiseClone();
        }
    }

    public class FormatConditions
    {
        private readonly Range range;

        internal FormatConditions(Range range) { this.range = range; }

        /// <summary>Removes the conditions on any cell of the range.</summary>
        public void Delete()
        {
            range.Worksheet.Conditions.RemoveAll(c => c.Range.Areas.Any(a => range.Areas.Any(a.Intersects)));
        }

        public FormatCondition Add(XlFormatConditionType Type, object Operator, object Formula1, object Formula2)
        {
            FormatCondition condition = new FormatCondition(range, Type, (XlFormatConditionOperator)Operator,
                Convert.ToString(Formula1), Convert.ToString(Formula2));
            range.Worksheet.Conditions.Add(condition);
            return condition;
        }
    }

    /// <summary>A conditional format: its own font and interior apply where the condition holds.</summary>
    public class FormatCondition
    {
        internal readonly Cell Format = new Cell();

        internal FormatCondition(Range range, XlFormatConditionType type, XlFormatConditionOperator op, string formula1, string formula2)
        {
            Range = range;
            Type = type;
            Operator = op;
            Formula1 = formula1;
            Formula2 = formula2;
        }

        internal Range Range { get; private set; }
        internal XlFormatConditionType Type { get; private set; }
        internal XlFormatConditionOperator Operator { get; private set; }
        internal string Formula1 { get; private set; }
        internal string Formula2 { get; private set; }
        public Font Font { get { return new Font(Format); } }
        public Interior Interior { get { return new Interior(Format); } }
    }
}
