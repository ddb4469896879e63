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
            // Output shape is admins/admin@userid/feature@name@code, the same shape
            // ConvertXmlToClass reads.
            XElement adminEle = new XElement("admins");

            foreach (var item in this.featuresmanagementlist)
            {
                XElement xiteEle = new XElement("admin");
                // A null UserGUID makes the XAttribute constructor throw.
                xiteEle.Add(new XAttribute("userid", item.UserGUID));
                foreach (var fite in item.ManagedFeatures)
                {
                    XElement fITEle = new XElement("feature");
                    fITEle.Add(new XAttribute("name", fite.Key));
                    fITEle.Add(new XAttribute("code", fite.Value));
                    xiteEle.Add(fITEle);
                }
                adminEle.Add(xiteEle);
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
                    FeatureManagementInfo temp = new FeatureManagementInfo();
                    // A missing userid attribute throws here and ends parsing of all remaining
                    // admins.
                    temp.UserGUID = (string)((item.Attribute("userid")).Value);
                    //向每个管理者XML向对象追加
                    foreach (XElement itembyfeature in item.Elements("feature"))
                    {
                        // A missing name defaults to ComputerMgmt and a missing code to 1. A
                        // repeated feature name keeps the last code.
                        temp.ManagedFeatures[(ScheduleFeature)Enum.Parse(typeof(ScheduleFeature), (itembyfeature.Attribute("name") ?? new XAttribute("name", ScheduleFeature.ComputerMgmt)).Value)] = int.Parse((itembyfeature.Attribute("code") ?? new XAttribute("code", 1)).Value);
                    }
                    objmodel.featuresmanagementlist.Add(temp);
                }
            }
            catch (Exception)
            { }
            return objmodel;
        }
    }
}
