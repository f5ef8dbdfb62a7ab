// Stand-in for Excel's object model: the application, its workbooks and windows. A workbook lives
// in memory and is read from and written to Excel's "XML Spreadsheet 2003" format (SpreadsheetML).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly Workbooks workbooks;

        public Application()
        {
            workbooks = new Workbooks(this);
        }

        public bool DisplayAlerts { get; set; }
        public bool DisplayInfoWindow { get; set; }
        public Workbooks Workbooks { get { return workbooks; } }
        public Workbook ActiveWorkbook { get; internal set; }
        public Window ActiveWindow { get { return ActiveWorkbook == null ? null : ActiveWorkbook.Window; } }
        public Chart ActiveChart { get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveChart; } }
        public Sheets Worksheets { get { return ActiveWorkbook.Worksheets; } }

        /// <summary>
        /// One range made of the areas of all the ranges given (on one sheet).
        /// </summary>
        public Range Union(Range Arg1, Range Arg2, params object[] more)
        {
            // The areas are joined with no check that the ranges share a sheet, and the result
            // takes Arg1's sheet, unlike Excel, which fails on ranges from different sheets.
            List<Area> areas = new List<Area>(Arg1.Areas);
            areas.AddRange(Arg2.Areas);
            foreach (Range other in more.OfType<Range>()) areas.AddRange(other.Areas);
            return new Range(Arg1.Worksheet, areas);
        }

        public void Quit()
        {
            foreach (Workbook workbook in workbooks.OpenList.ToArray()) workbook.Close(false, null, null);
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly Application application;
        internal readonly List<Workbook> OpenList = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Only Filename is used: this stub ignores ReadOnly, Password and the other arguments,
        /// which Excel honours.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru)
        {
            Workbook workbook = new Workbook(application, System.IO.Path.GetFullPath(Filename));
            SpreadsheetML.Read(workbook, workbook.FullName);
            if (workbook.Sheets.Count > 0) workbook.ActiveSheet = workbook.Sheets[0];
            OpenList.Add(workbook);
            application.ActiveWorkbook = workbook;
            return workbook;
        }
    }

    public class Workbook
    {
        internal readonly List<object> Sheets = new List<object>();
        internal readonly List<PivotTable> PivotTableList = new List<PivotTable>();
        internal int SheetNumber;
        private readonly Sheets worksheets;
        private readonly Charts charts;
        private object activeSheet;

        internal Workbook(Application application, string fullName)
        {
            Application = application;
            FullName = fullName;
            Window = new Window(this);
            worksheets = new Sheets(this);
            charts = new Charts(this);
            PublishObjects = new PublishObjects(this);
        }

        internal Application Application { get; private set; }
        internal string FullName { get; private set; }
        internal Window Window { get; private set; }
        public Sheets Worksheets { get { return worksheets; } }
        public Charts Charts { get { return charts; } }
        public PublishObjects PublishObjects { get; private set; }

        internal object ActiveSheet
        {
            get { return activeSheet; }
            set { activeSheet = value; Application.ActiveWorkbook = this; }
        }

        internal Chart ActiveChart { get; set; }

        internal IEnumerable<Worksheet> WorksheetList { get { return Sheets.OfType<Worksheet>(); } }

        /// <summary>
        /// Puts a sheet before the active one (at the end when none is active) and activates it.
        /// </summary>
        internal void AddBeforeActive(object sheet)
        {
            int index = activeSheet == null ? -1 : Sheets.IndexOf(activeSheet);
            Sheets.Insert(index < 0 ? Sheets.Count : index, sheet);
            ActiveSheet = sheet;
        }

        internal void Remove(object sheet)
        {
            int index = Sheets.IndexOf(sheet);
            Sheets.Remove(sheet);
            if (activeSheet == sheet) activeSheet = Sheets.Count == 0 ? null : Sheets[Math.Min(index, Sheets.Count - 1)];
        }

        internal string NewSheetName()
        {
            string name;
            do name = "Sheet" + (++SheetNumber); while (WorksheetList.Any(s => s.Name == name));
            return name;
        }

        /// <summary>
        /// A workbook here holds no macros, so there is nothing to run.
        /// </summary>
        public void RunAutoMacros(XlRunAutoMacro Which)
        {
        }

        public PivotCaches PivotCaches()
        {
            return new PivotCaches(this);
        }

        public void Save()
        {
            SpreadsheetML.Write(this, FullName);
        }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout)
        {
            // Apart from xlHtml, every FileFormat goes through SpreadsheetML.Write here, whereas
            // Excel writes the format asked for; the password and access arguments are ignored.
            FullName = System.IO.Path.GetFullPath((string)Filename);
            if (FileFormat is XlFileFormat && (XlFileFormat)FileFormat == XlFileFormat.xlHtml)
                HtmlExport.Write(WorksheetList, FullName);
            else
                SpreadsheetML.Write(this, FullName);
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // Filename is ignored here, while Excel saves under that name. With SaveChanges
            // missing, the stub closes without saving instead of asking about unsaved changes as
            // Excel does.
            if (SaveChanges is bool && (bool)SaveChanges) Save();
            Application.Workbooks.OpenList.Remove(this);
            if (Application.ActiveWorkbook == this) Application.ActiveWorkbook = Application.Workbooks.OpenList.LastOrDefault();
            Sheets.Clear();
        }
    }

    /// <summary>
    /// The workbook's worksheets, 1-based.
    /// </summary>
    public class Sheets
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count { get { return workbook.WorksheetList.Count(); } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object Index] { get { return get_Item(Index); } }

        public object get_Item(object Index)
        {
            if (Index is string) return workbook.WorksheetList.First(s => s.Name == (string)Index);
            return workbook.WorksheetList.ElementAt(Convert.ToInt32(Index) - 1);
        }

        /// <summary>
        /// Before, After and Count are ignored, so exactly one worksheet is added before the active
        /// sheet, where Excel places and counts new sheets by these arguments.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            Worksheet sheet = new Worksheet(workbook, workbook.NewSheetName());
            workbook.AddBeforeActive(sheet);
            return sheet;
        }
    }

    /// <summary>
    /// Sheets published as web pages. A page holds the sheets published to its file since one was
    /// published with Create.
    /// </summary>
    public class PublishObjects
    {
        private readonly Workbook workbook;
        internal readonly List<PublishObject> Items = new List<PublishObject>();

        internal PublishObjects(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public PublishObject Add(XlSourceType SourceType, string Filename, object Sheet, object Source, object HtmlType,
            object DivID, object Title)
        {
            // SourceType, Source, HtmlType, DivID and Title are ignored, so the whole sheet is
            // published, where Excel can publish a range or chart from it.
            PublishObject item = new PublishObject(this, System.IO.Path.GetFullPath(Filename), (Worksheet)workbook.Worksheets.get_Item(Sheet));
            Items.Add(item);
            return item;
        }
    }

    public class PublishObject
    {
        private readonly PublishObjects owner;
        private readonly string fileName;
        private readonly Worksheet sheet;
        private bool published;

        internal PublishObject(PublishObjects owner, string fileName, Worksheet sheet)
        {
            this.owner = owner;
            this.fileName = fileName;
            this.sheet = sheet;
        }

        public void Publish(object Create)
        {
            List<PublishObject> page = owner.Items.Where(p => p.fileName == fileName).ToList();
            if (Create is bool && (bool)Create) page.ForEach(p => p.published = false);
            published = true;
            HtmlExport.Write(page.Where(p => p.published).Select(p => p.sheet), fileName);
        }
    }

    public class Charts
    {
        private readonly Workbook workbook;

        internal Charts(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>
        /// A new chart sheet before the active sheet; it becomes the active chart.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            Chart chart = new Chart(workbook, "Chart" + (workbook.Sheets.OfType<Chart>().Count() + 1));
            workbook.AddBeforeActive(chart);
            workbook.ActiveChart = chart;
            return chart;
        }
    }

    /// <summary>
    /// The workbook's window: split and freeze settings go to the active worksheet.
    /// </summary>
    public class Window
    {
        private readonly Workbook workbook;

        internal Window(Workbook workbook)
        {
            this.workbook = workbook;
        }

        private Worksheet Sheet { get { return (Worksheet)workbook.ActiveSheet; } }

        public int SplitRow { get { return Sheet.SplitRow; } set { Sheet.SplitRow = value; } }
        public int SplitColumn { get { return Sheet.SplitColumn; } set { Sheet.SplitColumn = value; } }
        public bool FreezePanes { get { return Sheet.FreezePanes; } set { Sheet.FreezePanes = value; } }
    }
}
