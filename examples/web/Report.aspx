<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="ExcelQuicker.Framework" %>
<script runat="server">
// Builds a small report (a table and a chart on it) as .xls and .htm, and links them into the page.
void Page_Load(object sender, EventArgs e)
{
    EQConfiguration.XmlFileName = Server.MapPath("~/bin/EQMessage.xml");
    EQConfiguration.Language = "en";
    Directory.CreateDirectory(Server.MapPath("~/reports"));
    EQConfiguration.OutputFilePath = Server.MapPath("~/reports");

    DataTable sales = new DataTable();
    sales.Columns.Add("Region", typeof(string));
    sales.Columns.Add("Sales", typeof(int));
    sales.Rows.Add("East", 120);
    sales.Rows.Add("West", 80);
    sales.Rows.Add("North", 95);

    string fileName = EQWebKit.GenerateAutoFileName();
    EQApplication report = new EQApplication(fileName);
    report.AddOutputFile(fileName, EQReportFormat.HTML);
    EQWorksheet sheet = new EQWorksheet("Sales");
    EQTable table = new EQTable(sales, 1, 1);
    table.AddHeader(new string[] { "Region", "Sales" }, EQStyleFactory.CreateTableHeaderStyle(EQStyleFactory.CommonTextStyle1));
    table.SetColumnDataType("Sales", EQType.General);
    table.AddStyle(EQStyleFactory.BlackAndGrayBorder);
    EQColumnChart chart = new EQColumnChart(EQColumnChartType.ColumnClustered);
    chart.ChartTitle = "Sales by region";
    chart.LabelColumnIndex = 0;
    chart.AddDataColumnIndex(1, "Sales");
    chart.Top = 6;
    chart.Left = 1;
    table.Chart = chart;
    sheet.Add(table);
    report.Add(sheet);
    Hashtable files = report.Output();

    EQWebKit.DownloadExcelReport((string)files[EQReportFormat.Excel]);
    Response.Write(EQWebKit.GetInsideHtmlReport((string)files[EQReportFormat.HTML]));
}
</script>
<html><body><h1>Sales report</h1></body></html>
