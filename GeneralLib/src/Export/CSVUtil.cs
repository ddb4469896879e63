/*
 * Converts between comma-separated text files and DataTable objects. GetDatatableFromCSV takes
 * column names from the first line and fills one row per later non-empty line, scanning character
 * by character when the line holds a double quote and splitting plainly on commas otherwise.
 * CreateCsvFile writes the reverse: a header of column names, then each row, quoting any value
 * that contains a comma so the reader keeps it as one field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace GeneralLib.Export
{
    public class CSVUtil
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetDatatableFromCSV(string FileName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                string[] lines = File.ReadAllLines(FileName);
                // An empty file returns a table with no columns and no rows.
                if (lines.Length == 0)
                {
                    return dataTable;
                }

                // Each piece becomes a trimmed column name, so a repeated name makes Columns.Add
                // throw, which the catch passes on.
                string[] headers = lines[0].Split(new char[] { ',' });
                for (int r = 0; r < headers.Length; r++)
                {
                    dataTable.Columns.Add(headers[r].Trim());
                }

                for (int x = 1; x < lines.Length; x++)
                {
                    // Blank lines are skipped rather than stored as empty rows; this includes the
                    // trailing blank line CreateCsvFile writes.
                    if (string.IsNullOrEmpty(lines[x]))
                    {
                        continue;
                    }
                    DataRow row = dataTable.NewRow();
                    // Quote characters only mark field bounds and are never stored. Tracing
                    // a,"b,c",d: a is added at the first comma, the quoted b,c is added at the
                    // closing quote, the comma after it is consumed, and d is added after the
                    // loop, giving three values.
                    if (lines[x].Contains('"'))
                    {
                        List<string> values = new List<string>();
                        bool inQuotes = false;
                        // Set once a quoted field has been stored, so the separator comma right
                        // after it does not add an extra empty field.
                        bool quoteClosed = false;
                        string field = string.Empty;
                        char[] chars = lines[x].ToCharArray();
                        for (int j = 0; j < chars.Length; j++)
                        {
                            char c = chars[j];
                            if (c == '"')
                            {
                                if (!inQuotes)
                                {
                                    inQuotes = true;
                                    quoteClosed = false;
                                }
                                else
                                {
                                    inQuotes = false;
                                    values.Add(field.Trim());
                                    field = string.Empty;
                                    quoteClosed = true;
                                }
                            }
                            else if (c == ',')
                            {
                                if (inQuotes)
                                {
                                    field = string.Concat(field, c);
                                }
                                else if (quoteClosed)
                                {
                                    quoteClosed = false;
                                }
                                else
                                {
                                    values.Add(field.Trim());
                                    field = string.Empty;
                                    inQuotes = false;
                                }
                            }
                            else
                            {
                                field = string.Concat(field, c);
                            }
                        }
                        // A line ending in a closing quote has already stored its last field.
                        if (!quoteClosed)
                        {
                            values.Add(field.Trim());
                        }
                        // Assigning more values than there are header columns throws, which the
                        // catch below passes on.
                        row.ItemArray = values.ToArray();
                    }
                    else if (!string.IsNullOrEmpty(lines[x]))
                    {
                        // Unlike the quoted path, values here keep any surrounding spaces.
                        row.ItemArray = lines[x].Split(new char[] { ',' });
                    }
                    dataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // Any read or parse failure is printed and passed on to the caller.
                Console.WriteLine(ex.Message);
                throw;
            }
            return dataTable;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateCsvFile(string filePath, DataTable dataTable)
        {
            // Passing false overwrites any existing file instead of appending.
            using (StreamWriter streamWriter = new StreamWriter(filePath, false))
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    if (stringBuilder.Length > 0)
                    {
                        stringBuilder.Append(",");
                    }
                    // Spaces are removed, so reading this file back yields column names without
                    // spaces.
                    stringBuilder.Append(dataColumn.ColumnName.Replace(" ", string.Empty));
                }
                stringBuilder.AppendLine();

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    List<string> list = new List<string>();
                    object[] array = dataRow.ItemArray;
                    for (int i = 0; i < array.Length; i++)
                    {
                        object value = array[i];
                        // A value such as 1,5 is written as "1,5", which the reader's quote
                        // handling returns as the single value 1,5.
                        list.Add(value.ToString().Contains(',') ? string.Format("\"{0}\"", value.ToString()) : value.ToString());
                    }
                    stringBuilder.Append(string.Join(",", list.ToArray()));
                    stringBuilder.Append(Environment.NewLine);
                }

                // The builder already ends in a newline, so WriteLine leaves one blank line at the
                // end; the reader skips it.
                streamWriter.WriteLine(stringBuilder.ToString());
            }
        }
    }
}
