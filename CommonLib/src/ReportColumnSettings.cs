/*
 * Holds the report columns for one ObjectType: for each AvailableFilters value it maps a
 * lowercased column name to its display text. It converts this to and from a "filters" element
 * with "filter" and "column" children. LoadFilterColumns picks the default or the user directory
 * and a file named after the type, then parses that file if it exists. Save writes to the user
 * directory, so a saved file is what a later non-default load reads. Parse errors are printed, and
 * the partly filled instance is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;

namespace CommonLib
{
    public class ReportColumnSettings
    {
        public ObjectType AccType;
        //filterType<fileds<key,display>>
        public Dictionary<AvailableFilters, Dictionary<string, string>> AllFeatureColumns;

        public ReportColumnSettings()
        {
            AllFeatureColumns = new Dictionary<AvailableFilters, Dictionary<string, string>>();
        }

        /// <summary>
        /// 从XML文档结构中得到设置实例
        /// </summary>
        /// <param name="xDoc"></param>
        public static ReportColumnSettings GetInstanceFromXml(XElement xDoc)
        {
            ReportColumnSettings re = new ReportColumnSettings();
            try
            {
                // Type parsing ignores case, and a missing attribute falls back to User.
                re.AccType = (ObjectType)Enum.Parse(typeof(ObjectType), (xDoc.Attribute("type") ?? new XAttribute("type", ObjectType.User)).Value, true);
                //filter
                foreach (XElement filterEle in xDoc.Elements())
                {
                    // Every child element is treated as a filter, whatever its element name.
                    var columns = new Dictionary<string, string>();
                    //column
                    foreach (XElement colEle in filterEle.Elements())
                    {
                        // Names are lowercased before Add, so "Name" and "name" collide and throw.
                        // The catch then abandons this filter and all later ones. A missing name
                        // becomes an empty key.
                        columns.Add((colEle.Attribute("name") ?? new XAttribute("name", string.Empty)).Value.ToLower(),
                                (colEle.Attribute("display") ?? new XAttribute("display", string.Empty)).Value);
                    }
                    // Filter type parsing is case-sensitive, and a missing type parses the empty
                    // string, which throws. A repeated filter type replaces the columns stored for
                    // the earlier one.
                    re.AllFeatureColumns[(AvailableFilters)Enum.Parse(typeof(AvailableFilters), (filterEle.Attribute("type") ?? new XAttribute("type", string.Empty)).Value)] = columns;
                }
            }
            catch (Exception se)
            {
                Console.Write(se.Message);
            }
            return re;
        }

        /// <summary>
        /// Serialize this object to an XElement instance.
        /// </summary>
        /// <returns></returns>
        public XElement GetXmlStringFromInstance()
        {
            XElement re = new XElement("filters");
            re.Add(new XAttribute("type", AccType));
            foreach (var fitem in this.AllFeatureColumns)
            {
                XElement filterEle = new XElement("filter");
                filterEle.SetAttributeValue("type", fitem.Key); //set filter
                {
                    XElement colEle;
                    //set columns
                    foreach (var colitem in fitem.Value)
                    {
                        colEle = new XElement("column");
                        colEle.SetAttributeValue("name", colitem.Key);
                        colEle.SetAttributeValue("display", colitem.Value);
                        filterEle.Add(colEle);
                    }
                }
                re.Add(filterEle);
            }
            return re;
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <remarks>
        /// <para>返回错误信息</para>
        /// </remarks>
        public bool Save(out string message)
        {
            var re = false;
            message = string.Empty;
            try
            {
                XElement xDoc = GetXmlStringFromInstance();
                // The file name comes from the enum name, so ObjectType.User saves to User.xml,
                // matching the non-default path in LoadFilterColumns.
                string path = Path.Combine(CommonVariables.GetColumnsDirectory, string.Format("{0}.xml", this.AccType));
                xDoc.Save(path);
                re = true;
            }
            catch (Exception se)
            {
                // On failure the exception text is returned and the result stays false. On success
                // the message is empty.
                message = se.Message;
            }
            return re;
        }

        /// <summary>
        /// 加载
        /// </summary>
        public static ReportColumnSettings LoadFilterColumns(ObjectType type, bool isDefault)
        {
            ReportColumnSettings re = new ReportColumnSettings();
            // This type holds only when no file exists. A loaded file's own type attribute
            // replaces it, or User if that attribute is absent.
            re.AccType = type;
            string path;
            if (isDefault)
            {
                path = Path.Combine(CommonVariables.GetDefaultColumnsDirectory, string.Format("{0}.xml", type));
            }
            else
            {
                path = Path.Combine(CommonVariables.GetColumnsDirectory, string.Format("{0}.xml", type));
            }

            // A missing file is not an error and yields an empty column map. Malformed XML thrown
            // by Load is not caught here.
            if (File.Exists(path))
            {
                XElement fx = XElement.Load(path);
                re = ReportColumnSettings.GetInstanceFromXml(fx);
            }
            return re;
        }


    }
}
