/*
 * Builds small workbooks through EQApplication with tables, pivot tables, charts, pictures, styles
 * and events, saves each with Output, and reads the saved XML back through ReportFile to check
 * chart, pivot and layout attributes. Each test starts from NewApplication, adds its worksheets
 * with app.Add, then calls Output once before it asserts anything about the file. Sales gives
 * every test the same three-row table, two East rows and one West row, and ByRegion sets the field
 * layout the pivot tests share. Chart and picture positions are given as row and column numbers,
 * and the file holds them as points derived from those numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ExcelQuicker.Framework;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Studio.Tests
{
    public class ReportChartTests
    {
        /// <summary>
        /// Short name for the extra namespace in which the saved file records charts, pivot tables
        /// and pictures; it comes from ReportFile so both agree.
        /// </summary>
        static readonly XNamespace Sx = ReportFile.Sx;

        /// <summary>
        /// Four columns and three rows: East sums to 10 + 20 = 30 and West to 30, which the pivot
        /// assertions rely on. Code is a string column, so values such as 001 keep their leading
        /// zeros. Each call builds a new table.
        /// </summary>
        static DataTable Sales()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Region", typeof(string));
            table.Columns.Add("Sales", typeof(int));
            table.Columns.Add("Cost", typeof(int));
            table.Rows.Add("001", "East", 10, 1);
            table.Rows.Add("002", "East", 20, 2);
            table.Rows.Add("003", "West", 30, 3);
            return table;
        }

        /// <summary>
        /// Output returns a table keyed by format; its Excel entry is the saved path, which is
        /// loaded here for reading.
        /// </summary>
        static ReportFile Output(EQApplication app)
        {
            return new ReportFile((string)app.Output()[EQReportFormat.Excel]);
        }

        /// <summary>
        /// Each application gets a new GUID-based file name in the test folder.
        /// </summary>
        static EQApplication NewApplication()
        {
            return new EQApplication(ReportFile.NewName());
        }

        // Code as the page field, Region as the row field and Sales as the data field.
        static EQPivotTable ByRegion(EQPivotTable pivot)
        {
            pivot["Code"].PivotFieldOrientation = Excel.XlPivotFieldOrientation.xlPageField;
            pivot["Region"].PivotFieldOrientation = Excel.XlPivotFieldOrientation.xlRowField;
            // Cost gets no orientation here, and the pivot tests expect it to come out as
            // xlHidden.
            pivot["Sales"].PivotFieldOrientation = Excel.XlPivotFieldOrientation.xlDataField;
            return pivot;
        }

        /// <summary>
        /// Three sheets, each with one table and its chart: a stacked column chart with named
        /// series over a table with a header, a 3-D pie placed by column indexes, and a plain pie
        /// placed by column names.
        /// </summary>
        [Fact]
        public void ChartsOnTables()
        {
            EQApplication app = NewApplication();
            EQWorksheet columns = new EQWorksheet("Columns");
            // The table starts at row 1, column 2; the header fills row 1, so the data rows are 2
            // to 4.
            EQTable table = new EQTable(Sales(), 1, 2);
            table.AddHeader(new[] { "Code", "Region", "Sales", "Cost" });
            EQColumnChart column = new EQColumnChart(EQColumnChartType.ColumnStacked);
            // Chart column indexes count from 0 at the table's first column. Label index 1 is
            // sheet column 3, Sales index 2 is column 4 and Cost index 3 is column 5, as the
            // asserted R..C.. ranges show.
            column.LabelColumnIndex = 1;
            column.AddDataColumnIndex(2, "Sales");
            column.AddDataColumnIndex(3, "Cost");
            column.ChartTitle = "By region";
            // Top and Left are a row and a column number, not points; see the Left and Top
            // assertions.
            column.Top = 7;
            column.Left = 3;
            column.Width = 300;
            column.Height = 200;
            table.Chart = column;
            columns.Add(table);
            app.Add(columns);

            EQWorksheet pies = new EQWorksheet("Pie");
            // There is no header here, so the data fills rows 1 to 3, starting at column 1.
            EQTable byIndex = new EQTable(Sales(), 1, 1);
            // The value index 2 (sheet column 3) comes first and the category index 1 (column 2)
            // second, matching the Values and Categories ranges asserted for this pie.
            EQPieChart pie = new EQPieChart(2, 1);
            pie.Is3DPie = true;
            pie.Top = 2;
            pie.Left = 1;
            // ExpandColumn widens the sheet column the chart sits on (Left 1), which is checked
            // below on column 1's width.
            pie.ExpandColumn = true;
            byIndex.Chart = pie;
            pies.Add(byIndex);
            app.Add(pies);
            EQWorksheet named = new EQWorksheet("Named");
            EQTable byName = new EQTable(Sales(), 1, 1);
            // By name, the value column Cost (sheet column 4) comes first and the category column
            // Code (column 1) second.
            EQPieChart namedPie = new EQPieChart("Cost", "Code");
            namedPie.Top = 1;
            namedPie.Left = 1;
            byName.Chart = namedPie;
            named.Add(byName);
            app.Add(named);
            ReportFile report = Output(app);

            Assert.Equal(new[] { "Columns", "Pie", "Named" }, report.SheetNames);
            XElement chart = report.Sheet("Columns").Element(Sx + "Chart");
            Assert.Equal("xlColumnStacked", (string)chart.Attribute(Sx + "Type"));
            Assert.Equal("By region", (string)chart.Attribute(Sx + "Title"));
            Assert.Equal("300", (string)chart.Attribute(Sx + "Width"));
            Assert.Equal("200", (string)chart.Attribute(Sx + "Height"));
            // Expected points are (Left − 1) × 48 and (Top − 1) × 15, so Left 3 gives 96 and Top 7
            // gives 90. ToString formats the expectation in the current culture.
            Assert.Equal((2 * 48.0).ToString(), (string)chart.Attribute(Sx + "Left"));
            Assert.Equal((6 * 15.0).ToString(), (string)chart.Attribute(Sx + "Top"));
            // The series are sorted by name, Cost and then Sales, so the checks do not depend on
            // the order in which the series were written.
            XElement[] series = chart.Elements(Sx + "Series").OrderBy(s => (string)s.Attribute(Sx + "Name")).ToArray();
            Assert.Equal(new[] { "Cost", "Sales" }, series.Select(s => (string)s.Attribute(Sx + "Name")).ToArray());
            // Cost's values are in column 5, rows 2 to 4; categories are checked only on Sales,
            // where they are label column 3.
            Assert.Equal("Columns!R2C5:R4C5", (string)series[0].Attribute(Sx + "Values"));
            Assert.Equal("Columns!R2C4:R4C4", (string)series[1].Attribute(Sx + "Values"));
            Assert.Equal("Columns!R2C3:R4C3", (string)series[1].Attribute(Sx + "Categories"));

            XElement pieChart = report.Sheet("Pie").Element(Sx + "Chart");
            // Is3DPie makes the type xl3DPie; the named pie below does not set it and comes out as
            // xlPie.
            Assert.Equal("xl3DPie", (string)pieChart.Attribute(Sx + "Type"));
            Assert.Equal("Pie!R1C3:R3C3", (string)pieChart.Element(Sx + "Series").Attribute(Sx + "Values"));
            Assert.Equal("Pie!R1C2:R3C2", (string)pieChart.Element(Sx + "Series").Attribute(Sx + "Categories"));
            // The chart's default 320 points wide, as characters.
            XElement expanded = report.Sheet("Pie").Element(ReportFile.Ss + "Table").Elements(ReportFile.Ss + "Column").Single(c => (int)c.Attribute(ReportFile.Ss + "Index") == 1);
            Assert.InRange((double)expanded.Attribute(ReportFile.Ss + "Width"), 280, 320);
            XElement namedChart = report.Sheet("Named").Element(Sx + "Chart");
            Assert.Equal("xlPie", (string)namedChart.Attribute(Sx + "Type"));
            Assert.Equal("Named!R1C4:R3C4", (string)namedChart.Element(Sx + "Series").Attribute(Sx + "Values"));
            Assert.Equal("Named!R1C1:R3C1", (string)namedChart.Element(Sx + "Series").Attribute(Sx + "Categories"));
        }

        /// <summary>
        /// One pivot at row 2, column 1 with a page field, a row field with its own subtotal and
        /// label style, a data field and a default pivot chart.
        /// </summary>
        [Fact]
        public void PivotTableWithFieldsStylesAndChart()
        {
            EQApplication app = NewApplication();
            EQWorksheet sheet = new EQWorksheet("Pivot");
            EQPivotTable pivot = ByRegion(new EQPivotTable("SalesPivot", Sales(), 2, 1));
            // LabelOnly applies the Region style to the field's label cell alone: the Region
            // caption at row 4 is bold and the item East at row 5 is not.
            pivot["Region"].PivotTableSelectionMode = EQPivotTableSelectionMode.LabelOnly;
            // Turning on the Sum subtotal is expected to appear as Subtotals "2" on the Region
            // field.
            pivot["Region"].Subtotals.Sum = true;
            EQRangeStyle bold = new EQRangeStyle();
            bold.Bold = true;
            pivot["Region"].Style = bold;
            pivot["Sales"].PivotTableSelectionMode = EQPivotTableSelectionMode.All;
            // An EQPivotChart created without a type comes out as xlColumnClustered.
            pivot.Chart = new EQPivotChart();
            pivot.Chart.Top = 10;
            pivot.Chart.Left = 1;
            sheet.Add(pivot);
            app.Add(sheet);
            // ItemTop is already set after app.Add, before Output. Its value, 4, is the row of the
            // Destination R4C1 asserted below, two rows under the page field at row 2.
            Assert.Equal(4, pivot.ItemTop);
            ReportFile report = Output(app);

            Assert.Equal(new[] { "Pivot" }, report.SheetNames);
            XElement table = report.Sheet("Pivot").Element(Sx + "PivotTable");
            Assert.Equal("SalesPivot", (string)table.Attribute(Sx + "Name"));
            Assert.Equal("R4C1", (string)table.Attribute(Sx + "Destination"));
            // Only the end of Source is checked. A header plus three data rows over four columns
            // gives R1C1:R4C4, and the text before "!" is not asserted.
            Assert.EndsWith("!R1C1:R4C4", (string)table.Attribute(Sx + "Source"));
            Dictionary<string, XElement> fields = table.Elements(Sx + "Field").ToDictionary(f => (string)f.Attribute(Sx + "Name"));
            Assert.Equal("xlPageField", (string)fields["Code"].Attribute(Sx + "Orientation"));
            Assert.Equal("xlRowField", (string)fields["Region"].Attribute(Sx + "Orientation"));
            Assert.Equal("xlDataField", (string)fields["Sales"].Attribute(Sx + "Orientation"));
            Assert.Equal("xlHidden", (string)fields["Cost"].Attribute(Sx + "Orientation"));
            Assert.Equal("2", (string)fields["Region"].Attribute(Sx + "Subtotals"));

            Assert.Equal("Code", report.Value("Pivot", 2, 1));
            Assert.Equal("Region", report.Value("Pivot", 4, 1));
            Assert.Equal("1", report.StyleValue("Pivot", 4, 1, "Font", "Bold"));
            Assert.Equal("East", report.Value("Pivot", 5, 1));
            Assert.Null(report.StyleValue("Pivot", 5, 1, "Font", "Bold"));
            Assert.Equal("Sum of Sales", report.Value("Pivot", 4, 2));
            // East sums to 10 + 20 = 30 at row 5, and West is 30 at row 6.
            Assert.Equal("30", report.Value("Pivot", 5, 2));
            Assert.Equal("30", report.Value("Pivot", 6, 2));
            Assert.Equal("xlColumnClustered", (string)report.Sheet("Pivot").Element(Sx + "Chart").Attribute(Sx + "Type"));
        }

        /// <summary>
        /// Two tables on one sheet, each with its own chart. Each chart must keep its own title,
        /// top, left and width, and the charts come out in the order their tables were added.
        /// </summary>
        [Fact]
        public void EachChartOnASheetKeepsItsOwnTitleAndPlace()
        {
            EQApplication app = NewApplication();
            EQWorksheet sheet = new EQWorksheet("Two");
            EQTable left = new EQTable(Sales(), 1, 1);
            EQColumnChart column = new EQColumnChart(EQColumnChartType.ColumnClustered);
            column.LabelColumnIndex = 1;
            column.AddDataColumnIndex(2, "Sales");
            column.ChartTitle = "First";
            column.Top = 10;
            column.Left = 1;
            column.Width = 300;
            left.Chart = column;
            sheet.Add(left);
            EQTable right = new EQTable(Sales(), 1, 6);
            EQPieChart pie = new EQPieChart(2, 1);
            pie.ChartTitle = "Second";
            pie.Top = 30;
            pie.Left = 2;
            pie.Width = 200;
            right.Chart = pie;
            sheet.Add(right);
            app.Add(sheet);

            XElement[] charts = Output(app).Sheet("Two").Elements(Sx + "Chart").ToArray();
            Assert.Equal(new[] { "First", "Second" }, charts.Select(c => (string)c.Attribute(Sx + "Title")).ToArray());
            // Top 10 gives 9 × 15 = 135 points and Top 30 gives 29 × 15 = 435.
            Assert.Equal(new[] { (9 * 15.0).ToString(), (29 * 15.0).ToString() }, charts.Select(c => (string)c.Attribute(Sx + "Top")).ToArray());
            // Left 1 becomes 0 points and Left 2 becomes 48.
            Assert.Equal(new[] { "0", 48.0.ToString() }, charts.Select(c => (string)c.Attribute(Sx + "Left")).ToArray());
            Assert.Equal(new[] { "300", "200" }, charts.Select(c => (string)c.Attribute(Sx + "Width")).ToArray());
        }

        /// <summary>
        /// A default pie and a pie with the legend off, category names on and value labels, side by
        /// side on one sheet.
        /// </summary>
        [Fact]
        public void ChartOptionsReachTheLegendAndDataLabels()
        {
            EQApplication app = NewApplication();
            EQWorksheet sheet = new EQWorksheet("Options");
            EQTable plain = new EQTable(Sales(), 1, 1);
            plain.Chart = new EQPieChart(2, 1);
            sheet.Add(plain);
            EQTable valued = new EQTable(Sales(), 1, 6);
            EQPieChart pie = new EQPieChart(2, 1);
            pie.IsShowLegend = false;
            pie.IsShowCategoryName = true;
            pie.DataLabelsType = EQDataLabelsType.ShowValue;
            valued.Chart = pie;
            sheet.Add(valued);
            app.Add(sheet);

            XElement[] charts = Output(app).Sheet("Options").Elements(Sx + "Chart").ToArray();
            // DataLabels is read from under each chart's first Series element.
            XElement[] labels = charts.Select(c => c.Element(Sx + "Series").Element(Sx + "DataLabels")).ToArray();
            // The first chart shows the defaults: Legend True, labels of type
            // xlDataLabelsShowLabel and no ShowCategoryName attribute, so the expected value there
            // is null.
            Assert.Equal(new[] { "True", "False" }, charts.Select(c => (string)c.Attribute(Sx + "Legend")).ToArray());
            Assert.Equal(new[] { "xlDataLabelsShowLabel", "xlDataLabelsShowValue" }, labels.Select(l => (string)l.Attribute(Sx + "Type")).ToArray());
            Assert.Equal(new[] { null, "True" }, labels.Select(l => (string)l.Attribute(Sx + "ShowCategoryName")).ToArray());
        }

        /// <summary>
        /// Code and Region are both row fields. The assertion expects Region, with no priority set,
        /// in column 1 and Code, with Priority 2, in column 2.
        /// </summary>
        [Fact]
        public void PivotFieldsFollowPriorityAndNameTheirSubtotal()
        {
            EQApplication app = NewApplication();
            EQWorksheet sheet = new EQWorksheet("Ordered");
            EQPivotTable pivot = new EQPivotTable("Ordered", Sales(), 1, 1);
            pivot["Code"].PivotFieldOrientation = Excel.XlPivotFieldOrientation.xlRowField;
            pivot["Code"].Priority = 2;
            pivot["Region"].PivotFieldOrientation = Excel.XlPivotFieldOrientation.xlRowField;
            pivot["Region"].PivotTableSelectionMode = EQPivotTableSelectionMode.LabelOnly;
            // The style is empty, and no style value is asserted for it.
            pivot["Region"].Style = new EQRangeStyle();
            pivot["Region"].Subtotals.Sum = true;
            // SubtotalsName is expected to come out as the field's SubtotalName attribute.
            pivot["Region"].SubtotalsName = "Region total";
            sheet.Add(pivot);
            app.Add(sheet);
            ReportFile report = Output(app);

            // With no page field and the pivot at row 1, the row-field captions sit in row 1.
            Assert.Equal(new[] { "Region", "Code" }, new[] { report.Value("Ordered", 1, 1), report.Value("Ordered", 1, 2) });
            XElement region = report.Sheet("Ordered").Element(Sx + "PivotTable").Elements(Sx + "Field").Single(f => (string)f.Attribute(Sx + "Name") == "Region");
            Assert.Equal("Region total", (string)region.Attribute(Sx + "SubtotalName"));
        }

        /// <summary>
        /// The header array renames the four columns inside the pivot. The indexer, including in
        /// ByRegion, still takes the DataTable column names, while the written fields, captions and
        /// data caption use the headers.
        /// </summary>
        [Fact]
        public void PivotShowsCustomHeadersWhileFieldsKeepColumnNames()
        {
            EQApplication app = NewApplication();
            EQWorksheet sheet = new EQWorksheet("Pivot");
            EQPivotTable pivot = ByRegion(new EQPivotTable("Named", new[] { "Product", "Area", "Amount", "Expense" }, Sales(), 2, 1));
            pivot["Region"].PivotTableSelectionMode = EQPivotTableSelectionMode.LabelOnly;
            EQRangeStyle bold = new EQRangeStyle();
            bold.Bold = true;
            pivot["Region"].Style = bold;
            sheet.Add(pivot);
            app.Add(sheet);
            ReportFile report = Output(app);

            XElement table = report.Sheet("Pivot").Element(Sx + "PivotTable");
            Dictionary<string, XElement> fields = table.Elements(Sx + "Field").ToDictionary(f => (string)f.Attribute(Sx + "Name"));
            Assert.Equal("xlRowField", (string)fields["Area"].Attribute(Sx + "Orientation"));
            // Expense is the header for Cost, which has no orientation.
            Assert.Equal("xlHidden", (string)fields["Expense"].Attribute(Sx + "Orientation"));
            Assert.Equal("Product", report.Value("Pivot", 2, 1));
            Assert.Equal("Area", report.Value("Pivot", 4, 1));
            Assert.Equal("1", report.StyleValue("Pivot", 4, 1, "Font", "Bold"));
            Assert.Equal("Sum of Amount", report.Value("Pivot", 4, 2));
        }

        /// <summary>
        /// The ByRegion pivot built through SafeArithmetic as BatchModeObject at row 2, column 3.
        /// The region items and their sums land in rows 5 and 6, columns 3 and 4, and East and West
        /// are both 30.
        /// </summary>
        [Fact]
        public void PivotThroughSafeArithmeticHasTheSameSums()
        {
            EQApplication app = NewApplication();
            EQWorksheet sheet = new EQWorksheet("Safe");
            EQPivotTable pivot = ByRegion(new EQPivotTable("SafePivot", Sales(), 2, 3));
            pivot.BatchModeObject = new SafeArithmetic();
            sheet.Add(pivot);
            app.Add(sheet);
            ReportFile report = Output(app);

            Assert.Equal(new[] { "East", "30", "West", "30" },
                new[] { report.Value("Safe", 5, 3), report.Value("Safe", 5, 4), report.Value("Safe", 6, 3), report.Value("Safe", 6, 4) });
        }

        /// <summary>
        /// One sheet combining frozen panes, a page break, a row style, a location style, a styled
        /// cell with events and a picture. Each before and after handler appends to events, so the
        /// order in which the handlers nest can be asserted.
        /// </summary>
        [Fact]
        public void SheetLayoutImagesPanesBreaksAndEvents()
        {
            List<string> events = new List<string>();
            string picture = ReportFile.NewName(".png");
            // An 8 × 4 PNG is written to the test folder; the saved picture is expected to carry
            // the Width 40 and Height 25 set below instead.
            using (Bitmap bitmap = new Bitmap(8, 4)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);

            EQApplication app = NewApplication();
            app.BeforeOperationEvent = workbook => events.Add("workbook before");
            app.AfterOperationEvent = workbook => events.Add("workbook after");
            EQWorksheet sheet = new EQWorksheet("Layout");
            sheet.BeforeOperationEvent = worksheet => events.Add("sheet before " + worksheet.Name);
            sheet.AfterOperationEvent = worksheet => events.Add("sheet after");
            sheet.FrozenRows = 1;
            sheet.FrozenColumns = 2;
            sheet.AddPageBreak(10);
            EQRowStyle rows = new EQRowStyle();
            rows.SetRowStyle(3, EQStyleFactory.BackStyleBlue);
            sheet.Add(rows);
            // The location style spans from (5, 2) to (6, 3). The assertions check its far corner
            // (6, 3) for right alignment and row 6 for height 30, the measure's second argument.
            EQLocationStyle location = new EQLocationStyle(5, 2, 6, 3);
            location.AddStyle(new EQMeasure(20, 30));
            location.AddStyle(EQStyleFactory.AlignRight);
            sheet.Add(location);
            EQCell cell = new EQCell("text", 5, 2);
            // range.Top is in points: row 5 gives (5 − 1) × 15 = 60, hence "cell before 60".
            cell.BeforeOperationEvent = range => events.Add("cell before " + range.Top);
            cell.AfterOperationEvent = range => events.Add("cell after");
            EQRangeStyle style = new EQRangeStyle();
            style.Color = 3;
            style.BeforeOperationEvent = range => events.Add("style before");
            style.AfterOperationEvent = range => events.Add("style after");
            cell.AddStyle(style);
            sheet.Add(cell);
            EQImage image = new EQImage(picture, 5, 2);
            image.Width = 40;
            image.Height = 25;
            sheet.Add(image);
            app.Add(sheet);
            ReportFile report = Output(app);

            // The handlers nest: the workbook pair around the sheet pair, the sheet pair around
            // the cell pair, and the cell pair around its style's pair.
            Assert.Equal(new[] { "workbook before", "sheet before Layout", "cell before 60", "style before", "style after", "cell after", "sheet after", "workbook after" }, events.ToArray());
            XElement layout = report.Sheet("Layout");
            XElement options = layout.Element(ReportFile.X + "WorksheetOptions");
            Assert.NotNull(options.Element(ReportFile.X + "FreezePanes"));
            Assert.Equal("1", options.Element(ReportFile.X + "SplitHorizontal").Value);
            Assert.Equal("2", options.Element(ReportFile.X + "SplitVertical").Value);
            // The break set at row 10 is written as 9.
            Assert.Equal("9", layout.Descendants(ReportFile.X + "RowBreak").Single().Value);
            // Row 3's StyleID is looked up among the workbook's Styles to reach its blue interior.
            XElement blueRow = layout.Element(ReportFile.Ss + "Table").Elements(ReportFile.Ss + "Row").Single(r => (int)r.Attribute(ReportFile.Ss + "Index") == 3);
            Assert.Equal("#0000FF", (string)report.Root.Element(ReportFile.Ss + "Styles").Elements().Single(st => (string)st.Attribute(ReportFile.Ss + "ID") == (string)blueRow.Attribute(ReportFile.Ss + "StyleID"))
                .Element(ReportFile.Ss + "Interior").Attribute(ReportFile.Ss + "Color"));
            Assert.Equal("Right", report.StyleValue("Layout", 6, 3, "Alignment", "Horizontal"));
            Assert.Equal("#FF0000", report.StyleValue("Layout", 5, 2, "Font", "Color"));
            XElement row = layout.Element(ReportFile.Ss + "Table").Elements(ReportFile.Ss + "Row").Single(r => (int)r.Attribute(ReportFile.Ss + "Index") == 6);
            Assert.Equal("30", (string)row.Attribute(ReportFile.Ss + "Height"));
            XElement pictureElement = layout.Element(Sx + "Picture");
            Assert.Equal(picture, (string)pictureElement.Attribute(Sx + "File"));
            Assert.Equal("40", (string)pictureElement.Attribute(Sx + "Width"));
            Assert.Equal("25", (string)pictureElement.Attribute(Sx + "Height"));
            // The picture at row 5, column 2 sits 48 points from the left and (5 − 1) × 15 = 60
            // points down, the same place as the cell.
            Assert.Equal(48.0.ToString(), (string)pictureElement.Attribute(Sx + "Left"));
            Assert.Equal((4 * 15.0).ToString(), (string)pictureElement.Attribute(Sx + "Top"));
        }
    }
}
