// Stand-in for LocalReport of the ReportViewer controls (Microsoft.Reporting.WinForms), which are
// served nowhere. It reads the table of the loaded report definition (RDL: header texts and
// =Fields!X.Value cells of the Table of one data set), fills it from the bound data source and
// writes it plainly in the format asked for: PDF (text), Excel (SpreadsheetML .xls), Word (HTML .doc).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public sealed class LocalReport
    {
        private XDocument definition;

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public ReportDataSourceCollection DataSources { get; private set; }

        internal bool HasDefinition { get { return definition != null; } }

        public void LoadReportDefinition(Stream report)
        {
            definition = XDocument.Load(report);
        }

        public RenderingExtension[] ListRenderingExtensions()
        {
            return new[] { new RenderingExtension("Excel"), new RenderingExtension("PDF"), new RenderingExtension("Word") };
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            List<string[]> table = GetTable();
            encoding = null;
            streams = new string[0];
            warnings = new Warning[0];
            switch ((format ?? string.Empty).ToLowerInvariant())
            {
                case "pdf":
                    mimeType = "application/pdf";
                    fileNameExtension = "pdf";
                    return WritePdf(table);
                case "excel":
                    mimeType = "application/vnd.ms-excel";
                    fileNameExtension = "xls";
                    return WriteSpreadsheet(table);
                case "word":
                    mimeType = "application/msword";
                    fileNameExtension = "doc";
                    return WriteHtml(table);
                default:
                    throw new ArgumentException("The rendering extension '" + format + "' is not supported.", "format");
            }
        }

        private static XElement Child(XElement e, string name)
        {
            return e == null ? null : e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
        }

        private static IEnumerable<XElement> Descend(XElement e, string name)
        {
            return e == null ? Enumerable.Empty<XElement>() : e.Descendants().Where(x => x.Name.LocalName == name);
        }

        /// <summary>The report's table: the header row first, then one row per data item.</summary>
        internal List<string[]> GetTable()
        {
            if (definition == null)
                throw new InvalidOperationException("The report definition for report 'Report' has not been specified.");

            XElement root = definition.Root;
            XElement table = Descend(root, "Table").FirstOrDefault();
            if (table == null)
                throw new InvalidOperationException("The report definition holds no Table.");

            string dataSetName = (string)Child(table, "DataSetName");
            XElement dataSet = Descend(root, "DataSet").FirstOrDefault(d => (string)d.Attribute("Name") == dataSetName);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (XElement field in Descend(dataSet, "Field"))
                fields[(string)field.Attribute("Name")] = (string)Child(field, "DataField") ?? (string)field.Attribute("Name");

            List<string> headers = Descend(Child(table, "Header"), "Textbox").Select(t => (string)Child(t, "Value") ?? string.Empty).ToList();
            List<string> cells = Descend(Child(table, "Details"), "Textbox").Select(t => (string)Child(t, "Value") ?? string.Empty).ToList();

            ReportDataSource source = DataSources.FirstOrDefault(s => s.Name == dataSetName);
            if (source == null)
                throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + dataSetName + "'.");

            object list = source.Value;
            if (list is IListSource)
                list = ((IListSource)list).GetList();
            PropertyDescriptorCollection listProps = list is ITypedList ? ((ITypedList)list).GetItemProperties(null) : null;

            List<string[]> rows = new List<string[]>();
            rows.Add(headers.ToArray());
            if (list is IEnumerable)
            {
                foreach (object item in (IEnumerable)list)
                {
                    string[] row = new string[cells.Count];
                    for (int i = 0; i < cells.Count; i++)
                    {
                        Match m = Regex.Match(cells[i], @"^=Fields!(.+)\.Value$");
                        if (!m.Success)
                        {
                            row[i] = cells[i];
                            continue;
                        }
                        string fieldName = m.Groups[1].Value;
                        string dataField = fields.ContainsKey(fieldName) ? fields[fieldName] : fieldName;
                        PropertyDescriptor prop = (listProps != null ? listProps.Find(dataField, true) : null)
                            ?? TypeDescriptor.GetProperties(item).Find(dataField, true);
                        object value = prop == null ? null : prop.GetValue(item);
                        row[i] = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>A PDF of Courier text lines, the columns side by side at equal widths.</summary>
        private static byte[] WritePdf(List<string[]> table)
        {
            const int linesPerPage = 70;
            int columns = Math.Max(1, table.Max(r => r.Length));
            int colChars = Math.Max(4, 112 / columns);
            List<string> pages = new List<string>();
            for (int start = 0; start < table.Count; start += linesPerPage)
            {
                StringBuilder content = new StringBuilder("BT /F1 8 Tf 10 TL 36 756 Td\n");
                foreach (string[] row in table.Skip(start).Take(linesPerPage))
                {
                    StringBuilder line = new StringBuilder();
                    foreach (string cell in row)
                    {
                        string text = cell.Replace('\r', ' ').Replace('\n', ' ');
                        text = text.Length >= colChars ? text.Substring(0, colChars - 1) : text;
                        line.Append(text.PadRight(colChars));
                    }
                    content.Append('(').Append(line.ToString().TrimEnd().Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                }
                content.Append("ET");
                pages.Add(content.ToString());
            }

            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + latin1.GetByteCount(pages[i]) + " >>\nstream\n" + pages[i] + "\nendstream");
            }

            MemoryStream output = new MemoryStream();
            List<long> offsets = new List<long>();
            Action<string> write = s => { byte[] b = latin1.GetBytes(s); output.Write(b, 0, b.Length); };
            write("%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(output.Position);
                write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = output.Position;
            write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                write(offset.ToString("D10") + " 00000 n \n");
            write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return output.ToArray();
        }

        /// <summary>An Excel 2003 XML workbook (SpreadsheetML) with one sheet holding the table.</summary>
        private static byte[] WriteSpreadsheet(List<string[]> table)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            MemoryStream output = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("", "Worksheet", ss);
                w.WriteAttributeString("ss", "Name", ss, "Report");
                w.WriteStartElement("", "Table", ss);
                foreach (string[] row in table)
                {
                    w.WriteStartElement("", "Row", ss);
                    foreach (string cell in row)
                    {
                        w.WriteStartElement("", "Cell", ss);
                        w.WriteStartElement("", "Data", ss);
                        w.WriteAttributeString("ss", "Type", ss, "String");
                        w.WriteString(cell);
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndDocument();
            }
            return output.ToArray();
        }

        /// <summary>An HTML document holding the table, which word processors open as a .doc.</summary>
        private static byte[] WriteHtml(List<string[]> table)
        {
            StringBuilder html = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body><table border=\"1\" cellspacing=\"0\">\n");
            for (int r = 0; r < table.Count; r++)
            {
                string tag = r == 0 ? "th" : "td";
                html.Append("<tr>");
                foreach (string cell in table[r])
                    html.Append('<').Append(tag).Append('>').Append(WebUtility.HtmlEncode(cell)).Append("</").Append(tag).Append('>');
                html.Append("</tr>\n");
            }
            html.Append("</table></body></html>\n");
            return Encoding.UTF8.GetBytes(html.ToString());
        }
    }
}
