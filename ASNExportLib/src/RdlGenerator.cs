using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace ASNExportLib
{
    /// <summary>What the hidden viewer window does once the report has rendered.</summary>
    public enum RequestedAction
    {
        None,
        Export,
        Print,
        PrintPreview
    }

    public enum RenderState
    {
        NotStarted,
        Completed
    }

    /// <summary>
    /// Writes the report definition (RDL) for the viewer: a data set "MyData" with one field per
    /// name in AllFields, and a table with a header cell and a detail cell per name in SelectedFields.
    /// </summary>
    public class RdlGenerator
    {
        private const string RdlNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";

        public List<string> AllFields;
        public List<string> SelectedFields;

        public void WriteXml(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("Report", RdlNamespace);

                w.WriteStartElement("DataSources");
                w.WriteStartElement("DataSource");
                w.WriteAttributeString("Name", "DummyDataSource");
                w.WriteStartElement("ConnectionProperties");
                w.WriteElementString("DataProvider", "SQL");
                w.WriteElementString("ConnectString", string.Empty);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();

                w.WriteStartElement("DataSets");
                w.WriteStartElement("DataSet");
                w.WriteAttributeString("Name", "MyData");
                w.WriteStartElement("Fields");
                foreach (string field in AllFields)
                {
                    w.WriteStartElement("Field");
                    w.WriteAttributeString("Name", field);
                    w.WriteElementString("DataField", field);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteStartElement("Query");
                w.WriteElementString("DataSourceName", "DummyDataSource");
                w.WriteElementString("CommandText", string.Empty);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();

                w.WriteStartElement("Body");
                w.WriteStartElement("ReportItems");
                w.WriteStartElement("Table");
                w.WriteAttributeString("Name", "Table1");
                w.WriteElementString("DataSetName", "MyData");
                WriteRow(w, "Header", "header_", false);
                WriteRow(w, "Details", string.Empty, true);
                w.WriteStartElement("TableColumns");
                foreach (string field in SelectedFields)
                {
                    w.WriteStartElement("TableColumn");
                    w.WriteElementString("Width", "1in");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteElementString("Height", "2in");
                w.WriteEndElement();

                w.WriteElementString("Width", "8.5in");
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        // One table row: the header shows each field's name, the detail row its value.
        private void WriteRow(XmlWriter w, string section, string namePrefix, bool showValues)
        {
            w.WriteStartElement(section);
            w.WriteStartElement("TableRows");
            w.WriteStartElement("TableRow");
            w.WriteStartElement("TableCells");
            foreach (string field in SelectedFields)
            {
                w.WriteStartElement("TableCell");
                w.WriteStartElement("ReportItems");
                w.WriteStartElement("Textbox");
                w.WriteAttributeString("Name", namePrefix + field);
                w.WriteElementString("Value", showValues ? "=Fields!" + field + ".Value" : field);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteElementString("Height", "0.25in");
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
