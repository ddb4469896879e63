/*
 * Turns WMI query results from a given management scope into one of several shapes: a multi-row
 * table with progress and stop support, a single row spanning several queries, a name-to-value
 * dictionary, or a flat list of one property. The table builders fill a {0} placeholder in the
 * query with the comma-joined property names, so the selected properties and the columns come from
 * the same collection. Sizes and WMI timestamps pass through the two formatting helpers at the
 * bottom. A property that cannot be read becomes an empty string or is skipped rather than ending
 * the run.
 */
namespace SystemManagement
{
    using CommonLib;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Management;

    public class Win32_General
    {
        /// <summary>
        /// Builds a single row: the columns are every property of every query, in dictionary order,
        /// and values are appended in the order objects are read. Each object a query returns adds
        /// its full set of values, and the list is trimmed to the column count only at the end, so
        /// cells are filled purely by position.
        /// </summary>
        public static DataTable GetAllObjTable(Dictionary<string, List<string>> queryPropDic, ManagementScope connectionScope)
        {
            DataTable table = new DataTable("Data_Req_Query");
            foreach (List<string> props in queryPropDic.Values)
            {
                foreach (string column in props)
                {
                    table.Columns.Add(column);
                }
            }
            List<string> values = new List<string>();
            foreach (string queryText in queryPropDic.Keys)
            {
                try
                {
                    // For example, the key "SELECT {0} FROM SomeClass" with the properties Name
                    // and Model gives "SELECT Name,Model FROM SomeClass".
                    string queryString = string.Format(queryText, string.Join(",", queryPropDic[queryText].ToArray()));
                    SelectQuery query = new SelectQuery(queryString);
                    foreach (ManagementObject mo in new ManagementObjectSearcher(connectionScope, query).Get())
                    {
                        foreach (string prop in queryPropDic[queryText])
                        {
                            try
                            {
                                if (prop.Equals("TotalPhysicalMemory"))
                                {
                                    values.Add(CalculateSizeInFormat(mo[prop].ToString(), 1));
                                }
                                else
                                {
                                    values.Add(mo[prop].ToString());
                                }
                            }
                            catch (Exception)
                            {
                                // An absent or null property throws above, and this empty string
                                // keeps the object's later values at their positions.
                                values.Add(string.Empty);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // With fewer values than columns, such as when a query fails and adds nothing, the
            // remaining cells are left without a value.
            if (values.Count > table.Columns.Count)
            {
                values.RemoveRange(table.Columns.Count, values.Count - table.Columns.Count);
            }
            table.Rows.Add(values.ToArray());
            return table;
        }

        /// <summary>
        /// count holds the 1-based position of the object being handled when each loading or
        /// interruption message is built. stopped is read from the caller's variable on each pass,
        /// so setting it during the run, even inside a callback, takes effect at the next object.
        /// </summary>
        public static DataTable GetAllObjTable(string query, ManagementScope connectionScope, Dictionary<string, string> defPropList, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            message = string.Empty;
            DataTable table = new DataTable("Data_Req_Query");
            string queryString = string.Format(query, string.Join(",", defPropList.Keys));
            SelectQuery selectQuery = new SelectQuery(queryString);
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(connectionScope, selectQuery);
            foreach (string column in defPropList.Values)
            {
                table.Columns.Add(column);
            }
            try
            {
                ManagementObjectCollection objects = searcher.Get();
                if (progress != null)
                {
                    progress(string.Format("{0} records available", objects.Count));
                }
                int count = 1;
                foreach (ManagementObject mo in objects)
                {
                    List<object> rowItems = new List<object>();
                    if (progress != null)
                    {
                        progress(string.Format("Loading {0} of {1} records.", count, objects.Count));
                    }
                    if (stopped)
                    {
                        if (progress != null)
                        {
                            progress(string.Format("Loaded {0} of {1} records. Interrupted", count, objects.Count));
                        }
                        message = string.Format("Loaded {0} of {1} records. Interrupted", count, objects.Count);
                        break;
                    }
                    foreach (string prop in defPropList.Keys)
                    {
                        try
                        {
                            // FreeSpace and Size are byte counts that become MB or GB text.
                            // InstallDate and CreationDate become DateTime values, and a value
                            // that is not a full WMI timestamp gives DateTime.MinValue.
                            // AccountList is a string array joined with commas. Any throw, from an
                            // absent property, a null value or a failed cast, gives an empty cell
                            // instead.
                            if (prop.Equals("FreeSpace") || prop.Equals("Size"))
                            {
                                rowItems.Add(CalculateSizeInFormat(mo[prop].ToString(), 1));
                            }
                            else if (prop.Equals("InstallDate") || prop.Equals("CreationDate"))
                            {
                                rowItems.Add(ParseWMIToDateTime(mo[prop].ToString()));
                            }
                            else if (prop.Equals("AccountList"))
                            {
                                rowItems.Add(string.Join(", ", (string[])mo[prop]));
                            }
                            else
                            {
                                rowItems.Add(mo[prop].ToString());
                            }
                        }
                        catch (Exception)
                        {
                            rowItems.Add(string.Empty);
                        }
                    }
                    if (update != null)
                    {
                        // The callback sees the item list before the row is added, together with
                        // the total result count.
                        update(rowItems, objects.Count);
                    }
                    count++;
                    table.Rows.Add(rowItems.ToArray());
                }
                // An interrupted run keeps its interruption text; otherwise the message reports
                // the number of rows added.
                message = stopped ? message : string.Format("{0} Records avaialble.", table.Rows.Count);
            }
            catch (Exception exception)
            {
                // A failure while querying or walking the results keeps the rows added so far and
                // reports the exception text through both the message and the progress callback.
                message = exception.Message;
                if (progress != null)
                {
                    progress(string.Format("Error : {0}.", exception.Message));
                }
            }
            return table;
        }

        /// <summary>
        /// When several objects come back, each property holds the value from the last object that
        /// could supply it, and a property never readable is left out. Query failures are only
        /// written to the console.
        /// </summary>
        public static Dictionary<string, string> GetAllProperties(string query, ManagementScope connectionScope, Dictionary<string, string> propList)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            SelectQuery selectQuery = new SelectQuery(query);
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(connectionScope, selectQuery);
            try
            {
                foreach (ManagementObject mo in searcher.Get())
                {
                    try
                    {
                        foreach (string prop in propList.Keys)
                        {
                            try
                            {
                                dictionary[prop] = mo[prop].ToString();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Console.Write(exception.Message);
                    }
                }
            }
            catch (Exception exception2)
            {
                Console.Write(exception2.Message);
            }
            return dictionary;
        }

        /// <summary>
        /// The query text is used as given, with no placeholder filling. An object whose property
        /// is missing or null is written to the console and skipped, so the list can be shorter
        /// than the result set.
        /// </summary>
        public static List<string> GetPropertyValuesList(string query, ManagementScope connectionScope, string prop)
        {
            List<string> list = new List<string>();
            try
            {
                ObjectQuery objectQuery = new ObjectQuery(query);
                foreach (ManagementObject mo in new ManagementObjectSearcher(connectionScope, objectQuery).Get())
                {
                    try
                    {
                        list.Add(mo[prop].ToString());
                    }
                    catch (Exception exception)
                    {
                        Console.Write(exception.Message);
                    }
                }
            }
            catch (Exception exception2)
            {
                Console.Write(exception2.Message);
            }
            return list;
        }

        public static DateTime ParseWMIToDateTime(string wmiDate)
        {
            DateTime minValue = DateTime.MinValue;
            if (wmiDate == null)
            {
                return minValue;
            }
            if (wmiDate.IndexOf('.') != -1)
            {
                // In yyyyMMddHHmmss.ffffff+UUU the dot sits at index 14, so the cut keeps 18
                // characters and drops the time zone offset; milliseconds then come from indexes
                // 15 to 17.
                wmiDate = wmiDate.Substring(0, wmiDate.IndexOf('.') + 4);
            }
            if (wmiDate.Length != 18)
            {
                // Null input, a string with no dot, any other length, non-digit text or parts that
                // form no valid date all give DateTime.MinValue.
                return minValue;
            }
            try
            {
                int year = Convert.ToInt32(wmiDate.Substring(0, 4));
                int month = Convert.ToInt32(wmiDate.Substring(4, 2));
                int day = Convert.ToInt32(wmiDate.Substring(6, 2));
                int hour = Convert.ToInt32(wmiDate.Substring(8, 2));
                int minute = Convert.ToInt32(wmiDate.Substring(10, 2));
                int second = Convert.ToInt32(wmiDate.Substring(12, 2));
                int millisecond = Convert.ToInt32(wmiDate.Substring(15, 3));
                return new DateTime(year, month, day, hour, minute, second, millisecond);
            }
            catch
            {
                return minValue;
            }
        }

        /// <summary>
        /// iType 1 treats the value as bytes and 2 as kilobytes; any other iType leaves zero and
        /// returns "0 MB ". Whole-number division drops partial megabytes: 5368709120 bytes gives
        /// 5120, which is above 1024, hence "5.00 GB ", while 1073741824 bytes gives exactly 1024
        /// and stays "1024 MB ". Both results end with a space, and N2 uses the current culture's
        /// separators.
        /// </summary>
        private static string CalculateSizeInFormat(string value, int iType)
        {
            string empty = string.Empty;
            float num = 0f;
            switch (iType)
            {
                case 1:
                    num = Convert.ToInt64(value) / 1024L / 1024L;
                    break;

                case 2:
                    num = Convert.ToInt64(value) / 1024L;
                    break;
            }
            if (num > 1024f)
            {
                num /= 1024f;
                empty = num.ToString("N2") + " GB ";
            }
            else
            {
                empty = num.ToString() + " MB ";
            }
            return empty;
        }
    }
}
