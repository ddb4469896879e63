/*
 * Converts per-object-type search settings between XML and a dictionary keyed by ObjectType. Each
 * type gets a searchsetting element holding the AND flag, a comma-joined list of display columns
 * and property elements that pair a property name with an integer search-mode bitmask.
 * GetInstanceFromXmlString parses strictly, while Load reads the settings file leniently with
 * fallbacks. Both then pass the result through WithDefaults so that types missing from the XML get
 * default settings. ObjTypeSearchSetting's static helpers convert between a mode bitmask and lists
 * of SearchMode values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CommonLib
{
    public class SearchSetting
    {
        /// <summary>
        /// Keyed by objType, so a later searchsetting element with the same type replaces an
        /// earlier one during parsing.
        /// </summary>
        public Dictionary<ObjectType, ObjTypeSearchSetting> searchPars = new Dictionary<ObjectType, ObjTypeSearchSetting>();

        public static SearchSetting GetInstanceFromXmlString(string xmlStr)
        {
            SearchSetting o = new SearchSetting();
            // Any missing attribute or unparsable value throws and ends the loop. Types stored
            // before the failure are kept, and the rest come from defaults.
            try
            {
                 XElement root = XElement.Parse(xmlStr);
            foreach (var searchSetting in root.Elements("searchsetting"))
            {
                ObjTypeSearchSetting objTypeSearchSetting = new ObjTypeSearchSetting();

                // The type name is matched case-insensitively, but it must be present and valid,
                // unlike in Load.
                objTypeSearchSetting.objType = (ObjectType)Enum.Parse(typeof(ObjectType), searchSetting.Attribute("objtype").Value, true);
                objTypeSearchSetting.isNeedAnd = bool.Parse(searchSetting.Attribute("isneedand").Value);
                objTypeSearchSetting.propColList = new Dictionary<string, string>();
                // Key and value are both the raw column name. Repeated names collapse into one
                // entry instead of throwing.
                foreach (var pc in searchSetting.Attribute("propcolumns").Value.Split(',').ToArray())
                        objTypeSearchSetting.propColList[pc] = pc;
                 objTypeSearchSetting.propertyWidSearchMode = new Dictionary<string, int>();
                foreach (var p in searchSetting.Elements("property"))
                {
                    // Add throws on a repeated property name within one element, which aborts
                    // parsing of this and all later elements.
                    objTypeSearchSetting.propertyWidSearchMode.Add(p.Attribute("name").Value, int.Parse(p.Attribute("searchoptmode").Value));
                }

                o.searchPars[objTypeSearchSetting.objType] = objTypeSearchSetting;
                }
            }
            catch (Exception)
            {
            }

            return WithDefaults(o);
        }

        // A type without saved settings searches with the defaults.
        static SearchSetting WithDefaults(SearchSetting o)
        {
            // Only fills gaps, so a type read from XML keeps its own settings even if they differ
            // from the defaults.
            foreach (var d in CurrentSettings.GetDefaultSearchSettings().searchPars)
                if (!o.searchPars.ContainsKey(d.Key)) o.searchPars[d.Key] = d.Value;
            return o;
        }

        public static string GetXmlStringFromInstance(SearchSetting searchSettingObj)
        {
            string o;
            // A null instance serializes as an empty searchsettings root. The empty-string result
            // is reached only when searchPars itself is null.
            var searchSettings = searchSettingObj == null ? new Dictionary<ObjectType, ObjTypeSearchSetting>() : searchSettingObj.searchPars;
            if (searchSettings != null)
            {
                // The root name is not checked by either parser, which read only the searchsetting
                // children.
                XElement root = new XElement("searchsettings");
                foreach (var searchSetting in searchSettings.Values)
                {
                    XElement el = new XElement("searchsetting");
                    el.SetAttributeValue("objtype", searchSetting.objType.ToString());
                    el.SetAttributeValue("isneedand", searchSetting.isNeedAnd);
                    el.SetAttributeValue("propcolumns", string.Join(",", searchSetting.propColList.Keys));
                    // Keys and Values of an unchanged Dictionary enumerate in matching order, so
                    // index i pairs each name with its own mode.
                    List<string> properties = searchSetting.propertyWidSearchMode.Keys.ToList();
                    List<int> searchmodes = searchSetting.propertyWidSearchMode.Values.ToList();
                    for (int i = 0; i < properties.Count; i++)
                    {
                        var propertyEle = new XElement("property");
                        propertyEle.SetAttributeValue("name", properties[i]);
                        propertyEle.SetAttributeValue("searchoptmode", searchmodes[i]);
                        el.Add(propertyEle);
                    }

                    root.Add(el);
                }
                o = root.ToString();
            }
            else
            {
                o = string.Empty;
            }

            return o;
        }

        /// <summary>
        /// Returns the default settings when the file is missing. It returns what was read so far,
        /// with the defaults for the types not read, when parsing fails.
        /// </summary>
        public static SearchSetting Load()
        {
            SearchSetting o = new SearchSetting();

            if (File.Exists(CommonVariables.GetSearchSettingsFilePath))
            {
                try
                {
                    XElement Settings = XElement.Load(CommonVariables.GetSearchSettingsFilePath);
                    foreach (var searchSetting in Settings.Elements("searchsetting"))
                    {
                        ObjTypeSearchSetting objTypeSearchSetting = new ObjTypeSearchSetting();

                        // A missing objtype falls back to User, but an unknown type name still
                        // throws into the catch below.
                        objTypeSearchSetting.objType = (ObjectType)Enum.Parse(typeof(ObjectType), (searchSetting.Attribute("objtype") ?? new XAttribute("objtype", ObjectType.User)).Value, true);
                        // TryParse writes into the field through out, and the conditional then
                        // stores false when parsing failed.
                        objTypeSearchSetting.isNeedAnd = bool.TryParse((searchSetting.Attribute("isneedand") ?? new XAttribute("isneedand", false)).Value, out objTypeSearchSetting.isNeedAnd ) ? objTypeSearchSetting.isNeedAnd : false;
                        objTypeSearchSetting.propColList = new Dictionary<string, string>();
                        // A missing attribute becomes an empty string, and splitting it gives a
                        // single empty column name.
                        foreach (var pc in (searchSetting.Attribute("propcolumns") ?? new XAttribute("propcolumns", "")).Value.Split(','))
                            objTypeSearchSetting.propColList[pc] = pc;
                        // Guarantees a distinguishedname display column labeled "Root name", but
                        // only when the file did not list it already.
                        if (!objTypeSearchSetting.propColList.ContainsKey("distinguishedname")) objTypeSearchSetting.propColList["distinguishedname"] = "Root name";  
                        objTypeSearchSetting.propertyWidSearchMode = new Dictionary<string, int>();
                        foreach (var p in searchSetting.Elements("property"))
                        {
                            int mode;
                            // Both a missing and a non-numeric mode fall back to 1.
                            if (!int.TryParse((p.Attribute("searchoptmode") ?? new XAttribute("searchoptmode", 1)).Value, out mode)) mode  =1;

                            // A missing name becomes an empty key. A repeated name throws, ending
                            // the load with the types read so far.
                            objTypeSearchSetting.propertyWidSearchMode.Add((p.Attribute("name") ?? new XAttribute("name", string.Empty)).Value, mode);
                        }

                        o.searchPars[objTypeSearchSetting.objType] = objTypeSearchSetting;
                    }
                }
                catch (Exception)
                {
                }

            }

            return WithDefaults(o);
        }
    }

    public class ObjTypeSearchSetting
    {
        public ObjectType objType;
        public bool isNeedAnd;
        public Dictionary<string, int> propertyWidSearchMode = new Dictionary<string, int>();
        public Dictionary<string, string> propColList = new Dictionary<string, string>(); // 这是用 来展示 的 properties , 而不是用来查询的 filter
        /// <summary>
        /// Tests every SearchMode value against the bitmask in Enum.GetValues order. For example,
        /// if members valued 1 and 4 existed, code 5 returns both. A member valued 0 never matches.
        /// </summary>
        public static List<SearchMode> GetModesFromInt(int code)
        {
            List<SearchMode> codes = new List<SearchMode>();
            foreach (SearchMode searchMode in Enum.GetValues(typeof(SearchMode)))
                if ((code & (int)(searchMode)) != 0) codes.Add(searchMode);

            return codes;
        }


        /// <summary>
        /// Same bit test as GetModesFromInt, but returns the member names.
        /// </summary>
        public static List<string> GetStringModesFromInt(int code)
        {
            List<string> codes = new List<string>();
            foreach (SearchMode searchMode in Enum.GetValues(typeof(SearchMode)))
                if ((code & (int)(searchMode)) != 0) codes.Add(searchMode.ToString());

            return codes;
        }

        /// <summary>
        /// Sums instead of OR-ing, so it inverts GetModesFromInt only when the list has no repeats
        /// and each member is a distinct single bit. An empty list gives 0.
        /// </summary>
        public static int GetCodeFromModes(List<SearchMode> modes)
        {
            int code = 0;
            foreach (SearchMode searchMode in modes)
                code = code + (int)(searchMode);
            return code;
        }
    }


}
