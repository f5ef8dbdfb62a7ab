/*
 * Loads a saved report with LINQ to XML and finds worksheets by name, cells by row and column
 * index, and a cell's style parts through the workbook's shared Styles list. The static
 * initializer runs once. It points EQConfiguration at a new temporary folder, English messages and
 * the EQMessage.xml file beside the test assembly, and it has run before Folder or NewName returns
 * a path. The lookups return null when a row, cell, style ID or style part is missing, except
 * Type, which needs the cell and its Data to exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ExcelQuicker.Framework;

namespace Studio.Tests
{
    // Reads back a report that the Excel stand-in saved (XML Spreadsheet 2003).
    public class ReportFile
    {
        /// <summary>
        /// Namespaces of the spreadsheet and excel elements, and of the extra elements for charts,
        /// pivot tables and pictures.
        /// </summary>
        public static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";
        public static readonly XNamespace X = "urn:schemas-microsoft-com:office:excel";
        public static readonly XNamespace Sx = "urn:studio:excel-stand-in";
        /// <summary>
        /// Keeping Configure's result in a static field runs it once; the stored object is the
        /// folder path.
        /// </summary>
        static readonly object configured = Configure();

        // The framework's settings, as a caller sets them before the first report.
        static object Configure()
        {
            // A GUID in the folder name gives each run its own empty folder.
            string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            EQConfiguration.OutputFilePath = folder;
            EQConfiguration.Language = "en";
            EQConfiguration.XmlFileName = Path.Combine(Path.GetDirectoryName(typeof(ReportFile).Assembly.Location), "EQMessage.xml");
            return folder;
        }

        /// <summary>
        /// Reading configured makes sure Configure has already run.
        /// </summary>
        public static string Folder { get { return (string)configured; } }

        // A new file name in the output folder.
        public static string NewName(string extension = ".xls")
        {
            // The GUID makes each call's name new, so no test reads another test's report.
            return Path.Combine(Folder, Guid.NewGuid().ToString("N") + extension);
        }

        public readonly XElement Root;

        public ReportFile(string path)
        {
            // Only the root Workbook element is kept, and every lookup starts from it.
            Root = XDocument.Load(path).Root;
        }

        public string[] SheetNames
        {
            get { return Root.Elements(Ss + "Worksheet").Select(w => (string)w.Attribute(Ss + "Name")).ToArray(); }
        }

        public XElement Sheet(string name)
        {
            // Single throws when no sheet, or more than one, has that name.
            return Root.Elements(Ss + "Worksheet").Single(w => (string)w.Attribute(Ss + "Name") == name);
        }

        public XElement Cell(string sheet, int row, int column)
        {
            // Rows and cells are matched on ss:Index. Each element scanned must carry that
            // attribute, because the int cast throws when it is missing, and SingleOrDefault
            // throws when two elements share an index.
            XElement rowElement = Sheet(sheet).Element(Ss + "Table").Elements(Ss + "Row").SingleOrDefault(r => (int)r.Attribute(Ss + "Index") == row);
            return rowElement == null ? null : rowElement.Elements(Ss + "Cell").SingleOrDefault(c => (int)c.Attribute(Ss + "Index") == column);
        }

        public string Value(string sheet, int row, int column)
        {
            XElement cell = Cell(sheet, row, column);
            // Returns null for an absent cell and for a cell without Data, such as the covered
            // part of a merge.
            return cell == null || cell.Element(Ss + "Data") == null ? null : cell.Element(Ss + "Data").Value;
        }

        public string Type(string sheet, int row, int column)
        {
            // Unlike Value, this needs both the cell and its Data to exist.
            return (string)Cell(sheet, row, column).Element(Ss + "Data").Attribute(Ss + "Type");
        }

        // The style's element of that name (Font, Interior, Alignment, NumberFormat, Borders).
        public XElement Style(string sheet, int row, int column, string part)
        {
            XElement cell = Cell(sheet, row, column);
            // A missing cell or a missing StyleID means the cell has no style, which is returned
            // as null.
            string id = cell == null ? null : (string)cell.Attribute(Ss + "StyleID");
            if (id == null) return null;
            // Single requires exactly one Style with that ID.
            XElement style = Root.Element(Ss + "Styles").Elements(Ss + "Style").Single(s => (string)s.Attribute(Ss + "ID") == id);
            return style.Element(Ss + part);
        }

        public string StyleValue(string sheet, int row, int column, string part, string attribute)
        {
            XElement element = Style(sheet, row, column, part);
            // Returns null when the part or the attribute is absent, which the tests use to assert
            // that a style was not applied.
            return element == null ? null : (string)element.Attribute(Ss + attribute);
        }
    }
}
