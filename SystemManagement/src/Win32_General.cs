/*
 * Runs WMI queries against a caller-supplied management scope and reshapes the results for
 * display. The result can be one table row per returned object, one combined row drawn from
 * several queries, a property-name-to-value dictionary, or a list of a single property's values.
 * The table builders fill a {0} placeholder in the query with the comma-joined property names, so
 * the selected properties match the columns. Sizes and WMI timestamps are reformatted by the two
 * helpers, and a property that cannot be read usually yields an empty cell or is left out instead
 * of ending the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using CommonLib;

namespace SystemManagement
{
    //Common Helper Functions for all types.
    public class Win32_General
    {
        //Used to retrive all properties in a dictionary
        public static Dictionary<string, string> GetAllProperties(string query, ManagementScope connectionScope, Dictionary<string, string> propList)
        {
            // When several objects come back, later ones overwrite earlier values, so each
            // property ends up holding the value from the last object that could supply it. A
            // property that is never readable is absent from the result.
            Dictionary<string, string> outProp = new Dictionary<string, string>();
            SelectQuery q = new SelectQuery(query);

            ManagementObjectSearcher mos = new ManagementObjectSearcher(connectionScope, q);
            try
            {
                foreach (ManagementObject mo in mos.Get())
                {
                    try
                    {
                        foreach (string prop in propList.Keys)
                        {
                            try
                            {
                                outProp[prop] = mo[prop].ToString();
                            }
                            catch (Exception ex) { }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.Write(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }

            return outProp;
        }

        //Used to Retrive a list of a particular property. Eg: list of IP addresses.
        public static List<string> GetPropertyValuesList(string query, ManagementScope connectionScope, string prop)
        {

            List<string> outProp = new List<string>();

            try
            {
                ObjectQuery objectQuery = new ObjectQuery(query);
                ManagementObjectSearcher mos = new ManagementObjectSearcher(connectionScope, objectQuery);

                foreach (ManagementObject m in mos.Get())
                {
                    try
                    {
                        // A missing or null property throws here; the error is then written to the
                        // console and the object is left out, so the list may be shorter than the
                        // result set.
                        outProp.Add(m[prop].ToString());
                    }
                    catch (Exception ex)
                    {
                        Console.Write(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }

            return outProp;
        }

        //Used to retrive values in Datatable.
        public static DataTable GetAllObjTable(string query, ManagementScope connectionScope, Dictionary<string, string> defPropList, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            message = string.Empty;
            DataTable table = new DataTable("Data_Req_Query");

            // For example, "SELECT {0} FROM SomeClass" with the keys Name and Size becomes "SELECT
            // Name,Size FROM SomeClass".
            string secondQuery = string.Format(query, string.Join(",", defPropList.Keys));

            SelectQuery q = new SelectQuery(secondQuery);
            ManagementObjectSearcher mos = new ManagementObjectSearcher(connectionScope, q);

            foreach (string prop in defPropList.Values)
            {
                table.Columns.Add(prop);
            }

            try
            {
                ManagementObjectCollection results = mos.Get();

                if (progress != null)
                    progress("" + results.Count + " records available");

                int count = 1;

                foreach (ManagementObject mo in results)
                {
                    List<object> data = new List<object>();
                    if (progress != null)
                        progress("Loading " + count + " of " + results.Count + " records.");
                    // stopped is a ref parameter, so this reads the caller's variable each time
                    // and reacts to a change made during the run, such as inside a callback.
                    if (stopped)
                    {
                        if (progress != null)
                            progress("Loaded " + count + " of " + results.Count + " records. Interrupted");
                        message = "Loaded " + count + " of " + results.Count + " records. Interrupted";
                        break;
                    }

                    foreach (string prop in defPropList.Keys)
                    {
                        try
                        {
                            // Any throw below, from an absent property, a null value, a failed
                            // cast or a failed conversion, gives an empty cell, so the row keeps
                            // one item per column.
                            if (prop.Equals("FreeSpace") || prop.Equals("Size"))
                            {
                                data.Add(CalculateSizeInFormat(mo[prop].ToString(), 1));
                            }
                            else if (prop.Equals("InstallDate") || prop.Equals("CreationDate"))
                            {
                                // A value that is not an 18-character WMI timestamp after cutting
                                // gives DateTime.MinValue; digits that form no valid date throw
                                // and end up as an empty cell.
                                data.Add(ParseWMIToDateTime(mo[prop].ToString()));
                            }
                            else if (prop.Equals("AccountList"))
                            {

                                data.Add(string.Join(", ", (string[])mo[prop]));
                            }
                            else
                                data.Add(mo[prop].ToString());
                        }
                        catch (Exception ex) { data.Add(string.Empty); }
                    }

                    // The callback gets the item list before the row is added, together with the
                    // total result count.
                    if (update != null)
                        update(data, results.Count);
                    count++;

                    //Add record to table
                    table.Rows.Add(data.ToArray());
                }

                // An interrupted run keeps its interruption text; otherwise the message reports
                // the number of rows added, and rows added before any failure stay in the table.
                message = stopped ? message : ("" + table.Rows.Count + " Records avaialble.");
            }
            catch (Exception ex)
            {
                message = ex.Message;
                if (progress != null)
                    progress("Error : " + ex.Message + ".");
            }

            return table;
        }

        //Convert Size to formats.
        //If Sie is in Bytes make iType to 1 and if in KB, Make it to 2.
        private static string CalculateSizeInFormat(string value, int iType)
        {
            string Message = "";

            float size = 0f;

            switch (iType)
            {
                case 1:
                    {
                        // The division is done on whole numbers before conversion to float, so
                        // partial megabytes are dropped: 1572864 bytes gives 1 and returns "1 MB
                        // ".
                        size = Convert.ToInt64(value) / 1024L / 1024L;
                        break;
                    }
                case 2:
                    {
                        size = Convert.ToInt64(value) / 1024L;
                        break;
                    }
            }

            // Only values strictly above 1024 switch to gigabytes: 5368709120 bytes is 5120 MB and
            // prints "5.00 GB ", while 1073741824 bytes is exactly 1024 and prints "1024 MB ". Any
            // iType other than 1 or 2 leaves zero and returns "0 MB ".
            if (size > 1024)
            {
                size = size / 1024;
                Message = size.ToString("N2") + " GB ";
            }
            else
            {
                Message = size.ToString() + " MB ";
            }

            return Message;
        }

        public static DataTable GetAllObjTable(Dictionary<string, List<string>> queryPropDic, ManagementScope connectionScope)
        {

            DataTable table = new DataTable("Data_Req_Query");

            foreach (List<string> prop in queryPropDic.Values)
            {
                foreach (string subProp in prop)
                {
                    table.Columns.Add(subProp);
                }
            }


            // One shared value list spans all queries and takes only the first object of each
            // query; a query that fails adds none and leaves trailing columns empty.
            List<string> data = new List<string>();

            foreach (string query in queryPropDic.Keys)
            {
                try
                {
                    // Each key needs a {0} placeholder for its own property list; a key without
                    // one runs exactly as written.
                    string secondQuery = string.Format(query, string.Join(",", queryPropDic[query]));

                    SelectQuery q = new SelectQuery(secondQuery);
                    ManagementObjectSearcher mos = new ManagementObjectSearcher(connectionScope, q);

                    foreach (ManagementObject mo in mos.Get())
                    {
                        foreach (string prop in queryPropDic[query])
                        {
                            try
                            {

                                // TotalPhysicalMemory is a byte count and is formatted like the
                                // disk sizes. A missing property still adds an empty string, so
                                // later positions keep their alignment.
                                if (prop.Equals("TotalPhysicalMemory"))
                                {
                                    data.Add(CalculateSizeInFormat(mo[prop].ToString(), 1));
                                }
                                else
                                    data.Add(mo[prop].ToString());
                            }
                            catch (Exception ex) { data.Add(string.Empty); }
                        }
                        // Leaving after the first object keeps each query's contribution to
                        // exactly its own number of columns, so each value stays under the column
                        // built for it.
                        break;
                    }
                }
                catch (Exception ex) { }
            }

            //Add record to table
            table.Rows.Add(data.ToArray());

            return table;
        }

        //Convert WMI Date to Date Format.
        public static DateTime ParseWMIToDateTime(string wmiDate)
        {
            DateTime d = DateTime.MinValue;
            int year, month, day, hour, minute, second, millisecond;

            if (wmiDate == null) return d;
            // In yyyyMMddHHmmss.ffffff+UUU the dot sits at index 14. Cutting to that index plus 4
            // keeps 18 characters and three fraction digits and drops the offset, so the result
            // carries no time zone.
            if (wmiDate.IndexOf('.') != -1) { wmiDate = wmiDate.Substring(0, wmiDate.IndexOf('.') + 4); }
            // A string without the dot, or of any other length after the cut, returns
            // DateTime.MinValue.
            if (wmiDate.Length != 18) { return d; }

            try
            {
                year = Convert.ToInt32(wmiDate.Substring(0, 4));
                month = Convert.ToInt32(wmiDate.Substring(4, 2));
                day = Convert.ToInt32(wmiDate.Substring(6, 2));
                hour = Convert.ToInt32(wmiDate.Substring(8, 2));
                minute = Convert.ToInt32(wmiDate.Substring(10, 2));
                second = Convert.ToInt32(wmiDate.Substring(12, 2));
                millisecond = Convert.ToInt32(wmiDate.Substring(15, 3));
            }
            catch { return d; }

            // This line lies outside the try, so digits that parse but form no valid date, such as
            // month 13, throw ArgumentOutOfRangeException to the caller instead of returning
            // MinValue.
            d = new DateTime(year, month, day, hour, minute, second, millisecond);

            return d;
        }
    }//class
}
