/*
 * Exports a DataTable to an Excel or PDF file by building a local report definition in memory that
 * has one table column for each DataColumn. The static ReportViewer, ReportDataSource and
 * BindingSource are shared by every call. GetExcelOrPDFFromDatatable binds the table's DefaultView
 * as the data set "dsReporte", loads the XML that GenerateXMLString writes for the same table,
 * renders it and writes the bytes to disk. The report has a DimGray header row of column names and
 * a detail row of field values. Field and textbox names come from FieldName, which uses column
 * ordinals, so the names line up across the XML sections.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Security;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;


namespace GeneralLib.Export
{
    /*ExcelUtil Class*/
    public class ExcelUtil
    {
        #region Atributos

        /// <summary>
        /// One viewer is reused by every export. Each call clears its data sources and loads a new
        /// definition before rendering, so the previous export's data does not carry over.
        /// </summary>
        private static ReportViewer ReportViewerControl = new ReportViewer();
        /// <summary>
        /// "dsReporte" must match the DataSet Name and DataSetName written by GenerateXMLString, or
        /// the table in the report finds no data.
        /// </summary>
        private static ReportDataSource ReportDataSourceObject = new ReportDataSource("dsReporte");
        /// <summary>
        /// Wraps the table's DefaultView, so the export reads rows through the view and any
        /// RowFilter or Sort set on it applies.
        /// </summary>
        private static BindingSource BindingSourceObject = new BindingSource();

        /// <summary>
        /// Genera un Excel/PDF de un DataTable. 
        /// </summary>
        /// <param name="pTestTable">DataTable</param>
        /// <param name="filePath">Ruta de destino.</param>
        /// <param name="fileType">Tipo de archivo a generar (Excel/PDF)</param>
        public static void GetExcelOrPDFFromDatatable(ref DataTable pTestTable, string filePath, FileType fileType)
        {
            // Holds the UTF-8 report definition that GenerateXMLString builds from this table's
            // columns, so the report fields match the bound data.
            MemoryStream memoryStringReader;
           

            // The view is bound before rendering. The generated definition only names fields, and
            // the rows themselves come from this binding.
            BindingSourceObject.DataSource = pTestTable.DefaultView;
            // Clearing first keeps exactly one entry, because the same ReportDataSource object is
            // added again on every call.
            ReportViewerControl.LocalReport.DataSources.Clear();
            ReportDataSourceObject.Value = BindingSourceObject;
            ReportViewerControl.LocalReport.DataSources.Add(ReportDataSourceObject);

            memoryStringReader = EncodeString(ref pTestTable);
            ReportViewerControl.LocalReport.LoadReportDefinition(memoryStringReader);

            Warning[] warnings;
            string[] streamids;
            string mimeType;
            string encoding;
            string extension;

            // The format string is the enum member name in lower case. For a member named PDF the
            // renderer gets "pdf". The empty device-info string keeps the default render settings.
            // Only the returned bytes are used, and the out values are discarded.
            byte[] byteViewer = ReportViewerControl.LocalReport.Render(fileType.ToString().ToLower(), "", out mimeType, out encoding, out extension, out streamids, out warnings);

            // FileMode.Create replaces an existing file at filePath or creates a new one. The
            // whole rendered buffer is then written in one call.
            FileStream fileStream = new FileStream(filePath, FileMode.Create);
            fileStream.Write(byteViewer, 0, byteViewer.Length);
            fileStream.Close();              

        }

        /// <summary>
        /// Turns the generated XML into a MemoryStream positioned at its start, which
        /// LoadReportDefinition reads from. Encoding.UTF8 matches the utf-8 declaration at the top
        /// of the XML, and GetBytes adds no byte-order mark.
        /// </summary>
        private static MemoryStream EncodeString(ref DataTable pTestTable)
        {
            string strSample = GenerateXMLString(ref pTestTable);

            var encoding = Encoding.UTF8;            
            byte[] buffer = encoding.GetBytes(strSample);
            
            return new MemoryStream(buffer);
        }

        /// <summary>
        /// Genera una plantilla RDLC.
        /// </summary>
        /// <param name="pTestTable">DataTable base.</param>
        /// <returns>Plantilla RDLC.</returns>
        private static string GenerateXMLString(ref DataTable pTestTable)
        {
            // The data source and query are placeholders with an empty connection string and an
            // empty command text. Rows reach the report only through the ReportDataSource bound in
            // GetExcelOrPDFFromDatatable.
            string strSample = "" +
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "\n" +
                "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition\" xmlns:rd=\"http://schemas.microsoft.com/SQLServer/reporting/reportdesigner\">" + "\n" +
                "  <DataSources>" + "\n" +
                "    <DataSource Name=\"ConexionLocal\">" + "\n" +
                "      <rd:DataSourceID>dsid</rd:DataSourceID>" + "\n" +
                "      <ConnectionProperties>" + "\n" +
                "        <DataProvider>SQL</DataProvider>" + "\n" +
                "        <ConnectString></ConnectString>" + "\n" +
                "      </ConnectionProperties>" + "\n" +
                "    </DataSource>" + "\n" +
                "  </DataSources>" + "\n" +
                "  <DataSets>" + "\n" +
                "    <DataSet Name=\"dsReporte\">" + "\n" +
                "      <Fields>" + "\n";
                
           

            // Writes one Field per column in ordinal order. The detail, header and width loops
            // below walk the same collection in the same order.
            foreach (DataColumn dc in pTestTable.Columns)
            {
                // The column name serves as the data field. The field name, also used inside the
                // =Fields!Name.Value expressions, comes from the column position so it is always a
                // valid RDL identifier.
                strSample = strSample + "        <Field Name=\"" + FieldName(dc) + "\">" + "\n";
                // Escape turns characters such as & and < into entities so the XML stays
                // well-formed. For example, "Price & Tax" becomes "Price &amp; Tax".
                strSample = strSample + "          <DataField>" + SecurityElement.Escape(dc.ColumnName) + "</DataField>" + "\n";
                // The full CLR type name is written, for example System.Int32 or System.String.
                strSample = strSample + "          <rd:TypeName>" + dc.DataType.ToString() + "</rd:TypeName>" + "\n";
                strSample = strSample + "        </Field>" + "\n";
            }

            // Closes the data set and sets the page layout. It then opens the single table
            // "Detalle", bound to dsReporte, with one detail row.
            strSample = strSample + "      </Fields>" + "\n" +
                                    "      <Query>" + "\n" +
                                    "        <DataSourceName>ConexionLocal</DataSourceName>" + "\n" +
                                    "        <CommandText></CommandText>" + "\n" +
                                    "        <rd:UseGenericDesigner>true</rd:UseGenericDesigner>" + "\n" +
                                    "      </Query>" + "\n" +
                                    "      <rd:DataSetInfo>" + "\n" +
                                    "        <rd:DataSetName>dsReporte</rd:DataSetName>" + "\n" +
                                    "      </rd:DataSetInfo>" + "\n" +
                                    "    </DataSet>" + "\n" +
                                    "  </DataSets>" + "\n" +
                                    "  <Width>8.25in</Width>" + "\n" +
                                    "  <InteractiveHeight>11in</InteractiveHeight>" + "\n" +
                                    "  <rd:DrawGrid>true</rd:DrawGrid>" + "\n" +
                                    "  <InteractiveWidth>8.5in</InteractiveWidth>" + "\n" +
                                    "  <rd:SnapToGrid>false</rd:SnapToGrid>" + "\n" +
                                    "  <RightMargin>0.125in</RightMargin>" + "\n" +
                                    "  <LeftMargin>0.125in</LeftMargin>" + "\n" +
                                    "  <BottomMargin>0in</BottomMargin>" + "\n" +
                                    "  <rd:ReportID>c574eb02-0ff6-4305-bfa1-5bfbffb4f42c</rd:ReportID>" + "\n" +
                                    "  <Body>" + "\n" +
                                    "    <ReportItems>" + "\n" +
                                    "      <Table Name=\"Detalle\">" + "\n" +
                                    "        <DataSetName>dsReporte</DataSetName>" + "\n" +
                                    "        <Top>0in</Top>" + "\n" +
                                    "        <Width>12in</Width>" + "\n" +
                                    "        <Details>" + "\n" +
                                    "          <TableRows>" + "\n" +
                                    "            <TableRow>" + "\n" +
                                    "              <TableCells>" + "\n";
                //{START-Components: Detail Row}
                foreach (DataColumn dc in pTestTable.Columns)
                {
                    // Each detail cell holds one bordered textbox. That textbox shows the field
                    // value for the current row.
                    strSample = strSample + "                <TableCell>" + "\n";
                    strSample = strSample + "                  <ReportItems>" + "\n";
                    // The detail textbox takes the bare field name. The header textbox below adds
                    // the "header_" prefix, so for the first column the names are "Col0" and
                    // "header_Col0", and they stay unique within the report.
                    strSample = strSample + "                    <Textbox Name=\"" + FieldName(dc) + "\">";
                    strSample = strSample + "                      <rd:DefaultName>" + FieldName(dc) + "</rd:DefaultName>" + "\n";
                    strSample = strSample + "                      <Style>" + "\n";
                    strSample = strSample + "                        <BorderStyle><Default>Solid</Default></BorderStyle>" + "\n";
                    strSample = strSample + "                        <BorderWidth><Default>0.5pt</Default></BorderWidth>" + "\n";
                    strSample = strSample + "                        <TextAlign>Left</TextAlign>" + "\n";
                    strSample = strSample + "                        <PaddingLeft>1pt</PaddingLeft>" + "\n";
                    strSample = strSample + "                        <PaddingRight>1pt</PaddingRight>" + "\n";
                    strSample = strSample + "                        <PaddingTop>1pt</PaddingTop>" + "\n";
                    strSample = strSample + "                        <PaddingBottom>1pt</PaddingBottom>" + "\n";
                    strSample = strSample + "                      </Style>" + "\n";
                    // Keeps each detail row at the 0.1875in height set below instead of growing
                    // for long text.
                    strSample = strSample + "                      <CanGrow>false</CanGrow>" + "\n";
                    strSample = strSample + "                      <Value>=Fields!" + FieldName(dc) + ".Value</Value>" + "\n";
                    strSample = strSample + "                    </Textbox>" + "\n";
                    strSample = strSample + "                  </ReportItems>" + "\n";
                    strSample = strSample + "                </TableCell>" + "\n";
                }
                //{END-Components: Detail Row}

                //{START-Components: Column Header}
                strSample = strSample + "</TableCells>" + "\n";
                // Fixed height of the detail row that repeats once for each data row.
                strSample = strSample + "            <Height>0.1875in</Height>" + "\n";
                strSample = strSample + "            </TableRow>" + "\n";
                strSample = strSample + "          </TableRows>" + "\n";
                strSample = strSample + "        </Details>" + "\n";
                // The header section has one row, with one cell per column and in the same order
                // as the detail cells.
                strSample = strSample + "        <Header>" + "\n";
                strSample = strSample + "          <TableRows>" + "\n";
                strSample = strSample + "            <TableRow>" + "\n";
                strSample = strSample + "              <TableCells>" + "\n";

                foreach (DataColumn dc in pTestTable.Columns)
                {
                    strSample = strSample + "                <TableCell>" + "\n";
                    strSample = strSample + "                  <ReportItems>" + "\n";
                    strSample = strSample + "                    <Textbox Name=\"header_" + FieldName(dc) + "\">" + "\n";
                    strSample = strSample + "                      <rd:DefaultName>header_" + FieldName(dc) + "</rd:DefaultName>" + "\n";
                    strSample = strSample + "                      <Style>" + "\n";
                    // White text on a DimGray background sets the header row apart from the data
                    // rows.
                    strSample = strSample + "                        <Color>White</Color>" + "\n";
                    strSample = strSample + "                        <BackgroundColor>DimGray</BackgroundColor>" + "\n";
                    strSample = strSample + "                        <BorderStyle><Default>Solid</Default></BorderStyle>" + "\n";
                    strSample = strSample + "                        <BorderWidth><Default>0.5pt</Default></BorderWidth>" + "\n";
                    strSample = strSample + "                        <TextAlign>Left</TextAlign>" + "\n";
                    strSample = strSample + "                        <PaddingLeft>1pt</PaddingLeft>" + "\n";
                    strSample = strSample + "                        <PaddingRight>1pt</PaddingRight>" + "\n";
                    strSample = strSample + "                        <PaddingTop>1pt</PaddingTop>" + "\n";
                    strSample = strSample + "                        <PaddingBottom>1pt</PaddingBottom>" + "\n";
                    strSample = strSample + "                      </Style>" + "\n";
                    strSample = strSample + "                      <CanGrow>false</CanGrow>" + "\n";
                    // The value has no leading "=", so the report shows it as literal text, not as
                    // an expression. It is the escaped column name itself.
                    strSample = strSample + "                      <Value>" + SecurityElement.Escape(dc.ColumnName) + "</Value>" + "\n";
                    strSample = strSample + "                    </Textbox>" + "\n";
                    strSample = strSample + "                  </ReportItems>" + "\n";
                    strSample = strSample + "                </TableCell>" + "\n";
                }

                strSample = strSample + "</TableCells>" + "\n";
                strSample = strSample + "            <Height>0.1875in</Height>" + "\n";
                strSample = strSample + "            </TableRow>" + "\n";
                strSample = strSample + "          </TableRows>" + "\n";
                strSample = strSample + "        </Header>" + "\n";
                //{END-Components: Column Header}

                //{START-Components: Column Sizes}
                strSample = strSample + "        <TableColumns>" + "\n";

                // Every column gets a fixed 1in width. The number of TableColumn entries equals
                // the number of cells in each row, because all of these loops walk the same
                // Columns collection.
                foreach (DataColumn dc in pTestTable.Columns)
                {
                    strSample = strSample + "          <TableColumn>" + "\n";
                    strSample = strSample + "            <Width>1in</Width>" + "\n";
                    strSample = strSample + "          </TableColumn>" + "\n";
                }
                //{END-Components: Column Sizes}

                strSample = strSample + "        </TableColumns>" + "\n";//End table columns
                // Height of the table element itself. The detail row repeats for each data row.
                strSample = strSample + "        <Height>0.1875in</Height>" + "\n";
                strSample = strSample + "      </Table>" + "\n";//End table detail
                strSample = strSample + "    </ReportItems>" + "\n";
                // Closes the body with a 2in height, and then closes the report with its language
                // and top margin.
                strSample = strSample + "    <Height>2in</Height>" + "\n";
                strSample = strSample + "  </Body>" + "\n";
                // The report language sets the culture the renderer uses when it formats values.
                strSample = strSample + "  <Language>en-US</Language>" + "\n";
                strSample = strSample + "  <TopMargin>0in</TopMargin>" + "\n";
                strSample = strSample + "</Report>";


            // The returned XML is complete only when the fields, detail cells, header cells and
            // widths all cover the same columns.
            return strSample;
        }

        /// <summary>
        /// Builds the field and textbox name from the column's position. For example, the third
        /// column has Ordinal 2 and becomes "Col2". Names are unique within one table, because
        /// ordinals are distinct, and they do not depend on what the column names contain.
        /// </summary>
        private static string FieldName(DataColumn dc)
        {
            return "Col" + dc.Ordinal;
        }

        #endregion
    }

}
