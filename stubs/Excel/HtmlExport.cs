// Stand-in for Excel's object model: saving a workbook, or publishing sheets, as a web page. Each
// sheet's cells become a table whose tag has the form of Excel's HTML export, widths in pixels and
// points from the column widths.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    internal static class HtmlExport
    {
        internal static void Write(IEnumerable<Worksheet> sheets, string path)
        {
            StringBuilder html = new StringBuilder();
            html.AppendLine("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" xmlns=\"http://www.w3.org/TR/REC-html40\">");
            html.AppendLine("<head><meta http-equiv=Content-Type content=\"text/html; charset=utf-8\"></head>");
            html.AppendLine("<body>");
            foreach (Worksheet sheet in sheets) WriteSheet(sheet, html);
            html.AppendLine("</body>");
            html.AppendLine("</html>");
            string folder = System.IO.Path.GetDirectoryName(path);
            if (folder.Length > 0) System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(path, html.ToString(), Encoding.UTF8);
        }

        private static void WriteSheet(Worksheet sheet, StringBuilder html)
        {
            int lastRow = 0, lastColumn = 0;
            foreach (long key in sheet.CellMap.Keys)
            {
                lastRow = Math.Max(lastRow, Worksheet.RowOf(key));
                lastColumn = Math.Max(lastColumn, Worksheet.ColumnOf(key));
            }
            foreach (Area merge in sheet.Merges)
            {
                lastRow = Math.Max(lastRow, merge.Bottom);
                lastColumn = Math.Max(lastColumn, merge.Right);
            }
            double points = 0;
            for (int column = 1; column <= lastColumn; column++) points += Worksheet.WidthInPoints(sheet.ColumnWidth(column));
            html.AppendFormat(CultureInfo.InvariantCulture,
                "<table x:str border=0 cellpadding=0 cellspacing=0 width={0} style='border-collapse:collapse;table-layout:fixed;width:{1}pt'>",
                (int)Math.Round(points / 0.75), points).AppendLine();
            for (int column = 1; column <= lastColumn; column++)
            {
                double width = Worksheet.WidthInPoints(sheet.ColumnWidth(column));
                html.AppendFormat(CultureInfo.InvariantCulture, " <col width={0} style='width:{1}pt'>", (int)Math.Round(width / 0.75), width).AppendLine();
            }
            for (int row = 1; row <= lastRow; row++)
            {
                double height = sheet.RowHeight(row);
                html.AppendFormat(CultureInfo.InvariantCulture, " <tr height={0} style='height:{1}pt'>", (int)Math.Round(height / 0.75), height).AppendLine();
                for (int column = 1; column <= lastColumn; column++)
                {
                    if (sheet.Merges.Any(m => m.Contains(row, column) && !(m.Top == row && m.Left == column))) continue;
                    Cell cell = sheet.GetCell(row, column, false);
                    StringBuilder td = new StringBuilder("  <td");
                    foreach (Area merge in sheet.Merges.Where(m => m.Top == row && m.Left == column))
                    {
                        if (merge.Columns > 1) td.Append(" colspan=").Append(merge.Columns);
                        if (merge.Rows > 1) td.Append(" rowspan=").Append(merge.Rows);
                    }
                    string style = cell == null ? "" : Css(cell);
                    if (style.Length > 0) td.Append(" style='").Append(style).Append("'");
                    td.Append('>');
                    if (cell != null && cell.Value != null) td.Append(WebUtility.HtmlEncode(Range.Text(cell.Value)));
                    html.Append(td).AppendLine("</td>");
                }
                html.AppendLine(" </tr>");
            }
            html.AppendLine("</table>");
        }

        private static string Css(Cell cell)
        {
            List<string> css = new List<string>();
            if (cell.Bold != null && (bool)cell.Bold) css.Add("font-weight:700");
            if (cell.Size != null) css.Add("font-size:" + Convert.ToString(cell.Size, CultureInfo.InvariantCulture) + "pt");
            if (cell.FontName != null) css.Add("font-family:" + cell.FontName);
            string color = SpreadsheetML.ColorText(cell.FontColorIndex, cell.FontColor);
            if (color != null) css.Add("color:" + color);
            string background = SpreadsheetML.ColorText(cell.InteriorColorIndex, cell.InteriorColor);
            if (background != null) css.Add("background:" + background);
            if (cell.HorizontalAlignment != null)
            {
                int align = Convert.ToInt32(cell.HorizontalAlignment);
                if (align == (int)XlHAlign.xlHAlignCenter) css.Add("text-align:center");
                else if (align == (int)XlHAlign.xlHAlignLeft) css.Add("text-align:left");
                else if (align == (int)XlHAlign.xlHAlignRight) css.Add("text-align:right");
            }
            return string.Join(";", css);
        }
    }
}
