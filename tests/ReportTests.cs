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
        static string NewName(string extension = ".xls")
        {
            return Path.Combine(ReportFile.Folder, Guid.NewGuid().ToString("N") + extension);
        }

        [Fact]
        public void CellsRangesAndCommentsOnNamedSheets()
        {
            string name = NewName();
            EQApplication app = new EQApplication(name);
            EQWorksheet first = new EQWorksheet("First");
            first.Add(new EQCell("007", 1, 1));
            first.Add(new EQCell(42, 2, 1, false));
            EQRange merged = new EQRange(new object[,] { { "merged", null }, { null, null } }, 3, 2);
            merged.MergeCells = true;
            first.Add(merged);
            EQComment comment = new EQComment("note", 1, 1);
            comment.Visible = true;
            first.Add(comment);
            EQWorksheet second = new EQWorksheet("Second");
            second.Add(new EQRange(new object[,] { { 1, 2 }, { 3, 4 } }, 5, 5));
            app.Add(first);
            app.Add(second);
            Hashtable files = app.Output();

            string saved = (string)files[EQReportFormat.Excel];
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
    }
}
