/*
 * Exercises plain cell and table output: typed cells, merged ranges, comments, several sheets,
 * file naming when a report already exists, HTML and Spreadsheet pages, and a table with a header,
 * styles, merges, a filter, borders and conditional formatting. Each test builds an EQApplication,
 * adds worksheets and calls Output. It then checks the saved file through ReportFile, or the raw
 * text for the HTML pages. Sales here has four rows, two East and two West, so a table placed at
 * row 2 with a header has data rows 3 to 6.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ExcelQuicker.Framework;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Studio.Tests
{
    public class ReportCellTests
    {
        /// <summary>
        /// Two named sheets: the first holds text, a number, a 2 × 2 merged range and a visible
        /// comment, and the second holds a 2 × 2 block at row 5, column 5.
        /// </summary>
        [Fact]
        public void CellsRangesAndCommentsOnNamedSheets()
        {
            string name = ReportFile.NewName();
            EQApplication app = new EQApplication(name);
            EQWorksheet first = new EQWorksheet("First");
            // The string "007" keeps its zeros, written as String data with the text format "@".
            first.Add(new EQCell("007", 1, 1));
            // An int comes out as Number data.
            first.Add(new EQCell(42, 2, 1, false));
            // A 2 × 2 array at row 3, column 2. Merged, it is written as one cell with MergeAcross
            // and MergeDown of 1, the span minus one.
            EQRange merged = new EQRange(new object[,] { { "merged", null }, { null, null } }, 3, 2);
            merged.MergeCells = true;
            first.Add(merged);
            EQComment comment = new EQComment("note", 1, 1);
            comment.Visible = true;
            first.Add(comment);
            EQWorksheet second = new EQWorksheet("Second");
            // The values fill rows 5 to 6 and columns 5 to 6, so the last one, 4, lands at (6, 6).
            second.Add(new EQRange(new object[,] { { 1, 2 }, { 3, 4 } }, 5, 5));
            app.Add(first);
            app.Add(second);
            Hashtable files = app.Output();

            string saved = (string)files[EQReportFormat.Excel];
            // Only the file name is compared, not the directory of the saved path.
            Assert.Equal(Path.GetFileName(name), Path.GetFileName(saved));
            ReportFile report = new ReportFile(saved);
            Assert.Equal(new[] { "First", "Second" }, report.SheetNames);
            Assert.Equal("007", report.Value("First", 1, 1));
            Assert.Equal("String", report.Type("First", 1, 1));
            Assert.Equal("@", report.StyleValue("First", 1, 1, "NumberFormat", "Format"));
            Assert.Equal("42", report.Value("First", 2, 1));
            Assert.Equal("Number", report.Type("First", 2, 1));
            XElement mergedCell = report.Cell("First", 3, 2);
            Assert.Equal("1", (string)mergedCell.Attribute(ReportFile.Ss + "MergeAcross"));
            Assert.Equal("1", (string)mergedCell.Attribute(ReportFile.Ss + "MergeDown"));
            XElement note = report.Cell("First", 1, 1).Element(ReportFile.Ss + "Comment");
            Assert.Equal("note", note.Value);
            Assert.Equal("1", (string)note.Attribute(ReportFile.Ss + "ShowAlways"));
            Assert.Equal("4", report.Value("Second", 6, 6));
        }

        /// <summary>
        /// Three reports requested under one name. The first is saved as given, the later ones get
        /// 2 and 3 added to the stem, and only the first run also writes HTML.
        /// </summary>
        [Fact]
        public void ExistingReportIsNeverOverwrittenAndHtmlIsReworked()
        {
            string name = ReportFile.NewName();
            string stem = Path.Combine(Path.GetDirectoryName(name), Path.GetFileNameWithoutExtension(name));
            string[] saved = new string[3];
            for (int i = 0; i < 3; i++)
            {
                EQApplication app = new EQApplication(name);
                // HTML is added only on the first run, which gives stem.htm beside stem.xls.
                if (i == 0) app.AddOutputFile(name, EQReportFormat.HTML);
                EQWorksheet sheet = new EQWorksheet("Sheet");
                sheet.Add(new EQCell("run " + i, 1, 1));
                app.Add(sheet);
                saved[i] = (string)app.Output()[EQReportFormat.Excel];
            }
            // GetFullPath normalizes the returned paths before they are compared with the
            // stem-based names.
            Assert.Equal(new[] { stem + ".xls", stem + "2.xls", stem + "3.xls" }, saved.Select(Path.GetFullPath).ToArray());
            Assert.Equal("run 0", new ReportFile(saved[0]).Value("Sheet", 1, 1));
            Assert.Equal("run 2", new ReportFile(saved[2]).Value("Sheet", 1, 1));
            string html = File.ReadAllText(stem + ".htm");
            Assert.Contains("<table x:str border=0 cellpadding=0 cellspacing=0 width=100% style='border-collapse:collapse;table-layout:fixed;'>", html);
            Assert.Contains(">run 0</td>", html);
        }

        /// <summary>
        /// Spreadsheet output only. The page is named after the report with "OWC.htm" added, and
        /// the second run under the same name gets "OWC2.htm".
        /// </summary>
        [Fact]
        public void SpreadsheetPageHoldsTheSheetsCells()
        {
            string name = ReportFile.NewName();
            string[] pages = new string[2];
            for (int i = 0; i < 2; i++)
            {
                EQApplication app = new EQApplication(name, EQReportFormat.Spreadsheet);
                EQWorksheet sheet = new EQWorksheet("Sheet");
                sheet.Add(new EQCell("interactive" + i, 1, 1));
                app.Add(sheet);
                // Backslashes in the returned path become the platform's separator before the
                // comparison.
                pages[i] = ((string)app.Output()[EQReportFormat.Spreadsheet]).Replace('\\', Path.DirectorySeparatorChar);
            }

            string bare = Path.Combine(ReportFile.Folder, Path.GetFileNameWithoutExtension(name));
            Assert.Equal(new[] { bare + "OWC.htm", bare + "OWC2.htm" }, pages);
            Assert.Contains(">interactive0</td>", File.ReadAllText(pages[0]));
            Assert.Contains(">interactive1</td>", File.ReadAllText(pages[1]));
        }

        /// <summary>
        /// Four rows: East 10 and 20, West 30 and 40.
        /// </summary>
        static DataTable Sales()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Region", typeof(string));
            table.Columns.Add("Sales", typeof(int));
            table.Rows.Add("001", "East", 10);
            table.Rows.Add("002", "East", 20);
            table.Rows.Add("003", "West", 30);
            table.Rows.Add("004", "West", 40);
            return table;
        }

        /// <summary>
        /// One table at row 2, column 2 exercises insert mode, header style, column and cell types
        /// and styles, auto merge, filter, auto fit, borders, alignment and a condition. A second
        /// table, built through SafeArithmetic, sits at row 10, column 3.
        /// </summary>
        [Fact]
        public void TableWithHeadersStylesMergesFilterAndConditions()
        {
            string name = ReportFile.NewName();
            EQApplication app = new EQApplication(name);
            EQWorksheet sheet = new EQWorksheet("Table");
            // This cell is added before the table, so insert mode pushes it down. The table at row
            // 2 inserts a header plus four rows, 5 rows in all, which moves "below" from row 2 to
            // row 7.
            sheet.Add(new EQCell("below", 2, 8));
            EQTable table = new EQTable(Sales(), 2, 2);
            table.InsertMode = true;
            table.AddHeader(new[] { "Code", "Region", "Sales" }, EQStyleFactory.ReportTitleStyle0);
            // By name: Sales comes out as Number, while Code is left alone and stays String,
            // keeping "001".
            table.SetColumnDataType("Sales", EQType.General);
            // Column index 2 is Sales, sheet column 4, which is yellow at row 3.
            table.SetColumnStyle(2, EQStyleFactory.BackStyleYellow);
            // Row 4, column 4, the second data row, is expected green.
            table.AddAlternativeItemStyle(EQStyleFactory.BackStyleGreen);
            // Cell indexes count from 0 within the data, so (0, 0) is sheet cell (3, 2), the cell
            // asserted blue.
            table.SetCellStyle(0, 0, EQStyleFactory.BackStyleBlue);
            // Index 2 here is Region, sheet column 3, as the merge asserted at (3, 3) shows; the
            // neighbouring East cells are merged.
            table.AutoMergedColumns.Add(2);
            table.IsSupportList = true;
            table.AddStyle(EQStyleFactory.AutoFitWidth);
            table.AddStyle(EQStyleFactory.BlackAndGrayBorder);
            EQMeasure measure = new EQMeasure();
            measure.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            table.AddStyle(measure);
            EQConditionalRangeStyle condition = new EQConditionalRangeStyle();
            condition.Operator = Excel.XlFormatConditionOperator.xlEqual;
            condition.Formula1 = "30";
            condition.RangeStyle = EQStyleFactory.BackStyleBlue;
            table.AddStyle(condition);
            sheet.Add(table);
            // No header: the table fills rows 10 to 13 and columns 3 to 5.
            EQTable safe = new EQTable(Sales(), 10, 3);
            safe.BatchModeObject = new SafeArithmetic();
            // By index 2: the Sales column, which is sheet column 5 in this table.
            safe.SetColumnDataType(2, EQType.General);
            sheet.Add(safe);
            app.Add(sheet);
            ReportFile report = new ReportFile((string)app.Output()[EQReportFormat.Excel]);

            Assert.Equal("below", report.Value("Table", 7, 8));
            Assert.Equal("Code", report.Value("Table", 2, 2));
            Assert.Equal("1", report.StyleValue("Table", 2, 2, "Font", "Bold"));
            // ReportTitleStyle0 makes the header bold at size 20.
            Assert.Equal("20", report.StyleValue("Table", 2, 2, "Font", "Size"));
            Assert.Equal("001", report.Value("Table", 3, 2));
            Assert.Equal("String", report.Type("Table", 3, 2));
            Assert.Equal("Number", report.Type("Table", 3, 4));
            Assert.Equal("#0000FF", report.StyleValue("Table", 3, 2, "Interior", "Color"));
            Assert.Equal("#FFFF00", report.StyleValue("Table", 3, 4, "Interior", "Color"));
            Assert.Equal("#008000", report.StyleValue("Table", 4, 4, "Interior", "Color"));
            Assert.Null(report.StyleValue("Table", 5, 3, "Interior", "Color"));
            Assert.Equal("Center", report.StyleValue("Table", 5, 2, "Alignment", "Vertical"));

            XElement east = report.Cell("Table", 3, 3);
            Assert.Equal("East", report.Value("Table", 3, 3));
            // East in rows 3 and 4 is one cell merged down by 1, and the covered cell at row 4 is
            // not written at all.
            Assert.Equal("1", (string)east.Attribute(ReportFile.Ss + "MergeDown"));
            Assert.Equal("Center", report.StyleValue("Table", 3, 3, "Alignment", "Horizontal"));
            Assert.Null(report.Cell("Table", 4, 3));
            Assert.Equal("West", report.Value("Table", 5, 3));

            XElement sheetElement = report.Sheet("Table");
            // The filter, like the condition below, covers the header and the data: rows 2 to 6
            // and columns 2 to 4.
            Assert.Equal("R2C2:R6C4", (string)sheetElement.Element(ReportFile.X + "AutoFilter").Attribute(ReportFile.X + "Range"));
            XElement column = sheetElement.Element(ReportFile.Ss + "Table").Elements(ReportFile.Ss + "Column").Single(c => (int)c.Attribute(ReportFile.Ss + "Index") == 3);
            // Auto-fit width for Region: Truncate(6 × 7 + 5) × 0.75 = 47 × 0.75 = 35.25, formatted
            // with the invariant culture.
            Assert.Equal((System.Math.Truncate("Region".Length * 7 + 5.0) * 0.75).ToString(System.Globalization.CultureInfo.InvariantCulture), (string)column.Attribute(ReportFile.Ss + "Width"));
            XElement[] borders = report.Style("Table", 3, 3, "Borders").Elements().ToArray();
            // The right edge of (3, 3) is gray at weight 1, and the left edge of (3, 2), the
            // table's outer edge, is #000000.
            Assert.Contains(borders, b => (string)b.Attribute(ReportFile.Ss + "Position") == "Right" && (string)b.Attribute(ReportFile.Ss + "Weight") == "1"
                && (string)b.Attribute(ReportFile.Ss + "Color") == "#969696");
            Assert.Equal("#000000", (string)report.Style("Table", 3, 2, "Borders").Elements().Single(b => (string)b.Attribute(ReportFile.Ss + "Position") == "Left").Attribute(ReportFile.Ss + "Color"));
            XElement conditional = sheetElement.Element(ReportFile.X + "ConditionalFormatting");
            Assert.Equal("R2C2:R6C4", conditional.Element(ReportFile.X + "Range").Value);
            Assert.Equal("Equal", conditional.Descendants(ReportFile.X + "Qualifier").Single().Value);
            Assert.Equal("30", conditional.Descendants(ReportFile.X + "Value1").Single().Value);
            Assert.Contains("background:#0000FF", (string)conditional.Descendants(ReportFile.X + "Format").Single().Attribute("Style"));

            // Setting the type by index changed only Sales, so Code "002" in the second row stays
            // String.
            Assert.Equal("002", report.Value("Table", 11, 3));
            Assert.Equal("String", report.Type("Table", 11, 3));
            Assert.Equal("40", report.Value("Table", 13, 5));
            Assert.Equal("Number", report.Type("Table", 13, 5));
        }
    }
}
