/*
 * Writes a DataTable to a file in a format the report engine can render, by building a report
 * definition at run time that matches the table's columns. GetExcelOrPDFFromDatatable asks
 * GenerateXMLString for the definition text, and EncodeString turns it into a UTF-8 stream. It
 * then binds the table's DefaultView to a report data source, loads the definition into a local
 * report, renders it and writes the bytes to disk. The viewer, data source and binding source are
 * static fields shared by every call, so two calls at the same time would overwrite each other's
 * bindings and loaded definition.
 */
using Microsoft.Reporting.WinForms;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace CommonLib
{
    public class ExcelUtil
    {

        /// <summary>
        /// A viewer that is created once and never shown. Only its LocalReport is used, as the
        /// rendering engine.
        /// </summary>
        static ReportViewer ReportViewerControl = new ReportViewer();
        /// <summary>
        /// The name given here must equal the DataSet Name that GenerateXMLString writes, which is
        /// dsReporte. The rendered table finds its rows through that name.
        /// </summary>
        static ReportDataSource ReportDataSourceObject = new ReportDataSource("dsReporte");
        /// <summary>
        /// Wraps the table's DefaultView so it can be handed to the report data source as its
        /// Value. Any sort or row filter set on that view shapes the rows the report renders.
        /// </summary>
        static BindingSource BindingSourceObject = new BindingSource();

        /// <summary>
        /// The fileType string goes unchanged to LocalReport.Render as the render format name, for
        /// example "Excel" or "PDF". The output file at filePath is created, or replaced if it
        /// exists.
        /// </summary>
        public static void GetExcelOrPDFFromDatatable(ref DataTable pTestTable, string filePath, string fileType)
        {
            MemoryStream MemoryStreamObject = EncodeString(ref pTestTable);
            // The data is bound after the definition stream is built, but both use the same table.
            // The field list in the definition therefore lines up with the view's columns by
            // position.
            BindingSourceObject.DataSource = pTestTable.DefaultView;
            ReportDataSourceObject.Value = BindingSourceObject;
            // Clearing first keeps only one data source on the shared report across repeated
            // calls. The same static object would otherwise be added again each time.
            ReportViewerControl.LocalReport.DataSources.Clear();
            ReportViewerControl.LocalReport.DataSources.Add(ReportDataSourceObject);
            ReportViewerControl.LocalReport.LoadReportDefinition(MemoryStreamObject);
            Microsoft.Reporting.WinForms.Warning[] warnings;
            string[] streamids;
            string mimeType;
            string encoding;
            string extension;
            // Render returns the whole document as one byte array, and the out values are not used
            // afterwards. Any exception from loading the definition or rendering comes out of this
            // call before a file is opened, so no file is written in that case.
            byte[] excel = ReportViewerControl.LocalReport.Render(
                fileType, "", out mimeType, out encoding,
                out extension, out streamids, out warnings);
            // FileMode.Create truncates an existing file, so a shorter result never leaves old
            // bytes at the end.
            using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
            {
                fs.Write(excel, 0, excel.Length);
                fs.Close();
            }
        }

        /// <summary>
        /// Encodes the definition as UTF-8, which matches the encoding declared in its XML prolog.
        /// The new MemoryStream starts at position 0, so LoadReportDefinition reads it from the
        /// beginning.
        /// </summary>
        private static MemoryStream EncodeString(ref DataTable pTestTable)
        {
            string xmlStr = GenerateXMLString(ref pTestTable);
            byte[] buffer = Encoding.UTF8.GetBytes(xmlStr);
            return new MemoryStream(buffer);
        }

        /// <summary>
        /// Builds the report definition text. It has one dataset with a field per column, and one
        /// table whose header row shows the column names and whose detail row shows one value per
        /// column. The three column loops run over the same Columns collection in the same order.
        /// That is what keeps the fields, the cells in each row and the TableColumn entries equal
        /// in number and matched up.
        /// </summary>
        private static string GenerateXMLString(ref DataTable pTestTable)
        {

            string strXml = "";
            strXml += "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
            strXml += "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition\" xmlns:rd=\"http://schemas.microsoft.com/SQLServer/reporting/reportdesigner\">\n";
            strXml += "  <DataSources>\n";
            // The data source has an empty connection string and the query an empty CommandText.
            // The rows come from the ReportDataSource bound in GetExcelOrPDFFromDatatable, not
            // from a query.
            strXml += "    <DataSource Name=\"ConexionLocal\">\n";
            strXml += "      <rd:DataSourceID>dsid</rd:DataSourceID>\n";
            strXml += "      <ConnectionProperties>\n";
            strXml += "        <DataProvider>SQL</DataProvider>\n";
            strXml += "        <ConnectString></ConnectString>\n";
            strXml += "      </ConnectionProperties>\n";
            strXml += "    </DataSource>\n";
            strXml += "  </DataSources>\n";
            strXml += "  <DataSets>\n";
            strXml += "    <DataSet Name=\"dsReporte\">\n";

            strXml += "      <Fields>\n";

            // Column names go into the XML escaped, as each field's DataField and the header text.
            // Field and textbox names, also used in the =Fields!Name.Value expressions, come from the
            // column position.
            foreach (DataColumn currCol in pTestTable.Columns)
            {
                // The fragments are put together in an eight-slot array, with the text so far in
                // slot 0, and joined by one Concat call per column. For an int column "A&B" at
                // ordinal 1, this gives Field Name "Col1", DataField "A&amp;B" and TypeName
                // "System.Int32".
                string[] fieldArray = new string[8];
                fieldArray[0] = strXml;
                fieldArray[1] = "        <Field Name=\"";
                fieldArray[2] = "Col" + currCol.Ordinal;
                fieldArray[3] = "\">\n" +
                                "          <DataField>";
                fieldArray[4] = System.Security.SecurityElement.Escape(currCol.ColumnName);
                fieldArray[5] = "</DataField>\n" +
                                "          <rd:TypeName>";
                fieldArray[6] = currCol.DataType.ToString();
                fieldArray[7] = "</rd:TypeName>\n" +
                                "        </Field>\n";
                strXml = string.Concat(fieldArray);
            }

            strXml += "      </Fields>\n";

            strXml += "      <Query>\n";
            strXml += "        <DataSourceName>ConexionLocal</DataSourceName>\n";
            strXml += "        <CommandText></CommandText>\n";
            strXml += "        <rd:UseGenericDesigner>true</rd:UseGenericDesigner>\n";
            strXml += "      </Query>\n";
            strXml += "      <rd:DataSetInfo>\n";
            strXml += "        <rd:DataSetName>dsReporte</rd:DataSetName>\n";
            strXml += "      </rd:DataSetInfo>\n";
            strXml += "    </DataSet>\n";
            strXml += "  </DataSets>\n";
            strXml += "  <Width>8.25in</Width>\n";
            strXml += "  <InteractiveHeight>11in</InteractiveHeight>\n";
            strXml += "  <rd:DrawGrid>true</rd:DrawGrid>\n";
            strXml += "  <InteractiveWidth>8.5in</InteractiveWidth>\n";
            strXml += "  <rd:SnapToGrid>false</rd:SnapToGrid>\n";
            strXml += "  <RightMargin>0.125in</RightMargin>\n";
            strXml += "  <LeftMargin>0.125in</LeftMargin>\n";
            strXml += "  <BottomMargin>0in</BottomMargin>\n";
            strXml += "  <rd:ReportID>c574eb02-0ff6-4305-bfa1-5bfbffb4f42c</rd:ReportID>\n";
            strXml += "  <Body>\n";
            strXml += "    <ReportItems>\n";
            strXml += "      <Table Name=\"Detalle\">\n";
            strXml += "        <DataSetName>dsReporte</DataSetName>\n";
            strXml += "        <Top>0in</Top>\n";
            strXml += "        <Width>12in</Width>\n";
            strXml += "        <Details>\n";
            strXml += "          <TableRows>\n";
            strXml += "            <TableRow>\n";
            strXml += "              <TableCells>\n";

            // Adds one detail cell per column, and each cell's value is the expression
            // =Fields!ColN.Value. Using the ordinal-based name instead of the column name keeps
            // the expression valid even when a column name has spaces or symbols.
            foreach (DataColumn currCol in pTestTable.Columns)
            {
                
                // Detail textboxes are named ColN, while header textboxes get a header_ prefix.
                // That keeps textbox names distinct across the two rows of the same table.
                string[] fieldArray = new string[8];
                fieldArray[0] = strXml;
                fieldArray[1] = "                <TableCell>\n" +
                                "                  <ReportItems>\n" +
                                "                    <Textbox Name=\"";
                fieldArray[2] = "Col" + currCol.Ordinal;
                fieldArray[3] = "\">" +
                                "                      <rd:DefaultName>";
                fieldArray[4] = "Col" + currCol.Ordinal;
                fieldArray[5] = "</rd:DefaultName>\n" +
                                "                      <Style>\n" +
                                "                        <BorderStyle><Default>Solid</Default></BorderStyle>\n" +
                                "                        <BorderWidth><Default>0.5pt</Default></BorderWidth>\n" +
                                "                        <TextAlign>Left</TextAlign>\n" +
                                "                        <PaddingLeft>1pt</PaddingLeft>\n" +
                                "                        <PaddingRight>1pt</PaddingRight>\n" +
                                "                        <PaddingTop>1pt</PaddingTop>\n" +
                                "                        <PaddingBottom>1pt</PaddingBottom>\n" +
                                "                      </Style>\n" +
                                "                      <CanGrow>false</CanGrow>\n" +
                                "                      <Value>=Fields!";
                fieldArray[6] = "Col" + currCol.Ordinal;
                fieldArray[7] = ".Value</Value>\n" +
                                "                    </Textbox>\n" +
                                "                  </ReportItems>\n" +
                                "                </TableCell>\n";
                strXml = string.Concat(fieldArray);
            }

            strXml += "</TableCells>\n";
            strXml += "            <Height>0.1875in</Height>\n";
            strXml += "            </TableRow>\n";
            strXml += "          </TableRows>\n";
            strXml += "        </Details>\n";
            strXml += "        <Header>\n";
            strXml += "          <TableRows>\n";
            strXml += "            <TableRow>\n";
            strXml += "              <TableCells>\n";

            // Adds one header cell per column, white text on a dim gray background. Its value is
            // the escaped column name written as literal text, not as an expression, so the header
            // shows the name as it is.
            foreach (DataColumn currCol in pTestTable.Columns)
            {
                string[] fieldArray = new string[8];
                fieldArray[0] = strXml;
                fieldArray[1] = "                <TableCell>\n" +
                                "                  <ReportItems>\n" +
                                "                    <Textbox Name=\"header_";
                fieldArray[2] = "Col" + currCol.Ordinal;
                fieldArray[3] = "\">\n" +
                                "                      <rd:DefaultName>header_";
                fieldArray[4] = "Col" + currCol.Ordinal;
                fieldArray[5] = "</rd:DefaultName>\n" +
                                "                      <Style>\n" +
                                "                        <Color>White</Color>\n" +
                                "                        <BackgroundColor>DimGray</BackgroundColor>\n" +
                                "                        <BorderStyle><Default>Solid</Default></BorderStyle>\n" +
                                "                        <BorderWidth><Default>0.5pt</Default></BorderWidth>\n" +
                                "                        <TextAlign>Left</TextAlign>\n" +
                                "                        <PaddingLeft>1pt</PaddingLeft>\n" +
                                "                        <PaddingRight>1pt</PaddingRight>\n" +
                                "                        <PaddingTop>1pt</PaddingTop>\n" +
                                "                        <PaddingBottom>1pt</PaddingBottom>\n" +
                                "                      </Style>\n" +
                                "                      <CanGrow>false</CanGrow>\n" +
                                "                      <Value>";
                fieldArray[6] = System.Security.SecurityElement.Escape(currCol.ColumnName);
                fieldArray[7] = "</Value>\n" +
                                "                    </Textbox>\n" +
                                "                  </ReportItems>\n" +
                                "                </TableCell>\n";
                strXml = string.Concat(fieldArray);
            }

            strXml += "</TableCells>\n";
            strXml += "            <Height>0.1875in</Height>\n";
            strXml += "            </TableRow>\n";
            strXml += "          </TableRows>\n";
            strXml += "        </Header>\n";
            strXml += "        <TableColumns>\n";
            // Every column gets a fixed width of 1in, whatever the length of its data or header.
            // Text that does not fit is not given more room, because CanGrow is false on each
            // cell.
            foreach (DataColumn currCol in pTestTable.Columns)
            {
                strXml += "          <TableColumn>\n";
                strXml += "            <Width>1in</Width>\n";
                strXml += "          </TableColumn>\n";
            }

            strXml += "        </TableColumns>\n";
            // The table's own height is one row of 0.1875in. The table still repeats the detail
            // row for every row in the bound view.
            strXml += "        <Height>0.1875in</Height>\n";
            strXml += "      </Table>\n";
            strXml += "    </ReportItems>\n";
            strXml += "    <Height>2in</Height>\n";
            strXml += "  </Body>\n";
            strXml += "  <Language>en-US</Language>\n";
            strXml += "  <TopMargin>0in</TopMargin>\n";
            strXml += "</Report>";


            return strXml;

        }
    }
}
