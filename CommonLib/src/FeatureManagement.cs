/*
 * Converts a list of per-user feature maps to and from an XML string with an "admins" root, one
 * "admin" element per entry holding a userid attribute, and "feature" children whose name and code
 * attributes carry the enum key and integer value. ConvertClassObjToXml writes the list, and the
 * static ConvertXmlToClass reads that same shape back into a new instance. The reader swallows
 * every exception, so bad input yields whatever entries were completed before the failure,
 * possibly none.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace CommonLib
{
    [Serializable]
    public class FeatureManagementInfo
    {
        public string UserGUID;
        public Dictionary<ScheduleFeature, int> ManagedFeatures;
        public FeatureManagementInfo()
        {
            ManagedFeatures = new Dictionary<ScheduleFeature, int>();
        }
    }
    public class FeatureManagement
    {
        //?管理者所管理的功能数据

        public List<FeatureManagementInfo> featuresmanagementlist = new List<FeatureManagementInfo>();

        /// <summary>
        /// 转化为Xml字符
        /// </summary>
        /// <returns></returns>
        public string ConvertClassObjToXml()
        {
            XElement adminEle = new XElement("admins");

            foreach (var item in this.featuresmanagementlist)
            {
                XElement adminItemEle = new XElement("admin");
                // UserGUID must not be null here, because XAttribute rejects a null value.
                adminItemEle.Add(new XAttribute("userid", item.UserGUID));
                foreach (var feature in item.ManagedFeatures)
                {
                    XElement featureEle = new XElement("feature");
                    // The enum key is written by its member name, which is the form Enum.Parse
                    // expects when ConvertXmlToClass reads it back.
                    featureEle.Add(new XAttribute("name", feature.Key));
                    featureEle.Add(new XAttribute("code", feature.Value));
                    adminItemEle.Add(featureEle);
                }
                adminEle.Add(adminItemEle);
            }
            return adminEle.ToString();
        }

        /// <summary>
        /// 转化为功能实例对象
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        public static FeatureManagement ConvertXmlToClass(string xmlStr)
        {
            FeatureManagement objmodel = new FeatureManagement();
            try
            {
                XElement xDoc = XElement.Parse(xmlStr);

                foreach (XElement item in xDoc.Elements("admin"))
                {
                    FeatureManagementInfo info = new FeatureManagementInfo();
                    // A missing userid attribute throws here, and the catch below then ends the
                    // whole parse.
                    info.UserGUID = item.Attribute("userid").Value;
                    //向每个管理者XML向对象追加
                    foreach (XElement itembyfeature in item.Elements("feature"))
                    {
                        // A missing name falls back to ComputerMgmt and a missing code to 1.
                        // Assigning through the indexer means a repeated name keeps the last code,
                        // so two features named X with codes 2 and 5 leave X mapped to 5.
                        info.ManagedFeatures[(ScheduleFeature)Enum.Parse(typeof(ScheduleFeature), (itembyfeature.Attribute("name") ?? new XAttribute("name", ScheduleFeature.ComputerMgmt)).Value)] = int.Parse((itembyfeature.Attribute("code") ?? new XAttribute("code", 1)).Value);
                    }
                    // The entry is added only after all of its features have parsed, so a failure
                    // partway through drops this admin and all admins after it.
                    objmodel.featuresmanagementlist.Add(info);
                }
            }
            catch (Exception)
            { }
            return objmodel;
        }
    }
}
