/*
 * Builds an HTML page from a DataTable. CreateHTMLFile writes a page whose head carries the style
 * block GetStyleContent picks for the theme and whose body holds the table markup from
 * GetHtmlTableStrFromDataTable. The four theme style strings are built once by the static
 * constructor, so they are filled before any member is used. The title, column names and cell
 * values are HTML-encoded before they are inserted.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Net;

namespace GeneralLib.Export
{
	/// <summary>
	/// HTML工具类。提供生成HTML格式数据的方法
	/// </summary>
	public class HTMLUtil
	{
		/// <summary>
		/// Template read only by the static constructor; changing it later does not alter the four
		/// theme strings already built from it.
		/// </summary>
		public static string UnformatterStyleString;

		/// <summary>
		/// 灰色风格
		/// </summary>
		public static string TableGrayStyle;
		/// <summary>
		/// 蓝色风格
		/// </summary>
		public static string TableBlueStyle;
		public static string TableRedStyle;
		public static string TableGreenStyle;

		/// <summary>
		/// 获取样式内容
		/// </summary>
		/// <param name="theme"></param>
		/// <returns></returns>
		public static string GetStyleContent(HtmlTheme theme)
		{
			switch (theme)
			{
				case HtmlTheme.Gray:
					return TableGrayStyle;
				case HtmlTheme.Red:
					return TableRedStyle;
				case HtmlTheme.Blue:
					return TableBlueStyle;
				case HtmlTheme.Green:
					return TableGreenStyle;
				// Any theme outside these four gives an empty string, so the page has no style
				// block.
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 构建HTML文件
		/// </summary>
		/// <param name="filePath">HTML文件路径</param>
		/// <param name="title">HTML网页标题</param>
		/// <param name="theme">主题</param>
		/// <param name="data">表格数据</param>
		public static void CreateHTMLFile(string filePath, string title, HtmlTheme theme, DataTable data)
		{
			// Opens the path for writing; an existing file is replaced, not appended to.
			StreamWriter sw = new StreamWriter(filePath);
			string html = String.Format("<html><head><title>{0}</title>{1}<body>{2}</html></body>"
				, WebUtility.HtmlEncode(title), GetStyleContent(theme), GetHtmlTableStrFromDataTable(data));
			sw.WriteLine(html);
			sw.Close();
			sw.Dispose();
		}

		/// <summary>
		/// 从一个DataTable生成HTML格式的表格。
		/// </summary>
		/// <param name="data">数据来源</param>
		/// <returns></returns>
		public static string GetHtmlTableStrFromDataTable(DataTable data)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<table cellspacing='0' cellpadding='5' width='100%'><tr>");
			foreach (DataColumn dc in data.Columns)
			{
				sb.AppendFormat("<th>{0}</th>", WebUtility.HtmlEncode(dc.ColumnName));
			}
			sb.Append("</tr>");
			foreach (DataRow dr in data.Rows)
			{
				sb.Append("<tr>");
				// ItemArray follows the column order, so each cell lines up with the header
				// written above.
				foreach (var val in dr.ItemArray)
				{
					// Convert.ToString turns null and DBNull values into an empty string, so such
					// cells render as empty td elements.
					sb.AppendFormat("<td>{0}</td>", WebUtility.HtmlEncode(Convert.ToString(val)));
				}
				sb.Append("</tr>");
			}
			sb.Append("</table>");
			return sb.ToString();
		}

		/// <summary>
		/// Literal braces are passed in as {2} and {3} because raw CSS braces would be read as
		/// format placeholders; {0} sets the header background and {1} the cell border colour, e.g.
		/// Gray gives "th{font-weight:bold; background-color:#ccc; ...}".
		/// </summary>
		static HTMLUtil()
		{
			UnformatterStyleString = "<style>th{2}font-weight:bold; background-color:{0}; text-align:centre;{3}td{2}border-style:1px dotted {1}{3}</style>";
			TableGrayStyle = string.Format(UnformatterStyleString, "#ccc", "#ccc", "{", "}");
			TableBlueStyle = string.Format(UnformatterStyleString, "blue", "blue", "{", "}");
			TableRedStyle = string.Format(UnformatterStyleString, "red", "red", "{", "}");
			TableGreenStyle = string.Format(UnformatterStyleString, "green", "green", "{", "}");
		}
	}
}
