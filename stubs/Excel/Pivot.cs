// Stand-in for Excel's object model: pivot caches and pivot tables. A pivot table is laid out on
// its destination sheet from the cached block: page fields above it, then a header row with the
// row fields, the data fields ("Sum of ...") and the column fields, and one row for each distinct
// combination of the row fields' values with the sums of the data fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class PivotCaches
    {
        private readonly Workbook workbook;

        internal PivotCaches(Workbook workbook) { this.workbook = workbook; }

        /// <summary>Copies the source block, given as "Sheet!R1C1:RnCm"; its first row names the fields.</summary>
        public PivotCache Add(XlPivotTableSourceType SourceType, object SourceData)
        {
            string source = (string)SourceData;
            int bang = source.LastIndexOf('!');
            Worksheet sheet = (Worksheet)workbook.Worksheets.get_Item(source.Substring(0, bang));
            Area area = Area.ParseR1C1(source.Substring(bang + 1));
            object[,] block = (object[,])new Range(sheet, area).Value;
            return new PivotCache(source, block);
        }
    }

    public class PivotCache
    {
        internal PivotCache(string source, object[,] block)
        {
            Source = source;
            Block = block;
        }

        internal string Source { get; private set; }
        internal object[,] Block { get; private set; }

        public PivotTable CreatePivotTable(object TableDestination, object TableName, object ReadData)
        {
            Range destination = (Range)TableDestination;
            PivotTable table = new PivotTable(this, destination.Worksheet, destination.First.Top, destination.First.Left, Convert.ToString(TableName));
            destination.Worksheet.PivotTableList.Add(table);
            return table;
        }
    }

    public class PivotTable
    {
        internal readonly List<PivotField> Fields = new List<PivotField>();
        private readonly List<long> written = new List<long>();

        internal PivotTable(PivotCache cache, Worksheet sheet, int top, int left, string name)
        {
            Cache = cache;
            Sheet = sheet;
            Top = top;
            Left = left;
            Name = name;
            for (int c = 0; c < cache.Block.GetLength(1); c++)
                Fields.Add(new PivotField(this, c, Range.Text(cache.Block[0, c])));
        }

        internal PivotCache Cache { get; private set; }
        internal Worksheet Sheet { get; private set; }
        internal int Top { get; private set; }
        internal int Left { get; private set; }
        internal string Name { get; private set; }

        public object PivotFields(object Index)
        {
            if (Index is string) return Fields.First(f => f.Name == (string)Index);
            return Fields[Convert.ToInt32(Index) - 1];
        }

        internal IEnumerable<PivotField> Oriented(XlPivotFieldOrientation orientation)
        {
            return Fields.Where(f => f.Orientation == orientation).OrderBy(f => f.Position);
        }

        private void Put(int row, int column, object value)
        {
            if (row < 1 || column < 1) return;
            Sheet.GetCell(row, column, true).Value = value;
            written.Add(Worksheet.Key(row, column));
        }

        /// <summary>Writes the table anew on its sheet and gives each field its label and data ranges.</summary>
        internal void Layout()
        {
            foreach (long key in written)
            {
                Cell cell;
                if (Sheet.CellMap.TryGetValue(key, out cell)) cell.Value = null;
            }
            written.Clear();
            object[,] block = Cache.Block;
            int records = block.GetLength(0) - 1;

            List<PivotField> pages = Oriented(XlPivotFieldOrientation.xlPageField).ToList();
            for (int k = 0; k < pages.Count; k++)
            {
                int row = Top - pages.Count - 1 + k;
                Put(row, Left, pages[k].Name);
                Put(row, Left + 1, "(All)");
                pages[k].SetRanges(new Area(row, Left, row, Left), new Area(row, Left + 1, row, Left + 1));
            }

            List<PivotField> rows = Oriented(XlPivotFieldOrientation.xlRowField).ToList();
            List<PivotField> data = Oriented(XlPivotFieldOrientation.xlDataField).ToList();
            List<PivotField> columns = Oriented(XlPivotFieldOrientation.xlColumnField).ToList();

            // Each record's combination of row field values, and the distinct ones in order of appearance.
            string[] recordKeys = new string[records + 1];
            List<string> keys = new List<string>();
            Dictionary<string, int> first = new Dictionary<string, int>();
            for (int r = 1; r <= records; r++)
            {
                string key = recordKeys[r] = string.Join("\u0001", rows.Select(f => Range.Text(block[r, f.Column])));
                if (!first.ContainsKey(key)) { first[key] = r; keys.Add(key); }
            }
            int bodyRows = Math.Max(keys.Count, 1);

            int column = Left;
            foreach (PivotField field in rows)
            {
                Put(Top, column, field.Name);
                for (int i = 0; i < keys.Count; i++) Put(Top + 1 + i, column, block[first[keys[i]], field.Column]);
                field.SetRanges(new Area(Top, column, Top, column), new Area(Top + 1, column, Top + bodyRows, column));
                column++;
            }
            foreach (PivotField field in data)
            {
                Put(Top, column, "Sum of " + field.Name);
                for (int i = 0; i < bodyRows; i++)
                {
                    double sum = 0;
                    for (int r = 1; r <= records; r++)
                    {
                        double value;
                        if ((keys.Count == 0 || recordKeys[r] == keys[i]) && block[r, field.Column] != null
                            && double.TryParse(Range.Text(block[r, field.Column]), System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture, out value))
                            sum += value;
                    }
                    Put(Top + 1 + i, column, sum);
                }
                field.SetRanges(new Area(Top, column, Top, column), new Area(Top + 1, column, Top + bodyRows, column));
                column++;
            }
            foreach (PivotField field in columns)
            {
                List<object> items = new List<object>();
                for (int r = 1; r <= records; r++)
                    if (!items.Any(i => Equals(i, block[r, field.Column]))) items.Add(block[r, field.Column]);
                Put(Top, column, field.Name);
                for (int i = 0; i < items.Count; i++) Put(Top + 1 + i, column, items[i]);
                field.SetRanges(new Area(Top, column, Top, column), new Area(Top + 1, column, Top + Math.Max(items.Count, 1), column));
                column++;
            }
        }
    }

    public class PivotField
    {
        private static int nextPosition;
        private readonly PivotTable table;
        private readonly bool[] subtotals = new bool[13];
        private XlPivotFieldOrientation orientation = XlPivotFieldOrientation.xlHidden;
        private Area label, data;

        internal PivotField(PivotTable table, int column, string name)
        {
            this.table = table;
            Column = column;
            Name = name;
        }

        internal int Column { get; private set; }
        internal int Position { get; private set; }
        internal string Name { get; private set; }

        /// <summary>A field takes its place after the fields already given that orientation.</summary>
        public XlPivotFieldOrientation Orientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
                Position = ++nextPosition;
                table.Layout();
            }
        }

        public void set_Subtotals(object Index, object value)
        {
            subtotals[Convert.ToInt32(Index)] = Convert.ToBoolean(value);
        }

        internal bool[] Subtotals { get { return subtotals; } }
        public string SubtotalName { get; set; }

        internal void SetRanges(Area label, Area data)
        {
            this.label = label;
            this.data = data;
        }

        public Range LabelRange { get { return new Range(table.Sheet, label); } }
        public Range DataRange { get { return new Range(table.Sheet, data); } }
    }
}
