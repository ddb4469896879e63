/*
 * Maps a chosen colour scheme to the colour for each kind of UI element, such as buttons, the main
 * and second headers, header labels, menus, data grid views and combo boxes. The scheme is held in
 * one public field set by the constructor. Every Color property is a get-only switch over that
 * field. Each one builds its value on every read by passing a hex string to
 * FormBase.StringToColor, except Red's header label text, which is a named colour. Nothing is
 * cached, so reassigning the field changes what later reads return. A scheme outside the four
 * handled cases gets Color.Empty from every property.
 */
using CommonLib;
using System.Drawing;

namespace DesktopClient
{
    /// <summary>
    /// Each property keeps its four values inside its own switch, with no shared table. Adding a
    /// scheme therefore means adding a case to every property, or that property returns Color.Empty
    /// for the new scheme.
    /// </summary>
    public class ASNThemeManager
    {
        /// <summary>
        /// Public and writable, so any holder of the manager can change the scheme after
        /// construction. Every property reads this field again on each get, and none keeps a copy
        /// between calls.
        /// </summary>
        public ASNThemes theme;

        /// <summary>
        /// Stores the scheme as given, with no check. An ASNThemes value cast from an integer that
        /// matches no member is accepted and sends every property to its empty result.
        /// </summary>
        public ASNThemeManager(ASNThemes theme)
        {
            // This is the only place the class sets the scheme; after construction only direct
            // writes to the public field change it.
            this.theme = theme;
        }

	#region ==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<==========<<

        /// <summary>
        /// Background of ordinary buttons. Red and Blue reuse the same values as other
        /// elements (Blue matches HeaderItemSelectedBackColor), so a palette change should be
        /// made in every property that shares the value.
        /// </summary>
        public Color ButtonBackColor
        {
            get
            {
                // Starts as Color.Empty, which stays as the result when no case matches.
                // Color.Empty reports IsEmpty as true, so a caller can test for it before applying
                // the colour to a control.
                Color c = Color.Empty;
                // Copies the field into a local, so the switch works from one read of it.
                ASNThemes selectedTheme = this.theme;
                // Each matched case assigns once and breaks. So a handled scheme costs one
                // StringToColor call per read, and an unhandled one costs none.
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        // The hex text has no leading '#'. How it becomes a Color depends on
                        // FormBase.StringToColor, and every property below uses the same pattern.
                        c = FormBase.StringToColor("CC7A29");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("777777");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("3a95bf");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("3D5C00");
                        break;
                    // Does nothing, leaving c as Color.Empty. The same holds for every default
                    // branch in this class.
                    default:
                        break;
                }
                // An unmatched scheme gets Color.Empty here rather than an exception, so a missing
                // case shows up only as an empty colour at the caller.
                return c;
            }
        }

        /// <summary>
        /// Paired by name with MainHeaderCenterBackColor. Its switch has no default label, but the
        /// result is the same as in the other properties, because an unmatched scheme leaves c at
        /// Color.Empty.
        /// </summary>
        public Color MainHeaderStartBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("FFAD5C");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("999999");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("5cb7d0");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("70944D");
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// None of its four values appears in any other property of this class. Editing a value
        /// here changes no other property's colour.
        /// </summary>
        public Color MainHeaderCenterBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("FFC68D");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("dddddd");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("5CADFF");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("AED6C2");
                        break;
                    default:
                        break;
                }
              
                return c;
            }
        }

        /// <summary>
        /// Centre colour of the second header. For Red it is the same value as
        /// HeaderItemSelectedBackColor and ComboBoxBackColor.
        /// </summary>
        public Color SecondHeaderCenterBackColor
        {
            // Gray, Blue and Green values are used only by this property. Only Red is shared with
            // other properties.
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("E68A2E");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("ccccccc");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("1975D1");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("4DB870");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Background of the selected item in the second header. For Blue it is the same as
        /// MainHeaderStartBackColor.
        /// </summary>
        public Color SecondHeaderItemSelectedBackColor
        {
            // For Red, Gray and Green its values appear in no other property. So only the Blue
            // case is tied to another property.
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        // This is not the same string as ButtonBackColor's Red value, CC7A29. The
                        // two differ in their first pair of digits and in the green digits, so
                        // each must be edited on its own.
                        c = FormBase.StringToColor("CF7C29");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("bbbbbb");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("5cb7d0");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("3E935A");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Its Gray and Green values are used by no other property, so they can change without
        /// touching the rest of the palette.
        /// </summary>
        public Color HeaderItemSelectedBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("E68A2E");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("aaaaaaa");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("3a95bf");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("476C47");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Hover background for main header items. Red, Gray and Green use the same
        /// values as SecondHeaderItemHoverBackColor. Only Blue gives the two headers different
        /// hover colours.
        /// </summary>
        public Color HeaderItemHoverBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("E8D3B2");
                        break;
                    case ASNThemes.Gray:
                        // Gray uses cccccc here, and LabelHeaderBackColor's Gray case uses the
                        // same value. A change to one leaves the other as it was.
                        c = FormBase.StringToColor("cccccc");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("18739d");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("A3B6A3");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Kept apart from HeaderItemHoverBackColor, so callers of the second header depend only on
        /// this switch. Its Blue value, 66A3E0, is used nowhere else.
        /// </summary>
        public Color SecondHeaderItemHoverBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        // Changing only this string makes the Red hover colour differ between the
                        // two headers.
                        c = FormBase.StringToColor("E8D3B2");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("cccccc");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("66A3E0");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("A3B6A3");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Text colour of header labels. Red uses the named colour Maroon rather than a hex
        /// string. The other themes go through StringToColor like every other property.
        /// </summary>
        public Color LabelHeaderForeColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        // Color.Maroon is a known colour. System.Drawing's Color equality also
                        // compares whether a colour is named or known, so == against a colour
                        // built from the same ARGB channels reports unequal. Compare ToArgb()
                        // results when checking this value.
                        c = System.Drawing.Color.Maroon;
                        break;
                    case ASNThemes.Gray:
                        // The Gray, Blue and Green cases go through StringToColor like every other
                        // property, so only the Red case returns a named colour.
                        c = FormBase.StringToColor("6D6D64");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("00478F");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("214200");
                        break;
                    default:
                        break;
                }
            
                return c;
            }
        }

        /// <summary>
        /// Background of header labels, paired with LabelHeaderForeColor. For Red it is the
        /// same as MenuButtonSelectedBackColor, and for Blue the same as
        /// DataGridViewSelectedCellBackColor.
        /// </summary>
        public Color LabelHeaderBackColor
        {
            // Its Gray and Green values are used in no property other than this one and the ones
            // already tied to it, so the Green value can change without affecting anything else.
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("FFE6CC");
                        break;
                    case ASNThemes.Gray:
                        // This cccccc is also the Gray hover colour in both
                        // HeaderItemHoverBackColor and SecondHeaderItemHoverBackColor.
                        c = FormBase.StringToColor("cccccc");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("85C2FF");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("B2CC80");
                        break;
                    default:
                        break;
                }
            
                return c;
            }
        }

        /// <summary>
        /// Paired by name with MenuButtonSelectedBorderColor. Only its Red value is shared
        /// elsewhere; the Gray, Blue and Green values are its own.
        /// </summary>
        public Color MenuButtonSelectedBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("FFE6CC");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("DCDCE1");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("99CCFF");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("ADEBAD");
                        break;
                    default:
                        break;
                }
               
                return c;
            }
        }

        /// <summary>
        /// None of its four values occurs in another property of this class.
        /// </summary>
        public Color MenuButtonSelectedBorderColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("CC5200");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("848487");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("0047B2");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("0C3A0C");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Each of the four values is used only here. A change affects this property alone.
        /// </summary>
        public Color MenuItemSelectedBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("D67533");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("A7ABA7");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("2E8AE6");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("5C935C");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Paired by name with DataGridViewHeaderMainBackColor. For each scheme the two return
        /// different colours, and none of this property's values is used elsewhere.
        /// </summary>
        public Color DataGridViewHeaderEdgeBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("FFCC66");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("959B95");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("5D7B9D");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("4D944D");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Its four values appear in no other property, so grid header changes made here stay
        /// local.
        /// </summary>
        public Color DataGridViewHeaderMainBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        // Close to ButtonBackColor's Red, CC7A29, but not equal, since the last
                        // two digits differ. Aligning them means editing both strings.
                        c = FormBase.StringToColor("CC7A00");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("777C77");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("4D94B8");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("2E592E");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Its Red, Gray and Green values occur nowhere else in the class. Only the Blue value is
        /// shared with another property.
        /// </summary>
        public Color DataGridViewSelectedCellBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("FFCC80");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("D6D8D6");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("85C2FF");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("ADC299");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// A foreground colour that is not derived from DataGridViewSelectedCellBackColor. The
        /// contrast between text and selected background depends on both switches being edited
        /// together, and none of these four values is used elsewhere.
        /// </summary>
        public Color DataGridViewSelectionForeColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("400000");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("4D4D4D");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("001433");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("001A00");
                        break;
                    default:
                        break;
                }
            
                return c;
            }
        }

        /// <summary>
        /// Separate from ComboBoxBackColor: for each scheme the two hold different values, and none
        /// of the values here occurs in another property.
        /// </summary>
        public Color ComboBoxSelectionBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("FFAD33");
                        break;
                    case ASNThemes.Gray:
                        c = FormBase.StringToColor("7F827C");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("005CE6");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("336600");
                        break;
                    default:
                        break;
                }
                return c;
            }
        }

        /// <summary>
        /// Background of the combo box itself. For Blue it is the same as
        /// LabelHeaderForeColor.
        /// </summary>
        public Color ComboBoxBackColor
        {
            get
            {
                Color c = Color.Empty;
                ASNThemes selectedTheme = this.theme;
                switch (selectedTheme)
                {
                    case ASNThemes.Red:
                        c = FormBase.StringToColor("E68A2E");
                        break;
                    case ASNThemes.Gray:
                        // Gray 4C4E4A and Green 295200 are used only in this property.
                        c = FormBase.StringToColor("4C4E4A");
                        break;
                    case ASNThemes.Blue:
                        c = FormBase.StringToColor("00478F");
                        break;
                    case ASNThemes.Green:
                        c = FormBase.StringToColor("295200");
                        break;
                    default:
                        break;
                }
                // Like every property in the class, this returns a fresh value on each read. No
                // field holds the result, so a scheme change shows up on the next get.
                return c;
            }
        }

        #endregion ==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>==========>>
    }
}
