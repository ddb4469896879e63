/*
 * Persists a per-object-type template of property tabs as one XML file. The file is named after
 * the object type and placed in a creation-template or property-file directory. GetXmlFromInstance
 * and GetInstanceFromXml nest the conversion: a template holds tabs, and each tab holds its
 * parameters. Save only writes to the editable (non-default) directories. Load can read either an
 * editable or a default copy. When no file exists, Load falls back to an empty template.
 */
namespace CommonLib
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using GeneralLib;
    using System.IO;

    public class ADPropertiesTemplate
    {
        public ObjectType AccType;
        public string Name;
        public List<ADPropertiesTabConfig> AdPropertyTabs = new List<ADPropertiesTabConfig>();

        #region Xml Conversion Functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XElement GetXmlFromInstance()
        {
            XElement template = new XElement("template");

            template.Add(new XAttribute("type", this.AccType));
            // A null Name is written as an empty attribute, so a template returned empty by Load
            // can still be saved.
            template.Add(new XAttribute("name", this.Name ?? string.Empty));

            foreach (ADPropertiesTabConfig tab in AdPropertyTabs)
            {
                template.Add(tab.GetXmlFromInstance());
            }

            return template;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ADPropertiesTemplate GetInstanceFromXml(XElement eltTemplate)
        {
            ADPropertiesTemplate schema = new ADPropertiesTemplate();
            // A missing "type" defaults to User, and the match ignores case. An attribute naming
            // no ObjectType member makes Enum.Parse throw.
            schema.AccType = (ObjectType)Enum.Parse(typeof(ObjectType), (eltTemplate.Attribute("type") ?? new XAttribute("type", ObjectType.User)).Value, true);
            schema.Name = (eltTemplate.Attribute("name") ?? new XAttribute("name", string.Empty)).Value;

            foreach (XElement eltElement in eltTemplate.Elements())
            {
                schema.AdPropertyTabs.Add(ADPropertiesTabConfig.GetInstanceFromXml(eltElement));
            }

            return schema;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Save(bool isCreation, out string message)
        {
            bool result = false;

            message = string.Empty;

            // A failure returns false with the exception text as the message.
            try
            {
                XElement node = GetXmlFromInstance();
                string path;

                if (isCreation)
                {
                    // The file name is only the type, for example "User.xml", so each object type
                    // has exactly one template per directory.
                    path = Path.Combine(CommonVariables.GetADObjectsCreateTemplateDirectory, string.Format("{0}.xml", this.AccType));
                }
                else
                {
                    path = Path.Combine(CommonVariables.GetPropertyFilesDirectory, string.Format("{0}.xml", this.AccType));
                }

                // XElement.Save replaces any existing file at this path.
                node.Save(path);
                // The same success text is used whether a creation template or a property file was
                // written.
                message = "Updated successfully.";
                result = true;
            }
            catch(Exception exc)
            {
                message = exc.Message;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ADPropertiesTemplate Load(ObjectType type, bool isCreation, bool isDefault)
        {
            ADPropertiesTemplate schema = new ADPropertiesTemplate();
            schema.AccType = type;

            string path;
            // The two flags choose one of four directories. For example, isCreation false with
            // isDefault true reads the default property-files copy.
            if (isCreation)
            {
                if (isDefault)
                {
                    path = Path.Combine(CommonVariables.GetDefaultADObjectsCreateTemplateDirectory, string.Format("{0}.xml", type.ToString()));
                }
                else
                {
                    path = Path.Combine(CommonVariables.GetADObjectsCreateTemplateDirectory, string.Format("{0}.xml", type.ToString()));
                }
            }
            else if (isDefault)
            {
                path = Path.Combine(CommonVariables.GetDefaultPropertyFilesDirectory, string.Format("{0}.xml", type.ToString()));
            }
            else
            {
                path = Path.Combine(CommonVariables.GetPropertyFilesDirectory, string.Format("{0}.xml", type.ToString()));
            }

            if (File.Exists(path))
            {
                // The loaded template replaces the preset one entirely, so AccType comes from the
                // file's "type" attribute, not from the type argument.
                schema = GetInstanceFromXml(XElement.Load(path));
            }

            // Without a file, the result has AccType set, a null Name and no tabs.
            return schema;
        }
    }
}
