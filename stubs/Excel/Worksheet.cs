// Stand-in for Excel's object model: a worksheet and what it holds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal const int MaxRows = 65536, MaxColumns = 256;
        internal const double DefaultColumnWidth = 8.43, DefaultRowHeight = 15;

        internal readonly Dictionary<long, Cell> CellMap = new Dictionary<long, Cell>();
        /// <summary>The formatting of whole rows, which new cells in the row start with.</summary>
        internal readonly Dictionary<int, Cell> RowFormats = new Dictionary<int, Cell>();
        internal readonly List<Area> Merges = new List<Area>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>();
        internal readonly List<int> PageBreaks = new List<int>();
        internal readonly List<FormatCondition> Conditions = new List<FormatCondition>();
        internal readonly List<ChartObject> ChartObjectList = new List<ChartObject>();
        internal readonly List<Picture> PictureList = new List<Picture>();
        internal readonly List<PivotTable> PivotTableList = new List<PivotTable>();
        internal Area AutoFilterArea;
        internal int SplitRow, SplitColumn;
        internal bool FreezePanes;
        private string name;

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            this.name = name;
        }

        internal Workbook Workbook { get; private set; }
        public Application Application { get { return Workbook.Application; } }

        public string Name
        {
            get { return name; }
            // Any string is accepted, with no check of length, characters or a name another sheet
            // already has, unlike Excel, which throws for those.
            set { name = value; }
        }

        /// <summary>Cells[row, column] is one cell, 1-based.</summary>
        public Range Cells { get { return new Range(this, new Area(1, 1, MaxRows, MaxColumns)); } }

        /// <summary>Rows[row, Missing] is that whole row.</summary>
        public Range Rows { get { return new Range(this, new Area(1, 1, MaxRows, MaxColumns), RangeKind.Rows); } }

        public Range get_Range(object Cell1, object Cell2)
        {
            // Both arguments must be Range objects here: an address string, or Type.Missing as
            // Cell2, fails the cast, unlike Excel, which takes A1-style addresses and an omitted
            // second cell.
            Area a = ((Range)Cell1).Areas[0], b = ((Range)(Cell2 ?? Cell1)).Areas[0];
            return new Range(this, new Area(Math.Min(a.Top, b.Top), Math.Min(a.Left, b.Left),
                Math.Max(a.Bottom, b.Bottom), Math.Max(a.Right, b.Right)));
        }

        public HPageBreaks HPageBreaks { get { return new HPageBreaks(this); } }

        public void Activate()
        {
            Workbook.ActiveSheet = this;
        }

        /// <summary>Puts a copy of the sheet before Before (or after After).</summary>
        public void Copy(object Before, object After)
        {
            // Conditional formats, charts, pictures and pivot tables are not carried over, unlike
            // Excel, which copies the whole sheet.
            Worksheet copy = new Worksheet(Workbook, CopyName());
            foreach (KeyValuePair<long, Cell> cell in CellMap) copy.CellMap[cell.Key] = cell.Value.Clone();
            foreach (KeyValuePair<int, Cell> row in RowFormats) copy.RowFormats[row.Key] = row.Value.Clone();
            copy.Merges.AddRange(Merges);
            foreach (KeyValuePair<int, double> w in ColumnWidths) copy.ColumnWidths[w.Key] = w.Value;
            foreach (KeyValuePair<int, double> h in RowHeights) copy.RowHeights[h.Key] = h.Value;
            copy.PageBreaks.AddRange(PageBreaks);
            copy.AutoFilterArea = AutoFilterArea;
            copy.SplitRow = SplitRow;
            copy.SplitColumn = SplitColumn;
            copy.FreezePanes = FreezePanes;
            int index = Before is Worksheet ? Workbook.Sheets.IndexOf(Before) : Workbook.Sheets.IndexOf(After) + 1;
            Workbook.Sheets.Insert(index, copy);
            Workbook.ActiveSheet = copy;
        }

        private string CopyName()
        {
            for (int n = 2; ; n++)
            {
                string candidate = name + " (" + n + ")";
                if (!Workbook.WorksheetList.Any(s => s.Name == candidate)) return candidate;
            }
        }

        public void Delete()
        {
            Workbook.Remove(this);
        }

        /// <summary>ChartObjects(Missing) is the collection, ChartObjects(i) the i-th embedded chart.</summary>
        public object ChartObjects(object Index)
        {
            if (Index is System.Reflection.Missing) return new ChartObjects(this);
            // Only a number works here; a chart name fails in Convert.ToInt32, unlike Excel, which
            // also looks charts up by name.
            return ChartObjectList[Convert.ToInt32(Index) - 1];
        }

        /// <summary>The sheet's pictures (Pictures(Missing)).</summary>
        public object Pictures(object Index)
        {
            // Index is ignored and the whole collection comes back, unlike Excel, where a number
            // or name picks one picture.
            return new Pictures(this);
        }

        internal Cell GetCell(int row, int column, bool create)
        {
            Cell cell;
            long key = Key(row, column);
            Cell rowFormat;
            if (!CellMap.TryGetValue(key, out cell) && create)
                CellMap[key] = cell = RowFormats.TryGetValue(row, out rowFormat) ? rowFormat.Clone() : new Cell();
            return cell;
        }

        internal static long Key(int row, int column)
        {
            return (long)row * 1000 + column;
        }

        internal static int RowOf(long key)
        {
            return (int)(key / 1000);
        }

        internal static int ColumnOf(long key)
        {
            return (int)(key % 1000);
        }

        internal double ColumnWidth(int column)
        {
            double width;
            return ColumnWidths.TryGetValue(column, out width) ? width : DefaultColumnWidth;
        }

        internal double RowHeight(int row)
        {
            double height;
            return RowHeights.TryGetValue(row, out height) ? height : DefaultRowHeight;
        }

        /// <summary>Column width (in characters) in points: 7 pixels a character and 5 of padding.</summary>
        internal static double WidthInPoints(double width)
        {
            return Math.Truncate(width * 7 + 5) * 0.75;
        }

        /// <summary>Moves the rows from row on down by count rows.</summary>
        internal void InsertRows(int row, int count)
        {
            List<KeyValuePair<long, Cell>> moved = CellMap.Where(c => RowOf(c.Key) >= row).ToList();
            foreach (KeyValuePair<long, Cell> cell in moved) CellMap.Remove(cell.Key);
            foreach (KeyValuePair<long, Cell> cell in moved)
                CellMap[Key(RowOf(cell.Key) + count, ColumnOf(cell.Key))] = cell.Value;
            for (int i = 0; i < Merges.Count; i++)
                if (Merges[i].Top >= row) Merges[i] = Merges[i].Offset(count, 0);
            foreach (int r in RowHeights.Keys.Where(r => r >= row).OrderByDescending(r => r).ToList())
            {
                RowHeights[r + count] = RowHeights[r];
                RowHeights.Remove(r);
            }
            foreach (int r in RowFormats.Keys.Where(r => r >= row).OrderByDescending(r => r).ToList())
            {
                RowFormats[r + count] = RowFormats[r];
                RowFormats.Remove(r);
            }
        }
    }

    public class HPageBreaks
    {
        private readonly Worksheet sheet;

        internal HPageBreaks(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>A page break above the first row of Before.</summary>
        public object Add(object Before)
        {
            int row = ((Range)Before).Areas[0].Top;
            if (!sheet.PageBreaks.Contains(row)) sheet.PageBreaks.Add(row);
            // The row number is returned, not a page-break object as in Excel.
            return row;
        }
    }

    /// <summary>A block of cells, 1-based and inclusive.</summary>
    internal struct Area
    {
        public readonly int Top, Left, Bottom, Right;

        public Area(int top, int left, int bottom, int right)
        {
            Top = top; Left = left; Bottom = bottom; Right = right;
        }

        public int Rows { get { return Bottom - Top + 1; } }
        public int Columns { get { return Right - Left + 1; } }

        public bool Contains(int row, int column)
        {
            return row >= Top && row <= Bottom && column >= Left && column <= Right;
        }

        public bool Intersects(Area other)
        {
            return other.Top <= Bottom && other.Bottom >= Top && other.Left <= Right && other.Right >= Left;
        }

        public Area Offset(int rows, int columns)
        {
            return new Area(Top + rows, Left + columns, Bottom + rows, Right + columns);
        }

        public string ToR1C1()
        {
            return Rows == 1 && Columns == 1 ? "R" + Top + "C" + Left : "R" + Top + "C" + Left + ":R" + Bottom + "C" + Right;
        }

        public static Area ParseR1C1(string address)
        {
            string[] parts = address.Split(':');
            int[] first = ParseCell(parts[0]);
            int[] last = parts.Length > 1 ? ParseCell(parts[1]) : first;
            return new Area(first[0], first[1], last[0], last[1]);
        }

        private static int[] ParseCell(string cell)
        {
            int c = cell.IndexOf('C');
            return new[] { int.Parse(cell.Substring(1, c - 1)), int.Parse(cell.Substring(c + 1)) };
        }
    }

    /// <summary>What a cell holds: its value and its formatting.</summary>
    internal class Cell
    {
        public object Value;
        public string NumberFormat;
        public object Bold, Size, FontName, FontColorIndex, FontColor, InteriorColorIndex, InteriorColor;
        public object HorizontalAlignment, VerticalAlignment;
        /// <summary>Left, top, right and bottom edges.</summary>
        public BorderLine[] Borders = new BorderLine[4];
        public Comment Comment;

        public Cell Clone()
        {
            Cell copy = (Cell)MemberwiseClone();
            copy.Borders = (BorderLine[])Borders.Clone();
            if (Comment != null) copy.Comment = Comment.Clone();
            return copy;
        }

        public bool HasFormat
        {
            get
            {
                return NumberFormat != null || Bold != null || Size != null || FontName != null || FontColorIndex != null
                    || FontColor != null || InteriorColorIndex != null || InteriorColor != null
                    || HorizontalAlignment != null || VerticalAlignment != null || Borders.Any(b => b != null);
            }
        }
    }

    internal class BorderLine
    {
        public object LineStyle, Weight, ColorIndex;

        public BorderLine Clone()
        {
            return (BorderLine)MemberwiseClone();
        }
    }
}
