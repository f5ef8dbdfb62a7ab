/*
 * Checks how EQApplication merges a template workbook into the report, and what EQException
 * messages say. Template writes a template file with a bold "Title <sheet>" in A1 of each named
 * sheet, and Sheet builds a worksheet with "body <name>" in A2. The tests then compare the saved
 * sheets by name and by cell. The third constructor argument chooses between copying the one
 * template sheet for every worksheet (true) and pairing template sheets with worksheets in order
 * (false). The error tests compare exact message text, read from the message file that ReportFile
 * configures.
 */
using System;
using System.Data;
using System.IO;
using ExcelQuicker.Framework;
using Xunit;

namespace Studio.Tests
{
    public class ReportTemplateTests
    {
        // A template in the Excel stand-in's file format, one sheet a name with a bold title in A1.
        static string Template(params string[] sheets)
        {
            // The template is saved in the same test folder as the reports, under a .xls name.
            string path = ReportFile.NewName();
            // Style b sets Font Bold to 1, which the tests read back through StyleValue.
            string xml = "<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">"
                + "<Styles><Style ss:ID=\"b\"><Font ss:Bold=\"1\"/></Style></Styles>";
            foreach (string sheet in sheets)
                xml += "<Worksheet ss:Name=\"" + sheet + "\"><Table><Row><Cell ss:StyleID=\"b\"><Data ss:Type=\"String\">Title " + sheet + "</Data></Cell></Row></Table></Worksheet>";
            File.WriteAllText(path, xml + "</Workbook>");
            return path;
        }

        static EQWorksheet Sheet(string name)
        {
            EQWorksheet sheet = new EQWorksheet(name);
            // Row 2 stays clear of the template's title in row 1.
            sheet.Add(new EQCell("body " + name, 2, 1));
            return sheet;
        }

        [Fact]
        public void OneTemplateSheetIsCopiedForEachWorksheet()
        {
            // true: the single template sheet T is copied for each of A, B and C, and each copy
            // takes its worksheet's name.
            EQApplication app = new EQApplication(ReportFile.NewName(), Template("T"), true);
            app.Add(Sheet("A"));
            app.Add(Sheet("B"));
            app.Add(Sheet("C"));
            ReportFile report = new ReportFile((string)app.Output()[EQReportFormat.Excel]);
            Assert.Equal(new[] { "A", "B", "C" }, report.SheetNames);
            foreach (string name in report.SheetNames)
            {
                Assert.Equal("Title T", report.Value(name, 1, 1));
                Assert.Equal("1", report.StyleValue(name, 1, 1, "Font", "Bold"));
                Assert.Equal("body " + name, report.Value(name, 2, 1));
            }
        }

        [Fact]
        public void TemplateSheetsMatchWorksheetsOneToOne()
        {
            string template = Template("P", "Q");
            // false: template sheet P pairs with A and Q with B, by position.
            EQApplication app = new EQApplication(ReportFile.NewName(), template, false);
            app.Add(Sheet("A"));
            app.Add(Sheet("B"));
            ReportFile report = new ReportFile((string)app.Output()[EQReportFormat.Excel]);
            Assert.Equal(new[] { "A", "B" }, report.SheetNames);
            Assert.Equal("Title P", report.Value("A", 1, 1));
            Assert.Equal("Title Q", report.Value("B", 1, 1));
            Assert.Equal("body B", report.Value("B", 2, 1));

            EQApplication three = new EQApplication(ReportFile.NewName(), template, false);
            three.Add(Sheet("A"));
            three.Add(Sheet("B"));
            three.Add(Sheet("C"));
            // Adding a third worksheet succeeds; the mismatch with the two template sheets is
            // raised only by Output.
            EQException error = Assert.Throws<EQException>(() => three.Output());
            Assert.Equal("EQ1005", error.Code);
            Assert.Equal("(EQ1005)The template has 2 worksheets but the report has 3.", error.Message);
        }

        [Fact]
        public void ErrorsCarryTheMessageFileText()
        {
            // Row 0 is refused by the constructor, and the message gives the allowed range 1 to
            // 65534.
            EQException position = Assert.Throws<EQException>(() => new EQCell("x", 0, 1));
            Assert.Equal("(EQ1007)Position 0 must be from 1 to 65534.", position.Message);

            string missing = Path.Combine(ReportFile.Folder, "missing.xls");
            // The template's existence is checked when the application is constructed.
            EQException template = Assert.Throws<EQException>(() => new EQApplication(ReportFile.NewName(), missing, true));
            Assert.Equal("(EQ1039)The template file " + missing + " does not exist.", template.Message);

            string name = ReportFile.NewName();
            EQApplication app = new EQApplication(name);
            // The constructor has already registered an Excel output for name, so adding the same
            // format again fails.
            EQException twice = Assert.Throws<EQException>(() => app.AddOutputFile(name, EQReportFormat.Excel));
            Assert.Equal("(EQ1036)An output file of format Excel is already added.", twice.Message);

            DataTable table = new DataTable();
            table.Columns.Add("Code");
            table.Columns.Add("Region");
            // An unknown column name is refused, and the message lists the table's columns joined
            // by commas.
            EQException column = Assert.Throws<EQException>(() => new EQTable(table, 1, 1).SetColumnDataType("Nope", EQType.General));
            Assert.Equal("(EQ1024)Column Nope is not one of the columns Code,Region.", column.Message);

            // A missing message file is refused without the message file, and the old one stays.
            string messages = EQConfiguration.XmlFileName;
            Assert.Throws<FileNotFoundException>(() => EQConfiguration.XmlFileName = Path.Combine(ReportFile.Folder, "missing.xml"));
            // EQConfiguration is static and shared by every test in the run, so the setting must
            // come through unchanged.
            Assert.Equal(messages, EQConfiguration.XmlFileName);
        }

        [Fact]
        public void DataGridOverADataViewGivesEQ1025()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Code");
            System.Web.UI.WebControls.DataGrid grid = new System.Web.UI.WebControls.DataGrid();
            // DataSource is a DataView, not the DataTable itself; the message names EQTable by its
            // full type name.
            grid.DataSource = table.DefaultView;
            EQException error = Assert.Throws<EQException>(() => new EQTable(grid, 1, 1));
            Assert.Equal("(EQ1025)ExcelQuicker.Framework.EQTable: the data source of the DataGrid is not a DataTable.", error.Message);
        }
    }
}
