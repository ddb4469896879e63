/*
 * Converts a map from feature type to column name and display text into XML and back. Parsing
 * reads each feature element's type attribute as an AvailableFeatures name, and reads the name and
 * display attributes of its columns/column elements. Writing emits the same shape under a
 * featurecolumns root.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace CommonLib
{
    public class FeatureColumnSettings
    {
        /// <summary>
        /// Maps each feature to its column names and their display texts; starts empty.
        /// </summary>
        public Dictionary<AvailableFeatures, Dictionary<string, string>> AllFeatureColumns;

        public static FeatureColumnSettings GetInstanceFromXmlString(string xmlStr)
        {
            FeatureColumnSettings result = new FeatureColumnSettings();
            try
            {
                XElement xelement = XElement.Parse(xmlStr);


                foreach (XElement item in xelement.Elements("feature"))
                {
                    Dictionary<string, string> columns = new Dictionary<string, string>();
                    foreach (XElement column in item.Elements("columns").Elements("column"))
                    {
                        // Missing attributes become empty strings; a repeated column name makes
                        // Add throw.
                        columns.Add((column.Attribute("name") ?? new XAttribute("name", string.Empty)).Value,
                            (column.Attribute("display") ?? new XAttribute("display", string.Empty)).Value);
                    }

                    // Enum.Parse throws on an empty or unknown type; a repeated type overwrites
                    // the earlier entry.
                    result.AllFeatureColumns[(AvailableFeatures)Enum.Parse(typeof(AvailableFeatures), (item.Attribute("type") ?? new XAttribute("type", string.Empty)).Value)] = columns;
                }

            }
            catch (Exception ex)
            {
                // Errors are only written to the console, so features read before the failure
                // remain in the returned object.
                Console.Write(ex.Message);
            }
            return result;
        }
        public static string GetXmlStringFromInstance(FeatureColumnSettings addorremoveObj)
        {
            string result = string.Empty;

            Dictionary<AvailableFeatures, Dictionary<string, string>> allitems = addorremoveObj.AllFeatureColumns;

            XElement result_xml = new XElement("featurecolumns");
            foreach (KeyValuePair<AvailableFeatures, Dictionary<string, string>> featureColumns in allitems)
            {
                XElement feature = new XElement("feature");
                // The enum is written by name, which is the form Enum.Parse reads back.
                feature.SetAttributeValue("type", featureColumns.Key);
                XElement columns = new XElement("columns");
                foreach (KeyValuePair<string, string> column in featureColumns.Value)
                {
                    XElement column_xml = new XElement("column");
                    column_xml.SetAttributeValue("name", column.Key);
                    // A null display text removes the attribute, which then parses back as an
                    // empty string.
                    column_xml.SetAttributeValue("display", column.Value);
                    columns.Add(column_xml);
                }
                feature.Add(columns);
                result_xml.Add(feature);
            }
            result = result_xml.ToString();
            return result;
        }
        public FeatureColumnSettings()
        {
            AllFeatureColumns = new Dictionary<AvailableFeatures, Dictionary<string, string>>();
            this.CheckSum();
        }
    }
}
