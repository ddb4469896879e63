/*
 * Converts one named tab of property parameters to and from a "tab" XML element. Each parameter
 * writes and reads its own child element. GetInstanceFromXml mirrors GetXmlFromInstance, so a
 * saved tab reloads with its parameters in the same order.
 */
namespace CommonLib
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using GeneralLib;

    public class ADPropertiesTabConfig
    {
        public string Name;
        public List<ADPropertyParameters> AdPropertyParams = new List<ADPropertyParameters>();

        #region Xml conversion functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XElement GetXmlFromInstance()
        {
            XElement tab = new XElement("tab");

            tab.Add(new XAttribute("name", Name));

            foreach (ADPropertyParameters param in AdPropertyParams)
            {
                tab.Add(param.GetXmlFromInstance());
            }

            return tab;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ADPropertiesTabConfig GetInstanceFromXml(XElement eltTab)
        {
            ADPropertiesTabConfig tab = new ADPropertiesTabConfig();
            // A tab with no "name" attribute gets an empty Name rather than null.
            tab.Name = (eltTab.Attribute("name") ?? new XAttribute("name", string.Empty)).Value;

            // Every child element, whatever its tag, is passed to the parameter parser in document
            // order.
            foreach (XElement eltElement in eltTab.Elements())
            {
                ADPropertyParameters param = ADPropertyParameters.GetInstanceFromXml(eltElement);
                tab.AdPropertyParams.Add(param);
            }

            return tab;
        }
        #endregion
    }
}
