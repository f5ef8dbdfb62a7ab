// Stand-in for Excel's object model: reading and writing a workbook in Excel's "XML Spreadsheet
// 2003" format (SpreadsheetML). Charts, pictures and pivot tables, which that format does not
// hold, are written after a sheet's table as elements of the stand-in's own namespace.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    internal static class SpreadsheetML
    {
        internal static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";
        internal static readonly XNamespace X = "urn:schemas-microsoft-com:office:excel";
        internal static readonly XNamespace O = "urn:schemas-microsoft-com:office:office";
        internal static readonly XNamespace Sx = "urn:studio:excel-stand-in";
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>Excel's default palette: colour index 1 to 56 as #RRGGBB.</summary>
        internal static readonly string[] Palette =
        {
            "#000000", "#FFFFFF", "#FF0000", "#00FF00", "#0000FF", "#FFFF00", "#FF00FF", "#00FFFF",
            "#800000", "#008000", "#000080", "#808000", "#800080", "#008080", "#C0C0C0", "#808080",
            "#9999FF", "#993366", "#FFFFCC", "#CCFFFF", "#660066", "#FF8080", "#0066CC", "#CCCCFF",
            "#000080", "#FF00FF", "#FFFF00", "#00FFFF", "#800080", "#800000", "#008080", "#0000FF",
            "#00CCFF", "#CCFFFF", "#CCFFCC", "#FFFF99", "#99CCFF", "#FF99CC", "#CC99FF", "#FFCC99",
            "#3366FF", "#33CCCC", "#99CC00", "#FFCC00", "#FF9900", "#FF6600", "#666699", "#969696",
            "#003366", "#339966", "#003300", "#333300", "#993300", "#993366", "#333399", "#333333"
        };

        internal static string ColorText(object colorIndex, object color)
        {
            if (colorIndex != null)
            {
                int index = Convert.ToInt32(colorIndex);
                return index >= 1 && index <= 56 ? Palette[index - 1] : null;
            }
            if (color == null) return null;
            int bgr = Convert.ToInt32(color);
            return string.Format("#{0:X2}{1:X2}{2:X2}", bgr & 0xFF, (bgr >> 8) & 0xFF, (bgr >> 16) & 0xFF);
        }

        private static void ReadColor(string text, out object colorIndex, out object color)
        {
            colorIndex = color = null;
            if (text == null) return;
            int index = Array.IndexOf(Palette, text.ToUpperInvariant());
            if (index >= 0) { colorIndex = index + 1; return; }
            int rgb = int.Parse(text.TrimStart('#'), NumberStyles.HexNumber);
            color = ((rgb >> 16) & 0xFF) | (rgb & 0xFF00) | ((rgb & 0xFF) << 16);
        }

        /// <summary>
        /// Only four horizontal alignments are mapped. Lookup gives null for any other, such as
        /// justify or fill, and no Horizontal attribute is then written, whereas Excel writes those
        /// values too.
        /// </summary>
        private static readonly Dictionary<int, string> HAligns = new Dictionary<int, string>
        {
            { (int)XlHAlign.xlHAlignGeneral, "General" }, { (int)XlHAlign.xlHAlignLeft, "Left" },
            { (int)XlHAlign.xlHAlignCenter, "Center" }, { (int)XlHAlign.xlHAlignRight, "Right" }
        };
        /// <summary>
        /// Only centring is mapped, so top, bottom and other vertical alignments are dropped on
        /// save and read back as null. Excel writes them, including Bottom in its own default
        /// style.
        /// </summary>
        private static readonly Dictionary<int, string> VAligns = new Dictionary<int, string>
        {
            { (int)XlVAlign.xlVAlignCenter, "Center" }
        };
        /// <summary>
        /// Only continuous and no line are mapped. Dashed, dotted or double borders lose their
        /// LineStyle on save, whereas Excel keeps it.
        /// </summary>
        private static readonly Dictionary<int, string> LineStyles = new Dictionary<int, string>
        {
            { (int)XlLineStyle.xlContinuous, "Continuous" }, { (int)XlLineStyle.xlLineStyleNone, "None" }
        };
        /// <summary>
        /// Only the thin weight is mapped. Excel writes medium and thick borders as weights 2 and
        /// 3, which this stub drops.
        /// </summary>
        private static readonly Dictionary<int, string> Weights = new Dictionary<int, string>
        {
            { (int)XlBorderWeight.xlThin, "1" }
        };
        private static readonly string[] Positions = { "Left", "Top", "Right", "Bottom" };
        /// <summary>
        /// Only the equal operator gets a Qualifier. For greater, less, between and the other
        /// operators this stub writes none, while Excel writes a qualifier for each.
        /// </summary>
        private static readonly Dictionary<XlFormatConditionOperator, string> Qualifiers = new Dictionary<XlFormatConditionOperator, string>
        {
            { XlFormatConditionOperator.xlEqual, "Equal" }
        };

        private static string Lookup(Dictionary<int, string> names, object value)
        {
            string name;
            return value != null && names.TryGetValue(Convert.ToInt32(value), out name) ? name : null;
        }

        private static object Reverse(Dictionary<int, string> names, string name)
        {
            if (name == null) return null;
            foreach (KeyValuePair<int, string> pair in names) if (pair.Value == name) return pair.Key;
            return null;
        }

        private static XAttribute Attr(XName name, object value)
        {
            return value == null ? null : new XAttribute(name, Convert.ToString(value, Invariant));
        }

        /// <summary>The Style element for a cell's formatting (without its ID), or null for none.</summary>
        private static XElement StyleOf(Cell cell)
        {
            if (!cell.HasFormat) return null;
            XElement style = new XElement(Ss + "Style");
            if (cell.HorizontalAlignment != null || cell.VerticalAlignment != null)
                style.Add(new XElement(Ss + "Alignment", Attr(Ss + "Horizontal", Lookup(HAligns, cell.HorizontalAlignment)),
                    Attr(Ss + "Vertical", Lookup(VAligns, cell.VerticalAlignment))));
            // A border keeps only its palette index, since ColorText gets null for the RGB colour.
            // A border colour set by RGB is therefore not written, whereas Excel saves it.
            if (cell.Borders.Any(b => b != null))
                style.Add(new XElement(Ss + "Borders", Enumerable.Range(0, 4).Where(i => cell.Borders[i] != null).Select(i =>
                    new XElement(Ss + "Border", new XAttribute(Ss + "Position", Positions[i]),
                        Attr(Ss + "LineStyle", Lookup(LineStyles, cell.Borders[i].LineStyle)),
                        Attr(Ss + "Weight", Lookup(Weights, cell.Borders[i].Weight)),
                        Attr(Ss + "Color", ColorText(cell.Borders[i].ColorIndex, null))))));
            if (cell.Bold != null || cell.Size != null || cell.FontName != null || cell.FontColorIndex != null || cell.FontColor != null)
                style.Add(new XElement(Ss + "Font", Attr(Ss + "FontName", cell.FontName), Attr(Ss + "Size", cell.Size),
                    Attr(Ss + "Color", ColorText(cell.FontColorIndex, cell.FontColor)),
                    cell.Bold == null ? null : new XAttribute(Ss + "Bold", (bool)cell.Bold ? "1" : "0")));
            string interior = ColorText(cell.InteriorColorIndex, cell.InteriorColor);
            if (interior != null)
                style.Add(new XElement(Ss + "Interior", new XAttribute(Ss + "Color", interior), new XAttribute(Ss + "Pattern", "Solid")));
            if (cell.NumberFormat != null)
                style.Add(new XElement(Ss + "NumberFormat", new XAttribute(Ss + "Format", cell.NumberFormat)));
            return style;
        }

        private static void ReadStyle(XElement style, Cell cell)
        {
            XElement alignment = style.Element(Ss + "Alignment");
            if (alignment != null)
            {
                cell.HorizontalAlignment = Reverse(HAligns, (string)alignment.Attribute(Ss + "Horizontal"));
                cell.VerticalAlignment = Reverse(VAligns, (string)alignment.Attribute(Ss + "Vertical"));
            }
            foreach (XElement border in style.Elements(Ss + "Borders").Elements(Ss + "Border"))
            {
                object colorIndex, color;
                ReadColor((string)border.Attribute(Ss + "Color"), out colorIndex, out color);
                cell.Borders[Array.IndexOf(Positions, (string)border.Attribute(Ss + "Position"))] = new BorderLine
                {
                    LineStyle = Reverse(LineStyles, (string)border.Attribute(Ss + "LineStyle")),
                    Weight = Reverse(Weights, (string)border.Attribute(Ss + "Weight")),
                    ColorIndex = colorIndex
                };
            }
            XElement font = style.Element(Ss + "Font");
            if (font != null)
            {
                cell.FontName = (string)font.Attribute(Ss + "FontName");
                cell.Size = (double?)font.Attribute(Ss + "Size");
                if (font.Attribute(Ss + "Bold") != null) cell.Bold = (string)font.Attribute(Ss + "Bold") == "1";
                ReadColor((string)font.Attribute(Ss + "Color"), out cell.FontColorIndex, out cell.FontColor);
            }
            XElement interior = style.Element(Ss + "Interior");
            if (interior != null) ReadColor((string)interior.Attribute(Ss + "Color"), out cell.InteriorColorIndex, out cell.InteriorColor);
            XElement number = style.Element(Ss + "NumberFormat");
            if (number != null) cell.NumberFormat = (string)number.Attribute(Ss + "Format");
        }

        private static XElement DataOf(object value)
        {
            string type, text;
            if (value is string) { type = "String"; text = (string)value; }
            else if (value is bool) { type = "Boolean"; text = (bool)value ? "1" : "0"; }
            else if (value is DateTime) { type = "DateTime"; text = ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", Invariant); }
            else if (value is double) { type = "Number"; text = ((double)value).ToString("R", Invariant); }
            else if (value is float) { type = "Number"; text = ((float)value).ToString("R", Invariant); }
            else if (value is IConvertible && ((IConvertible)value).GetTypeCode() >= TypeCode.SByte && ((IConvertible)value).GetTypeCode() <= TypeCode.Decimal)
            { type = "Number"; text = Convert.ToString(value, Invariant); }
            else { type = "String"; text = Convert.ToString(value, Invariant); }
            return new XElement(Ss + "Data", new XAttribute(Ss + "Type", type), text);
        }

        private static object ReadData(XElement data)
        {
            string text = data.Value;
            switch ((string)data.Attribute(Ss + "Type"))
            {
                case "Number": return double.Parse(text, Invariant);
                case "Boolean": return text == "1";
                case "DateTime": return DateTime.Parse(text, Invariant);
                default: return text;
            }
        }

        internal static void Write(Workbook workbook, string path)
        {
            Dictionary<string, string> styleIds = new Dictionary<string, string>();
            XElement root = new XElement(Ss + "Workbook",
                new XAttribute(XNamespace.Xmlns + "o", O), new XAttribute(XNamespace.Xmlns + "x", X),
                new XAttribute(XNamespace.Xmlns + "ss", Ss), new XAttribute(XNamespace.Xmlns + "sx", Sx), new XAttribute("xmlns", Ss));
            XElement stylesElement = new XElement(Ss + "Styles", new XElement(Ss + "Style", new XAttribute(Ss + "ID", "Default"), new XAttribute(Ss + "Name", "Normal")));
            root.Add(stylesElement);
            foreach (Worksheet sheet in workbook.WorksheetList)
                root.Add(WriteSheet(sheet, style =>
                {
                    string key = style.ToString(SaveOptions.DisableFormatting), id;
                    if (!styleIds.TryGetValue(key, out id))
                    {
                        styleIds[key] = id = "s" + (21 + styleIds.Count);
                        style.Add(new XAttribute(Ss + "ID", id));
                        stylesElement.Add(style);
                    }
                    return id;
                }));
            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), root);
            // Missing folders on the path are created here, whereas Excel's SaveAs fails when the
            // folder does not exist.
            string folder = System.IO.Path.GetDirectoryName(path);
            if (folder.Length > 0) System.IO.Directory.CreateDirectory(folder);
            document.Save(path);
        }

        private static XElement WriteSheet(Worksheet sheet, Func<XElement, string> styleId)
        {
            XElement element = new XElement(Ss + "Worksheet", new XAttribute(Ss + "Name", sheet.Name));
            if (sheet.AutoFilterArea.Top > 0)
                element.Add(new XElement(Ss + "Names", new XElement(Ss + "NamedRange", new XAttribute(Ss + "Name", "_FilterDatabase"),
                    new XAttribute(Ss + "RefersTo", "=" + sheet.Name + "!" + sheet.AutoFilterArea.ToR1C1()), new XAttribute(Ss + "Hidden", "1"))));
            XElement table = new XElement(Ss + "Table");
            element.Add(table);
            foreach (int column in sheet.ColumnWidths.Keys.OrderBy(c => c))
                table.Add(new XElement(Ss + "Column", new XAttribute(Ss + "Index", column),
                    new XAttribute(Ss + "Width", Worksheet.WidthInPoints(sheet.ColumnWidths[column]).ToString(Invariant))));
            ILookup<int, KeyValuePair<long, Cell>> cellsByRow = sheet.CellMap.ToLookup(c => Worksheet.RowOf(c.Key));
            IEnumerable<int> rows = cellsByRow.Select(g => g.Key).Concat(sheet.RowHeights.Keys)
                .Concat(sheet.RowFormats.Keys).Distinct().OrderBy(r => r);
            foreach (int row in rows)
            {
                XElement rowElement = new XElement(Ss + "Row", new XAttribute(Ss + "Index", row));
                if (sheet.RowHeights.ContainsKey(row))
                    rowElement.Add(new XAttribute(Ss + "Height", sheet.RowHeights[row].ToString(Invariant)));
                Cell rowFormat;
                XElement rowStyle = sheet.RowFormats.TryGetValue(row, out rowFormat) ? StyleOf(rowFormat) : null;
                if (rowStyle != null) rowElement.Add(new XAttribute(Ss + "StyleID", styleId(rowStyle)));
                foreach (KeyValuePair<long, Cell> pair in cellsByRow[row].OrderBy(c => c.Key))
                {
                    int column = Worksheet.ColumnOf(pair.Key);
                    Cell cell = pair.Value;
                    // A cell covered by a merged area, other than its top-left one, is not written.
                    if (sheet.Merges.Any(m => m.Contains(row, column) && !(m.Top == row && m.Left == column))) continue;
                    XElement style = StyleOf(cell);
                    if (cell.Value == null && style == null && cell.Comment == null && !sheet.Merges.Any(m => m.Top == row && m.Left == column)) continue;
                    XElement cellElement = new XElement(Ss + "Cell", new XAttribute(Ss + "Index", column));
                    if (style != null) cellElement.Add(new XAttribute(Ss + "StyleID", styleId(style)));
                    foreach (Area merge in sheet.Merges.Where(m => m.Top == row && m.Left == column))
                    {
                        if (merge.Columns > 1) cellElement.Add(new XAttribute(Ss + "MergeAcross", merge.Columns - 1));
                        if (merge.Rows > 1) cellElement.Add(new XAttribute(Ss + "MergeDown", merge.Rows - 1));
                    }
                    if (cell.Value != null) cellElement.Add(DataOf(cell.Value));
                    if (cell.Comment != null)
                        cellElement.Add(new XElement(Ss + "Comment", cell.Comment.Visible ? new XAttribute(Ss + "ShowAlways", "1") : null,
                            cell.Comment.Shape.Width > 0 ? new XAttribute(Sx + "Width", cell.Comment.Shape.Width.ToString(Invariant)) : null,
                            cell.Comment.Shape.Height > 0 ? new XAttribute(Sx + "Height", cell.Comment.Shape.Height.ToString(Invariant)) : null,
                            new XElement(Ss + "Data", cell.Comment.Text(null, null, null))));
                    rowElement.Add(cellElement);
                }
                table.Add(rowElement);
            }
            foreach (ChartObject chartObject in sheet.ChartObjectList)
            {
                Chart chart = chartObject.Chart;
                element.Add(new XElement(Sx + "Chart", new XAttribute(Sx + "Type", chart.ChartType),
                    chart.HasTitle ? Attr(Sx + "Title", chart.ChartTitle.Text) : null, Attr(Sx + "Legend", chart.HasLegend),
                    Attr(Sx + "Left", chartObject.Left), Attr(Sx + "Top", chartObject.Top),
                    Attr(Sx + "Width", chartObject.Width), Attr(Sx + "Height", chartObject.Height),
                    chart.SeriesList.Select(s => new XElement(Sx + "Series", Attr(Sx + "Name", s.Name),
                        Attr(Sx + "Values", s.Values is Range ? ((Range)s.Values).Address : null),
                        Attr(Sx + "Categories", s.XValues is Range ? ((Range)s.XValues).Address : null),
                        s.DataLabels.Count == 0 ? null : new XElement(Sx + "DataLabels", s.DataLabels.Select(l => Attr(Sx + l.Key, l.Value)))))));
            }
            foreach (Picture picture in sheet.PictureList)
                element.Add(new XElement(Sx + "Picture", new XAttribute(Sx + "File", picture.FileName),
                    Attr(Sx + "Left", picture.Shape.Left), Attr(Sx + "Top", picture.Shape.Top),
                    Attr(Sx + "Width", picture.Shape.Width), Attr(Sx + "Height", picture.Shape.Height)));
            foreach (PivotTable pivot in sheet.PivotTableList)
                element.Add(new XElement(Sx + "PivotTable", new XAttribute(Sx + "Name", pivot.Name),
                    new XAttribute(Sx + "Destination", "R" + pivot.Top + "C" + pivot.Left), new XAttribute(Sx + "Source", pivot.Cache.Source),
                    pivot.Fields.Select(f => new XElement(Sx + "Field", new XAttribute(Sx + "Name", f.Name),
                        new XAttribute(Sx + "Orientation", f.Orientation),
                        new XAttribute(Sx + "Subtotals", string.Join(",", Enumerable.Range(1, 12).Where(i => f.Subtotals[i]))),
                        Attr(Sx + "SubtotalName", f.SubtotalName)))));

            XElement options = new XElement(X + "WorksheetOptions");
            if (sheet.FreezePanes) options.Add(new XElement(X + "FreezePanes"), new XElement(X + "FrozenNoSplit"));
            if (sheet.SplitRow > 0) options.Add(new XElement(X + "SplitHorizontal", sheet.SplitRow), new XElement(X + "TopRowBottomPane", sheet.SplitRow));
            if (sheet.SplitColumn > 0) options.Add(new XElement(X + "SplitVertical", sheet.SplitColumn), new XElement(X + "LeftColumnRightPane", sheet.SplitColumn));
            element.Add(options);
            if (sheet.AutoFilterArea.Top > 0)
                element.Add(new XElement(X + "AutoFilter", new XAttribute(X + "Range", sheet.AutoFilterArea.ToR1C1())));
            foreach (FormatCondition condition in sheet.Conditions)
            {
                string qualifier;
                XElement conditionElement = new XElement(X + "Condition");
                if (condition.Type == XlFormatConditionType.xlCellValue && Qualifiers.TryGetValue(condition.Operator, out qualifier))
                    conditionElement.Add(new XElement(X + "Qualifier", qualifier));
                conditionElement.Add(new XElement(X + "Value1", condition.Formula1));
                if (!string.IsNullOrEmpty(condition.Formula2)) conditionElement.Add(new XElement(X + "Value2", condition.Formula2));
                List<string> css = new List<string>();
                string fontColor = ColorText(condition.Format.FontColorIndex, condition.Format.FontColor);
                if (fontColor != null) css.Add("color:" + fontColor);
                if (condition.Format.Bold != null) css.Add("font-weight:" + ((bool)condition.Format.Bold ? "700" : "400"));
                if (condition.Format.Size != null) css.Add("font-size:" + Convert.ToString(condition.Format.Size, Invariant) + "pt");
                if (condition.Format.FontName != null) css.Add("font-family:" + condition.Format.FontName);
                string background = ColorText(condition.Format.InteriorColorIndex, condition.Format.InteriorColor);
                if (background != null) css.Add("background:" + background);
                conditionElement.Add(new XElement(X + "Format", new XAttribute("Style", string.Join(";", css))));
                element.Add(new XElement(X + "ConditionalFormatting",
                    new XElement(X + "Range", string.Join(",", condition.Range.Areas.Select(a => a.ToR1C1()))), conditionElement));
            }
            if (sheet.PageBreaks.Count > 0)
                // Row holds the 0-based index of the row above which the page breaks.
                element.Add(new XElement(X + "PageBreaks", new XElement(X + "RowBreaks",
                    sheet.PageBreaks.OrderBy(r => r).Select(r => new XElement(X + "RowBreak", new XElement(X + "Row", r - 1))))));
            return element;
        }

        /// <summary>Reads the sheets, their cells with values and formatting, merges, sizes, panes, page breaks and filter.</summary>
        internal static void Read(Workbook workbook, string path)
        {
            XElement root = XDocument.Load(path).Root;
            Dictionary<string, XElement> styles = root.Elements(Ss + "Styles").Elements(Ss + "Style")
                .ToDictionary(s => (string)s.Attribute(Ss + "ID"));
            foreach (XElement element in root.Elements(Ss + "Worksheet"))
            {
                Worksheet sheet = new Worksheet(workbook, (string)element.Attribute(Ss + "Name"));
                workbook.Sheets.Add(sheet);
                XElement table = element.Element(Ss + "Table") ?? new XElement(Ss + "Table");
                int column = 0;
                // The ss:Span attribute is not read, though Excel uses it to cover several
                // neighbouring columns or rows with one element. Only the first column of such a
                // span gets its width, and the next element without an Index counts on from that
                // column rather than from the span's end.
                foreach (XElement col in table.Elements(Ss + "Column"))
                {
                    column = (int?)col.Attribute(Ss + "Index") ?? column + 1;
                    double? width = (double?)col.Attribute(Ss + "Width");
                    // Back from points to characters: 7 pixels a character and 5 of padding.
                    if (width != null) sheet.ColumnWidths[column] = Math.Round((width.Value / 0.75 - 5) / 7, 2);
                }
                int row = 0;
                foreach (XElement rowElement in table.Elements(Ss + "Row"))
                {
                    row = (int?)rowElement.Attribute(Ss + "Index") ?? row + 1;
                    if (rowElement.Attribute(Ss + "Height") != null) sheet.RowHeights[row] = (double)rowElement.Attribute(Ss + "Height");
                    XElement rowStyle;
                    string rowStyleId = (string)rowElement.Attribute(Ss + "StyleID");
                    if (rowStyleId != null && styles.TryGetValue(rowStyleId, out rowStyle))
                    {
                        Cell rowFormat = new Cell();
                        ReadStyle(rowStyle, rowFormat);
                        sheet.RowFormats[row] = rowFormat;
                    }
                    column = 0;
                    foreach (XElement cellElement in rowElement.Elements(Ss + "Cell"))
                    {
                        column = (int?)cellElement.Attribute(Ss + "Index") ?? column + 1;
                        Cell cell = sheet.GetCell(row, column, true);
                        XElement style;
                        string id = (string)cellElement.Attribute(Ss + "StyleID");
                        if (id != null && styles.TryGetValue(id, out style)) ReadStyle(style, cell);
                        XElement data = cellElement.Element(Ss + "Data");
                        if (data != null) cell.Value = ReadData(data);
                        XElement comment = cellElement.Element(Ss + "Comment");
                        if (comment != null)
                        {
                            cell.Comment = new Comment { Visible = (string)comment.Attribute(Ss + "ShowAlways") == "1" };
                            cell.Comment.Text(comment.Element(Ss + "Data") == null ? "" : comment.Element(Ss + "Data").Value, null, null);
                            cell.Comment.Shape.Width = (float?)comment.Attribute(Sx + "Width") ?? 0;
                            cell.Comment.Shape.Height = (float?)comment.Attribute(Sx + "Height") ?? 0;
                        }
                        int across = (int?)cellElement.Attribute(Ss + "MergeAcross") ?? 0, down = (int?)cellElement.Attribute(Ss + "MergeDown") ?? 0;
                        if (across > 0 || down > 0) sheet.Merges.Add(new Area(row, column, row + down, column + across));
                        column += across;
                    }
                }
                XElement options = element.Element(X + "WorksheetOptions");
                if (options != null)
                {
                    sheet.FreezePanes = options.Element(X + "FreezePanes") != null;
                    sheet.SplitRow = (int?)options.Element(X + "SplitHorizontal") ?? 0;
                    sheet.SplitColumn = (int?)options.Element(X + "SplitVertical") ?? 0;
                }
                // Neither the x:ConditionalFormatting elements nor the charts, pictures and pivot
                // tables that Write adds are read back, so a workbook saved and reopened here
                // lacks them. Excel does load conditional formats from this format.
                XElement filter = element.Element(X + "AutoFilter");
                if (filter != null) sheet.AutoFilterArea = Area.ParseR1C1((string)filter.Attribute(X + "Range"));
                foreach (XElement breakRow in element.Elements(X + "PageBreaks").Elements(X + "RowBreaks").Elements(X + "RowBreak"))
                    sheet.PageBreaks.Add((int)breakRow.Element(X + "Row") + 1);
            }
            workbook.SheetNumber = workbook.Sheets.Count;
        }
    }
}
