/*
 * Static helpers that take untyped object arguments, cast each one to the type it needs, and
 * forward a single call to XML loading, the manager, the scheduler parser, data tables or string
 * formatting. An argument of the wrong runtime type throws InvalidCastException at the cast. The
 * methods share no state, so they can be called in any order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;
using GeneralLib.SchedulerUtil;
using IADManager;

namespace DesktopClient
{
	public partial class FormNewSchedule : FormBase
	{
		internal static object LoadXElement(object path)
		{
			// Reads and parses the whole XML file at once; a missing file or malformed XML throws.
			return XElement.Load((string)path);
		}

		internal static object ToXName(object name)
		{
			return (XName)(string)name;
		}

		internal static object GetElementValue(object element)
		{
			return ((XElement)element).Value;
		}

		internal static object LoadManagerSettings(object manager, object settingsName)
		{
			return ((IAdnwManager)manager).LoadSettings((string)settingsName);
		}

		internal static bool IsNullOrEmptyString(object value)
		{
			// A null argument passes the string cast and is reported as empty.
			return string.IsNullOrEmpty((string)value);
		}

		internal static object GetManagerSchedule(object manager, object scheduleName)
		{
			return ((IAdnwManager)manager).GetSchedule((string)scheduleName);
		}

		internal static object ParseScheduler(object text)
		{
			return ASNScheduler.GetSchedulerFromString((string)text);
		}

		internal static Guid CreateGuid()
		{
			return Guid.NewGuid();
		}

		internal static object GetCurrentUserName()
		{
			return Environment.UserName;
		}

		internal static object SchedulerToString(object scheduler)
		{
			return ((ASNScheduler)scheduler).GetStringFromInstance();
		}

		internal static bool SaveManagerSchedule(object manager, object schedule)
		{
			return ((IAdnwManager)manager).SaveSchedule((string)schedule);
		}

		internal static object GetControlTag(object control)
		{
			return ((Control)control).Tag;
		}

		internal static object AddColumn(object columns, object columnName)
		{
			return ((DataColumnCollection)columns).Add((string)columnName);
		}

		internal static object GetTableColumns(object table)
		{
			return ((DataTable)table).Columns;
		}

		internal static object AddRow(object rows, object values)
		{
			// Values fill the table's columns in order; more values than columns throws.
			return ((DataRowCollection)rows).Add((object[])values);
		}

		internal static object FormatWithArgs(object format, object args)
		{
			// Each placeholder indexes into the array, so {3} with three arguments throws
			// FormatException.
			return string.Format((string)format, (object[])args);
		}

		internal static object FormatWithThree(object format, object first, object second, object third)
		{
			// Only the placeholders {0} through {2} can be filled.
			return string.Format((string)format, first, second, third);
		}
	}
}
